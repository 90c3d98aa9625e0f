// Sustituto del teléfono (stubs/Dispositivo): lee la entrada de stdin, una línea por acción, hasta el fin o "salir".
using System;
using System.Text;

namespace Dispositivo
{
    static class Program
    {
        static void Main()
        {
            Console.InputEncoding = Console.OutputEncoding = new UTF8Encoding(false);
            var celular = new Celular(Console.Out);
            celular.Encender();
            string linea;
            while ((linea = Console.ReadLine()) != null && linea.Trim() != "salir") celular.Escribir(linea);
            celular.Apagar();
        }
    }
}

/*
 * Thin wrapper that fetches the cargas through the injected ISoapService, passing the flag as
 * text, which is "True" or "False" from bool.ToString().
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Conforme.Models;

namespace Conforme.Data
{
    public class CargaManager
    {
        private readonly ISoapService _soapService;

        public CargaManager(ISoapService soapService)
        {
            _soapService = soapService;
        }

        public Task<List<Carga>> GetCargasAsync(bool soloCargasConformadas)
        {
            return _soapService.RefreshDataAsync(soloCargasConformadas.ToString());
        }
    }
}

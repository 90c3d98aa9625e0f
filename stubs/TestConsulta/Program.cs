// Sustituto del servicio web TestConsulta de la empresa (stubs/): arranca el servidor SOAP en /TestConsulta.asmx.
using SoapCore;
using TestConsulta;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning).AddFilter("SoapCore", LogLevel.Warning);
var carpeta = Environment.GetEnvironmentVariable("TESTCONSULTA_ARCHIVOS") ?? Path.Combine(AppContext.BaseDirectory, "archivos");
builder.Services.AddSingleton(Datos.Cargar(Path.Combine(AppContext.BaseDirectory, "datos.json"), carpeta));
builder.Services.AddSoapCore();
builder.Services.AddSingleton<ITestConsulta, Servicio>();

var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<ITestConsulta>("/TestConsulta.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Logger.LogInformation("Archivos recibidos en {Carpeta}", carpeta);
app.Run();

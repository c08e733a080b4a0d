// Test stand-ins for eClient's outside services, all in one process (not the real services):
//  - distributor SignalR hub + control/inspection HTTP API   http://127.0.0.1:$STUB_DISTRIBUTOR_PORT (5301)
//  - SIUI SOAP services and the OCSP token validator (HTTPS,  https://127.0.0.1:$STUB_SIUI_PORT (5302)
//    client certificate required)
//  - EasyProcessSIUI processing service (SOAP 1.1)            http://127.0.0.1:$STUB_PROCESS_PORT (5303)
// Certificates come from $STUB_CERTS (default bin/certs, made by certs.sh); data from data/.
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using eClientStubs;

int Port(string name, int fallback) => int.TryParse(Environment.GetEnvironmentVariable(name), out var p) ? p : fallback;
int distributorPort = Port("STUB_DISTRIBUTOR_PORT", 5301), siuiPort = Port("STUB_SIUI_PORT", 5302), processPort = Port("STUB_PROCESS_PORT", 5303);

var builder = WebApplication.CreateBuilder(args);
var certDir = Environment.GetEnvironmentVariable("STUB_CERTS") ?? Path.Combine(builder.Environment.ContentRootPath, "bin", "certs");
var dataDir = Path.Combine(builder.Environment.ContentRootPath, "data");
Siui.Init(certDir, dataDir);
Distributor.Init(dataDir);
ProcessService.Init(certDir);

builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.AddSignalR();
builder.WebHost.ConfigureKestrel(k =>
{
    k.Listen(IPAddress.Loopback, distributorPort);
    k.Listen(IPAddress.Loopback, processPort);
    k.Listen(IPAddress.Loopback, siuiPort, listen => listen.UseHttps(https =>
    {
        https.ServerCertificate = X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(certDir, "server.pfx"), "");
        // Allow (not Require) at TLS so the series download, which carries no certificate, can be
        // served; every SOAP and OCSP request is refused without one (Siui.cs).
        https.ClientCertificateMode = ClientCertificateMode.AllowCertificate;
        https.CheckCertificateRevocation = false;
        https.ClientCertificateValidation = (cert, _, _) => Siui.Trusted(cert);
    }));
});

var app = builder.Build();
string D = $"*:{distributorPort}", S = $"*:{siuiPort}", P = $"*:{processPort}";
app.MapGet("/", () => "eClient stand-ins").RequireHost(D, S, P);

app.MapHub<DistributorHub>("/distributer").RequireHost(D);
Distributor.MapControl(app, D);
Siui.MapControl(app, D);

app.MapGet("/series/{id}.zip", Siui.Series).RequireHost(S);
app.Map("/ocsp", Siui.Ocsp).RequireHost(S);
app.MapPost("/{**path}", Siui.Soap).RequireHost(S);

app.MapPost("/{**path}", ProcessService.Soap).RequireHost(P);

app.Run();

using eClient.Infrastructure;
using Microsoft.AspNetCore.Razor.Hosting;

// Pages/_ViewStart.cshtml is held only as its compiled class: this is how the view engine finds it.
[assembly: RazorCompiledItem(typeof(eClient.Pages.Pages__ViewStart), "mvc.1.0.view", "/Pages/_ViewStart.cshtml")]

var builder = WebApplication.CreateBuilder(args);
// Serves the Blazor script from the build output in every environment, not only in Development.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorPages();
builder.Services.AddServerSideBlazor();
builder.Services.AddSingleton<Notification>();
builder.Services.Configure<AppConfig>(builder.Configuration.GetSection(nameof(AppConfig)));

// Testing runs the test client with the older worker; otherwise a processing service endpoint
// sends the jobs there, else this process calls the SIUI services itself.
var appConfig = builder.Configuration.GetSection(nameof(AppConfig)).Get<AppConfig>() ?? new AppConfig();
if (appConfig.Testing)
{
    builder.Services.AddSingleton<IClient, ClientTest>();
    builder.Services.AddHostedService<WorkerHostedServiceTest>();
}
else
{
    if (string.IsNullOrEmpty(appConfig.EasyProcessSiuiEndPoint))
        builder.Services.AddSingleton<IClient, Client>();
    else
        builder.Services.AddSingleton<IClient, ClientExtern>();
    builder.Services.AddHostedService<WorkerHostedService>();
}

var app = builder.Build();

app.MapStaticAssets();
app.MapBlazorHub();
app.MapRazorPages();

app.Start();
ConsoleNotifyIcon.GenerateTrayIcon(app.Urls.First());
app.WaitForShutdown();

public partial class Program { }

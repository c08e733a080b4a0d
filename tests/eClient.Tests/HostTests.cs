using System.Net;
using eClient.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace eClient.Tests
{
    /// <summary>
    /// The real Program under the test server; the distributor address points at a closed port so
    /// the worker's connection attempts fail at once.
    /// </summary>
    public class HostTests
    {
        private static WebApplicationFactory<Program> Host(string testing, string endPoint) =>
            new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
            {
                builder.UseSetting("AppConfig:Testing", testing);
                builder.UseSetting("AppConfig:EasyProcessSiuiEndPoint", endPoint);
                builder.UseSetting("AppConfig:DistributerUrl", "http://127.0.0.1:1/distributer");
                builder.UseSetting("AppConfig:DistributerDelayConnect", "200");
                builder.ConfigureServices(services => services.Configure<HostOptions>(o => o.ShutdownTimeout = TimeSpan.FromSeconds(1)));
            });

        [Theory]
        [InlineData("true", "", typeof(ClientTest), typeof(WorkerHostedServiceTest))]
        [InlineData("false", "http://127.0.0.1:1/ProcessSiui", typeof(ClientExtern), typeof(WorkerHostedService))]
        [InlineData("false", "", typeof(Client), typeof(WorkerHostedService))]
        public void Program_chooses_client_and_worker_from_AppConfig(string testing, string endPoint, Type client, Type worker)
        {
            using var host = Host(testing, endPoint);

            Assert.IsType(client, host.Services.GetRequiredService<IClient>());
            Assert.Single(host.Services.GetServices<IHostedService>(), s => s.GetType() == worker);
        }

        [Fact]
        public async Task Page_lists_the_workers_messages()
        {
            using var host = Host("false", "");
            var http = host.CreateClient();
            var notification = host.Services.GetRequiredService<Notification>();
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (notification.Messages.Count(m => m.Contains("Distributer - ")) < 4 && DateTime.UtcNow < deadline)
                await Task.Delay(100);

            var response = await http.GetAsync("/");
            var page = WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var environment = host.Services.GetRequiredService<IWebHostEnvironment>();
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), environment.ApplicationName);
            var machineGuid = File.ReadAllText(Path.Combine(folder, "machineGuid"));
            Assert.Contains("Distributer - machineGuid - " + machineGuid, page);
            var appGuid = notification.Messages.Last(m => m.Contains("Distributer - ")).Split("Distributer - ")[1];
            Assert.True(Guid.TryParse(appGuid, out _), appGuid);
            Assert.Contains("Distributer - " + appGuid, page);
            // Two attempts at least: the worker keeps retrying the closed distributor.
            var attempts = notification.Messages.Where(m => m.Contains("Distributer - ") && !m.Contains("machineGuid") && !m.Contains(appGuid)).ToList();
            Assert.True(attempts.Count >= 2, string.Join("\n", notification.Messages));
            Assert.All(attempts, a => Assert.Contains(a, page));
        }
    }
}

/*
 * A reduced variant of WorkerHostedService: it keeps a single GUID file, calls SendAppGuid instead
 * of SendAppGuidFull, and announces readiness with a bare CanWork that carries no certificate
 * details. Its connect, Closed and DoWork wiring follows the same order as the full service. It
 * never stores the credentials the hub returns, so the IClient always receives null for the user
 * name and password.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.SignalR.Protocol;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using System.Net.Http.Headers;
using System.Security.Cryptography;

namespace eClient.Infrastructure
{
    public class WorkerHostedServiceTest : BackgroundService
    {
        private readonly Notification _notification;
        private readonly IWebHostEnvironment _environment;
        private AppConfig _appConfig;
        private HubConnection _connection;
        private IClient _client;
        private string? _appGuid;
        /// <summary>
        /// Never assigned in this class, so GetToken and DoWork always receive null for them.
        /// </summary>
        private string? _username;
        private string? _password;

        public WorkerHostedServiceTest(Notification notification, IWebHostEnvironment environment, IOptions<AppConfig> appConfig, IClient client)
        {
            _notification = notification;
            _environment = environment;
            _appConfig = appConfig.Value;
            _client = client;
            // Same manual-button path as WorkerHostedService, but CanWork carries no certificate
            // details. Exceptions are shown as a message.
            _notification.OnSendGuid += async () =>
            {
                try
                {
                    var haveToken = _client.GetToken(_username, _password, true);
                    if (haveToken)
                    {
                        _notification.AddMessage("SIUI - Receive token");
                        await _connection.InvokeAsync("CanWork");
                    }
                }
                catch (Exception ex)
                {
                    _notification.AddMessage($"Distributer - " + ex.Message);
                }
            };
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var path = Path.Combine(folder, _environment.ApplicationName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            var fullPath = Path.Combine(_environment.ContentRootPath, _environment.ApplicationName);
            // Uses the same name derivation as WorkerHostedService, so both read the same GUID
            // file when run from the same content root.
            string fileName = fullPath.Replace("\\", "_").Replace("/", "_").Replace(":", "").Replace(".", "");
            string filePath = Path.Combine(path, fileName);
            if (!File.Exists(filePath))
            {
                File.WriteAllText(filePath, Guid.NewGuid().ToString());
            }
            _appGuid = File.ReadAllText(Path.Combine(path, fileName));
            _notification.AddMessage("Distributer - " + _appGuid);

            _connection = new HubConnectionBuilder()
                .WithUrl(_appConfig.DistributerUrl)
                .Build();
            // The connection is released when the host stops.
            stoppingToken.Register(() => _connection.DisposeAsync());

            // Unlike WorkerHostedService, this leaves HasCredentials and the SIUI info untouched.
            // Once the host is stopping it does not reconnect.
            _connection.Closed += async (error) =>
            {
                _notification.AddMessage("Distributer - Connection closed");
                if (stoppingToken.IsCancellationRequested)
                    return;
                await _connection.StopAsync();
                await ConnectToDistributer(stoppingToken);
            };

            // The IClient's result is forwarded to WorkCompleted as it is returned, with no
            // try/catch and no null fallback.
            _connection.On("DoWork", (ClientJob job) =>
            {
                Task.Run(async () =>
                {
                    _notification.AddMessage($"Start working JobID: {job.ID} ParentID: {job.ParentID}");
                    var response = new JobResponse();
                    response = await _client.DoWork(job, _username, _password);
                    await _connection.InvokeAsync("WorkCompleted", job.ID, response);
                    _notification.AddMessage($"Stop working JobID: {job.ID}");
                });
            });
            await ConnectToDistributer(stoppingToken);
        }

        /// <summary>
        /// Retries until the host stops, waiting DistributerDelayConnect between attempts.
        /// </summary>
        async Task ConnectToDistributer(CancellationToken stoppingToken)
        {
            try
            {
                await _connection.StartAsync();
                _notification.AddMessage($"Distributer - Connection started");
                // An error inside SendGuid stops the connection rather than reaching this catch;
                // the resulting Closed event drives the reconnect.
                await SendGuid();
            }
            catch (Exception ex)
            {
                _notification.AddMessage($"Distributer - " + ex.Message);
                await Task.Delay(_appConfig.DistributerDelayConnect);
                if (stoppingToken.IsCancellationRequested)
                    return;
                await ConnectToDistributer(stoppingToken);
            }
        }
        async Task SendGuid()
        {
            try
            {
                // The returned credentials are not kept; CanWork follows at once, with no token
                // request in between.
                var credentials = await _connection.InvokeAsync<ClientCredentials>("SendAppGuid", _appGuid);
                _notification.AddMessage("SIUI - Receive token");
                await _connection.InvokeAsync("CanWork");
            }
            catch (System.Exception ex)
            {
                _notification.AddMessage(ex.Message ?? "");
                await Task.Delay(_appConfig.DistributerDelayContracts);
                // Stopping raises Closed, whose handler reconnects unless the host is stopping.
                await _connection.StopAsync();
            }
        }
    }
}

/*
 * Background service that connects to the distributer SignalR hub, identifies this install and
 * this machine with two GUIDs kept on disk, obtains credentials and a SIUI token, and then runs
 * the jobs the hub pushes. ExecuteAsync reads or creates the GUID files, builds the connection,
 * wires the Closed and DoWork handlers, and then calls ConnectToDistributer, which starts the
 * connection and calls SendGuid. SendGuid stores the credentials in _username and _password, which
 * the DoWork handler and the OnSendGuid handler later pass to the IClient. A closed connection
 * drops HasCredentials and runs the same connect path again.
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
    public class WorkerHostedService : BackgroundService
    {
        private readonly Notification _notification;
        private readonly IWebHostEnvironment _environment;
        private AppConfig _appConfig;
        private HubConnection _connection;
        private IClient _client;
        /// <summary>
        /// Per-install id, read from a file whose name is derived from the content root path.
        /// </summary>
        private string? _appGuid;
        /// <summary>
        /// Per-machine id, kept in one file shared by every install with the same ApplicationName.
        /// </summary>
        private string? _machineGuid;
        /// <summary>
        /// These stay null until SendGuid receives credentials, so a job arriving earlier passes
        /// null to the client.
        /// </summary>
        private string? _username;
        private string? _password;
        private readonly ILogger<WorkerHostedService> _log;

        public WorkerHostedService(Notification notification, IWebHostEnvironment environment, IOptions<AppConfig> appConfig, IClient client, ILogger<WorkerHostedService> log)
        {
            _notification = notification;
            _environment = environment;
            _appConfig = appConfig.Value;
            _client = client;
            _log = log;
            // Raised by the manual SIUI button. It is an async void handler, so every exception is
            // caught here and shown as a message. On success it reports the certificate with
            // CanWorkFull.
            _notification.OnSendGuid += async () =>
            {
                try
                {
                    var haveToken = _client.GetToken(_username, _password, true);
                    if (haveToken)
                    {
                        _notification.AddMessage("SIUI - Receive token");
                        _notification.ShowButtonSiui();
                        await _connection.InvokeAsync("CanWorkFull", _client.SerialNumber, _client.NotBefore, _client.Issuer, _client.IssuerTo, _client.NotAfter, _machineGuid);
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
            // Turns the path into a flat file name: for C:\Work\My.App\eClient the backslashes
            // become underscores and the colon and dot are dropped, giving C_Work_MyApp_eClient.
            string fileName = fullPath.Replace("\\", "_").Replace("/", "_").Replace(":", "").Replace(".", "");
            string filePath = Path.Combine(path, fileName);
            if (!File.Exists(filePath))
            {
                // The GUID is written only on the first run; later runs read the same value, so
                // the hub sees a stable id.
                File.WriteAllText(filePath, Guid.NewGuid().ToString());
            }
            _appGuid = File.ReadAllText(Path.Combine(path, fileName));
            _notification.AddMessage("Distributer - " + _appGuid);

            string filePathMachineGuid = Path.Combine(path, "machineGuid");
            if (!File.Exists(filePathMachineGuid))
            {
                File.WriteAllText(filePathMachineGuid, Guid.NewGuid().ToString());
            }
            _machineGuid = File.ReadAllText(Path.Combine(path, "machineGuid"));
            _notification.AddMessage("Distributer - machineGuid - " + _machineGuid);

            // No automatic reconnect is configured; reconnection comes from the Closed handler
            // below.
            _connection = new HubConnectionBuilder()
                .WithUrl(_appConfig.DistributerUrl)
                .Build();
            // The connection is released when the host stops.
            stoppingToken.Register(() => _connection.DisposeAsync());

            // Credentials are dropped, but SiuiConnected is kept. After reconnecting, SendGuid
            // therefore reports the cached certificate without requesting a new token. Once the
            // host is stopping it does not reconnect.
            _connection.Closed += async (error) =>
            {
                _notification.AddMessage("Distributer - Connection closed");
                _client.HasCredentials = false;
                _notification.VisibleSiuiInfo(false);
                if (stoppingToken.IsCancellationRequested)
                    return;
                await _connection.StopAsync();
                // The handler stays pending until a connection succeeds or the host stops, since
                // ConnectToDistributer retries internally.
                await ConnectToDistributer(stoppingToken);
            };

            // The handler returns at once and the job runs on the thread pool. This keeps the hub
            // callback free and lets several jobs run in parallel. A job that throws is answered
            // with the exception's message, and an unknown RequestType with the empty response.
            _connection.On("DoWork", (ClientJob job) =>
            {
                Task.Run(async () =>
                {
                    _notification.AddMessage($"Start working JobID: {job.ID} ParentID: {job.ParentID}");
                    var response = new JobResponse();
                    try
                    {
                        response = await _client.DoWork(job, _username, _password) ?? response;
                    }
                    catch (Exception ex)
                    {
                        response.Error = ex.Message;
                    }
                    if (!string.IsNullOrEmpty(response.Error))
                    {
                        // Only failed jobs are logged at error level; the response is sent to the
                        // hub in both cases.
                        _log.LogError($"DoWork - JobID: {job.ID} - {response.Error}");
                    }
                    // Every outcome, success or error, is reported with the job's id.
                    await _connection.InvokeAsync("WorkCompleted", job.ID, response);
                    _notification.AddMessage($"Stop working JobID: {job.ID}");
                });
            });
            // ExecuteAsync finishes after the first successful start and SendGuid; from then on
            // the work runs inside the hub handlers.
            await ConnectToDistributer(stoppingToken);
        }
        /// <summary>
        /// Retries until the host stops, waiting DistributerDelayConnect between attempts. Each
        /// retry is a nested await rather than a loop.
        /// </summary>
        async Task ConnectToDistributer(CancellationToken stoppingToken)
        {
            try
            {
                await _connection.StartAsync();
                _notification.AddMessage($"Distributer - Connection started");
                // SendGuid catches its own errors and stops the connection instead; that raises
                // Closed, which reconnects through this method.
                await SendGuid();
            }
            catch (Exception ex)
            {
                _notification.AddMessage($"Distributer - " + ex.Message);
                // Task.Delay gets no token, so a stop requested during the wait is noticed only
                // after the full delay.
                await Task.Delay(_appConfig.DistributerDelayConnect);
                if (stoppingToken.IsCancellationRequested)
                    return;
                await ConnectToDistributer(stoppingToken);
            }
        }
        /// <summary>
        /// Sends both GUIDs to SendAppGuidFull. A null reply means the client has no contracts: it
        /// waits DistributerDelayContracts and asks again by recursion until credentials arrive or
        /// a call throws.
        /// </summary>
        async Task SendGuid()
        {
            try
            {
                var credentials = await _connection.InvokeAsync<ClientCredentials>("SendAppGuidFull", _appGuid, _machineGuid);
                if (credentials == null)
                {
                    _notification.AddMessage("Distributer - Client dont have contracts");
                    // Clearing the flag makes ClientExtern.GetToken return false until credentials
                    // arrive again.
                    _client.HasCredentials = false;
                    _notification.VisibleSiuiInfo(false);
                    await Task.Delay(_appConfig.DistributerDelayContracts);
                    await SendGuid();
                    return;
                }
                _username = credentials.Username;
                _password = credentials.Password;
                _notification.AddMessage($"Distributer - Client received credentials");
                _client.HasCredentials = true;
                _notification.VisibleSiuiInfo(true);
                // A token is requested only when none is held; otherwise the cached certificate
                // fields are reported again.
                if (!_client.SiuiConnected)
                {
                    var haveReceiveToken = _client.GetToken(_username, _password, true);
                    if (haveReceiveToken)
                    {
                        _notification.AddMessage($"Distributer - SerialNumber: {_client.SerialNumber} - NotBefore: {_client.NotBefore} - NotAfter: {_client.NotAfter} - Issuer: {_client.Issuer} - issuerTo: {_client.IssuerTo}");
                        _notification.AddMessage("SIUI - Receive token");
                        _notification.ShowButtonSiui();
                        // Argument order matters to the hub method: SerialNumber, NotBefore,
                        // Issuer, IssuerTo, NotAfter, machine GUID. If GetToken returns false
                        // nothing is sent, and the manual button path can retry.
                        await _connection.InvokeAsync("CanWorkFull", _client.SerialNumber, _client.NotBefore, _client.Issuer, _client.IssuerTo, _client.NotAfter, _machineGuid);
                    }
                }
                else
                    await _connection.InvokeAsync("CanWorkFull", _client.SerialNumber, _client.NotBefore, _client.Issuer, _client.IssuerTo, _client.NotAfter, _machineGuid);
            }
            catch (System.Exception ex)
            {
                _notification.AddMessage(ex.Message ?? "");
                await Task.Delay(_appConfig.DistributerDelayContracts);
                // Stopping raises Closed, which clears HasCredentials and starts a new connection
                // round.
                await _connection.StopAsync();
            }
        }
    }
}

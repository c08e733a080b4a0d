/*
 * Implements IClient against the SIUI SOAP service: GetToken obtains a token along with its
 * certificate details, and DoWork sends one job and turns the reply into a JobResponse. GetToken
 * does nothing unless the caller has set HasCredentials. It retries itself through count and
 * AttempsNumber, and on success it caches the certificate fields that the worker later reports to
 * the hub. Each call builds its own ProcessSiuiInterfaceClient, so no channel is shared between
 * calls. Outcomes are also pushed to Notification and to the tray balloon.
 */
using eProcessSiuiInterface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using Microsoft.AspNetCore.SignalR.Client;
using EasyProcessSIUI;
using Microsoft.Extensions.Options;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using Microsoft.AspNetCore.Mvc;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography.Pkcs;
using System.Xml.Serialization;
using Path = System.IO.Path;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Hosting;

namespace eClient.Infrastructure
{
    public class ClientExtern : IClient
    {
        /// <summary>
        /// Holds the value returned by the latest GetServerToken call that did not throw; GetToken
        /// only tests it for null.
        /// </summary>
        private string? _token;
        private AppConfig _appConfig;
        private readonly Notification _notification;
        /// <summary>
        /// Attempts made in the current GetToken round; reset to 0 both on success and when the
        /// limit is reached.
        /// </summary>
        public int count;
        /// <summary>
        /// Set true when a token arrives and false when the attempts run out; WorkerHostedService
        /// skips a new token request while it is true.
        /// </summary>
        public bool SiuiConnected { get; set; }
        public bool HasCredentials { get; set; }
        /// <summary>
        /// These certificate fields are copied from the latest token reply in GetServerToken, even
        /// when that reply's Token is null.
        /// </summary>
        public string SerialNumber { get; set; }
        public string Issuer { get; set; }
        public string IssuerTo { get; set; }
        public string NotBefore { get; set; }
        public string NotAfter { get; set; }
        private readonly ILogger<WorkerHostedService> _log;

        public ClientExtern(IOptions<AppConfig> appConfig, Notification notification, ILogger<WorkerHostedService> log)
        {
            _appConfig = appConfig.Value;
            // The validator URL is a static setting on EasyProcessSIUI.Utils, so it is shared by
            // the whole process and the most recently constructed client's value is the one in
            // effect.
            EasyProcessSIUI.Utils.EasyProcessSIUI_OCSP_Validator = _appConfig.UrlSiuiOCSPValidator;
            _notification = notification;
            _log = log;
        }

        public async Task<JobResponse?> DoWork(ClientJob job, string userName, string password)
        {
            JobResponse jobResponse = new JobResponse();
            ProcessSiuiInterfaceClient? client = null;
            try
            {
                // A fresh client per job lets several jobs run in parallel without sharing a
                // channel.
                client = new ProcessSiuiInterfaceClient(ProcessSiuiInterfaceClient.EndpointConfiguration.BasicHttpBinding_IProcessSiuiInterface, _appConfig.EasyProcessSiuiEndPoint);
                var binding = client.Endpoint.Binding;
                // The 5 minute send timeout applies only to DoWork; the client built in
                // GetServerToken keeps the binding's default timeout.
                binding.SendTimeout = TimeSpan.FromMinutes(5);
                _log.LogInformation($"DoWork - Start Job: RequestID: {job.ID + " - RequestType: " + job.RequestType}");
                var response = await client.ProcessAllRequestsAsync(new eProcessSiuiRequest()
                {
                    RequestText = job.RequestText,
                    RequestType = job.RequestType,
                    RequestID = job.ID.ToString()
                });
                // The client is not used again after the reply, so it is closed before the reply
                // is examined.
                client.Close();
                // A null or empty Exception string from the service means success; any text is
                // passed on as the job's error.
                if (string.IsNullOrEmpty(response.Exception))
                {
                    _log.LogInformation($"DoWork - JobResponse - Success = true");
                    jobResponse.Success = true;
                    jobResponse.Response = response.Response;
                    // The anonymous type takes its property names from the response, so the JSON
                    // reads like {"SerialNumber":…,"NotBefore":…,"NotAfter":…,"Issuer":…}.
                    jobResponse.TokenInfo = JsonConvert.SerializeObject(new
                    {
                        response.SerialNumber,
                        response.NotBefore,
                        response.NotAfter,
                        response.Issuer
                    });
                }
                else
                {
                    _log.LogInformation($"DoWork - JobResponse - Success = false - Error - {response.Exception}");
                    jobResponse.Success = false;
                    jobResponse.Error = response.Exception;
                    // The certificate fields are serialized on this path too; only the catch path
                    // leaves TokenInfo null.
                    jobResponse.TokenInfo = JsonConvert.SerializeObject(new
                    {
                        response.SerialNumber,
                        response.NotBefore,
                        response.NotAfter,
                        response.Issuer
                    });
                }
            }
            catch (Exception ex)
            {
                // Abort rather than Close, since after a failed call the channel may be faulted
                // and Close could throw again; the null check covers a constructor that threw.
                client?.Abort();
                _log.LogInformation($"DoWork - JobResponse - Success = false - Error - {ex.Message}");
                jobResponse.Success = false;
                jobResponse.Error = ex.Message;
            }
            // A JobResponse object is returned on every path, even though the signature allows
            // null.
            return jobResponse;
        }

        /// <summary>
        /// Retries by recursion until a token arrives or count reaches AttempsNumber. Both a null
        /// token and an exception count as failed attempts, and retries always pass reconnect =
        /// true. Example with AttempsNumber 3 and count starting at 0: attempts run at count 1, 2
        /// and 3, and the fourth call stops. Stopping and a token that arrives both reset count
        /// to 0, so the next round gets three attempts again.
        /// </summary>
        public bool GetToken(string userName, string password, bool reconnect = false)
        {
            // Without credentials nothing is attempted and count is left as it is.
            if (HasCredentials)
            {
                if (count == _appConfig.AttempsNumber)
                {
                    count = 0;
                    SiuiConnected = false;
                    // Giving up raises OnShowButtonSiui and OnVisibleSiuiInfo(true) through
                    // Notification for whoever subscribes.
                    _notification.ShowButtonSiui();
                    _notification.VisibleSiuiInfo(true);
                    return false;
                }
                try
                {
                    count++;
                    // Blocks until the service answers, because GetServerToken waits
                    // synchronously.
                    _token = GetServerToken(userName, password, reconnect);
                    if (_token == null)
                    {
                        _notification.AddMessage("SIUI - Nu s-a selectat nici un certificat!");
                        ConsoleNotifyIcon.AddMessage("SIUI", "Nu s-a selectat nici un certificat!");
                        return GetToken(userName, password, true);
                    }
                    else
                    {
                        SiuiConnected = true;
                        count = 0;
                        _notification.AddMessage("SIUI - Conectare realizata");
                        ConsoleNotifyIcon.AddMessage("SIUI", "Conectare realizata");
                        _notification.VisibleSiuiInfo(true);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a service fault, counts as one attempt and is
                    // retried with reconnect set to true.
                    _notification.AddMessage($"SIUI - {ex.GetType()} - {ex.Message}");
                    ConsoleNotifyIcon.AddMessage("SIUI", "Nu s-a putut conecta la SIUI");
                    return GetToken(userName, password, true);
                }

            }
            return false;
        }

        /// <summary>
        /// Runs the async GetToken call synchronously through GetAwaiter().GetResult(), so a
        /// failure surfaces as the original exception rather than an AggregateException and reaches
        /// GetToken's catch.
        /// </summary>
        private string GetServerToken(string userName, string password, bool reconnect)
        {
            ProcessSiuiInterfaceClient client = new ProcessSiuiInterfaceClient(ProcessSiuiInterfaceClient.EndpointConfiguration.BasicHttpBinding_IProcessSiuiInterface, _appConfig.EasyProcessSiuiEndPoint);
            var tokenResponse = client.GetTokenAsync(userName, password, reconnect).GetAwaiter().GetResult();
            client.Close();
            // The cached certificate fields are overwritten on every reply, whether or not it
            // carries a token.
            SerialNumber = tokenResponse.SerialNumber;
            Issuer = tokenResponse.Issuer;
            IssuerTo = tokenResponse.IssuerTo;
            NotBefore = tokenResponse.NotBefore;
            NotAfter = tokenResponse.NotAfter;
            return tokenResponse.Token;
        }
    }
}

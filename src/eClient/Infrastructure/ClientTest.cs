/*
 * An IClient that makes no SIUI calls. GetToken always reports success, and DoWork waits 15
 * seconds and then returns a canned success or failure chosen by the job's TestType. It lets the
 * worker and the hub exchange run end to end with fixed timing and outcomes.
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
    public class ClientTest : IClient
    {
        private string? _token;
        private AppConfig _appConfig;
        private readonly Notification _notification;
        public int count;
        public bool SiuiConnected { get; set; }
        public bool HasCredentials { get; set; }
        /// <summary>
        /// These fields are never assigned in this class, so a CanWorkFull call made after this
        /// GetToken sends nulls for them.
        /// </summary>
        public string SerialNumber { get; set; }
        public string Issuer { get; set; }
        public string IssuerTo { get; set; }
        public string NotBefore { get; set; }
        public string NotAfter { get; set; }
        private readonly ILogger<WorkerHostedService> _log;

        public ClientTest(IOptions<AppConfig> appConfig, Notification notification, ILogger<WorkerHostedService> log)
        {
            _appConfig = appConfig.Value;
            // Sets the same static validator URL as ClientExtern, so whichever client is
            // constructed last decides its value.
            EasyProcessSIUI.Utils.EasyProcessSIUI_OCSP_Validator = _appConfig.UrlSiuiOCSPValidator;
            _notification = notification;
            _log = log;
        }
        /// <summary>
        /// Ignores its arguments and HasCredentials, and always leaves SiuiConnected true, so the
        /// worker's later SendGuid calls skip the token request.
        /// </summary>
        public bool GetToken(string userName, string password, bool reconnect = false)
        {
            _token = "token";
            SiuiConnected = true;
            _notification.AddMessage($"SIUI - Conectare realizata");
            ConsoleNotifyIcon.AddMessage("SIUI", "Conectare realizata");
            _notification.VisibleSiuiInfo(true);
            return true;
        }

        public async Task<JobResponse?> DoWork(ClientJob job, string userName, string password)
        {
            // Each job takes 15000 ms, which is 15 seconds; the await frees the thread meanwhile,
            // so parallel jobs overlap.
            await Task.Delay(15000);
            JobResponse jobResponse = new JobResponse();
            // The response text "Rezultat" and the error text "Errors" are fixed strings, so the
            // hub always sees the same outcome for the same TestType.
            if (job.TestType)
            {
                jobResponse.Success = true;
                jobResponse.Response = "Rezultat";
            }
            else
            {
                jobResponse.Success = false;
                jobResponse.Error = "Errors";
            }
            return jobResponse;
        }
    }
}

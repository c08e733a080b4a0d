/*
 * Sends jobs to the SIUI web services and turns each reply into a JobResponse. DoWork routes a
 * ClientJob by its RequestType string to one private method per operation. Each of these builds a
 * fresh transport-secured binding and service client, attaches the user certificate and trimmed
 * credentials, puts the token held in _token into an OSCP_RESPONSE HTTP header, calls one
 * operation and then closes the client. GetToken fills _token and the certificate properties, sets
 * SiuiConnected and drives the notification UI. A MessageSecurityException from a call makes that
 * method call GetToken and, when it succeeds, run the whole job again through DoWork.
 */
using EasyProcessSIUI;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Utils = EasyProcessSIUI.Utils;
using eClient.Models.JsonParams.SiuiWS;
using eClient.Models.JsonParams.EPrescriptionWS;
using eClient.Models.JsonParams.SiuiTreatmentFormWS;
using eClient.Models.JsonParams.SiuiEInvoiceWS;
using System.Text.Json.Nodes;
using eClient.Infrastructure;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.ServiceModel.Dispatcher;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;

namespace eClient.Infrastructure
{
    /// <summary>
    /// One instance holds the session token, the connection flag and the certificate details that
    /// every call uses. None of these members is synchronized, so concurrent DoWork calls share
    /// _token and count as they are.
    /// </summary>
    public class Client : IClient
    {
        /// <summary>
        /// Comes from Utils.GetServerToken and is copied into the OSCP_RESPONSE header of every
        /// SOAP call and of the zip download in SiuiWS_GeneratePrescriptionSeries. Only GetToken
        /// writes it, and a fetch that returns null overwrites it with null. Until the first
        /// successful fetch the header carries null.
        /// </summary>
        private string _token;
        /// <summary>
        /// Supplies the service endpoints, the CloseTimeout in milliseconds, the OCSP validator
        /// address and AttempsNumber, the retry limit read by GetToken.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Receives the status messages and visibility changes that GetToken shows to the user.
        /// </summary>
        private readonly Notification _notification;
        /// <summary>
        /// Number of token attempts counted by GetToken. It is public and is reset when a token
        /// arrives or the limit is reached.
        /// </summary>
        public int count = 0;
        /// <summary>
        /// Only SiuiValidate, SiuiWS_GeneratePrescriptionSeries and SiuiEInvoice_SendEInvoice write
        /// to this log. The other calls report only through JobResponse.
        /// </summary>
        private readonly ILogger<WorkerHostedService> _log;
        /// <summary>
        /// Set to true by a successful GetToken and to false when the attempt limit is reached.
        /// Nothing else in this class reads it.
        /// </summary>
        public bool SiuiConnected { get; set; }
        /// <summary>
        /// Gates GetToken entirely. While it is false, GetToken returns false without touching
        /// count, _token or the UI.
        /// </summary>
        public bool HasCredentials { get; set; }
        /// <summary>
        /// SerialNumber through NotAfter are copied from the user certificate after each successful
        /// token fetch. They keep their old values when a fetch fails.
        /// </summary>
        public string SerialNumber { get; set; }
        public string Issuer { get; set; }
        public string IssuerTo { get; set; }
        /// <summary>
        /// NotBefore and NotAfter hold the strings from GetEffectiveDateString and
        /// GetExpirationDateString, not DateTime values, so any comparison must parse them first.
        /// </summary>
        public string NotBefore { get; set; }
        public string NotAfter { get; set; }

        /// <summary>
        /// All three arguments come from dependency injection. The configuration snapshot is read
        /// once here, so later changes to AppConfig are not seen by this instance.
        /// </summary>
        public Client(IOptions<AppConfig> appConfig, Notification notification, ILogger<WorkerHostedService> log)
        {
            _appConfig = appConfig.Value;
            // Writes a static setting on Utils. It therefore affects every caller of Utils in the
            // process, not only this Client.
            Utils.EasyProcessSIUI_OCSP_Validator = _appConfig.UrlSiuiOCSPValidator;
            _notification = notification;
            _log = log;
        }

        /// <summary>
        /// Fetches a new session token into _token and returns whether one was obtained. With
        /// HasCredentials false it returns false and changes nothing. Each attempt adds one to
        /// count. A null token or any exception makes it call itself with reconnect set to true.
        /// The calls stop only when count equals AttempsNumber exactly, or when an attempt
        /// succeeds. A successful attempt resets count to 0.
        /// </summary>
        public bool GetToken(string userName, string password, bool reconnect = false)
        {
            if (this.HasCredentials)
            {
                // Worked number: with AttempsNumber 3 and count 0, attempts run at count 1, 2 and
                // 3. The next entry sees 3 and stops. Count is then set to 0, so the following
                // sequence gets three attempts again.
                if (count == _appConfig.AttempsNumber)
                {
                    // SiuiConnected is cleared and the UI is switched to show the reconnect
                    // button.
                    count = 0;
                    SiuiConnected = false;
                    _notification.ShowButtonSiui();
                    _notification.VisibleSiuiInfo(true);
                    return false;
                }

                // Exceptions from the token fetch or from reading the certificate both land in the
                // catch below. There they count as one failed attempt and lead to another
                // recursive try.
                try
                {
                    // The counter is raised before the fetch, so an attempt that throws is still
                    // counted. Without this the recursion in the catch would never reach the
                    // limit.
                    count++;
                    // On the first entry reconnect is whatever the caller passed, false by
                    // default. Every recursive retry passes true.
                    _token = Utils.GetServerToken(userName, password, reconnect);

                    // A null token is treated as a failed attempt rather than an error: the fixed
                    // message is shown in both the notification list and the tray icon before
                    // retrying.
                    if (_token == null)
                    {
                        _notification.AddMessage("SIUI - Nu s-a selectat nici un certificat!");
                        ConsoleNotifyIcon.AddMessage("SIUI", "Nu s-a selectat nici un certificat!");
                        // The retry is a nested call, not a loop. With count starting at 0 and
                        // AttempsNumber 3, a run of failures nests three calls deep before the
                        // limit check returns false up the chain.
                        return GetToken(userName, password, true);
                    }

                    // Success sets SiuiConnected and clears count, so the next run of failures
                    // gets the full number of attempts again.
                    SiuiConnected = true;
                    count = 0;
                    // The certificate the token was issued for is what CanWorkFull and the page report.
                    var certificate = Utils.GetUserCertificate(false);
                    // Reads the certificate again after the token is obtained and copies its
                    // fields into the public properties.
                    SerialNumber = certificate.SerialNumber;
                    Issuer = certificate.Issuer;
                    IssuerTo = certificate.Subject;
                    NotBefore = certificate.GetEffectiveDateString();
                    NotAfter = certificate.GetExpirationDateString();
                    _notification.AddMessage("SIUI - Conectare realizata");
                    ConsoleNotifyIcon.AddMessage("SIUI", "Conectare realizata");
                    _notification.VisibleSiuiInfo(true);
                    return true;

                }
                catch (Exception ex)
                {
                    // The notification shows the exception type and its message, while the tray
                    // icon gets only a fixed text.
                    _notification.AddMessage($"SIUI - {ex.GetType()} - {ex.Message}");
                    ConsoleNotifyIcon.AddMessage("SIUI", "Nu s-a putut conecta la SIUI");
                    // Same nested retry as for a null token. The caller only sees the final true
                    // or false after the chain ends.
                    return GetToken(userName, password, true);
                }
            }

            // Reached only when HasCredentials is false.
            return false;
        }


        /// <summary>
        /// Returns the JobResponse of the matching operation method. A RequestType that matches no
        /// case leaves response null, and null is returned. Exceptions that the operation methods
        /// do not catch, such as a DesException from DesPresc, leave this method unhandled.
        /// </summary>
        public async Task<JobResponse> DoWork(ClientJob job, string userName, string password)
        {
            JobResponse? response = null;

            // The switch on a string compares with exact, case-sensitive ordinal equality, so
            // "para" or "PARA " falls through to the null result.
            switch (job.RequestType)
            {
                //SIUI WS
                case "PARA":
                    // Each validation case passes the RequestType itself as the first report
                    // parameter and a fixed report code as the second. PARA, for example, becomes
                    // validateReportAsync(RequestText, "PARA", "RQ_PARA_SRV").
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_PARA_SRV");
                    break;

                case "CLIN":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_CLIN_SRV");
                    break;

                case "RECA":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_RECA_SRV");
                    break;

                case "SPT_DRG":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_SPT_DRG");
                    break;

                case "SPT_ACUT":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_SPT_ACUTE");
                    break;

                case "SPT_CHR":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_SPT_CHRONIC");
                    break;

                case "SPT_PAL":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_SPT_PAL");
                    break;

                case "SPT_SPZ":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_SPT_ANALYTIC");
                    break;

                case "NHPSRVRDT":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_NHP_SRV_RDT");
                    break;

                case "HC":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_HC");
                    break;

                case "CM":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_CM");
                    break;

                case "RECS":
                    response = await SiuiValidate(job, userName, password, job.RequestType, "RQ_RECS_SRV");
                    break;

                // Looks up an insured person, using RequestText as the lookup value.
                case "CNP":
                    response = await SiuiInsuredWS_GetInsured(job, userName, password);
                    break;

                //SIUI E-PRESCRIPTION WS
                case "CLIN_PRESC":
                    response = await EPrescriptionWS_ProcessPrescribedPrescription(job, userName, password);
                    break;

                case "CANCEL_CLIN_PRESC":
                    response = await EPrescriptionWS_CancelPrescribedPrescription(job, userName, password);
                    break;

                case "GET_CLIN_PRESC":
                    response = await EPrescriptionWS_GetPrescribedPrescription(job, userName, password);
                    break;

                case "GET_SERIES":
                    response = await SiuiWS_GeneratePrescriptionSeries(job, userName, password);
                    break;

                //SIUI TREATMENT FORM WS            
                case "SEND_SCHEMA":
                    response = await SiuiTreatmentFormWS_SendTreatmentForm(job, userName, password);
                    break;

                case "CONFIRM_SCHEMA":
                    response = await SiuiTreatmentFormWS_ConfirmTreatmentForm(job, userName, password);
                    break;

                case "CANCEL_SCHEMA":
                    response = await SiuiTreatmentFormWS_InterruptTreatmentFormWithReason(job, userName, password);
                    break;

                //SIUI EINVOICE WS
                case "SEND_E_INVOICE":
                    response = await SiuiEInvoice_SendEInvoice(job, userName, password);
                    break;

                case "CANCEL_E_INVOICE":
                    response = await SiuiEInvoice_CancelEInvoice(job, userName, password);
                    break;

                case "GET_E_INVOICE_ID":
                    response = await SiuiEInvoice_GetEInvoiceID(job, userName, password);
                    break;

                // Not a web service call. It runs the external EasyProcessSIUI program through
                // GetXmlCdaFormat.
                case "DES_PRESC":
                    response = await DesPresc(job, userName, password);
                    break;
            }
            return response;
        }

        /// <summary>
        /// Sends job.RequestText to the validation service along with the two report parameters and
        /// returns the service's string reply. A security failure triggers a token refresh and a
        /// full replay of the job. Any other exception becomes Success false with the exception
        /// message as Error.
        /// </summary>
        private async Task<JobResponse> SiuiValidate(ClientJob job, string userName, string password, string param1, string param2)
        {
            // Transport mode means the call runs over HTTPS, and the Certificate credential type
            // makes the TLS handshake present the client certificate set below.
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            // CloseTimeout is configured in milliseconds. For example, 5000 gives five seconds for
            // the CloseAsync at the end.
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiValidateWS);
            ServiceReferenceValidate.SiuiValidateWSClient client = new(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            // The certificate is fetched anew for every job, so a change of the selected
            // certificate takes effect on the next call.
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            JobResponse response = new();

            try
            {
                // Opening happens inside the try, so a failure to connect is also turned into an
                // error response or a token refresh.
                await client.OpenAsync();              

                // Outgoing message properties only apply to calls made on this channel while the
                // scope is open. The service call must therefore stay inside the using block.
                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    // Attaches the current session token as an HTTP header on the SOAP request.
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // Logs only the request type before the call. The full reply is logged after
                    // it.
                    _log.LogInformation($"DoWork - {job.RequestType}");
                    string wsResult = await client.validateReportAsync(job.RequestText, param1, param2);
                    response.Success = true;
                    response.Response = wsResult;

                    // Writes the complete service reply to the log.
                    _log.LogInformation($"DoWorkResponse - {job.RequestType} - {wsResult}");
                }
            }
            catch (MessageSecurityException exSec)
            {
                // A MessageSecurityException is taken to mean the session is no longer accepted.
                // The client is aborted, a new token is fetched and the whole job is run again.
                _log.LogInformation($"DoWorkResponseError - {job.RequestType} - {exSec.Message}");
                client.Abort();
                // Called with reconnect false, so the first fetch in this chain behaves like a
                // fresh connection. Only the nested retries inside GetToken pass true.
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    // DoWork routes the job back to this same method. The replay builds a new
                    // client, and that client's request carries the freshly fetched _token. Its
                    // response replaces this one entirely.
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    // GetToken has already reset count and shown the reconnect button by the time
                    // this branch runs.
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Every other failure, including timeouts and service faults, ends here. The
                // exception message is returned as Error and no retry is made.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
                _log.LogInformation($"DoWorkResponseError - {job.RequestType} - {ex.Message}");
            }
            // Reached after success and after both handled failures. An exception thrown by
            // CloseAsync itself is not caught in this method.
            await client.CloseAsync();
            return response;
        }

        /// <summary>
        /// Queries the insured-persons service with RequestText as the lookup value and the current
        /// local time as the reference date. Error handling follows the same two catch branches as
        /// SiuiValidate, without the log lines.
        /// </summary>
        private async Task<JobResponse> SiuiInsuredWS_GetInsured(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiInsuredWS);
            SiuiInsuredWSService.SiuiInsuredWSClient client = new SiuiInsuredWSService.SiuiInsuredWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            // The behavior is added before OpenAsync, because endpoint behaviors are applied when
            // the channel is opened.
            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    // Asks the server to close the TCP connection after the reply, so each job
                    // starts on a new connection.
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // DateTime.Now is local time, so the date sent depends on the machine's time
                    // zone.
                    var wsResult = await client.getInsuredAsync(job.RequestText, DateTime.Now);

                    response.Success = true;
                    // The service result is stored as it comes back, with no parsing or checking.
                    response.Response = wsResult;
                }
            }
            catch (MessageSecurityException ex)
            {
                // Same refresh-and-replay path as in SiuiValidate. The replay reaches this method
                // again because RequestType is still CNP.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Failures other than security ones return the exception message and are not
                // retried.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }
        /// <summary>
        /// Signs job.RequestText, sends the signed bytes as base64 to the e-prescription service,
        /// and returns the reply. On success it also returns, in TokenInfo, a JSON object with the
        /// serial number, date and issuer of the certificate Utils reports as selected.
        /// </summary>
        private async Task<JobResponse> EPrescriptionWS_ProcessPrescribedPrescription(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlEPrescriptionWS);
            EPrescriptionWSService.EPrescriptionWSClient client = new EPrescriptionWSService.EPrescriptionWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            // The server's TLS certificate is checked by chain trust, with revocation checking
            // turned off for this client. The same settings appear in every e-prescription and
            // e-invoice call.
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck,
            };

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // The text is encoded as UTF-8 before signing, so the signature covers those
                    // exact bytes.
                    byte[] dataBytes = Encoding.UTF8.GetBytes(job.RequestText);
                    Utils.GetUserCertificate(false);
                    // ApplySignature returns the signed form of the bytes, which is then
                    // base64-encoded. The service never receives the unsigned text on its own.
                    byte[] signedBytes = Utils.ApplySignature(dataBytes);

                    string base64 = Convert.ToBase64String(signedBytes);

                    string wsResult = await client.processPrescribedPrescriptionAsync(base64);

                    response.Success = true;
                    response.Response = wsResult;
                    // TokenInfo serializes an anonymous object, so the JSON keys are exactly
                    // SerialNumber, Date and Issuer.
                    response.TokenInfo = JsonConvert.SerializeObject(new
                    {
                        SerialNumber = Utils.SelectedUserCertificateSerialNumber,
                        Date = Utils.SelectedUserCertificateDate,
                        Issuer = Utils.SelectedUserCertificateIssuer,
                    });
                }
            }
            catch (MessageSecurityException ex)
            {
                // A security failure refreshes the token and replays the job. The replay signs the
                // request again with the certificate selected at that point.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }

        /// <summary>
        /// Cancels a prescription using fields read from job.JsonParams; RequestText is not used.
        /// The service returns an int, which is stored as its decimal string, so 1 becomes "1".
        /// </summary>
        private async Task<JobResponse> EPrescriptionWS_CancelPrescribedPrescription(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlEPrescriptionWS);
            EPrescriptionWSService.EPrescriptionWSClient client = new EPrescriptionWSService.EPrescriptionWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck,
            };

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // Deserialization happens inside the try. Invalid JSON, or a JsonParams of
                    // "null" that yields a null object, ends in the general catch with the
                    // exception message as Error.
                    CancelPrescribedPrescription wsCancelPrise = JsonConvert.DeserializeObject<CancelPrescribedPrescription>(job.JsonParams);
                    // The nine arguments are passed in the order the service operation declares
                    // them, and that order must be kept if fields are added.
                    int wsResponse = await client.cancelPrescribedPrescriptionAsync(
                         wsCancelPrise.ProviderCode,
                         wsCancelPrise.PhysicianStencilNo,
                         wsCancelPrise.ContractNo,
                         wsCancelPrise.ContractType,
                         wsCancelPrise.InsuranceHouseCode,
                         wsCancelPrise.Series,
                         wsCancelPrise.No,
                         wsCancelPrise.PrescriptionDate,
                         wsCancelPrise.CancellationReason);

                    response.Success = true;
                    response.Response = wsResponse.ToString();
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures lead to a token refresh and a replay. The replay cancels the
                // same prescription again with the same parameters.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Any other failure, including bad JSON in JsonParams, is returned as Error
                // without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }

            // Closes the client after the cancel call; an exception from the close itself is not
            // caught.
            await client.CloseAsync();

            return response;
        }

        /// <summary>
        /// Fetches a prescription identified by fields from job.JsonParams and returns the
        /// service's string reply unchanged.
        /// </summary>
        private async Task<JobResponse> EPrescriptionWS_GetPrescribedPrescription(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlEPrescriptionWS);
            EPrescriptionWSService.EPrescriptionWSClient client = new EPrescriptionWSService.EPrescriptionWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck,
            };

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // The same eight identifying fields as the cancel request, without the
                    // cancellation reason.
                    GetPrescribedPrescription wsGetPrise = JsonConvert.DeserializeObject<GetPrescribedPrescription>(job.JsonParams);
                    string wsResponse = await client.getPrescribedPrescriptionAsync(
                        wsGetPrise.ProviderCode,
                        wsGetPrise.PhysicianStencilNo,
                        wsGetPrise.ContractNo,
                        wsGetPrise.ContractType,
                        wsGetPrise.InsuranceHouseCode,
                        wsGetPrise.Series,
                        wsGetPrise.No,
                        wsGetPrise.PrescriptionDate);

                    response.Success = true;
                    response.Response = wsResponse;
                }
            }
            catch (MessageSecurityException ex)
            {
                // Refresh-and-replay on a security failure, as in the other calls.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures are returned as Error without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }

        /// <summary>
        /// Works in two stages. First a SOAP call asks for prescription series and returns an array
        /// whose first element is used as a relative download path. Then an HttpClient downloads
        /// that path as a zip, and the first entry is returned as UTF-8 text in Response.
        /// </summary>
        private async Task<JobResponse> SiuiWS_GeneratePrescriptionSeries(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiWS);
            SiuiWSService.SiuiWSClient client = new SiuiWSService.SiuiWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // Parameters come from JsonParams. The seven fields go to the service in the
                    // order the operation declares them.
                    GeneratePrescriptionSeries wsPrescription = JsonConvert.DeserializeObject<GeneratePrescriptionSeries>(job.JsonParams);

                    _log.LogInformation($"DoWork - {job.RequestType}");
                    SiuiWSService.generatePrescriptionSeriesResponse wsResponse = await client.generatePrescriptionSeriesAsync(wsPrescription.CategoryCode,
                        wsPrescription.OrgUnitCode,
                        wsPrescription.UIC,
                        wsPrescription.SubUnitCode,
                        wsPrescription.ValidFrom,
                        wsPrescription.IsOnline,
                        wsPrescription.Quantity);

                    // Download and unzip errors are caught by this inner handler, not by the
                    // MessageSecurityException branch. A security failure during the download
                    // therefore gives an error response without a token refresh.
                    try
                    {
                        using HttpClient httpClient = new HttpClient();
                        // Basic authentication is built as base64 of "userName:password" encoded
                        // as ASCII.
                        string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{userName}:{password}"));
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credentials);
                        // The download carries the same OSCP_RESPONSE token header as the SOAP
                        // calls.
                        httpClient.DefaultRequestHeaders.Add("OSCP_RESPONSE", _token);
                        httpClient.BaseAddress = new Uri("https://www.siui.ro");

                        // Only the size of the copy chunk depends on the process bitness. The
                        // bytes read are the same either way.
                        int bufferSize = Environment.Is64BitProcess ? 4096 : 2048;
                        byte[] buffer = new byte[bufferSize];

                        // Takes element 0 of the returned array. A null element becomes "", which
                        // requests the base address itself, and an empty array throws, ending in
                        // the inner catch.
                        using (Stream? stream = await httpClient.GetStreamAsync(wsResponse.generatePrescriptionSeriesReturn[0] ?? ""))
                        {
                            if (stream != null)
                            {
                                using (var ms = new MemoryStream())
                                {
                                    using (var zipStream = new ZipInputStream(stream))
                                    {
                                        // Only the first entry of the archive is read; any further
                                        // entries are ignored.
                                        ICSharpCode.SharpZipLib.Zip.ZipEntry? zipEntry = zipStream.GetNextEntry();
                                        // When the archive has no entries, Success and Response
                                        // keep the values the new JobResponse was built with.
                                        if (zipEntry != null)
                                        {
                                            int readResult = 0;
                                            // Read returns 0 at the end of the entry, which ends
                                            // the copy loop. Each chunk writes only readResult
                                            // bytes, so the last, shorter chunk adds no stale
                                            // buffer content.
                                            while ((readResult = zipStream.Read(buffer, 0, buffer.Length)) > 0)
                                            {
                                                ms.Write(buffer, 0, readResult);
                                            }

                                            // The entry's bytes are decoded as UTF-8 regardless of
                                            // what the file declares.
                                            string fileContent = Encoding.UTF8.GetString(ms.ToArray());

                                            response.Success = true;
                                            response.Response = fileContent;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The SOAP call has already succeeded at this point. The client is still
                        // aborted and the error text returned.
                        client.Abort();
                        response.Success = false;
                        response.Error = ex.Message;
                    }
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures from opening the channel or from the series call itself
                // refresh the token and replay the whole job, including a second series request.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures of the first stage return the exception message without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }
        /// <summary>
        /// Sends a treatment form whose body is job.RequestText. FormType, ProviderCode and Cid
        /// come from job.JsonParams. The service's string reply is returned unchanged.
        /// </summary>
        private async Task<JobResponse> SiuiTreatmentFormWS_SendTreatmentForm(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiTreatmentFormWS);
            SiuiTreatmentFormWSService.SiuiTreatmentFormWSClient client = new SiuiTreatmentFormWSService.SiuiTreatmentFormWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    // Unlike most calls here, no Connection: close header is added, so the request
                    // uses the binding's default connection handling.
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // Both JsonParams and RequestText must be filled for this job type: one
                    // supplies the identifiers, the other the form body.
                    SendTreatmentForm wsSchedule = JsonConvert.DeserializeObject<SendTreatmentForm>(job.JsonParams);
                    string wsResponse = await client.sendTreatmentFormAsync(wsSchedule.FormType, wsSchedule.ProviderCode, wsSchedule.Cid, job.RequestText);

                    response.Success = true;
                    response.Response = wsResponse;
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures refresh the token and resend the same form through DoWork.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures are returned as Error without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }
        /// <summary>
        /// Confirms a treatment form identified entirely by fields from job.JsonParams and returns
        /// the service reply unchanged.
        /// </summary>
        private async Task<JobResponse> SiuiTreatmentFormWS_ConfirmTreatmentForm(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiTreatmentFormWS);
            SiuiTreatmentFormWSService.SiuiTreatmentFormWSClient client = new SiuiTreatmentFormWSService.SiuiTreatmentFormWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // RefID, together with FormType, ProviderCode, PhysicianStencilNo and Cid,
                    // identifies the form to confirm.
                    ConfirmTreatmentForm wsConfirmation = JsonConvert.DeserializeObject<ConfirmTreatmentForm>(job.JsonParams);
                    string wsResponse = await client.confirmTreatmentFormAsync(
                        wsConfirmation.FormType, 
                        wsConfirmation.ProviderCode, 
                        wsConfirmation.PhysicianStencilNo, 
                        wsConfirmation.Cid,
                        wsConfirmation.RefID);

                    response.Success = true;
                    response.Response = wsResponse;
                }
            }
            catch (MessageSecurityException ex)
            {
                // Same refresh-and-replay path as the other calls.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures are returned as Error without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }
        /// <summary>
        /// Interrupts a treatment form identified by fields from job.JsonParams, sending the reason
        /// given there. The service reply is returned unchanged.
        /// </summary>
        private async Task<JobResponse> SiuiTreatmentFormWS_InterruptTreatmentFormWithReason(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiTreatmentFormWS);
            SiuiTreatmentFormWSService.SiuiTreatmentFormWSClient client = new SiuiTreatmentFormWSService.SiuiTreatmentFormWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    // The same identifying fields as the confirm call, plus InterruptReason.
                    InterruptTreatmentFormWithReason wsInterruption = JsonConvert.DeserializeObject<InterruptTreatmentFormWithReason>(job.JsonParams);
                    string wsResponse = await client.interruptTreatmentFormWithReasonAsync(
                        wsInterruption.FormType,
                        wsInterruption.ProviderCode,
                        wsInterruption.PhysicianStencilNo,
                        wsInterruption.Cid,
                        wsInterruption.RefID,
                        wsInterruption.InterruptReason);

                    response.Success = true;
                    response.Response = wsResponse;
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures refresh the token and resend the interruption.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures are returned as Error without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }

        /// <summary>
        /// Looks up e-invoice identifiers by serial code, serial number and provider fiscal code
        /// from job.JsonParams. The returned values are joined into one string.
        /// </summary>
        private async Task<JobResponse> SiuiEInvoice_GetEInvoiceID(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiEInvoiceWS);
            SiuiEInvoiceWSService.SiuiEInvoiceWSClient client = new SiuiEInvoiceWSService.SiuiEInvoiceWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck,
            };

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    GetInvoice getInvoice = JsonConvert.DeserializeObject<GetInvoice>(job.JsonParams);
                    // The response wrapper's getEInvoiceIdReturn holds the values. Only that
                    // member is used.
                    SiuiEInvoiceWSService.getEInvoiceIdResponse wsResponse = await client.getEInvoiceIdAsync(getInvoice.SerialCode, getInvoice.SerialNumber, getInvoice.ProviderFiscalCode);

                    response.Success = true;
                    // Joins the values with a pipe, for example two values 12 and 34 give "12|34".
                    // A single value is returned without a separator.
                    response.Response = string.Join("|", wsResponse.getEInvoiceIdReturn);
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures refresh the token and repeat the lookup.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures are returned as Error without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }
            await client.CloseAsync();
            return response;
        }
        /// <summary>
        /// Cancels an e-invoice with the serial data, cancellation date and reason from
        /// job.JsonParams. The int reply is returned as its decimal string.
        /// </summary>
        private async Task<JobResponse> SiuiEInvoice_CancelEInvoice(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiEInvoiceWS);
            SiuiEInvoiceWSService.SiuiEInvoiceWSClient client = new SiuiEInvoiceWSService.SiuiEInvoiceWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck,
            };

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    CancelInvoice cancelInvoice = JsonConvert.DeserializeObject<CancelInvoice>(job.JsonParams);
                    // The five arguments go in the order the service operation declares them.
                    int wsResponse = await client.cancelEInvoiceAsync(
                         cancelInvoice.SerialCode,
                         cancelInvoice.SerialNumber,
                         cancelInvoice.ProviderFiscalCode,
                         cancelInvoice.CancellationDate,
                         cancelInvoice.CancellationReason);

                    response.Success = true;
                    response.Response = wsResponse.ToString();
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures refresh the token and send the cancellation again.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures are returned as Error without a retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }

            // Closes the client after the cancellation; a failure of the close itself is not
            // caught here.
            await client.CloseAsync();

            return response;
        }
        /// <summary>
        /// Signs the invoice XML in job.RequestText, puts the signed bytes into a single-entry zip
        /// held in memory, and sends the zip as base64. The long returned by the service is stored
        /// as a string in Response.
        /// </summary>
        private async Task<JobResponse> SiuiEInvoice_SendEInvoice(ClientJob job, string userName, string password)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            basicHttpBinding.CloseTimeout = TimeSpan.FromMilliseconds(_appConfig.CloseTimeout);

            EndpointAddress endpointAddress = new EndpointAddress(_appConfig.UrlSiuiEInvoiceWS);
            SiuiEInvoiceWSService.SiuiEInvoiceWSClient client = new SiuiEInvoiceWSService.SiuiEInvoiceWSClient(basicHttpBinding, endpointAddress);

            client.ClientCredentials.UserName.UserName = userName.Trim();
            client.ClientCredentials.UserName.Password = password.Trim();
            client.ClientCredentials.ClientCertificate.Certificate = Utils.GetUserCertificate(false);

            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck,
            };

            MessageInspectorBehavior messageInspectorBehavior = new MessageInspectorBehavior();
            client.Endpoint.EndpointBehaviors.Add(messageInspectorBehavior);

            messageInspectorBehavior.OnMessageInspected += delegate (object src, MessageInspectorArgs e)
            {
                switch (e.MessageInspectionType)
                {
                    case MessageInspectionType.AfterReceiveReply:
                        break;
                }
            };

            JobResponse response = new();

            try
            {
                await client.OpenAsync();

                using (var scope = new OperationContextScope(client.InnerChannel))
                {
                    HttpRequestMessageProperty httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers["OSCP_RESPONSE"] = _token;
                    httpRequestMessage.Headers["Connection"] = "close";
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestMessage;

                    byte[] dataBytes = Encoding.UTF8.GetBytes(job.RequestText);
                    Utils.GetUserCertificate(false);
                    // The zip below holds these signed bytes, not the plain XML text.
                    byte[] signedBytes = Utils.ApplySignature(dataBytes);

                    XmlDocument xDoc = new XmlDocument();
                    // The XML is parsed only to read providerCode for the file name. Text that is
                    // not well-formed XML throws here and ends in the general catch.
                    xDoc.LoadXml(job.RequestText);
                    // If the root element has no providerCode attribute, the value is null and the
                    // name segment is empty, as in FE__<date>_<time>.xml.
                    string? providerCode = xDoc?.DocumentElement?.Attributes["providerCode"]?.Value;
                    // Worked example: providerCode P1 at 14:05 gives FE_P1_<yyyyMMdd>_1405.xml.
                    // "HH" is the 24-hour hour, so 14:05 and 02:05 give different suffixes.
                    string fileName = $"FE_{providerCode}_{DateTime.Now.ToString("yyyyMMdd")}_{DateTime.Now.ToString("HH")}{DateTime.Now.ToString("mm")}.xml";

                    // Logs the generated entry name before the archive is built.
                    _log.LogInformation($"SiuiEInvoice_SendEInvoice - fileName - {fileName}");

                    using (var memoryStream = new MemoryStream())
                    {
                        // leaveOpen is true so the memory stream survives the archive's disposal.
                        // Disposing the archive writes the zip's central directory, so the bytes
                        // are read only after this block ends.
                        using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                        {
                            // The archive holds exactly one entry, named by the file name built
                            // above.
                            var zipEntry = archive.CreateEntry(fileName);

                            using (var entryStream = zipEntry.Open())
                            {
                                entryStream.Write(signedBytes, 0, signedBytes.Length);
                            }
                        }

                        memoryStream.Position = 0;
                        string base64 = Convert.ToBase64String(memoryStream.ToArray());

                        // The whole encoded archive is written to the log on every send.
                        _log.LogInformation($"SiuiEInvoice_SendEInvoice - Invoice base64 - {base64}");

                        // Sends the base64 zip and receives a long, stored as its decimal string.
                        long wsResponse = await client.sendEInvoiceAsync(base64);

                        response.Success = true;
                        response.Response = wsResponse.ToString();
                    }
                }
            }
            catch (MessageSecurityException ex)
            {
                // Security failures refresh the token and rebuild and resend the archive. The file
                // name is built again from the time of the replay.
                client.Abort();
                bool getTokenSuccess = GetToken(userName, password);
                if (getTokenSuccess)
                {
                    response = await DoWork(job, userName, password);
                }
                else
                {
                    response.Success = false;
                    response.Error = "Nu s-a putut conecta la SIUI";
                }
            }
            catch (Exception ex)
            {
                // Other failures, including XML parse errors, are returned as Error without a
                // retry.
                client.Abort();
                response.Success = false;
                response.Error = ex.Message;
            }

            await client.CloseAsync();

            return response;
        }
        /// <summary>
        /// Runs the external conversion synchronously on the calling thread and passes the password
        /// argument to GetXmlCdaFormat as its licenseKey. It returns a new JobResponse and does not
        /// use the program's output. A DesException from a non-zero exit propagates to the caller
        /// of DoWork.
        /// </summary>
        private async Task<JobResponse> DesPresc(ClientJob job, string userName, string password)
        {
            // Awaiting a completed task does not yield, so everything after it runs before the
            // method returns its task.
            await Task.CompletedTask;

            GetXmlCdaFormat(job.RequestText, CdaTypesEnum.DesPresc, userName, password);

            return new JobResponse();
        }

        /// <summary>
        /// Starts EasyProcessSIUI.exe with five arguments: the UTF-8 XML as base64, the numeric
        /// value of cdaType, the certificate serial number, username and licenseKey. It collects
        /// the program's standard output. A zero exit code returns that output; any other exit code
        /// throws DesException carrying it.
        /// </summary>
        private string GetXmlCdaFormat(string xml, CdaTypesEnum cdaType, string username, string licenseKey)
        {
            // The certificate is read only for its serial number, which is passed to the child
            // process.
            var cert = Utils.GetUserCertificate(false);
            var xmlBytes = Encoding.UTF8.GetBytes(xml);

            // A relative path, resolved against the current working directory of this process when
            // the child is started.
            var exe = @"../EasyProcessSIUI/bin/Debug/EasyProcessSIUI.exe";

            using (var process = new Process())
            {
                process.StartInfo.FileName = exe;
                // Base64 keeps the XML, with its spaces, quotes and line breaks, as one argument.
                // ArgumentList adds any quoting each argument needs.
                process.StartInfo.ArgumentList.Add(Convert.ToBase64String(xmlBytes));
                process.StartInfo.ArgumentList.Add(((int)cdaType).ToString());
                // Null values are passed as empty strings, so the child always receives five
                // arguments in this order.
                process.StartInfo.ArgumentList.Add(cert.SerialNumber ?? "");
                process.StartInfo.ArgumentList.Add(username ?? "");
                process.StartInfo.ArgumentList.Add(licenseKey ?? "");
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                // Both streams are redirected. Only standard output is kept; standard error is
                // read asynchronously, but no handler for its lines is attached here.
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.Start();
                // Standard error is drained in the background, so a child that fills its pipe
                // does not block while standard output is read.
                process.BeginErrorReadLine();

                // Blocks until the child closes its standard output, usually when it exits.
                var cda = process.StandardOutput.ReadToEnd();

                // Waiting after the read makes ExitCode available. Reading first means a child
                // that writes a lot of output cannot block on a full pipe.
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    // On failure the child's standard output becomes the exception message, so any
                    // error text the child printed there reaches the caller.
                    throw new DesException(cda);
                }

                return cda;
            }
        }

        /// <summary>
        /// Nested public exception type used only to report a non-zero exit of the conversion
        /// program. Its message is that program's standard output.
        /// </summary>
        public class DesException : Exception
        {
            public DesException(string message) : base(message)
            {
            }
        }
    }
}

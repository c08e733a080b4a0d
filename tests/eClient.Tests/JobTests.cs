/*
 * Integration tests of the eClient host, shared by every test through the host collection's
 * ClientHost. Each test pushes jobs with Stubs.Run and checks the Result the host reported, or
 * reads counters kept by the SIUI side to see which calls were made. Because host and services are
 * shared, tests read counters before acting and compare differences, and tests that change shared
 * state (contracts, OCSP refusal, event handlers, a second host) put it back at the end or in
 * finally. Random series and invoice numbers keep records made in different runs apart.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using eClient.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;

namespace eClient.Tests
{
    /// <summary>
    /// Each job pushed by the distributor stand-in to the real host (Client, WorkerHostedService), the
    /// SIUI stand-in doing the work; the result is what the host sent back with WorkCompleted.
    /// </summary>
    [Collection("host")]
    public class JobTests
    {
        private readonly ClientHost _host;
        private Stubs Stubs => _host.Stubs;

        /// <summary>
        /// xUnit passes the collection's single ClientHost to every test class in it.
        /// </summary>
        public JobTests(ClientHost host) => _host = host;

        private static string Json(object value) => JsonSerializer.Serialize(value);

        [Fact]
        public async Task Registration_sends_the_guids_and_the_certificate_and_the_page_shows_them()
        {
            // GUIDs are files under the common application data folder: one of them must hold
            // AppGuid, and machineGuid has its own file.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "eClient");
            var machineGuid = File.ReadAllText(Path.Combine(folder, "machineGuid"));
            var client = await Stubs.Ready();
            var details = client.GetProperty("canWorkDetails");
            var certificate = Stubs.UserCertificate;

            Assert.Contains(Directory.GetFiles(folder), f => File.ReadAllText(f) == _host.AppGuid);
            Assert.Equal("SendAppGuidFull", client.GetProperty("registration").GetString());
            Assert.Equal(machineGuid, client.GetProperty("machineGuid").GetString());
            Assert.Equal(machineGuid, details.GetProperty("machineGuid").GetString());
            Assert.Equal(certificate.SerialNumber, details.GetProperty("serialNumber").GetString());
            Assert.Equal(certificate.Issuer, details.GetProperty("issuer").GetString());
            Assert.Equal(certificate.Subject, details.GetProperty("issuerTo").GetString());
            // The token was asked for with the contract's credentials.
            Assert.True(await Stubs.SiuiCalls("authorization Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("medic1:parola1"))) > 0);

            // HTML-decoded so entities compare with plain text; at least one notification message,
            // the serial number and the button caption must be on the page.
            var page = WebUtility.HtmlDecode(await _host.Factory.CreateClient().GetStringAsync("/"));
            Assert.Contains(_host.Notification.Messages, page.Contains);
            Assert.Contains(certificate.SerialNumber, page);
            Assert.Contains("Conectare SIUI", page);
        }

        [Fact]
        public async Task The_SIUI_button_gets_a_new_token_and_reports_the_certificate_again()
        {
            // Counts first, since other tests on the shared host also issue tokens and events.
            var tokens = await Stubs.SiuiCounter("tokensIssued");
            var canWork = await Stubs.Count("/events", "CanWorkFull");

            // What the page's "Conectare SIUI" button calls.
            _host.Notification.SendGuid();

            await Stubs.Eventually(async () => await Stubs.Count("/events", "CanWorkFull") > canWork, 10, "CanWorkFull");
            Assert.True(await Stubs.SiuiCounter("tokensIssued") > tokens);
        }

        [Fact]
        public async Task Report_validation_sends_each_request_type_with_its_report_code()
        {
            // Each report request type and the report code its response must echo.
            var codes = new Dictionary<string, string>
            {
                ["PARA"] = "RQ_PARA_SRV", ["CLIN"] = "RQ_CLIN_SRV", ["RECA"] = "RQ_RECA_SRV", ["SPT_DRG"] = "RQ_SPT_DRG",
                ["SPT_ACUT"] = "RQ_SPT_ACUTE", ["SPT_CHR"] = "RQ_SPT_CHRONIC", ["SPT_PAL"] = "RQ_SPT_PAL",
                ["SPT_SPZ"] = "RQ_SPT_ANALYTIC", ["NHPSRVRDT"] = "RQ_NHP_SRV_RDT", ["HC"] = "RQ_HC", ["CM"] = "RQ_CM",
                ["RECS"] = "RQ_RECS_SRV",
            };
            // All jobs are started before any is awaited, then checked one by one.
            var jobs = codes.Keys.ToDictionary(type => type,
                type => Stubs.Run(new { RequestType = type, RequestText = $"<raport tip=\"{type}\"><serviciu cod=\"1\"/></raport>" }));

            foreach (var (type, job) in jobs)
            {
                var result = await job;
                Assert.True(result.Success, result.Error);
                Assert.Contains($"requestType=\"{type}\" reportCode=\"{codes[type]}\" status=\"VALID\" root=\"raport\"", result.Response);
            }
        }

        [Fact]
        public async Task Insured_lookup_returns_the_person_and_a_service_fault_as_the_error()
        {
            // The two CNP values differ only in the last digit; the second gets a service fault
            // whose message becomes the job error.
            var insured = await Stubs.Run(new { RequestType = "CNP", RequestText = "1850315400010" });
            var invalid = await Stubs.Run(new { RequestType = "CNP", RequestText = "1850315400011" });

            Assert.True(insured.Success, insured.Error);
            Assert.Contains("status=\"INSURED\" lastName=\"Popescu\"", insured.Response);
            Assert.False(invalid.Success);
            Assert.Equal("Invalid CNP '1850315400011'", invalid.Error);
        }

        [Fact]
        public async Task E_prescription_is_signed_sent_read_and_cancelled()
        {
            // Random series so this prescription does not clash with ones from other runs.
            var series = "RX" + Random.Shared.Next(100000, 999999);
            var key = new { ProviderCode = "P1", PhysicianStencilNo = "S1", ContractNo = "C1", ContractType = "CT", InsuranceHouseCode = "CAS-MB", Series = series, No = "7", PrescriptionDate = DateTime.Today };
            var xml = $"<prescriptie series=\"{series}\" no=\"7\" providerCode=\"P1\"><medicament>Paracetamol</medicament></prescriptie>";

            var sent = await Stubs.Run(new { RequestType = "CLIN_PRESC", RequestText = xml });
            var read = await Stubs.Run(new { RequestType = "GET_CLIN_PRESC", JsonParams = Json(key) });
            // Cancel sends part of the key plus a reason and is answered 0; reading again then
            // shows CANCELLED.
            var cancelled = await Stubs.Run(new { RequestType = "CANCEL_CLIN_PRESC", JsonParams = Json(new { key.ProviderCode, key.Series, key.No, key.PrescriptionDate, CancellationReason = "gresit" }) });
            var readAgain = await Stubs.Run(new { RequestType = "GET_CLIN_PRESC", JsonParams = Json(key) });

            Assert.True(sent.Success, sent.Error);
            Assert.Contains($"series=\"{series}\" no=\"7\" status=\"ACTIVE\" signer=\"{Stubs.UserCertificate.Subject}\"", sent.Response);
            // TokenInfo is JSON holding the serial number of the certificate used.
            Assert.Equal(Stubs.UserCertificate.SerialNumber, JsonDocument.Parse(sent.TokenInfo).RootElement.GetProperty("SerialNumber").GetString());
            Assert.Contains(xml, read.Response);
            Assert.Equal("0", cancelled.Response);
            Assert.Contains("status=\"CANCELLED\"", readAgain.Response);
        }

        [Fact]
        public async Task Prescription_series_returns_the_first_entry_of_the_downloaded_zip()
        {
            var result = await Stubs.Run(new { RequestType = "GET_SERIES", JsonParams = Json(new { CategoryCode = "Z", UIC = "RO123", ValidFrom = DateTime.Today, IsOnline = true, Quantity = 3 }) });

            Assert.True(result.Success, result.Error);
            Assert.Contains("<prescriptionSeries categoryCode=\"Z\" uic=\"RO123\"", result.Response);
            // Quantity 3 gives three series, each Z and eight digits.
            Assert.Equal(3, Regex.Matches(result.Response, "<series>Z\\d{8}</series>").Count);
        }

        [Fact]
        public async Task Treatment_form_is_sent_confirmed_and_interrupted()
        {
            var form = new { FormType = "F1", ProviderCode = "P1", Cid = "1850315400010" };

            var sent = await Stubs.Run(new { RequestType = "SEND_SCHEMA", RequestText = "<formular><tratament zile=\"30\"/></formular>", JsonParams = Json(form) });
            // ?? avoids Regex.Match throwing on a null response, so the asserts on sent report
            // that failure instead.
            var refId = Regex.Match(sent.Response ?? "", "refID=\"(\\w+)\"").Groups[1].Value;
            var change = new { form.FormType, form.ProviderCode, form.Cid, PhysicianStencilNo = "S1", RefID = refId, InterruptReason = "R2" };
            var confirmed = await Stubs.Run(new { RequestType = "CONFIRM_SCHEMA", JsonParams = Json(change) });
            var interrupted = await Stubs.Run(new { RequestType = "CANCEL_SCHEMA", JsonParams = Json(change) });

            Assert.True(sent.Success, sent.Error);
            Assert.Contains("status=\"SENT\"", sent.Response);
            Assert.Contains($"refID=\"{refId}\" status=\"CONFIRMED\"", confirmed.Response);
            Assert.Contains($"refID=\"{refId}\" status=\"INTERRUPTED\"", interrupted.Response);
            Assert.Contains("stencilNo=\"S1\" interruptionReasonCode=\"R2\"", interrupted.Response);
        }

        [Fact]
        public async Task E_invoice_is_sent_found_and_cancelled()
        {
            var number = Random.Shared.Next(100000, 999999).ToString();
            var key = Json(new { SerialCode = "FX", SerialNumber = number, ProviderFiscalCode = "RO55" });

            var sent = await Stubs.Run(new { RequestType = "SEND_E_INVOICE", RequestText = $"<factura providerCode=\"P1\"><serialCode>FX</serialCode><serialNumber>{number}</serialNumber><providerFiscalCode>RO55</providerFiscalCode></factura>" });
            var found = await Stubs.Run(new { RequestType = "GET_E_INVOICE_ID", JsonParams = key });
            var cancelled = await Stubs.Run(new { RequestType = "CANCEL_E_INVOICE", JsonParams = Json(new { SerialCode = "FX", SerialNumber = number, ProviderFiscalCode = "RO55", CancellationDate = DateTime.Today, CancellationReason = "storno" }) });
            var foundAgain = await Stubs.Run(new { RequestType = "GET_E_INVOICE_ID", JsonParams = key });

            Assert.True(sent.Success, sent.Error);
            // Lookup answers with the sent id and status joined by a bar, e.g. id|ACTIVE, then
            // id|CANCELLED.
            Assert.Equal(sent.Response + "|ACTIVE", found.Response);
            Assert.Equal("0", cancelled.Response);
            Assert.Equal(sent.Response + "|CANCELLED", foundAgain.Response);
        }

        [Fact]
        public async Task Des_prescription_runs_EasyProcessSIUI_and_its_failure_is_a_DesException()
        {
            var done = await Stubs.Run(new { RequestType = "DES_PRESC", RequestText = "<prescriptie serie=\"AB\"><medicament/></prescriptie>" });
            // Called directly, DoWork throws DesException for the malformed XML; the same job
            // pushed through Stubs.Run is answered with the message as its error.
            var failed = await Assert.ThrowsAsync<Client.DesException>(() =>
                _host.Client.DoWork(new ClientJob { RequestType = "DES_PRESC", RequestText = "<prescriptie>" }, "medic1", "parola1"));
            var pushed = await Stubs.Run(new { RequestType = "DES_PRESC", RequestText = "<prescriptie>" });

            // The job's answer is an empty JobResponse once the document is made.
            Assert.Equal(new Result(false, null, null, null), done);
            Assert.Contains("prescriptie", failed.Message);
            // The pushed job that fails is answered with the exception's message.
            Assert.Equal(new Result(false, failed.Message, null, null), pushed);
        }

        [Fact]
        public async Task A_job_of_an_unknown_request_type_is_answered_empty()
        {
            // GET_DRUGS is not handled: Success is false and every other field null.
            Assert.Equal(new Result(false, null, null, null), await Stubs.Run(new { RequestType = "GET_DRUGS", RequestText = "x" }));
        }

        [Fact]
        public async Task Token_is_renewed_after_a_401_and_the_attempt_limit_shows_the_SIUI_button()
        {
            var unauthorized = await Stubs.SiuiCounter("unauthorized");
            var tokens = await Stubs.SiuiCounter("tokensIssued");
            // One renewal more than the attempt limit: each renewal starts a new count.
            var renewals = _host.Factory.Services.GetRequiredService<IOptions<AppConfig>>().Value.AttempsNumber + 1;

            // Each round expires tokens, then runs a CNP job; the host must get a new token after
            // the 401 and succeed, giving exactly one new token per round.
            for (var i = 0; i < renewals; i++)
            {
                await Stubs.Post("/siui/expire-tokens");
                var renewed = await Stubs.Run(new { RequestType = "CNP", RequestText = "5010203400124" });
                Assert.True(renewed.Success, renewed.Error);
            }
            Assert.True(await Stubs.SiuiCounter("unauthorized") > unauthorized);
            Assert.Equal(tokens + renewals, await Stubs.SiuiCounter("tokensIssued"));

            var buttonShown = false;
            Action show = () => buttonShown = true;
            _host.Notification.OnShowButtonSiui += show;
            try
            {
                // With OCSP refusing, renewal fails: the job fails with the connection error, the
                // SIUI button event fires and SiuiConnected turns false.
                await Stubs.Post("/siui/ocsp?refuse=true");
                await Stubs.Post("/siui/expire-tokens");

                var refused = await Stubs.Run(new { RequestType = "CNP", RequestText = "5010203400124" });

                Assert.False(refused.Success);
                Assert.Equal("Nu s-a putut conecta la SIUI", refused.Error);
                Assert.True(buttonShown);
                Assert.False(_host.Client.SiuiConnected);
                // The refusal count is bounded, so the host's retries come to an end.
                Assert.InRange(await Stubs.SiuiCalls("ocsp: 403"), 1, 10);
            }
            finally
            {
                // Handler removed and OCSP accepting again so later tests on the shared host are
                // unaffected.
                _host.Notification.OnShowButtonSiui -= show;
                await Stubs.Post("/siui/ocsp?refuse=false");
            }
        }

        [Fact]
        public async Task The_processing_service_client_asks_a_token_again_after_a_failed_round_and_at_the_SIUI_button()
        {
            // A contract without a user name: the processing service gives no token.
            await Stubs.Post("/contracts", new { appGuid = _host.AppGuid, username = "", password = "parola1" });
            // The working directory is src/eClient now: the second host's content root is given.
            Environment.SetEnvironmentVariable("ASPNETCORE_TEST_CONTENTROOT_ECLIENT", Path.Combine(Stubs.Root, "src", "eClient"));
            // A second host, on the processing service, with one attempt per token round.
            using (var factory = _host.Factory.WithWebHostBuilder(builder =>
            {
                // The second host uses the processing service's port and one attempt per round, so
                // a failed round ends quickly.
                builder.UseSetting("AppConfig:EasyProcessSiuiEndPoint", $"http://127.0.0.1:{Stubs.ProcessPort}/ProcessSiui");
                builder.UseSetting("AppConfig:AttempsNumber", "1");
            }))
            {
                var notification = factory.Services.GetRequiredService<Notification>();
                // Waits for a round that ended without a certificate.
                await Stubs.Eventually(() => Task.FromResult(notification.Messages.Any(m => m.EndsWith("Nu s-a selectat nici un certificat!"))), 10, "a round without a token");
                // With the user name back and the connection dropped, both hosts register again
                // and report CanWorkFull.
                await Stubs.Post("/contracts", new { appGuid = _host.AppGuid, username = "medic1", password = "parola1" });
                await Stubs.Post("/disconnect");
                await Stubs.Eventually(async () => (await Stubs.Get("/clients")).EnumerateArray().Count(c => c.GetProperty("canWorkCall").GetString() == "CanWorkFull") == 2, 10, "both hosts ready");
                var canWork = await Stubs.Count("/events", "CanWorkFull");
                // The second host's button must produce a further CanWorkFull.
                notification.SendGuid();
                await Stubs.Eventually(async () => await Stubs.Count("/events", "CanWorkFull") > canWork, 10, "CanWorkFull after the button");
            }
            // Disposing the factory stops the second host, and it leaves the client list.
            await Stubs.Eventually(async () => (await Stubs.Get("/clients")).GetArrayLength() == 1, 10, "the second host gone");
        }

        [Fact]
        public async Task Malformed_JsonParams_fail_the_job_before_any_service_call()
        {
            var calls = await Stubs.SiuiCalls("getEInvoiceId");

            // JSON cut off after its first property; the parser error naming the path becomes the
            // job error, and no getEInvoiceId call is made.
            var result = await Stubs.Run(new { RequestType = "GET_E_INVOICE_ID", JsonParams = "{\"SerialCode\":\"FX\"," });

            Assert.False(result.Success);
            Assert.Contains("Path 'SerialCode'", result.Error);
            Assert.Equal(calls, await Stubs.SiuiCalls("getEInvoiceId"));
        }

        [Fact]
        public async Task Reconnects_after_the_connection_closes_and_asks_again_until_it_has_contracts()
        {
            // The contracts are deleted and the connection dropped: the host reconnects and asks
            // at least twice without contracts, then with contracts back it registers on a new
            // connection id and works.
            var old = (await Stubs.Ready()).GetProperty("connectionId").GetString();
            var noContracts = await Stubs.Count("/events", "-> no contracts");
            (await Stubs.Http.DeleteAsync("/contracts/" + _host.AppGuid)).EnsureSuccessStatusCode();

            await Stubs.Post("/disconnect");
            await Stubs.Eventually(async () => await Stubs.Count("/events", "-> no contracts") >= noContracts + 2, 20, "two asks without contracts");
            await Stubs.Post("/contracts", new { appGuid = _host.AppGuid, username = "medic1", password = "parola1" });
            var client = await Stubs.Ready();
            var result = await Stubs.Run(new { RequestType = "CNP", RequestText = "1850315400010" });

            Assert.NotEqual(old, client.GetProperty("connectionId").GetString());
            Assert.True(result.Success, result.Error);
        }
    }
}

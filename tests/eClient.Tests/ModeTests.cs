/*
 * Each test starts the built eClient as a child process against one shared stub process, drives it
 * through the stubs' HTTP endpoints, its standard input and a SIGTERM, and then checks what the
 * stubs recorded or what the host printed. Every ChildHost sits in a using. Disposing it kills the
 * host and waits until the distributor stub lists no clients, so the next test in the collection
 * starts with no connection left over.
 */
using Xunit;

namespace eClient.Tests
{
    /// <summary>
    /// The built host started as start-eClient.sh starts it: the processing-service client, test
    /// mode, and the tray (ConsoleNotifyIcon on the tray stand-in, clicked from standard input).
    /// </summary>
    [Collection("child hosts")]
    public class ModeTests
    {
        private readonly Stubs _stubs;

        /// <summary>
        /// xUnit injects the one Stubs of the "child hosts" collection, and tests in a collection
        /// run one after another, so they all share that stub process and its state.
        /// </summary>
        public ModeTests(Stubs stubs) => _stubs = stubs;

        [Fact]
        public async Task ClientExtern_sends_the_jobs_to_the_processing_service()
        {
            // This setting comes after the stub addresses on the command line, so it wins and
            // points the processing-service endpoint at the processing stub's port.
            using var host = new ChildHost(_stubs, null, $"AppConfig:EasyProcessSiuiEndPoint=http://127.0.0.1:{_stubs.ProcessPort}/ProcessSiui");
            // Register polls until the client has sent an app GUID and posts a contract for it;
            // Ready then waits for a client entry whose canWorkCall is CanWorkFull.
            await _stubs.Register();
            var client = await _stubs.Ready();

            var done = await _stubs.Run(new { RequestType = "PARA", RequestText = "<raport><serviciu/></raport>" });
            // The root element is never closed, so the text is malformed XML and this job must
            // come back unsuccessful.
            var refused = await _stubs.Run(new { RequestType = "PARA", RequestText = "<raport>" });

            Assert.Equal(Stubs.UserCertificate.SerialNumber, client.GetProperty("canWorkDetails").GetProperty("serialNumber").GetString());
            Assert.True(done.Success, done.Error);
            Assert.Contains("requestType=\"PARA\" root=\"raport\"", done.Response);
            Assert.Contains(Stubs.UserCertificate.SerialNumber, done.TokenInfo);
            Assert.False(refused.Success);
            Assert.StartsWith("RequestText is not well-formed XML", refused.Error);
        }

        [Fact]
        public async Task Host_stops_at_once_while_the_distributor_is_unreachable()
        {
            // FreePort stops its listener before returning, so nothing listens on this port and
            // every connection attempt to it is refused.
            using var host = new ChildHost(_stubs, null, $"AppConfig:DistributerUrl=http://127.0.0.1:{Stubs.FreePort()}/distributer");
            await host.WaitForLine("Distributer - Connection refused");

            // The kill command sends SIGTERM, which starts the host's normal shutdown while its
            // distributor retries are still going.
            System.Diagnostics.Process.Start("kill", $"-TERM {host.Process.Id}").WaitForExit();

            // The retries end with the host instead of running until its 30 s shutdown timeout.
            Assert.True(host.Process.WaitForExit(10000), host.ToString());
        }

        [Fact]
        public async Task Test_mode_registers_with_SendAppGuid_and_answers_by_TestType()
        {
            using var host = new ChildHost(_stubs, null, "AppConfig:Testing=true");
            // With Testing on, the client is found by a CanWork call instead of CanWorkFull, and
            // no contract is registered first.
            var client = await _stubs.Ready("CanWork");

            // ClientTest answers each job after 15 s; both run at once.
            var passed = _stubs.Run(new { RequestType = "CNP", RequestText = "1850315400010", TestType = true }, 40);
            // Neither Run is awaited yet, so both jobs are pending together; each gets 40 s for
            // its WorkCompleted instead of the 30 s default.
            var failed = _stubs.Run(new { RequestType = "CNP", RequestText = "1850315400010", TestType = false }, 40);

            Assert.Equal("SendAppGuid", client.GetProperty("registration").GetString());
            // Result is a record, so Equal compares all four fields by value.
            Assert.Equal(new Result(true, null, "Rezultat", null), await passed);
            Assert.Equal(new Result(false, "Errors", null, null), await failed);
        }

        [Fact]
        public async Task Tray_shows_each_balloon_opens_the_page_and_exits()
        {
            // A home whose certificate store is empty until the user certificate is put in it.
            var home = Directory.CreateTempSubdirectory("eclient-home").FullName;
            // .NET on Linux keeps the current user's My certificate store under HOME at this path,
            // so pointing HOME at the new folder gives the host an empty store.
            var store = Path.Combine(home, ".dotnet", "corefx", "cryptography", "x509stores", "my");
            try
            {
                // The OCSP stub is set to refuse before the host starts, so the first balloon with
                // a certificate present is the refusal.
                await _stubs.Post("/siui/ocsp?refuse=true");
                using var host = new ChildHost(_stubs, home);
                await _stubs.Register();
                await host.WaitForLine("[tray] Info Nu s-a selectat nici un certificat!");

                // The certificate is there but the validator refuses it; then it issues a token.
                Directory.CreateDirectory(store);
                File.Copy(Path.Combine(Stubs.Root, "stubs/eClient/bin/certs/user.pfx"), Path.Combine(store, "user.pfx"));
                // Each /disconnect is followed by waiting for the next balloon, so the host's next
                // connection attempt sees the store and OCSP setting as they are now.
                await _stubs.Post("/disconnect");
                await host.WaitForLine("[tray] Info Nu s-a putut conecta la SIUI");
                await _stubs.Post("/siui/ocsp?refuse=false");
                await _stubs.Post("/disconnect");
                await host.WaitForLine("[tray] Info Conectare realizata");

                host.Process.StandardInput.WriteLine("Open");
                // The xdg-open stub found first on PATH prints the URL it was given and the HTTP
                // status it got.
                Assert.EndsWith($"[open] {host.Url} HTTP 200", await host.WaitForLine("[open]"));
                host.Process.StandardInput.WriteLine("Exit");
                Assert.True(host.Process.WaitForExit(20000), host.ToString());
                Assert.Equal(0, host.Process.ExitCode);
            }
            finally
            {
                // This runs even when an assertion fails, so the shared stub never stays refusing
                // for the tests after this one.
                await _stubs.Post("/siui/ocsp?refuse=false");
                Directory.Delete(home, true);
            }
        }
    }
}

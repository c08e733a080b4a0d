/*
 * Starts the stub services as their own dotnet process on free loopback ports and wraps their HTTP
 * endpoints in helpers that go through the distributor port. It runs the eClient host in one of
 * two ways: in-process under WebApplicationFactory (ClientHost) or as the built eClient.dll in a
 * child process (ChildHost). Both hosts take their AppConfig from Settings, which rewrites the
 * addresses in appsettings.json to the stub ports. Every wait goes through Eventually. The
 * collection definitions make xUnit share one ClientHost, or one Stubs, across all tests of a
 * collection.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Nodes;
using eClient.Infrastructure;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace eClient.Tests
{
    /// <summary>What the client sent back with WorkCompleted.</summary>
    public record Result(bool Success, string Error, string Response, string TokenInfo);

    /// <summary>
    /// The stand-ins of stubs/eClient (distributor, SIUI services + OCSP, processing service) in a
    /// process of their own on free ports, with the test certificates that certs.sh made.
    /// </summary>
    public sealed class Stubs : IDisposable
    {
        /// <summary>
        /// Static and computed once per test run; every other path in the tests is built from this
        /// folder.
        /// </summary>
        public static readonly string Root = FindRoot();
        public static readonly X509Certificate2 UserCertificate =
            X509CertificateLoader.LoadCertificateFromFile(Path.Combine(Root, "stubs/eClient/bin/certs/user.crt"));
        /// <summary>
        /// Each port is looked up separately and released at once, so the stub process can bind it
        /// once it starts.
        /// </summary>
        public readonly int DistributorPort = FreePort(), SiuiPort = FreePort(), ProcessPort = FreePort();
        public readonly HttpClient Http;
        private readonly Process _process;
        /// <summary>
        /// Output events arrive on other threads, so every access to this list takes its lock.
        /// </summary>
        private readonly List<string> _log = new();

        public Stubs()
        {
            var folder = Path.Combine(Root, "stubs", "eClient");
            var start = new ProcessStartInfo("dotnet", "bin/Debug/net10.0/eClientStubs.dll")
            {
                WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            start.Environment["STUB_DISTRIBUTOR_PORT"] = DistributorPort.ToString();
            start.Environment["STUB_SIUI_PORT"] = SiuiPort.ToString();
            start.Environment["STUB_PROCESS_PORT"] = ProcessPort.ToString();
            start.Environment["STUB_CERTS"] = Path.Combine(folder, "bin", "certs");
            _process = Process.Start(start);
            // The handlers are attached before BeginOutputReadLine and BeginErrorReadLine, so no
            // early line is lost.
            _process.OutputDataReceived += (_, e) => { lock (_log) _log.Add(e.Data); };
            _process.ErrorDataReceived += (_, e) => { lock (_log) _log.Add(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            Http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{DistributorPort}") };
            // Blocks the fixture's constructor for up to 60 s until the distributor stub answers
            // "/" with success. If the process has exited, the check short-circuits to false
            // without sending a request, so a crashed stub fails the test at the deadline.
            Eventually(async () => !_process.HasExited && (await Http.GetAsync("/")).IsSuccessStatusCode, 60)
                .GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, and the wait keeps the ports from being
            // reused while the process is still exiting.
            _process.Kill(true);
            _process.WaitForExit();
        }

        private static string FindRoot()
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            // If no ancestor holds the script, Parent becomes null at the filesystem root and the
            // next loop check throws.
            while (!File.Exists(Path.Combine(folder.FullName, "start-eClient.sh")))
                folder = folder.Parent;
            return folder.FullName;
        }

        public static int FreePort()
        {
            // Port 0 makes the OS pick any free loopback port, which is then read back from the
            // bound endpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Polls until the check holds; fails the test after the given seconds.</summary>
        public static async Task Eventually(Func<Task<bool>> check, int seconds = 30, string what = "condition")
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                try
                {
                    // Exceptions other than HttpRequestException propagate at once and fail the
                    // test.
                    if (await check()) return;
                }
                catch (HttpRequestException) when (DateTime.UtcNow < deadline) { }
                // A check still false after the deadline fails with the given description, for
                // example "Timed out waiting for CanWorkFull".
                if (DateTime.UtcNow > deadline) Assert.Fail($"Timed out waiting for {what}");
                await Task.Delay(100);
            }
        }

        /// <summary>eClient's AppConfig (src/eClient/appsettings.json) with its addresses moved to these
        /// stand-ins' ports, and short waits between connection attempts.</summary>
        public IEnumerable<(string Key, string Value)> Settings()
        {
            // Reads the appsettings.json from the source tree, not a copy in the build output.
            var config = JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "src/eClient/appsettings.json")))["AppConfig"].AsObject();
            foreach (var (key, value) in config)
                if (value.GetValueKind() == JsonValueKind.String && value.GetValue<string>().StartsWith("http"))
                    yield return ("AppConfig:" + key, value.GetValue<string>().Replace(":5301/", $":{DistributorPort}/").Replace(":5302/", $":{SiuiPort}/"));
            // These two follow the addresses, so a host that applies the settings in order also
            // takes these delay values.
            yield return ("AppConfig:DistributerDelayConnect", "200");
            yield return ("AppConfig:DistributerDelayContracts", "300");
        }

        public async Task<JsonElement> Get(string path) => await Http.GetFromJsonAsync<JsonElement>(path);

        public async Task Post(string path, object body = null) =>
            (await Http.PostAsJsonAsync(path, body ?? new { })).EnsureSuccessStatusCode();

        /// <summary>
        /// Counts the strings in the JSON array at path that contain text.
        /// </summary>
        public async Task<int> Count(string path, string text) =>
            (await Get(path)).EnumerateArray().Count(e => e.GetString().Contains(text));

        public async Task<int> SiuiCalls(string text) =>
            (await Get("/siui/state")).GetProperty("calls").EnumerateArray().Count(e => e.GetString().Contains(text));

        public async Task<int> SiuiCounter(string name) => (await Get("/siui/state")).GetProperty(name).GetInt32();

        /// <summary>The client connection that has sent the given CanWork call, once there is one.</summary>
        public async Task<JsonElement> Ready(string canWorkCall = "CanWorkFull")
        {
            JsonElement client = default;
            await Eventually(async () =>
            {
                // LastOrDefault takes the newest matching entry; until one exists, client stays a
                // default JsonElement with ValueKind Undefined, so the check returns false.
                client = (await Get("/clients")).EnumerateArray().LastOrDefault(c => c.GetProperty("canWorkCall").GetString() == canWorkCall);
                return client.ValueKind == JsonValueKind.Object;
            }, 30, canWorkCall);
            return client;
        }

        /// <summary>Gives the connected client's app GUID a contract (medic1/parola1); returns the GUID.</summary>
        public async Task<string> Register()
        {
            string appGuid = null;
            await Eventually(async () =>
            {
                // Entries whose appGuid is null are skipped, so the GUID is the last one any
                // client has sent.
                appGuid = (await Get("/clients")).EnumerateArray().Select(c => c.GetProperty("appGuid").GetString()).LastOrDefault(g => g != null);
                return appGuid != null;
            }, 30, "the client's SendAppGuidFull");
            await Post("/contracts", new { appGuid, username = "medic1", password = "parola1" });
            return appGuid;
        }

        /// <summary>Pushes a job (a ClientJob as JSON) and waits for its WorkCompleted.</summary>
        public async Task<Result> Run(object job, int seconds = 30)
        {
            int id = 0;
            await Eventually(async () =>
            {
                var pushed = await Http.PostAsJsonAsync("/jobs", job);
                // A 409 means no client is ready for jobs yet, so the push is retried until the
                // fixed 30 s run out.
                if (pushed.StatusCode == HttpStatusCode.Conflict) return false;
                id = (await pushed.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetInt32();
                return true;
            }, 30, "a client ready for jobs");
            Result result = null;
            await Eventually(async () =>
            {
                var completed = await Http.GetAsync($"/completed/{id}");
                // A 404 means the job has no WorkCompleted yet; only this second wait uses the
                // caller's seconds.
                if (completed.StatusCode == HttpStatusCode.NotFound) return false;
                // Web options match the stub's camelCase property names to the record's parameters
                // without regard to case.
                result = await completed.Content.ReadFromJsonAsync<Result>(JsonSerializerOptions.Web);
                return true;
            }, seconds, $"WorkCompleted of job {id}");
            return result;
        }

        public override string ToString()
        {
            // The last 50 lines of the stub output, used in failure messages.
            lock (_log) return string.Join("\n", _log.TakeLast(50));
        }
    }

    /// <summary>
    /// The real Program under the ASP.NET test server (Client and WorkerHostedService, as appsettings
    /// choose them), run from src/eClient as start-eClient.sh does, against its own stand-ins.
    /// </summary>
    public sealed class ClientHost : IAsyncLifetime
    {
        /// <summary>
        /// Created when the fixture is constructed, before InitializeAsync runs, so the stubs are
        /// already up when the factory reads Settings.
        /// </summary>
        public readonly Stubs Stubs = new();
        public WebApplicationFactory<Program> Factory { get; private set; }
        public string AppGuid { get; private set; }
        public Notification Notification => Factory.Services.GetRequiredService<Notification>();
        public IClient Client => Factory.Services.GetRequiredService<IClient>();

        public async Task InitializeAsync()
        {
            Factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
            {
                foreach (var (key, value) in Stubs.Settings())
                    builder.UseSetting(key, value);
            });
            // Reading Server makes the factory build and start the test server now, before the
            // working directory changes and the tray starts.
            _ = Factory.Server;
            // The host runs from src/eClient as start-eClient.sh runs it: ./jalvonia.ico and
            // ../EasyProcessSIUI/bin/Debug/EasyProcessSIUI.exe are relative to it.
            Directory.SetCurrentDirectory(Path.Combine(Stubs.Root, "src", "eClient"));
            // Program starts the tray after the host starts; under the test server that line does not run.
            ConsoleNotifyIcon.GenerateTrayIcon(Factory.Server.BaseAddress.ToString());
            // Waits until the tray has built its context menu, which means GenerateTrayIcon has
            // got that far.
            await Stubs.Eventually(() => Task.FromResult(ConsoleNotifyIcon.TrayContextMenu != null));
            AppGuid = await Stubs.Register();
            // Ready is called only after Register, so the fixture is ready only once the client
            // has sent CanWorkFull.
            await Stubs.Ready();
        }

        public Task DisposeAsync()
        {
            // The factory is disposed before the stubs, so the host stops while its stubs can
            // still answer.
            Factory.Dispose();
            Stubs.Dispose();
            return Task.CompletedTask;
        }
    }

    /// <summary>The built host started as start-eClient.sh starts it (from src/eClient), with the
    /// stand-ins' addresses and the given AppConfig settings on its command line.</summary>
    public sealed class ChildHost : IDisposable
    {
        /// <summary>
        /// A free port picked when the object is created, passed to the host with --urls.
        /// </summary>
        public readonly string Url = $"http://127.0.0.1:{Stubs.FreePort()}";
        public readonly Process Process;
        private readonly Stubs _stubs;
        private readonly List<string> _lines = new();

        public ChildHost(Stubs stubs, string home, params string[] settings)
        {
            _stubs = stubs;
            var start = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = Path.Combine(Stubs.Root, "src", "eClient"),
                RedirectStandardInput = true, RedirectStandardOutput = true,
            };
            // Extra settings come after the stub settings; the command-line configuration provider
            // keeps the last value of a repeated key, so they override.
            foreach (var argument in new[] { "bin/Debug/net10.0/eClient.dll", "--urls", Url }
                .Concat(stubs.Settings().Select(s => $"--{s.Key}={s.Value}")).Concat(settings.Select(s => "--" + s)))
                start.ArgumentList.Add(argument);
            // The tray's Open item runs xdg-open: the stand-in beside the tray stand-in answers.
            start.Environment["PATH"] = Path.Combine(Stubs.Root, "stubs", "WinForms") + ":" + start.Environment["PATH"];
            // HOME is replaced only when given; otherwise the host inherits the test runner's
            // environment.
            if (home != null) start.Environment["HOME"] = home;
            Process = Process.Start(start);
            // A null Data marks the end of the stream and is not recorded.
            Process.OutputDataReceived += (_, e) => { if (e.Data != null) lock (_lines) _lines.Add(e.Data); };
            Process.BeginOutputReadLine();
        }

        public async Task<string> WaitForLine(string text, int seconds = 30)
        {
            string line = null;
            await Stubs.Eventually(() =>
            {
                // FirstOrDefault returns the earliest matching line ever seen, so waiting again
                // for text already printed returns that line at once.
                lock (_lines) line = _lines.FirstOrDefault(l => l.Contains(text));
                return Task.FromResult(line != null);
            }, seconds, $"'{text}' in\n{this}");
            return line;
        }

        public override string ToString()
        {
            lock (_lines) return string.Join("\n", _lines.TakeLast(40));
        }

        public void Dispose()
        {
            // Kill(true) ends the whole tree, including anything the host started.
            if (!Process.HasExited) Process.Kill(true);
            Process.WaitForExit();
            // The next host of this collection starts with no connection left from this one.
            Stubs.Eventually(async () => (await _stubs.Get("/clients")).GetArrayLength() == 0).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Tests in the "host" collection share one ClientHost, and with it one in-process host and one
    /// stub process.
    /// </summary>
    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<ClientHost>
    {
    }

    /// <summary>
    /// Tests in the "child hosts" collection share only the stub process; each test starts its own
    /// ChildHost.
    /// </summary>
    [CollectionDefinition("child hosts")]
    public class ChildHostCollection : ICollectionFixture<Stubs>
    {
    }
}

/*
 * Runs the real site through WebApplicationFactory against OutsideServices, a loopback app that
 * stands in for the insurance and HAS services. Each test stores a reply under its own id, signs
 * in through /StubSignIn and opens /MyPolicies. It then checks the page, the recorded outgoing
 * requests, the redirect target or the logged lines. The fixture is shared by the whole class, so
 * Replies and Requests collect entries from every test. Each test instance builds its own site
 * factory and disposes it afterwards.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Logging;
using Xunit;

namespace AppUIPNS.Tests;

/// <summary>
/// Plays the insurance REST service and the HAS id service on a loopback port: each id answers
/// the status and body the test gives it; the HAS service knows foreign id 1 only.
/// </summary>
public sealed class OutsideServices : IAsyncDisposable
{
    /// <summary>
    /// Keyed by the {id} route segment. An id with no entry makes the indexer at 122 throw
    /// KeyNotFoundException inside the handler, so every test registers its id first.
    /// </summary>
    public readonly Dictionary<string, (int Status, string Body)> Replies = new();
    /// <summary>
    /// Each entry is the request path, a space, then the Authorization header. The list is never
    /// cleared, so tests search it rather than compare it whole.
    /// </summary>
    public readonly List<string> Requests = new();
    readonly WebApplication app;
    public readonly int Port;

    public OutsideServices()
    {
        app = WebApplication.Create();
        // Port 0 lets the system pick a free port; the bound port is read back from app.Urls once
        // the app has started.
        app.Urls.Add("http://127.0.0.1:0");
        app.MapGet("/ins/{id}/{n}/{flag}/{lang}", (HttpRequest r, string id) =>
        {
            Requests.Add(r.Path + " " + r.Headers.Authorization);
            var (status, body) = Replies[id];
            // Lets a test pair any body with any status, for example valid policy XML with status
            // 500.
            return Results.Text(body, "text/xml", null, status);
        });
        // The answer depends only on the posted foreignid. For "1" it returns statusCode "200"
        // with HAS-1; for anything else it returns "404" with an empty list. Because of this, only
        // a policy with POLICYID 1 gets a HAS id on the page.
        app.MapPost("/getHASpolicyIdsByForeignId", (JsonElement q) => q.GetProperty("foreignid").GetString() == "1"
            ? new { statusCode = "200", stringListData = "HAS-1" } : new { statusCode = "404", stringListData = "" });
        // Starts synchronously so the server is bound before Port is read on the next line.
        app.StartAsync().Wait();
        Port = new Uri(app.Urls.First()).Port;
    }

    /// <summary>
    /// Points every REST setting of the site at this loopback port, with basic credentials
    /// user/secret. Setting encrypted turns on bEncryptionVariable, and contentRoot tells the site
    /// where to find the key files.
    /// </summary>
    public WebApplicationFactory<Program> Site(bool encrypted = false, string contentRoot = null) =>
        new WebApplicationFactory<Program>().WithWebHostBuilder(b =>
        {
            b.UseSetting("LocalHost", "http://localhost");
            b.UseSetting("RestAPIServerBaseURL", $"http://127.0.0.1:{Port}");
            b.UseSetting("AppSettings:restPort", Port.ToString());
            b.UseSetting("AppSettings:RestProtocol", "http");
            b.UseSetting("AppSettings:RestHostURI", "127.0.0.1");
            b.UseSetting("AppSettings:restUsername", "user");
            b.UseSetting("AppSettings:restPassword", "secret");
            // With this prefix the tests expect requests such as /ins/u-two/1/false/ro, which the
            // MapGet route above matches.
            b.UseSetting("AppSettings:GetInsurancePolicyDetailsURI", "/ins/");
            b.UseSetting("AppSettings:bEncryptionVariable", encrypted.ToString());
            if (contentRoot != null) b.UseContentRoot(contentRoot);
        });

    public ValueTask DisposeAsync() => app.DisposeAsync();
}

/// Keeps every line the site logs.
public sealed class LogLines : ILoggerProvider, ILogger
{
    /// <summary>
    /// Concurrent because the site logs on its request threads while the test reads the queue.
    /// </summary>
    public readonly System.Collections.Concurrent.ConcurrentQueue<string> Lines = new();
    public ILogger CreateLogger(string category) => this;
    public IDisposable BeginScope<T>(T state) => null;
    public bool IsEnabled(LogLevel level) => true;
    /// <summary>
    /// Keeps only the formatted message, with no level or category.
    /// </summary>
    public void Log<T>(LogLevel level, EventId id, T state, Exception exception, Func<T, Exception, string> format) => Lines.Enqueue(format(state, exception));
    public void Dispose() { }
}

public class MyPoliciesTests : IClassFixture<OutsideServices>, IDisposable
{
    readonly OutsideServices services;
    readonly WebApplicationFactory<Program> site;

    public MyPoliciesTests(OutsideServices services)
    {
        this.services = services;
        // A fresh factory per test instance, disposed in Dispose, while the services stay shared.
        site = services.Site();
    }

    public void Dispose() => site.Dispose();

    static string Insurance(int id, string no) =>
        $"<INSURANCE><POLICY><POLICYID>{id}</POLICYID><POLICYNO>{no}</POLICYNO><VALIDFROM>13.02.2025</VALIDFROM><VALIDTO>12.02.2026</VALIDTO>"
        + "<POLICYSUBSNO>1</POLICYSUBSNO><POLICYLASTSTATID>1</POLICYLASTSTATID><PERSONID>9</PERSONID><CARDSTATUS>1</CARDSTATUS></POLICY></INSURANCE>";

    /// Signs in through the sign-in stand-in, then opens the policies page.
    static async Task<HttpResponseMessage> OpenPolicies(WebApplicationFactory<Program> site, string signIn)
    {
        // Redirects are not followed, so a redirect response can be checked directly. The factory
        // client keeps the sign-in cookies for the second request.
        var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        await client.GetAsync("/StubSignIn?" + signIn);
        return await client.GetAsync("/MyPolicies");
    }

    [Fact]
    public async Task SignedInUserSeesPoliciesWithTheirHasIds()
    {
        // POLICYID 1 gets HAS-1 and POLICYID 2 gets nothing, hence the empty HAS cell asserted at
        // 193.
        services.Replies["u-two"] = (200, "<R>" + Insurance(1, "PN-A") + Insurance(2, "PN-B") + "</R>");
        var page = await (await OpenPolicies(site, "uuid=u-two&cnp=285")).Content.ReadAsStringAsync();

        // Expects the uuid as the id, 1, false, ro, and Basic authentication built from base64 of
        // "user:secret".
        Assert.Contains("/ins/u-two/1/false/ro Basic " + Convert.ToBase64String("user:secret"u8.ToArray()), services.Requests);
        Assert.Contains("<td>PN-A</td><td>HAS-1</td><td>13.02.2025</td><td>12.02.2026</td>", page);
        Assert.Contains("<td>PN-B</td><td></td>", page);
    }

    [Fact]
    public async Task WithoutUuidThePoliciesAreAskedByEvnIdAndPinFlag()
    {
        // With no uuid given, evnId E7 becomes the id and pin=true becomes the flag segment, as
        // asserted at 202.
        services.Replies["E7"] = (200, "<R>" + Insurance(1, "PN-E") + "</R>");
        var page = await (await OpenPolicies(site, "evnId=E7&pin=true&cnp=285")).Content.ReadAsStringAsync();

        Assert.Contains(services.Requests, r => r.StartsWith("/ins/E7/1/true/ro "));
        Assert.Contains("<td>PN-E</td>", page);
    }

    [Theory]
    [InlineData("", "Error: Internal server error")]
    [InlineData("0 records", "Warning: No policy found")]
    [InlineData("EMPTY", "Warning: No policy found")]
    public async Task RepliesWithoutPoliciesShowTheirMessage(string reply, string message)
    {
        // Three bodies with no POLICY. An empty body shows the error message; "0 records" and
        // "EMPTY" both show the warning.
        services.Replies["u-none"] = (200, reply);
        var page = await (await OpenPolicies(site, "uuid=u-none&cnp=285")).Content.ReadAsStringAsync();

        Assert.Contains(message, page);
        Assert.DoesNotContain("<table>", page);
    }

    [Fact]
    public async Task NonSuccessReplyShowsAnEmptyPageWithoutStatus()
    {
        // A non-success status with a well-formed body, to show that the body is ignored.
        services.Replies["u-500"] = (500, Insurance(1, "PN-X"));
        var response = await OpenPolicies(site, "uuid=u-500&cnp=285");
        var page = await response.Content.ReadAsStringAsync();

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.DoesNotContain("<table>", page);
        Assert.DoesNotContain("<p class", page);
    }

    [Theory]
    [InlineData("ERR-000052")]
    [InlineData("SERVICE UNAVAILABLE, retry later")]
    public async Task ServiceDownMarkerRedirectsToTheErrorPageWithTheSessionMessage(string reply)
    {
        services.Replies["u-down"] = (200, reply);
        // This client follows redirects, so RequestMessage holds the URI of the final error page.
        var client = site.CreateClient();
        await client.GetAsync("/StubSignIn?uuid=u-down&cnp=285");
        var response = await client.GetAsync("/MyPolicies");

        Assert.Equal("/Home/Internalservererror", response.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains("<p>Internal server error</p>", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task MissingInsuredCnpRedirectsToThePreviousPage()
    {
        // No cnp parameter is given, so the page is expected to answer with a 302 back to the
        // previous address.
        var response = await OpenPolicies(site, "uuid=u-two&previous=/Back/Here");

        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Equal("/Back/Here", response.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task OtherChildrenOfAnInsuranceBesideItsPolicyAreSkipped()
    {
        // Puts a NOTE element after POLICY inside INSURANCE, which must not hide the policy row.
        services.Replies["u-extra"] = (200, "<R>" + Insurance(1, "PN-C").Replace("</INSURANCE>", "<NOTE>card</NOTE></INSURANCE>") + "</R>");
        var page = await (await OpenPolicies(site, "uuid=u-extra&cnp=285")).Content.ReadAsStringAsync();

        Assert.Contains("<td>PN-C</td><td>HAS-1</td><td>13.02.2025</td>", page);
    }

    [Fact]
    public async Task ExceptionIsLoggedWholeAndBecomesRedirectToTheGeneralErrorPage()
    {
        // Truncated XML, so parsing fails with an XmlException reading "Unexpected end".
        services.Replies["u-bad"] = (200, "<R><INSURANCE><POLICY><POLICYID>x</POLICYID>");
        var log = new LogLines();
        // A derived factory that adds the capturing provider; it is disposed at the end of the
        // test.
        using var loggedSite = site.WithWebHostBuilder(b => b.ConfigureLogging(l => l.AddProvider(log)));
        var client = loggedSite.CreateClient();
        await client.GetAsync("/StubSignIn?uuid=u-bad&cnp=285");
        var response = await client.GetAsync("/MyPolicies");
        var page = await response.Content.ReadAsStringAsync();

        Assert.Equal("/Home/Internalservererror/%22Internal%20server%20error%22", response.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains("<p>&quot;Internal server error&quot;</p>", page);
        // The exception text may appear in the log but must not reach the page.
        Assert.DoesNotContain("Unexpected end", page);
        Assert.Contains(log.Lines, l => l.Contains("HandleGlobalExceptionsAsync") && l.Contains("System.Xml.XmlException: Unexpected end"));
    }

    [Fact]
    public async Task SessionTimeoutPageAnswers()
    {
        var response = await site.CreateClient().GetAsync("/SessionTimeout");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("Session expired", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task EncryptedReplyIsDecryptedWithTheKeyFilesOfTheContentRoot()
    {
        // The reply's UTF-16 code units are the AES-CBC cipher text of the UTF-16 XML; an IV is
        // chosen whose cipher text is valid, BOM-free UTF-16 text so that it survives HTTP.
        using var aes = Aes.Create();
        // UTF-16 little-endian bytes; padding then makes the cipher length a multiple of 16, so it
        // always splits into whole UTF-16 units.
        var plain = Encoding.Unicode.GetBytes("<R>" + Insurance(1, "PN-ENC") + "</R>");
        byte[] cipher;
        string reply;
        do
        {
            aes.GenerateIV();
            cipher = aes.EncryptCbc(plain, aes.IV);
            reply = Encoding.Unicode.GetString(cipher);
        } while (!Encoding.Unicode.GetBytes(reply).SequenceEqual(cipher) || reply[0] is '0' or '\uFEFF');
        var root = Directory.CreateTempSubdirectory().FullName;
        // Key and IV are stored base64-encoded as EncryptKey.txt and EncryptIV.txt in a temporary
        // folder, which becomes the content root at 309.
        File.WriteAllText(Path.Combine(root, "EncryptKey.txt"), Convert.ToBase64String(aes.Key));
        File.WriteAllText(Path.Combine(root, "EncryptIV.txt"), Convert.ToBase64String(aes.IV));
        services.Replies["u-enc"] = (200, reply);

        using var encryptedSite = services.Site(encrypted: true, contentRoot: root);
        var page = await (await OpenPolicies(encryptedSite, "uuid=u-enc&cnp=285")).Content.ReadAsStringAsync();

        Assert.Contains("<td>PN-ENC</td><td>HAS-1</td>", page);
        Directory.Delete(root, true);
    }
}

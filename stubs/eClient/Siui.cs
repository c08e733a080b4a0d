// Stand-in for the SIUI web services (SiuiValidateWS, SiuiInsuredWS, EPrescriptionWS, SiuiWS,
// SiuiTreatmentFormWS, SiuiEInvoiceWS) and for the OCSP validator behind UrlSiuiOCSPValidator.
// Test use only; state lives in memory. A SOAP call needs the client certificate at TLS and an
// OSCP_RESPONSE header holding a fresh token that /ocsp issued for that certificate, else HTTP 401.
// Each operation works on its input: XML is parsed, CMS signatures are checked against the test CA,
// insured persons come from data/insured.json, prescriptions/forms/invoices are kept and changed.
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace eClientStubs;

public static class Siui
{
    record Insured(string Cnp, string LastName, string FirstName, string BirthDate, string InsuranceHouse, string Category, DateTime InsuredFrom, DateTime? InsuredTo);
    class Prescription { public string Series = "", No = "", ProviderCode = "", Signer = "", Status = "ACTIVE", Xml = ""; public string? CancellationReason; }
    class TreatmentForm { public string RefID = "", FormType = "", Provider = "", Cid = "", Status = "SENT", Xml = ""; public string? StencilNo, InterruptReason; }
    class Invoice { public long Id; public string SerialCode = "", SerialNumber = "", FiscalCode = "", FileName = "", Signer = "", Status = "ACTIVE", Xml = ""; public string? CancellationReason; public DateTime? CancellationDate; }

    static readonly object Gate = new();
    static X509Certificate2 _ca = null!;
    static List<Insured> _insured = [];
    static readonly byte[] Key = RandomNumberGenerator.GetBytes(32);
    static readonly int TokenTtlSeconds = int.TryParse(Environment.GetEnvironmentVariable("STUB_TOKEN_TTL"), out var t) ? t : 3600;
    static long _revokedBefore;
    static bool _refuseOcsp;
    static int _seq, _tokensIssued, _unauthorized;
    static long _invoiceSeq = 1000;
    static readonly Dictionary<string, Prescription> Prescriptions = [];
    static readonly Dictionary<string, TreatmentForm> Forms = [];
    static readonly List<Invoice> Invoices = [];
    static readonly Dictionary<string, byte[]> SeriesZips = [];
    static readonly Dictionary<string, int> SeriesCounters = [];
    static readonly List<string> Calls = [];

    public static void Init(string certDir, string dataDir)
    {
        _ca = X509CertificateLoader.LoadCertificateFromFile(Path.Combine(certDir, "ca.crt"));
        _insured = JsonSerializer.Deserialize<List<Insured>>(File.ReadAllText(Path.Combine(dataDir, "insured.json")), JsonSerializerOptions.Web)!;
    }

    static void Log(string line)
    {
        Console.WriteLine("SIUI " + line);
        lock (Gate) { Calls.Add($"{DateTime.Now:HH:mm:ss.fff} {line}"); if (Calls.Count > 1000) Calls.RemoveAt(0); }
    }

    /// <summary>Chains to the test CA and is within its validity (no revocation check).</summary>
    public static bool Trusted(X509Certificate2 cert)
    {
        using var chain = new X509Chain();
        chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
        chain.ChainPolicy.CustomTrustStore.Add(_ca);
        chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
        return chain.Build(cert);
    }

    // Token = base64(thumbprint|issued unix ms|n) "." base64(HMAC-SHA256 with a per-process key).
    static string Issue(X509Certificate2 cert)
    {
        var payload = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{cert.Thumbprint}|{DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}|{Interlocked.Increment(ref _tokensIssued)}"));
        return payload + "." + Convert.ToBase64String(HMACSHA256.HashData(Key, Encoding.UTF8.GetBytes(payload)));
    }

    /// <summary>Thumbprint the token was issued for, or null when it is missing, forged, older than
    /// STUB_TOKEN_TTL seconds, or issued before the last /siui/expire-tokens.</summary>
    static string? TokenThumbprint(string? token)
    {
        var parts = token?.Split('.');
        if (parts?.Length != 2) return null;
        var mac = Convert.ToBase64String(HMACSHA256.HashData(Key, Encoding.UTF8.GetBytes(parts[0])));
        if (!CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(mac), Encoding.ASCII.GetBytes(parts[1]))) return null;
        var fields = Encoding.UTF8.GetString(Convert.FromBase64String(parts[0])).Split('|');
        long issued = long.Parse(fields[1]), now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        return issued <= Interlocked.Read(ref _revokedBefore) || now - issued > TokenTtlSeconds * 1000L ? null : fields[0];
    }

    public static async Task Ocsp(HttpContext ctx)
    {
        var cert = await ctx.Connection.GetClientCertificateAsync();
        using var ms = new MemoryStream();
        await ctx.Request.Body.CopyToAsync(ms);
        var body = Encoding.UTF8.GetString(ms.ToArray());
        bool soap = body.TrimStart().StartsWith('<');
        if (cert == null && ms.Length > 0 && !soap) cert = CertFromBody(ms.ToArray(), body);
        string? error = cert == null ? "No certificate presented"
            : _refuseOcsp ? "The validator refuses to issue tokens"
            : !Trusted(cert) ? $"Certificate {cert.Subject} is not issued by the test CA or is out of its validity" : null;
        if (error != null)
        {
            Log($"ocsp: 403 {error}");
            ctx.Response.StatusCode = 403;
            await ctx.Response.WriteAsync(error);
            return;
        }
        var token = Issue(cert!);
        Log($"ocsp: token issued for {cert!.Subject} ({cert.SerialNumber}), authorization {ctx.Request.Headers.Authorization}");
        if (soap) { await SoapCall.Write(ctx, 200, SoapCall.Parse(body).Return(token)); return; }
        ctx.Response.ContentType = "text/plain";
        await ctx.Response.WriteAsync(token);
    }

    /// <summary>The certificate sent as the body: DER, base64 DER or PEM.</summary>
    static X509Certificate2? CertFromBody(byte[] bytes, string text)
    {
        try
        {
            return bytes[0] == 0x30 ? X509CertificateLoader.LoadCertificate(bytes)
                : text.Contains("-----BEGIN") ? X509Certificate2.CreateFromPem(text)
                : X509CertificateLoader.LoadCertificate(Convert.FromBase64String(text.Trim()));
        }
        catch (Exception) { return null; }
    }

    public static async Task Soap(HttpContext ctx)
    {
        var cert = await ctx.Connection.GetClientCertificateAsync();
        if (cert == null)
        {
            ctx.Response.StatusCode = 403;
            await ctx.Response.WriteAsync("Client certificate required");
            return;
        }
        if (TokenThumbprint(ctx.Request.Headers["OSCP_RESPONSE"]) != cert.Thumbprint)
        {
            Interlocked.Increment(ref _unauthorized);
            Log($"{ctx.Request.Path}: 401 missing or stale OSCP_RESPONSE token");
            ctx.Response.Headers.WWWAuthenticate = "OSCP";
            ctx.Response.StatusCode = 401;
            return;
        }
        SoapCall call;
        try { call = await SoapCall.Read(ctx.Request); }
        catch (SoapFault f) { await SoapCall.Write(ctx, 500, SoapCall.Fault(f.Message)); return; }
        string envelope;
        try
        {
            lock (Gate) envelope = Dispatch(call, ctx);
            Log($"{call.Name}: ok");
        }
        catch (Exception ex)
        {
            Log($"{call.Name}: fault {ex.Message}");
            await SoapCall.Write(ctx, 500, SoapCall.Fault(ex.Message));
            return;
        }
        await SoapCall.Write(ctx, 200, envelope);
    }

    static readonly string[] V = ["report", "requestType", "reportCode"], I = ["pid", "requestDate"],
        P = ["providerCode", "physicianStencilNo", "contractNo", "contractType", "insuranceHouseCode", "series", "no", "prescriptionDate", "cancellationReason"],
        G = ["categoryCode", "orgUnitCode", "uic", "subUnitCode", "validFrom", "isOnLine", "quantity"],
        T = ["formTypeCode", "providerCode", "cid", "xmlForm", "stencilNo", "refID", "interruptionReasonCode"],
        E = ["serialCode", "serialNumber", "providerFiscalCode", "cancellationDate", "cancellationReason", "date", "reason"];

    static string Dispatch(SoapCall c, HttpContext ctx) => c.Name switch
    {
        "validateReport" => c.Return(Validate(c.Text(0, "report", V), c.Text(1, "requestType", V), c.Text(2, "reportCode", V))),
        "getInsured" => c.Return(GetInsured(c.Text(0, "pid", I), c.Date(1, "requestDate", I))),
        "processPrescribedPrescription" => c.Return(ProcessPrescription(c.Op.Elements().FirstOrDefault()?.Value)),
        "cancelPrescribedPrescription" => c.Return(CancelPrescription(c)),
        "getPrescribedPrescription" => c.Return(GetPrescription(c)),
        "generatePrescriptionSeries" => c.Return(GenerateSeries(c, ctx)),
        "sendTreatmentForm" => c.Return(SendForm(c)),
        "confirmTreatmentForm" => c.Return(ChangeForm(c, false)),
        "interruptTreatmentFormWithReason" => c.Return(ChangeForm(c, true)),
        "sendEInvoice" => c.Return(SendInvoice(c.Op.Elements().FirstOrDefault()?.Value)),
        "cancelEInvoice" => c.Return(CancelInvoice(c)),
        "getEInvoiceId" => c.Return(GetInvoiceId(c)),
        _ => throw new SoapFault($"Unknown operation {c.Name}"),
    };

    static XDocument Xml(string? text, string what)
    {
        if (string.IsNullOrWhiteSpace(text)) throw new SoapFault($"{what} is empty");
        try { return XDocument.Parse(text); }
        catch (XmlException ex) { throw new SoapFault($"{what} is not well-formed XML: {ex.Message}"); }
    }

    static string Required(string? value, string name) =>
        string.IsNullOrWhiteSpace(value) ? throw new SoapFault($"{name} is required") : value;

    /// <summary>First attribute or leaf element anywhere in the document with one of the names.</summary>
    static string? Find(XDocument doc, params string[] names) => doc.Descendants()
        .SelectMany(e => e.Attributes().Where(a => names.Contains(a.Name.LocalName, StringComparer.OrdinalIgnoreCase)).Select(a => a.Value)
            .Concat(!e.HasElements && names.Contains(e.Name.LocalName, StringComparer.OrdinalIgnoreCase) ? [e.Value] : []))
        .FirstOrDefault(v => v.Trim().Length > 0)?.Trim();

    static byte[] FromBase64(string? text, string what)
    {
        try { return Convert.FromBase64String(Required(text, what)); }
        catch (FormatException) { throw new SoapFault($"{what} is not base64"); }
    }

    /// <summary>Checks an attached CMS/PKCS#7 signature and its signer's chain to the test CA.</summary>
    static (XDocument Doc, string Xml, X509Certificate2 Signer) Verify(byte[] signed, string what)
    {
        var cms = new SignedCms();
        try { cms.Decode(signed); cms.CheckSignature(true); }
        catch (CryptographicException ex) { throw new SoapFault($"{what}: invalid CMS signature: {ex.Message}"); }
        var signer = cms.SignerInfos[0].Certificate ?? throw new SoapFault($"{what}: the signature carries no certificate");
        if (!Trusted(signer)) throw new SoapFault($"{what}: signer {signer.Subject} is not trusted");
        if (cms.Detached || cms.ContentInfo.Content.Length == 0) throw new SoapFault($"{what}: the signature carries no content");
        var xml = Encoding.UTF8.GetString(cms.ContentInfo.Content).TrimStart('\uFEFF');
        return (Xml(xml, what), xml, signer);
    }

    // ---- SiuiValidateWS ----
    static readonly Dictionary<string, string> ReportCodes = new()
    {
        ["PARA"] = "RQ_PARA_SRV", ["CLIN"] = "RQ_CLIN_SRV", ["RECA"] = "RQ_RECA_SRV", ["SPT_DRG"] = "RQ_SPT_DRG",
        ["SPT_ACUT"] = "RQ_SPT_ACUTE", ["SPT_CHR"] = "RQ_SPT_CHRONIC", ["SPT_PAL"] = "RQ_SPT_PAL", ["SPT_SPZ"] = "RQ_SPT_ANALYTIC",
        ["NHPSRVRDT"] = "RQ_NHP_SRV_RDT", ["HC"] = "RQ_HC", ["CM"] = "RQ_CM", ["RECS"] = "RQ_RECS_SRV",
    };

    static string Validate(string? report, string? requestType, string? reportCode)
    {
        var errors = new List<XElement>();
        if (!ReportCodes.TryGetValue(requestType ?? "", out var expected)) errors.Add(new XElement("error", $"Unknown request type '{requestType}'"));
        else if (expected != reportCode) errors.Add(new XElement("error", $"Report code '{reportCode}' does not belong to request type '{requestType}'"));
        XDocument? doc = null;
        if (string.IsNullOrWhiteSpace(report)) errors.Add(new XElement("error", "The report is empty"));
        else
            try { doc = XDocument.Parse(report); }
            catch (XmlException ex) { errors.Add(new XElement("error", new XAttribute("line", ex.LineNumber), new XAttribute("position", ex.LinePosition), ex.Message)); }
        return new XElement("validationResult", new XAttribute("id", ++_seq), new XAttribute("requestType", requestType ?? ""),
            new XAttribute("reportCode", reportCode ?? ""), new XAttribute("status", errors.Count == 0 ? "VALID" : "INVALID"),
            doc == null ? null : new XAttribute("root", doc.Root!.Name.LocalName),
            doc == null ? null : new XAttribute("elements", doc.Descendants().Count()), errors).ToString(SaveOptions.DisableFormatting);
    }

    // ---- SiuiInsuredWS ----
    static bool ValidCnp(string? c)
    {
        if (c is not { Length: 13 } || !c.All(char.IsAsciiDigit)) return false;
        int sum = 0;
        for (int i = 0; i < 12; i++) sum += (c[i] - '0') * ("279146358279"[i] - '0');
        return c[12] - '0' == (sum % 11 == 10 ? 1 : sum % 11);
    }

    static string GetInsured(string? cnp, DateTime at)
    {
        if (!ValidCnp(cnp)) throw new SoapFault($"Invalid CNP '{cnp}'");
        if (at == DateTime.MinValue) at = DateTime.Today;
        var result = new XElement("insured", new XAttribute("cnp", cnp!), new XAttribute("requestDate", at.ToString("yyyy-MM-dd")));
        var p = _insured.FirstOrDefault(i => i.Cnp == cnp);
        if (p == null) { result.Add(new XAttribute("status", "NOT_FOUND")); return result.ToString(SaveOptions.DisableFormatting); }
        bool insured = at.Date >= p.InsuredFrom && (p.InsuredTo == null || at.Date <= p.InsuredTo);
        result.Add(new XAttribute("status", insured ? "INSURED" : "NOT_INSURED"), new XAttribute("lastName", p.LastName),
            new XAttribute("firstName", p.FirstName), new XAttribute("birthDate", p.BirthDate), new XAttribute("insuranceHouse", p.InsuranceHouse),
            new XAttribute("category", p.Category), new XAttribute("insuredFrom", p.InsuredFrom.ToString("yyyy-MM-dd")),
            new XAttribute("insuredTo", p.InsuredTo?.ToString("yyyy-MM-dd") ?? ""));
        return result.ToString(SaveOptions.DisableFormatting);
    }

    // ---- EPrescriptionWS ----
    static string ProcessPrescription(string? base64)
    {
        var (doc, xml, signer) = Verify(FromBase64(base64, "The prescription"), "The prescription");
        var p = new Prescription
        {
            Series = Find(doc, "series") ?? "RX", No = Find(doc, "no", "number") ?? (++_seq).ToString(),
            ProviderCode = Find(doc, "providerCode") ?? "", Signer = signer.Subject, Xml = xml,
        };
        var key = $"{p.Series}/{p.No}";
        if (Prescriptions.TryGetValue(key, out var old) && old.Status == "ACTIVE") throw new SoapFault($"Prescription {key} is already registered");
        Prescriptions[key] = p;
        return PrescriptionXml(p, false);
    }

    static string PrescriptionXml(Prescription p, bool withContent) => new XElement("prescription",
        new XAttribute("series", p.Series), new XAttribute("no", p.No), new XAttribute("status", p.Status), new XAttribute("signer", p.Signer),
        p.CancellationReason == null ? null : new XAttribute("cancellationReason", p.CancellationReason),
        withContent ? XElement.Parse(p.Xml) : null).ToString(SaveOptions.DisableFormatting);

    static Prescription? FindPrescription(SoapCall c, out bool otherProvider)
    {
        Prescriptions.TryGetValue($"{c.Text(5, "series", P)}/{c.Text(6, "no", P)}", out var p);
        otherProvider = p != null && p.ProviderCode != "" && p.ProviderCode != c.Text(0, "providerCode", P);
        return p;
    }

    /// <summary>0 cancelled, 1 not found, 2 already cancelled, 3 no reason, 4 another provider's.</summary>
    static int CancelPrescription(SoapCall c)
    {
        var p = FindPrescription(c, out var otherProvider);
        var reason = c.Text(8, "cancellationReason", P);
        if (p == null) return 1;
        if (otherProvider) return 4;
        if (p.Status == "CANCELLED") return 2;
        if (string.IsNullOrWhiteSpace(reason)) return 3;
        p.Status = "CANCELLED";
        p.CancellationReason = reason;
        return 0;
    }

    static string GetPrescription(SoapCall c)
    {
        var p = FindPrescription(c, out var otherProvider);
        if (p == null || otherProvider) throw new SoapFault($"Prescription {c.Text(5, "series", P)}/{c.Text(6, "no", P)} not found for provider {c.Text(0, "providerCode", P)}");
        return PrescriptionXml(p, true);
    }

    // ---- SiuiWS ----
    static string[] GenerateSeries(SoapCall c, HttpContext ctx)
    {
        var category = Required(c.Text(0, "categoryCode", G), "categoryCode");
        var uic = Required(c.Text(2, "uic", G), "uic");
        int quantity = int.TryParse(c.Text(6, "quantity", G), out var q) ? q : 0;
        if (quantity < 1 || quantity > 1000) throw new SoapFault("quantity must be between 1 and 1000");
        SeriesCounters.TryGetValue(category, out var last);
        var numbers = Enumerable.Range(last + 1, quantity).Select(i => $"{category}{i:D8}").ToArray();
        SeriesCounters[category] = last + quantity;
        var xml = new XElement("prescriptionSeries", new XAttribute("categoryCode", category), new XAttribute("uic", uic),
            new XAttribute("orgUnitCode", c.Text(1, "orgUnitCode", G) ?? ""), new XAttribute("subUnitCode", c.Text(3, "subUnitCode", G) ?? ""),
            new XAttribute("validFrom", c.Date(4, "validFrom", G).ToString("yyyy-MM-dd")), new XAttribute("isOnLine", c.Text(5, "isOnLine", G) ?? "false"),
            numbers.Select(n => new XElement("series", n)));
        var id = Guid.NewGuid().ToString("N");
        using var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
        using (var entry = zip.CreateEntry($"series_{id}.xml").Open())
            entry.Write(Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml.ToString(SaveOptions.DisableFormatting)));
        SeriesZips[id] = ms.ToArray();
        return [$"{ctx.Request.Scheme}://{ctx.Request.Host}/series/{id}.zip", .. numbers];
    }

    public static IResult Series(string id, HttpContext ctx)
    {
        if (TokenThumbprint(ctx.Request.Headers["OSCP_RESPONSE"]) == null) { Log($"series {id}: 401"); return Results.Unauthorized(); }
        lock (Gate) return SeriesZips.TryGetValue(id, out var zip) ? Results.File(zip, "application/zip", id + ".zip") : Results.NotFound();
    }

    // ---- SiuiTreatmentFormWS ----
    static string FormXml(TreatmentForm f) => new XElement("treatmentForm", new XAttribute("refID", f.RefID), new XAttribute("status", f.Status),
        new XAttribute("formTypeCode", f.FormType), new XAttribute("providerCode", f.Provider), new XAttribute("cid", f.Cid),
        f.StencilNo == null ? null : new XAttribute("stencilNo", f.StencilNo),
        f.InterruptReason == null ? null : new XAttribute("interruptionReasonCode", f.InterruptReason)).ToString(SaveOptions.DisableFormatting);

    static string SendForm(SoapCall c)
    {
        var f = new TreatmentForm
        {
            FormType = Required(c.Text(0, "formTypeCode", T), "formTypeCode"), Provider = Required(c.Text(1, "providerCode", T), "providerCode"),
            Cid = Required(c.Text(2, "cid", T), "cid"),
        };
        Xml(c.Text(3, "xmlForm", T), "The treatment form");
        f.Xml = c.Text(3, "xmlForm", T)!;
        f.RefID = $"TF{++_seq:D6}";
        Forms[f.RefID] = f;
        return FormXml(f);
    }

    /// <summary>Confirm (SENT to CONFIRMED) or interrupt with a reason (SENT/CONFIRMED to INTERRUPTED).</summary>
    static string ChangeForm(SoapCall c, bool interrupt)
    {
        var refId = c.Text(4, "refID", T);
        if (!Forms.TryGetValue(refId ?? "", out var f)) throw new SoapFault($"Treatment form {refId} not found");
        if (f.FormType != c.Text(0, "formTypeCode", T) || f.Provider != c.Text(1, "providerCode", T) || f.Cid != c.Text(3, "cid", T))
            throw new SoapFault($"Treatment form {refId} belongs to another form type, provider or patient");
        var stencil = Required(c.Text(2, "stencilNo", T), "stencilNo");
        if (interrupt)
        {
            var reason = Required(c.Text(5, "interruptionReasonCode", T), "interruptionReasonCode");
            if (f.Status == "INTERRUPTED") throw new SoapFault($"Treatment form {refId} is already interrupted");
            (f.Status, f.InterruptReason) = ("INTERRUPTED", reason);
        }
        else
        {
            if (f.Status != "SENT") throw new SoapFault($"Treatment form {refId} is {f.Status}, not SENT");
            f.Status = "CONFIRMED";
        }
        f.StencilNo = stencil;
        return FormXml(f);
    }

    // ---- SiuiEInvoiceWS ----
    static long SendInvoice(string? base64)
    {
        ZipArchive zip;
        try { zip = new ZipArchive(new MemoryStream(FromBase64(base64, "The invoice package"))); }
        catch (InvalidDataException ex) { throw new SoapFault($"The invoice package is not a zip archive: {ex.Message}"); }
        var entry = zip.Entries.FirstOrDefault() ?? throw new SoapFault("The invoice package is empty");
        if (!Regex.IsMatch(entry.Name, @"^FE_[^_]*_\d{8}_\d{4}\.xml$")) throw new SoapFault($"Invoice file name {entry.Name} is not FE_<provider>_<yyyyMMdd>_<HHmm>.xml");
        using var ms = new MemoryStream();
        using (var s = entry.Open()) s.CopyTo(ms);
        var (doc, xml, signer) = Verify(ms.ToArray(), "The invoice");
        var inv = new Invoice
        {
            SerialCode = Find(doc, "serialCode") ?? "", SerialNumber = Find(doc, "serialNumber") ?? "",
            FiscalCode = Find(doc, "providerFiscalCode", "fiscalCode") ?? "", FileName = entry.Name, Signer = signer.Subject, Xml = xml,
        };
        if (inv.SerialCode == "" || inv.SerialNumber == "" || inv.FiscalCode == "") throw new SoapFault("The invoice lacks serialCode, serialNumber or providerFiscalCode");
        if (FindInvoice(inv.SerialCode, inv.SerialNumber, inv.FiscalCode)?.Status == "ACTIVE")
            throw new SoapFault($"Invoice {inv.SerialCode}/{inv.SerialNumber} of {inv.FiscalCode} is already registered");
        inv.Id = ++_invoiceSeq;
        Invoices.Add(inv);
        return inv.Id;
    }

    static Invoice? FindInvoice(string? code, string? number, string? fiscal) =>
        Invoices.LastOrDefault(i => i.SerialCode == code && i.SerialNumber == number && i.FiscalCode == fiscal);

    /// <summary>0 cancelled, 1 not found, 2 already cancelled, 3 no reason.</summary>
    static int CancelInvoice(SoapCall c)
    {
        var inv = FindInvoice(c.Text(0, "serialCode", E), c.Text(1, "serialNumber", E), c.Text(2, "providerFiscalCode", E));
        var reason = c.Text(4, "cancellationReason|reason", E);
        if (inv == null) return 1;
        if (inv.Status == "CANCELLED") return 2;
        if (string.IsNullOrWhiteSpace(reason)) return 3;
        (inv.Status, inv.CancellationReason, inv.CancellationDate) = ("CANCELLED", reason, c.Date(3, "cancellationDate|date", E));
        return 0;
    }

    static string[] GetInvoiceId(SoapCall c)
    {
        var inv = FindInvoice(c.Text(0, "serialCode", E), c.Text(1, "serialNumber", E), c.Text(2, "providerFiscalCode", E))
            ?? throw new SoapFault($"No e-invoice {c.Text(0, "serialCode", E)}/{c.Text(1, "serialNumber", E)} for {c.Text(2, "providerFiscalCode", E)}");
        return [inv.Id.ToString(), inv.Status];
    }

    // ---- control and inspection, on the distributor's plain HTTP port ----
    public static void MapControl(WebApplication app, string host)
    {
        app.MapPost("/siui/expire-tokens", () =>
        {
            Interlocked.Exchange(ref _revokedBefore, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            Log("all tokens made stale");
            return Results.Ok();
        }).RequireHost(host);
        app.MapPost("/siui/ocsp", (bool refuse) => { _refuseOcsp = refuse; Log($"ocsp refuse={refuse}"); return Results.Ok(); }).RequireHost(host);
        app.MapGet("/siui/state", () =>
        {
            lock (Gate)
                return Results.Json(new
                {
                    tokensIssued = _tokensIssued, unauthorized = _unauthorized, refuseOcsp = _refuseOcsp,
                    prescriptions = Prescriptions.Values.ToList(), treatmentForms = Forms.Values.ToList(), invoices = Invoices.ToList(),
                    series = SeriesZips.Keys.ToList(), calls = Calls.ToList(),
                }, new JsonSerializerOptions(JsonSerializerOptions.Web) { IncludeFields = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }).RequireHost(host);
    }
}

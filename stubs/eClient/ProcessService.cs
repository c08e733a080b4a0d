// Stand-in for the EasyProcessSIUI processing service that eClient's ClientExtern calls over WCF
// BasicHttpBinding (contract IProcessSiuiInterface): ProcessAllRequests and GetToken, SOAP 1.1.
// A plain stand-in answering from its input. The certificate details it reports are those of the
// test user certificate (bin/certs/user.crt), standing for the certificate the real service uses.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace eClientStubs;

public static class ProcessService
{
    static X509Certificate2? _cert;

    public static void Init(string certDir)
    {
        var path = Path.Combine(certDir, "user.crt");
        if (File.Exists(path)) _cert = X509CertificateLoader.LoadCertificateFromFile(path);
    }

    public static async Task Soap(HttpContext ctx)
    {
        try
        {
            var call = await SoapCall.Read(ctx.Request);
            var envelope = call.Name switch
            {
                "ProcessAllRequests" => ProcessAllRequests(call),
                "GetToken" => GetToken(call),
                _ => throw new SoapFault($"Unknown operation {call.Name}"),
            };
            Console.WriteLine($"PROCESS {call.Name}: ok");
            await SoapCall.Write(ctx, 200, envelope);
        }
        catch (SoapFault f)
        {
            Console.WriteLine($"PROCESS fault {f.Message}");
            await SoapCall.Write(ctx, 500, SoapCall.Fault(f.Message));
        }
    }

    /// <summary>A leaf element anywhere in the operation with this local name.</summary>
    static string? Field(SoapCall c, string name) =>
        c.Op.Descendants().FirstOrDefault(e => !e.HasElements && e.Name.LocalName.Equals(name, StringComparison.OrdinalIgnoreCase))?.Value;

    static string ProcessAllRequests(SoapCall c)
    {
        string? text = Field(c, "RequestText"), type = Field(c, "RequestType"), id = Field(c, "RequestID");
        string? error = null;
        XElement? response = null;
        if (string.IsNullOrWhiteSpace(type)) error = "RequestType is missing";
        else if (string.IsNullOrWhiteSpace(text)) error = "RequestText is empty";
        else if (text.TrimStart().StartsWith('<'))
            try
            {
                var doc = XDocument.Parse(text);
                response = new XElement("processed", new XAttribute("requestID", id ?? ""), new XAttribute("requestType", type),
                    new XAttribute("root", doc.Root!.Name.LocalName), new XAttribute("elements", doc.Descendants().Count()));
            }
            catch (XmlException ex) { error = $"RequestText is not well-formed XML: {ex.Message}"; }
        else
            response = new XElement("processed", new XAttribute("requestID", id ?? ""), new XAttribute("requestType", type), text.Trim());
        return Result(c, ("Exception", error), ("Response", response?.ToString(SaveOptions.DisableFormatting)),
            ("SerialNumber", _cert?.SerialNumber), ("NotBefore", _cert?.NotBefore.ToString("s")),
            ("NotAfter", _cert?.NotAfter.ToString("s")), ("Issuer", _cert?.Issuer));
    }

    /// <summary>No token (null) without a user name or without a certificate; otherwise one made
    /// from the user, the password and the time.</summary>
    static string GetToken(SoapCall c)
    {
        string? user = Field(c, "userName") ?? Field(c, "user"), password = Field(c, "password");
        string? token = string.IsNullOrWhiteSpace(user) || _cert == null ? null
            : Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes($"{user}:{password}:{DateTime.UtcNow.Ticks}")));
        return Result(c, ("Token", token), ("SerialNumber", _cert?.SerialNumber), ("Issuer", _cert?.Issuer),
            ("IssuerTo", _cert?.GetNameInfo(X509NameType.SimpleName, false)), ("NotBefore", _cert?.NotBefore.ToString("s")),
            ("NotAfter", _cert?.NotAfter.ToString("s")));
    }

    /// <summary>&lt;OpResponse&gt;&lt;OpReturn&gt; holding one element per non-null field, in the
    /// namespace of the request's own field elements.</summary>
    static string Result(SoapCall c, params (string Name, string? Value)[] fields)
    {
        var ns = c.Op.Descendants().FirstOrDefault(e => !e.HasElements)?.Name.Namespace ?? XNamespace.None;
        return c.Response(c.Name + "Return", fields.Where(f => f.Value != null).Select(f => (object?)new XElement(ns + f.Name, f.Value)).ToArray());
    }
}

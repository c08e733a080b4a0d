// SOAP 1.1 plumbing shared by the stand-ins (Siui.cs, ProcessService.cs): reads the operation
// element from soap:Body and its parameters by local name (any namespace, falling back to position),
// and writes <opResponse> in the request's namespace or a SOAP fault.
using System.Xml;
using System.Xml.Linq;

namespace eClientStubs;

public class SoapFault(string message) : Exception(message);

public class SoapCall
{
    public static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    public XElement Op = null!;
    public string Name => Op.Name.LocalName;

    public static async Task<SoapCall> Read(HttpRequest request) =>
        Parse(await new StreamReader(request.Body).ReadToEndAsync(request.HttpContext.RequestAborted));

    public static SoapCall Parse(string text)
    {
        XDocument doc;
        try { doc = XDocument.Parse(text); }
        catch (XmlException ex) { throw new SoapFault("Malformed SOAP request: " + ex.Message); }
        var body = doc.Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")
            ?? throw new SoapFault("SOAP request without Body");
        return new SoapCall { Op = body.Elements().FirstOrDefault() ?? throw new SoapFault("SOAP Body is empty") };
    }

    /// <summary>The parameter element: by local name (case-insensitive, "a|b" for alternatives), else the position-th child
    /// when no child carries any of the operation's known names (a nil element counts as absent).</summary>
    public XElement? Element(int position, string name, params string[] knownNames)
    {
        var children = Op.Elements().ToList();
        var e = children.FirstOrDefault(c => name.Split('|').Contains(c.Name.LocalName, StringComparer.OrdinalIgnoreCase));
        if (e == null && !children.Any(c => knownNames.Contains(c.Name.LocalName, StringComparer.OrdinalIgnoreCase)) && position < children.Count)
            e = children[position];
        return e == null || (string?)e.Attribute(Xsi + "nil") == "true" ? null : e;
    }

    public string? Text(int position, string name, params string[] knownNames) => Element(position, name, knownNames)?.Value;

    public DateTime Date(int position, string name, params string[] knownNames)
    {
        var s = Text(position, name, knownNames);
        return string.IsNullOrEmpty(s) ? DateTime.MinValue : XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
    }

    /// <summary>Namespace the parameter children use; the Return elements are written in it too.</summary>
    XNamespace ChildNamespace => Op.Elements().FirstOrDefault()?.Name.Namespace ?? XNamespace.None;

    public static string Format(object? v) => v switch
    {
        bool b => XmlConvert.ToString(b),
        DateTime d => XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind),
        null => "",
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)!,
    };

    /// <summary>One &lt;opReturn&gt; per value (several for an array), or one holding the given
    /// child elements when the values are XElements.</summary>
    public string Response(string returnName, params object?[] values)
    {
        var ns = Op.Name.Namespace;
        var ret = XName.Get(returnName, ChildNamespace.NamespaceName);
        var content = values.Length > 0 && values.All(v => v is XElement)
            ? new XElement(ret, values)
            : (object)values.Where(v => v != null).Select(v => new XElement(ret, Format(v)));
        return Envelope(new XElement(ns + (Name + "Response"), content));
    }

    public string Return(params object?[] values) => Response(Name + "Return", values);

    public static string Envelope(XElement content) =>
        new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env), new XElement(Env + "Body", content))
            .ToString(SaveOptions.DisableFormatting);

    public static string Fault(string message) => Envelope(new XElement(Env + "Fault",
        new XElement("faultcode", "soap:Server"), new XElement("faultstring", message)));

    public static async Task Write(HttpContext ctx, int status, string envelope)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        await ctx.Response.WriteAsync(envelope);
    }
}

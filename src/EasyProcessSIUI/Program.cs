using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace EasyProcessSIUI
{
    /// <summary>
    /// EasyProcessSIUI.exe: builds an HL7 CDA document from the XML that Client.GetXmlCdaFormat
    /// passes. Arguments: base64 XML, CdaTypesEnum value, certificate serial number, user name,
    /// key. The document goes to standard output. On bad input the message goes there instead and
    /// the exit code is 1.
    /// </summary>
    static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                if (args.Length != 5)
                    throw new ArgumentException("Expected 5 arguments: base64 XML, CDA type, certificate serial number, user name, key.");
                var source = new XmlDocument();
                source.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(args[0])));
                if (!int.TryParse(args[1], out int type) || !Enum.IsDefined(typeof(CdaTypesEnum), type))
                    throw new ArgumentException($"Unknown CDA type: {args[1]}");

                Console.Out.Write(BuildCda(source, (CdaTypesEnum)type, args[2], args[3]));
                return 0;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is XmlException)
            {
                Console.Out.Write(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// CDA R2 header (LOINC 57833-6, prescription) with the certificate serial and the user as
        /// author; the source XML travels as the text/xml body.
        /// </summary>
        private static string BuildCda(XmlDocument source, CdaTypesEnum type, string serialNumber, string userName)
        {
            XNamespace v3 = "urn:hl7-org:v3";
            var now = DateTime.Now.ToString("yyyyMMddHHmmss");
            var cda = new XElement(v3 + "ClinicalDocument",
                new XElement(v3 + "typeId", new XAttribute("root", "2.16.840.1.113883.1.3"), new XAttribute("extension", "POCD_HD000040")),
                new XElement(v3 + "id", new XAttribute("root", Guid.NewGuid())),
                new XElement(v3 + "code", new XAttribute("code", "57833-6"), new XAttribute("codeSystem", "2.16.840.1.113883.6.1"), new XAttribute("displayName", "Prescription for medication")),
                new XElement(v3 + "title", type),
                new XElement(v3 + "effectiveTime", new XAttribute("value", now)),
                new XElement(v3 + "confidentialityCode", new XAttribute("code", "N"), new XAttribute("codeSystem", "2.16.840.1.113883.5.25")),
                new XElement(v3 + "author",
                    new XElement(v3 + "time", new XAttribute("value", now)),
                    new XElement(v3 + "assignedAuthor",
                        new XElement(v3 + "id", new XAttribute("extension", serialNumber)),
                        new XElement(v3 + "assignedPerson", new XElement(v3 + "name", userName)))),
                new XElement(v3 + "component",
                    new XElement(v3 + "nonXMLBody",
                        new XElement(v3 + "text", new XAttribute("mediaType", "text/xml"), source.OuterXml))));
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + cda;
        }
    }
}

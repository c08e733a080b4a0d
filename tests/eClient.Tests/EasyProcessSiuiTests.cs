/*
 * Starts the built EasyProcessSIUI executable with base64 XML and a CDA type, then checks that its
 * output is an HL7 v3 ClinicalDocument carrying the given author and the XML as nonXMLBody text.
 */
using System.Diagnostics;
using System.Text;
using System.Xml.Linq;
using EasyProcessSIUI;
using Xunit;

namespace eClient.Tests
{
    /// <summary>
    /// EasyProcessSIUI.exe at the path and with the five arguments that Client.GetXmlCdaFormat uses.
    /// </summary>
    public class EasyProcessSiuiTests
    {
        private static (int ExitCode, string Output) Run(string base64Xml, int cdaType)
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the test output folder to the folder holding
            // src/eClient/eClient.csproj.
            while (!File.Exists(Path.Combine(folder.FullName, "src", "eClient", "eClient.csproj")))
                folder = folder.Parent;
            using var process = new Process();
            process.StartInfo.FileName = Path.Combine(folder.FullName, "src", "eClient", "../EasyProcessSIUI/bin/Debug/EasyProcessSIUI.exe");
            // Arguments in order: payload, numeric CDA type, then three fixed values, the first
            // two of which the test finds in the output.
            foreach (var argument in new[] { base64Xml, cdaType.ToString(), "0A1B2C", "medic1", "key" })
                process.StartInfo.ArgumentList.Add(argument);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            // Output is read to the end before WaitForExit, so a full pipe cannot stall the child.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }

        private static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void Turns_the_xml_into_a_cda_document()
        {
            const string xml = "<prescriptie serie=\"AB\"><medicament cod=\"W1\">Paracetamol</medicament></prescriptie>";

            var (exitCode, output) = Run(Base64(xml), (int)CdaTypesEnum.DesPresc);

            Assert.Equal(0, exitCode);
            XNamespace v3 = "urn:hl7-org:v3";
            var cda = XDocument.Parse(output).Root;
            Assert.Equal(v3 + "ClinicalDocument", cda.Name);
            Assert.Equal("0A1B2C", cda.Element(v3 + "author").Element(v3 + "assignedAuthor").Element(v3 + "id").Attribute("extension").Value);
            Assert.Equal("medic1", cda.Descendants(v3 + "name").Single().Value);
            // The original XML comes back unchanged, decoded from base64.
            Assert.Equal(xml, cda.Element(v3 + "component").Element(v3 + "nonXMLBody").Element(v3 + "text").Value);
        }
    }
}

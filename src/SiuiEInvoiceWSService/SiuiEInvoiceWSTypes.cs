using System.ServiceModel;
using System.Xml.Serialization;

namespace SiuiEInvoiceWSService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThrough]
    [XmlType(Namespace = "http://exceptions.webservices.utils.svapnt.siveco.ro")]
    public class RaportariException
    {
        private int errorCodeField;

        private string messageField;

        [XmlElement(Order = 0)]
        public int errorCode
        {
            get { return this.errorCodeField; }
            set { this.errorCodeField = value; }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string message
        {
            get { return this.messageField; }
            set { this.messageField = value; }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getEInvoiceClearingNote", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getEInvoiceClearingNoteRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string serialCode;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string serialNumber;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public string providerFiscalCode;

        public getEInvoiceClearingNoteRequest()
        {
        }

        public getEInvoiceClearingNoteRequest(string serialCode, string serialNumber, string providerFiscalCode)
        {
            this.serialCode = serialCode;
            this.serialNumber = serialNumber;
            this.providerFiscalCode = providerFiscalCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getEInvoiceClearingNoteResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getEInvoiceClearingNoteResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getEInvoiceClearingNoteReturn")]
        public string[] getEInvoiceClearingNoteReturn;

        public getEInvoiceClearingNoteResponse()
        {
        }

        public getEInvoiceClearingNoteResponse(string[] getEInvoiceClearingNoteReturn)
        {
            this.getEInvoiceClearingNoteReturn = getEInvoiceClearingNoteReturn;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getEInvoice", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getEInvoiceRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string serialCode;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string serialNumber;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public string providerFiscalCode;

        public getEInvoiceRequest()
        {
        }

        public getEInvoiceRequest(string serialCode, string serialNumber, string providerFiscalCode)
        {
            this.serialCode = serialCode;
            this.serialNumber = serialNumber;
            this.providerFiscalCode = providerFiscalCode;
        }
    }
}

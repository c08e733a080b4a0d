using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace SiuiEInvoiceWSService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [ServiceContract(Namespace = "http://webservices.utils.svapnt.siveco.ro", ConfigurationName = "SiuiEInvoiceWSService.SiuiEInvoiceWS")]
    public interface SiuiEInvoiceWS
    {
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getEInvoiceIdResponse> getEInvoiceIdAsync(getEInvoiceIdRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "cancelEInvoiceReturn")]
        Task<int> cancelEInvoiceAsync(string serialCode, string serialNumber, string providerFiscalCode, DateTime cancellationDate, string cancellationReason);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "sendEInvoiceReturn")]
        Task<long> sendEInvoiceAsync(string eInvoiceZip);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getEInvoiceId", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getEInvoiceIdRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string serialCode;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string serialNumber;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public string providerFiscalCode;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getEInvoiceIdResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getEInvoiceIdResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getEInvoiceIdReturn")]
        public string[] getEInvoiceIdReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    public class SiuiEInvoiceWSClient : ClientBase<SiuiEInvoiceWS>, SiuiEInvoiceWS
    {
        public SiuiEInvoiceWSClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getEInvoiceIdResponse> SiuiEInvoiceWS.getEInvoiceIdAsync(getEInvoiceIdRequest request)
        {
            return this.Channel.getEInvoiceIdAsync(request);
        }

        public Task<getEInvoiceIdResponse> getEInvoiceIdAsync(string serialCode, string serialNumber, string providerFiscalCode)
        {
            var request = new getEInvoiceIdRequest();
            request.serialCode = serialCode;
            request.serialNumber = serialNumber;
            request.providerFiscalCode = providerFiscalCode;
            return ((SiuiEInvoiceWS)this).getEInvoiceIdAsync(request);
        }

        public Task<int> cancelEInvoiceAsync(string serialCode, string serialNumber, string providerFiscalCode, DateTime cancellationDate, string cancellationReason)
        {
            return this.Channel.cancelEInvoiceAsync(serialCode, serialNumber, providerFiscalCode, cancellationDate, cancellationReason);
        }

        public Task<long> sendEInvoiceAsync(string eInvoiceZip)
        {
            return this.Channel.sendEInvoiceAsync(eInvoiceZip);
        }

        public virtual Task OpenAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)this).BeginOpen(null, null), new Action<IAsyncResult>(((ICommunicationObject)this).EndOpen));
        }
    }
}

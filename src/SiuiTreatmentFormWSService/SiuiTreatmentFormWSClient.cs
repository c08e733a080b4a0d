using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace SiuiTreatmentFormWSService
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class SiuiTreatmentFormWSClient : ClientBase<SiuiTreatmentFormWS>, SiuiTreatmentFormWS
    {
        public SiuiTreatmentFormWSClient() : base(GetDefaultBinding(), GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.SiuiTreatmentFormWS.ToString();
        }

        public SiuiTreatmentFormWSClient(EndpointConfiguration endpointConfiguration) : base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public SiuiTreatmentFormWSClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public SiuiTreatmentFormWSClient(EndpointConfiguration endpointConfiguration, EndpointAddress remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public SiuiTreatmentFormWSClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public Task<string> sendTreatmentFormAsync(string formTypeCode, string providerCode, string cid, string xmlForm)
        {
            return this.Channel.sendTreatmentFormAsync(formTypeCode, providerCode, cid, xmlForm);
        }

        public Task<string> getJustificationTreatmentFormAsync(string formTypeCode, string providerCode, string cid, DateTime fromDate, DateTime toDate, string refID)
        {
            return this.Channel.getJustificationTreatmentFormAsync(formTypeCode, providerCode, cid, fromDate, toDate, refID);
        }

        public Task<string> confirmTreatmentFormAsync(string formTypeCode, string providerCode, string stencilNo, string cid, string refID)
        {
            return this.Channel.confirmTreatmentFormAsync(formTypeCode, providerCode, stencilNo, cid, refID);
        }

        public Task<string> interruptTreatmentFormAsync(string formTypeCode, string providerCode, string stencilNo, string cid, string refID)
        {
            return this.Channel.interruptTreatmentFormAsync(formTypeCode, providerCode, stencilNo, cid, refID);
        }

        public Task<string> interruptTreatmentFormWithReasonAsync(string formTypeCode, string providerCode, string stencilNo, string cid, string refID, string interruptionReasonCode)
        {
            return this.Channel.interruptTreatmentFormWithReasonAsync(formTypeCode, providerCode, stencilNo, cid, refID, interruptionReasonCode);
        }

        public virtual Task OpenAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)this).BeginOpen(null, null), new Action<IAsyncResult>(((ICommunicationObject)this).EndOpen));
        }

        private static Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if (endpointConfiguration == EndpointConfiguration.SiuiTreatmentFormWS)
            {
                var result = new BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                result.Security.Mode = BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }

        private static EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if (endpointConfiguration == EndpointConfiguration.SiuiTreatmentFormWS)
            {
                return new EndpointAddress("https://www.siui.ro/svapntws/services/SiuiTreatmentFormWS");
            }
            throw new InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }

        private static Binding GetDefaultBinding()
        {
            return GetBindingForEndpoint(EndpointConfiguration.SiuiTreatmentFormWS);
        }

        private static EndpointAddress GetDefaultEndpointAddress()
        {
            return GetEndpointAddress(EndpointConfiguration.SiuiTreatmentFormWS);
        }

        public enum EndpointConfiguration
        {
            SiuiTreatmentFormWS = 0,
        }
    }
}

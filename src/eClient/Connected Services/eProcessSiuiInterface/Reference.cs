using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace eProcessSiuiInterface
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class eProcessSiuiRequest
    {
        public string RequestText { get; set; }
        public string RequestType { get; set; }
        public string RequestID { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class eProcessSiuiResponse
    {
        public string Exception { get; set; }
        public string Response { get; set; }
        public string SerialNumber { get; set; }
        public string NotBefore { get; set; }
        public string NotAfter { get; set; }
        public string Issuer { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class eProcessSiuiTokenResponse
    {
        public string Token { get; set; }
        public string SerialNumber { get; set; }
        public string Issuer { get; set; }
        public string IssuerTo { get; set; }
        public string NotBefore { get; set; }
        public string NotAfter { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [ServiceContract(ConfigurationName = "eProcessSiuiInterface.IProcessSiuiInterface")]
    public interface IProcessSiuiInterface
    {
        [OperationContract(Action = "http://tempuri.org/IProcessSiuiInterface/ProcessAllRequests", ReplyAction = "http://tempuri.org/IProcessSiuiInterface/ProcessAllRequestsResponse")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "ProcessAllRequestsReturn")]
        Task<eProcessSiuiResponse> ProcessAllRequestsAsync(eProcessSiuiRequest request);

        [OperationContract(Action = "http://tempuri.org/IProcessSiuiInterface/GetToken", ReplyAction = "http://tempuri.org/IProcessSiuiInterface/GetTokenResponse")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "GetTokenReturn")]
        Task<eProcessSiuiTokenResponse> GetTokenAsync(string userName, string password, bool reconnect);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class ProcessSiuiInterfaceClient : ClientBase<IProcessSiuiInterface>, IProcessSiuiInterface
    {
        public ProcessSiuiInterfaceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public Task<eProcessSiuiResponse> ProcessAllRequestsAsync(eProcessSiuiRequest request)
        {
            return this.Channel.ProcessAllRequestsAsync(request);
        }

        public Task<eProcessSiuiTokenResponse> GetTokenAsync(string userName, string password, bool reconnect)
        {
            return this.Channel.GetTokenAsync(userName, password, reconnect);
        }

        private static Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if (endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IProcessSiuiInterface)
            {
                var result = new BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            throw new InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }

        public enum EndpointConfiguration
        {
            BasicHttpBinding_IProcessSiuiInterface,
        }
    }
}

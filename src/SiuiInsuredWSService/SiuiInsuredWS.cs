using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace SiuiInsuredWSService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [ServiceContract(Namespace = "http://webservices.utils.svapnt.siveco.ro", ConfigurationName = "SiuiInsuredWSService.SiuiInsuredWS")]
    public interface SiuiInsuredWS
    {
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "getInsuredReturn")]
        Task<string> getInsuredAsync(string pid, DateTime requestDate);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "getInsuredByCIDReturn")]
        Task<string> getInsuredByCIDAsync(string cid, DateTime requestDate);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "getPersonInfoReturn")]
        Task<string> getPersonInfoAsync(string pid, DateTime fromDate);
    }
}

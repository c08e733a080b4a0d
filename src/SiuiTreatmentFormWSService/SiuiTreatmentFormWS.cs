using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace SiuiTreatmentFormWSService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [ServiceContract(Namespace = "http://webservices.utils.svapnt.siveco.ro", ConfigurationName = "SiuiTreatmentFormWSService.SiuiTreatmentFormWS")]
    public interface SiuiTreatmentFormWS
    {
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "sendTreatmentFormReturn")]
        Task<string> sendTreatmentFormAsync(string formTypeCode, string providerCode, string cid, string xmlForm);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "getJustificationTreatmentFormReturn")]
        Task<string> getJustificationTreatmentFormAsync(string formTypeCode, string providerCode, string cid, DateTime fromDate, DateTime toDate, string refID);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "confirmTreatmentFormReturn")]
        Task<string> confirmTreatmentFormAsync(string formTypeCode, string providerCode, string stencilNo, string cid, string refID);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "interruptTreatmentFormReturn")]
        Task<string> interruptTreatmentFormAsync(string formTypeCode, string providerCode, string stencilNo, string cid, string refID);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "interruptTreatmentFormWithReasonReturn")]
        Task<string> interruptTreatmentFormWithReasonAsync(string formTypeCode, string providerCode, string stencilNo, string cid, string refID, string interruptionReasonCode);
    }
}

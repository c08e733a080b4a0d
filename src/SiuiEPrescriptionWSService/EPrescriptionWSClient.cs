using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace EPrescriptionWSService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [ServiceContract(Namespace = "http://webservices.utils.svapnt.siveco.ro", ConfigurationName = "EPrescriptionWSService.EPrescriptionWS")]
    public interface EPrescriptionWS
    {
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "processPrescribedPrescriptionReturn")]
        Task<string> processPrescribedPrescriptionAsync(string signedPrescription);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "cancelPrescribedPrescriptionReturn")]
        Task<int> cancelPrescribedPrescriptionAsync(string providerCode, string physicianStencilNo, string contractNo, string contractType, string insuranceHouseCode, string series, string no, DateTime prescriptionDate, string cancellationReason);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "getPrescribedPrescriptionReturn")]
        Task<string> getPrescribedPrescriptionAsync(string providerCode, string physicianStencilNo, string contractNo, string contractType, string insuranceHouseCode, string series, string no, DateTime prescriptionDate);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class EPrescriptionWSClient : ClientBase<EPrescriptionWS>, EPrescriptionWS
    {
        public EPrescriptionWSClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public Task<string> processPrescribedPrescriptionAsync(string signedPrescription)
        {
            return this.Channel.processPrescribedPrescriptionAsync(signedPrescription);
        }

        public Task<int> cancelPrescribedPrescriptionAsync(string providerCode, string physicianStencilNo, string contractNo, string contractType, string insuranceHouseCode, string series, string no, DateTime prescriptionDate, string cancellationReason)
        {
            return this.Channel.cancelPrescribedPrescriptionAsync(providerCode, physicianStencilNo, contractNo, contractType, insuranceHouseCode, series, no, prescriptionDate, cancellationReason);
        }

        public Task<string> getPrescribedPrescriptionAsync(string providerCode, string physicianStencilNo, string contractNo, string contractType, string insuranceHouseCode, string series, string no, DateTime prescriptionDate)
        {
            return this.Channel.getPrescribedPrescriptionAsync(providerCode, physicianStencilNo, contractNo, contractType, insuranceHouseCode, series, no, prescriptionDate);
        }

        public virtual Task OpenAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)this).BeginOpen(null, null), new Action<IAsyncResult>(((ICommunicationObject)this).EndOpen));
        }
    }
}

using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace SiuiWSService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [ServiceContract(Namespace = "http://webservices.utils.svapnt.siveco.ro", ConfigurationName = "SiuiWSService.SiuiWS")]
    public interface SiuiWS
    {
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getCataloguesResponse> getCataloguesAsync(getCataloguesRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getProviderInfoResponse> getProviderInfoAsync(getProviderInfoRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getProviderInfoForPhysicianResponse> getProviderInfoForPhysicianAsync(getProviderInfoForPhysicianRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "sendReportReturn")]
        Task<int> sendReportAsync(string reportType, string reportXML);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getReportFeedbackResponse> getReportFeedbackAsync(getReportFeedbackRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getRefundResponse> getRefundAsync(getRefundRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getRefundForPhysicianResponse> getRefundForPhysicianAsync(getRefundForPhysicianRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getRefundForInvoiceResponse> getRefundForInvoiceAsync(getRefundForInvoiceRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getDecisionsResponse> getDecisionsAsync(getDecisionsRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<registerApplicationInstanceResponse> registerApplicationInstanceAsync(registerApplicationInstanceRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "isPhysicianOnContractReturn")]
        Task<string> isPhysicianOnContractAsync(string contractNo, long physicianId, DateTime atDate);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<generatePrescriptionSeriesResponse> generatePrescriptionSeriesAsync(generatePrescriptionSeriesRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getPrescriptionSeriesInfoResponse> getPrescriptionSeriesInfoAsync(getPrescriptionSeriesInfoRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getPartnerInfoResponse> getPartnerInfoAsync(getPartnerInfoRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getRegisterFeedbackAggregatedResponse> getRegisterFeedbackAggregatedAsync(getRegisterFeedbackAggregatedRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getRegisterFeedbackResponse> getRegisterFeedbackAsync(getRegisterFeedbackRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "sendSupplierDataReturn")]
        Task<long> sendSupplierDataAsync(string supplierType, string reportXML);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getSupplierFeedbackResponse> getSupplierFeedbackAsync(getSupplierFeedbackRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<getPhysicianCataloguesResponse> getPhysicianCataloguesAsync(getPhysicianCataloguesRequest request);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getCatalogues", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getCataloguesRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public DateTime start;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getCataloguesResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getCataloguesResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getCataloguesReturn")]
        public string[] getCataloguesReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getProviderInfo", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getProviderInfoRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public DateTime start;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public DateTime stop;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getProviderInfoResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getProviderInfoResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getProviderInfoReturn")]
        public string[] getProviderInfoReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getProviderInfoForPhysician", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getProviderInfoForPhysicianRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public DateTime start;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public DateTime stop;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public string stencilNo;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getProviderInfoForPhysicianResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getProviderInfoForPhysicianResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getProviderInfoForPhysicianReturn")]
        public string[] getProviderInfoForPhysicianReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getReportFeedback", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getReportFeedbackRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string fileName;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getReportFeedbackResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getReportFeedbackResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getReportFeedbackReturn")]
        public string[] getReportFeedbackReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getRefund", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getRefundRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public DateTime start;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public DateTime stop;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getRefundResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getRefundResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getRefundReturn")]
        public string[] getRefundReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getRefundForPhysician", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getRefundForPhysicianRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public DateTime start;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public DateTime stop;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public string stencil;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getRefundForPhysicianResponse", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getRefundForPhysicianResponse
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        [XmlElement("getRefundForPhysicianReturn")]
        public string[] getRefundForPhysicianReturn;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "getRefundForInvoice", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public partial class getRefundForInvoiceRequest
    {
        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string invoiceNumber;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public DateTime invoiceDate;

        [MessageBodyMember(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;
    }
}

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace SiuiWSService
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class SiuiWSClient : ClientBase<SiuiWS>, SiuiWS
    {
        public SiuiWSClient() : base(GetDefaultBinding(), GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.SiuiWS.ToString();
        }

        public SiuiWSClient(EndpointConfiguration endpointConfiguration) : base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public SiuiWSClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public SiuiWSClient(EndpointConfiguration endpointConfiguration, EndpointAddress remoteAddress) : base(GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public SiuiWSClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getCataloguesResponse> SiuiWS.getCataloguesAsync(getCataloguesRequest request)
        {
            return this.Channel.getCataloguesAsync(request);
        }

        public Task<getCataloguesResponse> getCataloguesAsync(string partnerCategory, DateTime start)
        {
            var request = new getCataloguesRequest();
            request.partnerCategory = partnerCategory;
            request.start = start;
            return ((SiuiWS)this).getCataloguesAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getProviderInfoResponse> SiuiWS.getProviderInfoAsync(getProviderInfoRequest request)
        {
            return this.Channel.getProviderInfoAsync(request);
        }

        public Task<getProviderInfoResponse> getProviderInfoAsync(string partnerCategory, DateTime start, DateTime stop, string uic)
        {
            var request = new getProviderInfoRequest();
            request.partnerCategory = partnerCategory;
            request.start = start;
            request.stop = stop;
            request.uic = uic;
            return ((SiuiWS)this).getProviderInfoAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getProviderInfoForPhysicianResponse> SiuiWS.getProviderInfoForPhysicianAsync(getProviderInfoForPhysicianRequest request)
        {
            return this.Channel.getProviderInfoForPhysicianAsync(request);
        }

        public Task<getProviderInfoForPhysicianResponse> getProviderInfoForPhysicianAsync(string partnerCategory, DateTime start, DateTime stop, string uic, string stencilNo)
        {
            var request = new getProviderInfoForPhysicianRequest();
            request.partnerCategory = partnerCategory;
            request.start = start;
            request.stop = stop;
            request.uic = uic;
            request.stencilNo = stencilNo;
            return ((SiuiWS)this).getProviderInfoForPhysicianAsync(request);
        }

        public Task<int> sendReportAsync(string reportType, string reportXML)
        {
            return this.Channel.sendReportAsync(reportType, reportXML);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getReportFeedbackResponse> SiuiWS.getReportFeedbackAsync(getReportFeedbackRequest request)
        {
            return this.Channel.getReportFeedbackAsync(request);
        }

        public Task<getReportFeedbackResponse> getReportFeedbackAsync(string fileName)
        {
            var request = new getReportFeedbackRequest();
            request.fileName = fileName;
            return ((SiuiWS)this).getReportFeedbackAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getRefundResponse> SiuiWS.getRefundAsync(getRefundRequest request)
        {
            return this.Channel.getRefundAsync(request);
        }

        public Task<getRefundResponse> getRefundAsync(string partnerCategory, DateTime start, DateTime stop, string uic)
        {
            var request = new getRefundRequest();
            request.partnerCategory = partnerCategory;
            request.start = start;
            request.stop = stop;
            request.uic = uic;
            return ((SiuiWS)this).getRefundAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getRefundForPhysicianResponse> SiuiWS.getRefundForPhysicianAsync(getRefundForPhysicianRequest request)
        {
            return this.Channel.getRefundForPhysicianAsync(request);
        }

        public Task<getRefundForPhysicianResponse> getRefundForPhysicianAsync(string partnerCategory, DateTime start, DateTime stop, string uic, string stencil)
        {
            var request = new getRefundForPhysicianRequest();
            request.partnerCategory = partnerCategory;
            request.start = start;
            request.stop = stop;
            request.uic = uic;
            request.stencil = stencil;
            return ((SiuiWS)this).getRefundForPhysicianAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getRefundForInvoiceResponse> SiuiWS.getRefundForInvoiceAsync(getRefundForInvoiceRequest request)
        {
            return this.Channel.getRefundForInvoiceAsync(request);
        }

        public Task<getRefundForInvoiceResponse> getRefundForInvoiceAsync(string partnerCategory, string invoiceNumber, DateTime invoiceDate, string uic)
        {
            var request = new getRefundForInvoiceRequest();
            request.partnerCategory = partnerCategory;
            request.invoiceNumber = invoiceNumber;
            request.invoiceDate = invoiceDate;
            request.uic = uic;
            return ((SiuiWS)this).getRefundForInvoiceAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getDecisionsResponse> SiuiWS.getDecisionsAsync(getDecisionsRequest request)
        {
            return this.Channel.getDecisionsAsync(request);
        }

        public Task<getDecisionsResponse> getDecisionsAsync(string partnerCategory, string requestXml)
        {
            var request = new getDecisionsRequest();
            request.partnerCategory = partnerCategory;
            request.requestXml = requestXml;
            return ((SiuiWS)this).getDecisionsAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<registerApplicationInstanceResponse> SiuiWS.registerApplicationInstanceAsync(registerApplicationInstanceRequest request)
        {
            return this.Channel.registerApplicationInstanceAsync(request);
        }

        public Task<registerApplicationInstanceResponse> registerApplicationInstanceAsync(string provType, string uic, string ctrNo, string serialNo, DateTime regDate)
        {
            var request = new registerApplicationInstanceRequest();
            request.provType = provType;
            request.uic = uic;
            request.ctrNo = ctrNo;
            request.serialNo = serialNo;
            request.regDate = regDate;
            return ((SiuiWS)this).registerApplicationInstanceAsync(request);
        }

        public Task<string> isPhysicianOnContractAsync(string contractNo, long physicianId, DateTime atDate)
        {
            return this.Channel.isPhysicianOnContractAsync(contractNo, physicianId, atDate);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<generatePrescriptionSeriesResponse> SiuiWS.generatePrescriptionSeriesAsync(generatePrescriptionSeriesRequest request)
        {
            return this.Channel.generatePrescriptionSeriesAsync(request);
        }

        public Task<generatePrescriptionSeriesResponse> generatePrescriptionSeriesAsync(string categoryCode, string orgUnitCode, string uic, string subUnitCode, DateTime validFrom, bool isOnLine, int quantity)
        {
            var request = new generatePrescriptionSeriesRequest();
            request.categoryCode = categoryCode;
            request.orgUnitCode = orgUnitCode;
            request.uic = uic;
            request.subUnitCode = subUnitCode;
            request.validFrom = validFrom;
            request.isOnLine = isOnLine;
            request.quantity = quantity;
            return ((SiuiWS)this).generatePrescriptionSeriesAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getPrescriptionSeriesInfoResponse> SiuiWS.getPrescriptionSeriesInfoAsync(getPrescriptionSeriesInfoRequest request)
        {
            return this.Channel.getPrescriptionSeriesInfoAsync(request);
        }

        public Task<getPrescriptionSeriesInfoResponse> getPrescriptionSeriesInfoAsync(string categoryCode, string orgUnitCode, string uic, string subUnitCode)
        {
            var request = new getPrescriptionSeriesInfoRequest();
            request.categoryCode = categoryCode;
            request.orgUnitCode = orgUnitCode;
            request.uic = uic;
            request.subUnitCode = subUnitCode;
            return ((SiuiWS)this).getPrescriptionSeriesInfoAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getPartnerInfoResponse> SiuiWS.getPartnerInfoAsync(getPartnerInfoRequest request)
        {
            return this.Channel.getPartnerInfoAsync(request);
        }

        public Task<getPartnerInfoResponse> getPartnerInfoAsync(string partnerCode, DateTime startDate, DateTime stopDate, string uic, string subUnitCode)
        {
            var request = new getPartnerInfoRequest();
            request.partnerCode = partnerCode;
            request.startDate = startDate;
            request.stopDate = stopDate;
            request.uic = uic;
            request.subUnitCode = subUnitCode;
            return ((SiuiWS)this).getPartnerInfoAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getRegisterFeedbackAggregatedResponse> SiuiWS.getRegisterFeedbackAggregatedAsync(getRegisterFeedbackAggregatedRequest request)
        {
            return this.Channel.getRegisterFeedbackAggregatedAsync(request);
        }

        public Task<getRegisterFeedbackAggregatedResponse> getRegisterFeedbackAggregatedAsync(string partnerUic, string partnerWorkplace, DateTime start, DateTime stop)
        {
            var request = new getRegisterFeedbackAggregatedRequest();
            request.partnerUic = partnerUic;
            request.partnerWorkplace = partnerWorkplace;
            request.start = start;
            request.stop = stop;
            return ((SiuiWS)this).getRegisterFeedbackAggregatedAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getRegisterFeedbackResponse> SiuiWS.getRegisterFeedbackAsync(getRegisterFeedbackRequest request)
        {
            return this.Channel.getRegisterFeedbackAsync(request);
        }

        public Task<getRegisterFeedbackResponse> getRegisterFeedbackAsync(string filename)
        {
            var request = new getRegisterFeedbackRequest();
            request.filename = filename;
            return ((SiuiWS)this).getRegisterFeedbackAsync(request);
        }

        public Task<long> sendSupplierDataAsync(string supplierType, string reportXML)
        {
            return this.Channel.sendSupplierDataAsync(supplierType, reportXML);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getSupplierFeedbackResponse> SiuiWS.getSupplierFeedbackAsync(getSupplierFeedbackRequest request)
        {
            return this.Channel.getSupplierFeedbackAsync(request);
        }

        public Task<getSupplierFeedbackResponse> getSupplierFeedbackAsync(long refId)
        {
            var request = new getSupplierFeedbackRequest();
            request.refId = refId;
            return ((SiuiWS)this).getSupplierFeedbackAsync(request);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<getPhysicianCataloguesResponse> SiuiWS.getPhysicianCataloguesAsync(getPhysicianCataloguesRequest request)
        {
            return this.Channel.getPhysicianCataloguesAsync(request);
        }

        public Task<getPhysicianCataloguesResponse> getPhysicianCataloguesAsync()
        {
            var request = new getPhysicianCataloguesRequest();
            return ((SiuiWS)this).getPhysicianCataloguesAsync(request);
        }

        public virtual Task OpenAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)this).BeginOpen(null, null), new Action<IAsyncResult>(((ICommunicationObject)this).EndOpen));
        }

        private static Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if (endpointConfiguration == EndpointConfiguration.SiuiWS)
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
            if (endpointConfiguration == EndpointConfiguration.SiuiWS)
            {
                return new EndpointAddress("https://www.siui.ro/svapntws/services/SiuiWS");
            }
            throw new InvalidOperationException(string.Format("Could not find endpoint with name '{0}'.", endpointConfiguration));
        }

        private static Binding GetDefaultBinding()
        {
            return GetBindingForEndpoint(EndpointConfiguration.SiuiWS);
        }

        private static EndpointAddress GetDefaultEndpointAddress()
        {
            return GetEndpointAddress(EndpointConfiguration.SiuiWS);
        }

        public enum EndpointConfiguration
        {
            SiuiWS = 0,
        }
    }
}

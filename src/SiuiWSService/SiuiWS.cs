namespace SiuiWSService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRefundForInvoiceResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getRefundForInvoiceResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRefundForInvoiceReturn")]
        public string[] getRefundForInvoiceReturn;
        
        public getRefundForInvoiceResponse()
        {
        }
        
        public getRefundForInvoiceResponse(string[] getRefundForInvoiceReturn)
        {
            this.getRefundForInvoiceReturn = getRefundForInvoiceReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDecisions", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getDecisionsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string partnerCategory;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public string requestXml;
        
        public getDecisionsRequest()
        {
        }
        
        public getDecisionsRequest(string partnerCategory, string requestXml)
        {
            this.partnerCategory = partnerCategory;
            this.requestXml = requestXml;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDecisionsResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getDecisionsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getDecisionsReturn")]
        public string[] getDecisionsReturn;
        
        public getDecisionsResponse()
        {
        }
        
        public getDecisionsResponse(string[] getDecisionsReturn)
        {
            this.getDecisionsReturn = getDecisionsReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="registerApplicationInstance", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class registerApplicationInstanceRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string provType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public string uic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=2)]
        public string ctrNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=3)]
        public string serialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=4)]
        public System.DateTime regDate;
        
        public registerApplicationInstanceRequest()
        {
        }
        
        public registerApplicationInstanceRequest(string provType, string uic, string ctrNo, string serialNo, System.DateTime regDate)
        {
            this.provType = provType;
            this.uic = uic;
            this.ctrNo = ctrNo;
            this.serialNo = serialNo;
            this.regDate = regDate;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="registerApplicationInstanceResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class registerApplicationInstanceResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("registerApplicationInstanceReturn")]
        public string[] registerApplicationInstanceReturn;
        
        public registerApplicationInstanceResponse()
        {
        }
        
        public registerApplicationInstanceResponse(string[] registerApplicationInstanceReturn)
        {
            this.registerApplicationInstanceReturn = registerApplicationInstanceReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generatePrescriptionSeries", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class generatePrescriptionSeriesRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string categoryCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public string orgUnitCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=2)]
        public string uic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=3)]
        public string subUnitCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=4)]
        public System.DateTime validFrom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=5)]
        public bool isOnLine;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=6)]
        public int quantity;
        
        public generatePrescriptionSeriesRequest()
        {
        }
        
        public generatePrescriptionSeriesRequest(string categoryCode, string orgUnitCode, string uic, string subUnitCode, System.DateTime validFrom, bool isOnLine, int quantity)
        {
            this.categoryCode = categoryCode;
            this.orgUnitCode = orgUnitCode;
            this.uic = uic;
            this.subUnitCode = subUnitCode;
            this.validFrom = validFrom;
            this.isOnLine = isOnLine;
            this.quantity = quantity;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generatePrescriptionSeriesResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class generatePrescriptionSeriesResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("generatePrescriptionSeriesReturn")]
        public string[] generatePrescriptionSeriesReturn;
        
        public generatePrescriptionSeriesResponse()
        {
        }
        
        public generatePrescriptionSeriesResponse(string[] generatePrescriptionSeriesReturn)
        {
            this.generatePrescriptionSeriesReturn = generatePrescriptionSeriesReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPrescriptionSeriesInfo", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getPrescriptionSeriesInfoRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string categoryCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public string orgUnitCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=2)]
        public string uic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=3)]
        public string subUnitCode;
        
        public getPrescriptionSeriesInfoRequest()
        {
        }
        
        public getPrescriptionSeriesInfoRequest(string categoryCode, string orgUnitCode, string uic, string subUnitCode)
        {
            this.categoryCode = categoryCode;
            this.orgUnitCode = orgUnitCode;
            this.uic = uic;
            this.subUnitCode = subUnitCode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPrescriptionSeriesInfoResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getPrescriptionSeriesInfoResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPrescriptionSeriesInfoReturn")]
        public string[] getPrescriptionSeriesInfoReturn;
        
        public getPrescriptionSeriesInfoResponse()
        {
        }
        
        public getPrescriptionSeriesInfoResponse(string[] getPrescriptionSeriesInfoReturn)
        {
            this.getPrescriptionSeriesInfoReturn = getPrescriptionSeriesInfoReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPartnerInfo", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getPartnerInfoRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string partnerCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public System.DateTime startDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=2)]
        public System.DateTime stopDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=3)]
        public string uic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=4)]
        public string subUnitCode;
        
        public getPartnerInfoRequest()
        {
        }
        
        public getPartnerInfoRequest(string partnerCode, System.DateTime startDate, System.DateTime stopDate, string uic, string subUnitCode)
        {
            this.partnerCode = partnerCode;
            this.startDate = startDate;
            this.stopDate = stopDate;
            this.uic = uic;
            this.subUnitCode = subUnitCode;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPartnerInfoResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getPartnerInfoResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPartnerInfoReturn")]
        public string[] getPartnerInfoReturn;
        
        public getPartnerInfoResponse()
        {
        }
        
        public getPartnerInfoResponse(string[] getPartnerInfoReturn)
        {
            this.getPartnerInfoReturn = getPartnerInfoReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedbackAggregated", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getRegisterFeedbackAggregatedRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string partnerUic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public string partnerWorkplace;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=2)]
        public System.DateTime start;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=3)]
        public System.DateTime stop;
        
        public getRegisterFeedbackAggregatedRequest()
        {
        }
        
        public getRegisterFeedbackAggregatedRequest(string partnerUic, string partnerWorkplace, System.DateTime start, System.DateTime stop)
        {
            this.partnerUic = partnerUic;
            this.partnerWorkplace = partnerWorkplace;
            this.start = start;
            this.stop = stop;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedbackAggregatedResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getRegisterFeedbackAggregatedResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRegisterFeedbackAggregatedReturn")]
        public string[] getRegisterFeedbackAggregatedReturn;
        
        public getRegisterFeedbackAggregatedResponse()
        {
        }
        
        public getRegisterFeedbackAggregatedResponse(string[] getRegisterFeedbackAggregatedReturn)
        {
            this.getRegisterFeedbackAggregatedReturn = getRegisterFeedbackAggregatedReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedback", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getRegisterFeedbackRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string filename;
        
        public getRegisterFeedbackRequest()
        {
        }
        
        public getRegisterFeedbackRequest(string filename)
        {
            this.filename = filename;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedbackResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getRegisterFeedbackResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRegisterFeedbackReturn")]
        public string[] getRegisterFeedbackReturn;
        
        public getRegisterFeedbackResponse()
        {
        }
        
        public getRegisterFeedbackResponse(string[] getRegisterFeedbackReturn)
        {
            this.getRegisterFeedbackReturn = getRegisterFeedbackReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSupplierFeedback", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getSupplierFeedbackRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public long refId;
        
        public getSupplierFeedbackRequest()
        {
        }
        
        public getSupplierFeedbackRequest(long refId)
        {
            this.refId = refId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSupplierFeedbackResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getSupplierFeedbackResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getSupplierFeedbackReturn")]
        public string[] getSupplierFeedbackReturn;
        
        public getSupplierFeedbackResponse()
        {
        }
        
        public getSupplierFeedbackResponse(string[] getSupplierFeedbackReturn)
        {
            this.getSupplierFeedbackReturn = getSupplierFeedbackReturn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPhysicianCatalogues", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getPhysicianCataloguesRequest
    {
        
        public getPhysicianCataloguesRequest()
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPhysicianCataloguesResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public partial class getPhysicianCataloguesResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPhysicianCataloguesReturn")]
        public string[] getPhysicianCataloguesReturn;
        
        public getPhysicianCataloguesResponse()
        {
        }
        
        public getPhysicianCataloguesResponse(string[] getPhysicianCataloguesReturn)
        {
            this.getPhysicianCataloguesReturn = getPhysicianCataloguesReturn;
        }
    }
}

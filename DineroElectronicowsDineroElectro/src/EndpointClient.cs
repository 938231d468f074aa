namespace DineroElectronico.ws_DineroElectronico {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccreditationReport", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getAccreditationReportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetAccreditationReport dtoRequest;
        
        public getAccreditationReportRequest() {
        }
        
        public getAccreditationReportRequest(DTORequestGetAccreditationReport dtoRequest) {
            this.dtoRequest = dtoRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccreditationReportResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getAccreditationReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetAccreditationReport @return;
        
        public getAccreditationReportResponse() {
        }
        
        public getAccreditationReportResponse(DTOResponseGetAccreditationReport @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutATMConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutATMConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashOutConfirm dtoRequestCashOutATMConfirm;
        
        public cashOutATMConfirmRequest() {
        }
        
        public cashOutATMConfirmRequest(DTORequestCashOutConfirm dtoRequestCashOutATMConfirm) {
            this.dtoRequestCashOutATMConfirm = dtoRequestCashOutATMConfirm;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutATMConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutATMConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashOutConfirm @return;
        
        public cashOutATMConfirmResponse() {
        }
        
        public cashOutATMConfirmResponse(DTOResponseCashOutConfirm @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="girosNacionalesPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class girosNacionalesPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGirosNacionales dtoRequestGirosNacionales;
        
        public girosNacionalesPreRequest() {
        }
        
        public girosNacionalesPreRequest(DTORequestGirosNacionales dtoRequestGirosNacionales) {
            this.dtoRequestGirosNacionales = dtoRequestGirosNacionales;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="girosNacionalesPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class girosNacionalesPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGirosNacionalesPre @return;
        
        public girosNacionalesPreResponse() {
        }
        
        public girosNacionalesPreResponse(DTOResponseGirosNacionalesPre @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDailyReport", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getDailyReportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetDailyReport dtoRequestGetDailyReport;
        
        public getDailyReportRequest() {
        }
        
        public getDailyReportRequest(DTORequestGetDailyReport dtoRequestGetDailyReport) {
            this.dtoRequestGetDailyReport = dtoRequestGetDailyReport;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDailyReportResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getDailyReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetDailyReport @return;
        
        public getDailyReportResponse() {
        }
        
        public getDailyReportResponse(DTOResponseGetDailyReport @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="massiveBatchCreditUpload", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class massiveBatchCreditUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestMassiveBatchUpload dtoRequestMassiveBatchUpload;
        
        public massiveBatchCreditUploadRequest() {
        }
        
        public massiveBatchCreditUploadRequest(DTORequestMassiveBatchUpload dtoRequestMassiveBatchUpload) {
            this.dtoRequestMassiveBatchUpload = dtoRequestMassiveBatchUpload;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="massiveBatchCreditUploadResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class massiveBatchCreditUploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseMassiveBatchUpload @return;
        
        public massiveBatchCreditUploadResponse() {
        }
        
        public massiveBatchCreditUploadResponse(DTOResponseMassiveBatchUpload @return) {
            this.@return = @return;
        }
    }
}

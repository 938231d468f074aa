// Message contracts of the operations whose generated wrappers were lost, shaped after
// MTSServicePortTypeClient's use of them (WrapperName, body member, type).
namespace DineroElectronico.ws_DineroElectronico {
    
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="fondeoLocalConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class fondeoLocalConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestFondeoLocalConfirm dtoRequestFondeoLocalConfirm;
        
        public fondeoLocalConfirmRequest() {
        }
        
        public fondeoLocalConfirmRequest(DTORequestFondeoLocalConfirm dtoRequestFondeoLocalConfirm) {
            this.dtoRequestFondeoLocalConfirm = dtoRequestFondeoLocalConfirm;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="fondeoLocalConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class fondeoLocalConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseFondeoLocalConfirm @return;
        
        public fondeoLocalConfirmResponse() {
        }
        
        public fondeoLocalConfirmResponse(DTOResponseFondeoLocalConfirm @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBalanceReportCSV", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getBalanceReportCSVRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetBalanceReportCSV dtoRequestGetBalanceReportCSV;
        
        public getBalanceReportCSVRequest() {
        }
        
        public getBalanceReportCSVRequest(DTORequestGetBalanceReportCSV dtoRequestGetBalanceReportCSV) {
            this.dtoRequestGetBalanceReportCSV = dtoRequestGetBalanceReportCSV;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBalanceReportCSVResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getBalanceReportCSVResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetBalanceReportCSV @return;
        
        public getBalanceReportCSVResponse() {
        }
        
        public getBalanceReportCSVResponse(DTOResponseGetBalanceReportCSV @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="remitPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class remitPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestRemitPre dtoRequestRemitPre;
        
        public remitPreRequest() {
        }
        
        public remitPreRequest(DTORequestRemitPre dtoRequestRemitPre) {
            this.dtoRequestRemitPre = dtoRequestRemitPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="remitPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class remitPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseRemitPre @return;
        
        public remitPreResponse() {
        }
        
        public remitPreResponse(DTOResponseRemitPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInTransferenciaPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInTransferenciaPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashInTransferencia dtoRequestCashInTransferenciaPre;
        
        public cashInTransferenciaPreRequest() {
        }
        
        public cashInTransferenciaPreRequest(DTORequestCashInTransferencia dtoRequestCashInTransferenciaPre) {
            this.dtoRequestCashInTransferenciaPre = dtoRequestCashInTransferenciaPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInTransferenciaPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInTransferenciaPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashInPre @return;
        
        public cashInTransferenciaPreResponse() {
        }
        
        public cashInTransferenciaPreResponse(DTOResponseCashInPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="executeBatchPaymentPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class executeBatchPaymentPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestExecuteBatchPayment dtoRequestExecuteBatchPayment;
        
        public executeBatchPaymentPreRequest() {
        }
        
        public executeBatchPaymentPreRequest(DTORequestExecuteBatchPayment dtoRequestExecuteBatchPayment) {
            this.dtoRequestExecuteBatchPayment = dtoRequestExecuteBatchPayment;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="executeBatchPaymentPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class executeBatchPaymentPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseExecuteBatchPaymentPre @return;
        
        public executeBatchPaymentPreResponse() {
        }
        
        public executeBatchPaymentPreResponse(DTOResponseExecuteBatchPaymentPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInATMConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInATMConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashInConfirm dtoRequestCashInATMConfirm;
        
        public cashInATMConfirmRequest() {
        }
        
        public cashInATMConfirmRequest(DTORequestCashInConfirm dtoRequestCashInATMConfirm) {
            this.dtoRequestCashInATMConfirm = dtoRequestCashInATMConfirm;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInATMConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInATMConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashInConfirm @return;
        
        public cashInATMConfirmResponse() {
        }
        
        public cashInATMConfirmResponse(DTOResponseCashInConfirm @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutTransferenciaPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutTransferenciaPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashOutTransferencia dtoRequestCashOutTransferenciaPre;
        
        public cashOutTransferenciaPreRequest() {
        }
        
        public cashOutTransferenciaPreRequest(DTORequestCashOutTransferencia dtoRequestCashOutTransferenciaPre) {
            this.dtoRequestCashOutTransferenciaPre = dtoRequestCashOutTransferenciaPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutTransferenciaPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutTransferenciaPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashOutPre @return;
        
        public cashOutTransferenciaPreResponse() {
        }
        
        public cashOutTransferenciaPreResponse(DTOResponseCashOutPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="utfiAutoReversion", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class utfiAutoReversionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestUtfiAutoReversion dtoRequestUtfiAutoReversion;
        
        public utfiAutoReversionRequest() {
        }
        
        public utfiAutoReversionRequest(DTORequestUtfiAutoReversion dtoRequestUtfiAutoReversion) {
            this.dtoRequestUtfiAutoReversion = dtoRequestUtfiAutoReversion;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="utfiAutoReversionResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class utfiAutoReversionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseUtfiAutoReversion @return;
        
        public utfiAutoReversionResponse() {
        }
        
        public utfiAutoReversionResponse(DTOResponseUtfiAutoReversion @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteClientAdditionalData", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class deleteClientAdditionalDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestDeleteClientAdditionalData dtoRequestDeleteClientAdditionalData;
        
        public deleteClientAdditionalDataRequest() {
        }
        
        public deleteClientAdditionalDataRequest(DTORequestDeleteClientAdditionalData dtoRequestDeleteClientAdditionalData) {
            this.dtoRequestDeleteClientAdditionalData = dtoRequestDeleteClientAdditionalData;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteClientAdditionalDataResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class deleteClientAdditionalDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseDeleteClientAdditionalData @return;
        
        public deleteClientAdditionalDataResponse() {
        }
        
        public deleteClientAdditionalDataResponse(DTOResponseDeleteClientAdditionalData @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="massiveBatchDebitUpload", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class massiveBatchDebitUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestMassiveBatchUpload dtoRequestMassiveBatchUpload;
        
        public massiveBatchDebitUploadRequest() {
        }
        
        public massiveBatchDebitUploadRequest(DTORequestMassiveBatchUpload dtoRequestMassiveBatchUpload) {
            this.dtoRequestMassiveBatchUpload = dtoRequestMassiveBatchUpload;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="massiveBatchDebitUploadResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class massiveBatchDebitUploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseMassiveBatchUpload @return;
        
        public massiveBatchDebitUploadResponse() {
        }
        
        public massiveBatchDebitUploadResponse(DTOResponseMassiveBatchUpload @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDailyReportNoCommission", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getDailyReportNoCommissionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetDailyReport dtoRequestGetDailyReport;
        
        public getDailyReportNoCommissionRequest() {
        }
        
        public getDailyReportNoCommissionRequest(DTORequestGetDailyReport dtoRequestGetDailyReport) {
            this.dtoRequestGetDailyReport = dtoRequestGetDailyReport;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDailyReportNoCommissionResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getDailyReportNoCommissionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetDailyReport @return;
        
        public getDailyReportNoCommissionResponse() {
        }
        
        public getDailyReportNoCommissionResponse(DTOResponseGetDailyReport @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashInPre dtoRequestCashInPre;
        
        public cashInPreRequest() {
        }
        
        public cashInPreRequest(DTORequestCashInPre dtoRequestCashInPre) {
            this.dtoRequestCashInPre = dtoRequestCashInPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashInPre @return;
        
        public cashInPreResponse() {
        }
        
        public cashInPreResponse(DTOResponseCashInPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroDevolucionIvaConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cobroDevolucionIvaConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCobroDevolucionIvaConfirm dtoRequestCobroDevolucionIvaConfirm;
        
        public cobroDevolucionIvaConfirmRequest() {
        }
        
        public cobroDevolucionIvaConfirmRequest(DTORequestCobroDevolucionIvaConfirm dtoRequestCobroDevolucionIvaConfirm) {
            this.dtoRequestCobroDevolucionIvaConfirm = dtoRequestCobroDevolucionIvaConfirm;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroDevolucionIvaConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cobroDevolucionIvaConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCobroDevolucionIvaConfirm @return;
        
        public cobroDevolucionIvaConfirmResponse() {
        }
        
        public cobroDevolucionIvaConfirmResponse(DTOResponseCobroDevolucionIvaConfirm @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutATMPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutATMPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashOutPre dtoRequestCashOutATMPre;
        
        public cashOutATMPreRequest() {
        }
        
        public cashOutATMPreRequest(DTORequestCashOutPre dtoRequestCashOutATMPre) {
            this.dtoRequestCashOutATMPre = dtoRequestCashOutATMPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutATMPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutATMPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashOutPre @return;
        
        public cashOutATMPreResponse() {
        }
        
        public cashOutATMPreResponse(DTOResponseCashOutPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSMS", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class sendSMSRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestSendSMS dtoRequestSendSMS;
        
        public sendSMSRequest() {
        }
        
        public sendSMSRequest(DTORequestSendSMS dtoRequestSendSMS) {
            this.dtoRequestSendSMS = dtoRequestSendSMS;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSMSResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class sendSMSResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseSendSMS @return;
        
        public sendSMSResponse() {
        }
        
        public sendSMSResponse(DTOResponseSendSMS @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBalance", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getBalanceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetBalance dtoRequestGetBalance;
        
        public getBalanceRequest() {
        }
        
        public getBalanceRequest(DTORequestGetBalance dtoRequestGetBalance) {
            this.dtoRequestGetBalance = dtoRequestGetBalance;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBalanceResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getBalanceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseWallets @return;
        
        public getBalanceResponse() {
        }
        
        public getBalanceResponse(DTOResponseWallets @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="executeBatchPaymentConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class executeBatchPaymentConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestExecuteBatchPayment dtoRequestExecuteBatchPayment;
        
        public executeBatchPaymentConfirmRequest() {
        }
        
        public executeBatchPaymentConfirmRequest(DTORequestExecuteBatchPayment dtoRequestExecuteBatchPayment) {
            this.dtoRequestExecuteBatchPayment = dtoRequestExecuteBatchPayment;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="executeBatchPaymentConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class executeBatchPaymentConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseExecuteBatchPaymentConfirm @return;
        
        public executeBatchPaymentConfirmResponse() {
        }
        
        public executeBatchPaymentConfirmResponse(DTOResponseExecuteBatchPaymentConfirm @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="reportTransaction", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class reportTransactionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestReportTransaction dtoRequestReportTransaction;
        
        public reportTransactionRequest() {
        }
        
        public reportTransactionRequest(DTORequestReportTransaction dtoRequestReportTransaction) {
            this.dtoRequestReportTransaction = dtoRequestReportTransaction;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="reportTransactionResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class reportTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseReportTransactions @return;
        
        public reportTransactionResponse() {
        }
        
        public reportTransactionResponse(DTOResponseReportTransactions @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisteredUser_MTSService", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getRegisteredUser_MTSServiceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestRegisteredUsers dtoRequestUser;
        
        public getRegisteredUser_MTSServiceRequest() {
        }
        
        public getRegisteredUser_MTSServiceRequest(DTORequestRegisteredUsers dtoRequestUser) {
            this.dtoRequestUser = dtoRequestUser;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisteredUser_MTSServiceResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getRegisteredUser_MTSServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseRegisteredUsers @return;
        
        public getRegisteredUser_MTSServiceResponse() {
        }
        
        public getRegisteredUser_MTSServiceResponse(DTOResponseRegisteredUsers @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAmountByService", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getAmountByServiceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetAmountByService dtoRequestGetAmountByService;
        
        public getAmountByServiceRequest() {
        }
        
        public getAmountByServiceRequest(DTORequestGetAmountByService dtoRequestGetAmountByService) {
            this.dtoRequestGetAmountByService = dtoRequestGetAmountByService;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAmountByServiceResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getAmountByServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetAmountByService @return;
        
        public getAmountByServiceResponse() {
        }
        
        public getAmountByServiceResponse(DTOResponseGetAmountByService @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveBatchOneLine", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class retrieveBatchOneLineRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestRetrieveBatchOneLine dtoRequestRetrieveBatchOneLine;
        
        public retrieveBatchOneLineRequest() {
        }
        
        public retrieveBatchOneLineRequest(DTORequestRetrieveBatchOneLine dtoRequestRetrieveBatchOneLine) {
            this.dtoRequestRetrieveBatchOneLine = dtoRequestRetrieveBatchOneLine;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveBatchOneLineResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class retrieveBatchOneLineResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseRetrieveBatchOneLine @return;
        
        public retrieveBatchOneLineResponse() {
        }
        
        public retrieveBatchOneLineResponse(DTOResponseRetrieveBatchOneLine @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="agentAutoReversion", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class agentAutoReversionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestAgentAutoReversion dtoRequestAgentAutoReversion;
        
        public agentAutoReversionRequest() {
        }
        
        public agentAutoReversionRequest(DTORequestAgentAutoReversion dtoRequestAgentAutoReversion) {
            this.dtoRequestAgentAutoReversion = dtoRequestAgentAutoReversion;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="agentAutoReversionResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class agentAutoReversionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseAgentAutoReversion @return;
        
        public agentAutoReversionResponse() {
        }
        
        public agentAutoReversionResponse(DTOResponseAgentAutoReversion @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cobroPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCobroPre dtoRequestCobroPre;
        
        public cobroPreRequest() {
        }
        
        public cobroPreRequest(DTORequestCobroPre dtoRequestCobroPre) {
            this.dtoRequestCobroPre = dtoRequestCobroPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cobroPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCobroPre @return;
        
        public cobroPreResponse() {
        }
        
        public cobroPreResponse(DTOResponseCobroPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashOutPre dtoRequestCashOutPre;
        
        public cashOutPreRequest() {
        }
        
        public cashOutPreRequest(DTORequestCashOutPre dtoRequestCashOutPre) {
            this.dtoRequestCashOutPre = dtoRequestCashOutPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashOutPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashOutPre @return;
        
        public cashOutPreResponse() {
        }
        
        public cashOutPreResponse(DTOResponseCashOutPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cobroConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCobroConfirm dtoRequestCobroConfirm;
        
        public cobroConfirmRequest() {
        }
        
        public cobroConfirmRequest(DTORequestCobroConfirm dtoRequestCobroConfirm) {
            this.dtoRequestCobroConfirm = dtoRequestCobroConfirm;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cobroConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCobroConfirm @return;
        
        public cobroConfirmResponse() {
        }
        
        public cobroConfirmResponse(DTOResponseCobroConfirm @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInATMPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInATMPreRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashInPre dtoRequestCashInATMPre;
        
        public cashInATMPreRequest() {
        }
        
        public cashInATMPreRequest(DTORequestCashInPre dtoRequestCashInATMPre) {
            this.dtoRequestCashInATMPre = dtoRequestCashInATMPre;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInATMPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class cashInATMPreResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashInPre @return;
        
        public cashInATMPreResponse() {
        }
        
        public cashInATMPreResponse(DTOResponseCashInPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="reportTransactionMsisdn", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class reportTransactionMsisdnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestReportTransactionMsisdn dtoRequestReportTransactionMsisdn;
        
        public reportTransactionMsisdnRequest() {
        }
        
        public reportTransactionMsisdnRequest(DTORequestReportTransactionMsisdn dtoRequestReportTransactionMsisdn) {
            this.dtoRequestReportTransactionMsisdn = dtoRequestReportTransactionMsisdn;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="reportTransactionMsisdnResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class reportTransactionMsisdnResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseReportTransactions @return;
        
        public reportTransactionMsisdnResponse() {
        }
        
        public reportTransactionMsisdnResponse(DTOResponseReportTransactions @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changePin", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class changePinRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestChangePin dtoRequestChangePin;
        
        public changePinRequest() {
        }
        
        public changePinRequest(DTORequestChangePin dtoRequestChangePin) {
            this.dtoRequestChangePin = dtoRequestChangePin;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changePinResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class changePinResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseChangePin @return;
        
        public changePinResponse() {
        }
        
        public changePinResponse(DTOResponseChangePin @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendPUSH", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class sendPUSHRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestSendPUSH dtoRequestSendPUSH;
        
        public sendPUSHRequest() {
        }
        
        public sendPUSHRequest(DTORequestSendPUSH dtoRequestSendPUSH) {
            this.dtoRequestSendPUSH = dtoRequestSendPUSH;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendPUSHResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class sendPUSHResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseSendPUSH @return;
        
        public sendPUSHResponse() {
        }
        
        public sendPUSHResponse(DTOResponseSendPUSH @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientAdditionalData", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getClientAdditionalDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetClientAdditionalData dtoRequestGetClientAdditionalData;
        
        public getClientAdditionalDataRequest() {
        }
        
        public getClientAdditionalDataRequest(DTORequestGetClientAdditionalData dtoRequestGetClientAdditionalData) {
            this.dtoRequestGetClientAdditionalData = dtoRequestGetClientAdditionalData;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientAdditionalDataResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class getClientAdditionalDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetClientAdditionalData @return;
        
        public getClientAdditionalDataResponse() {
        }
        
        public getClientAdditionalDataResponse(DTOResponseGetClientAdditionalData @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteBatchPayment", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class deleteBatchPaymentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestDeleteBatchPayment dtoRequestDeleteBatchPayment;
        
        public deleteBatchPaymentRequest() {
        }
        
        public deleteBatchPaymentRequest(DTORequestDeleteBatchPayment dtoRequestDeleteBatchPayment) {
            this.dtoRequestDeleteBatchPayment = dtoRequestDeleteBatchPayment;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteBatchPaymentResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class deleteBatchPaymentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseDeleteBatchPayment @return;
        
        public deleteBatchPaymentResponse() {
        }
        
        public deleteBatchPaymentResponse(DTOResponseDeleteBatchPayment @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveBatchCredit", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class retrieveBatchCreditRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestRetrieveBatch dtoRequestRetrieveBatchCredit;
        
        public retrieveBatchCreditRequest() {
        }
        
        public retrieveBatchCreditRequest(DTORequestRetrieveBatch dtoRequestRetrieveBatchCredit) {
            this.dtoRequestRetrieveBatchCredit = dtoRequestRetrieveBatchCredit;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveBatchCreditResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public partial class retrieveBatchCreditResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseRetrieveBatchs @return;
        
        public retrieveBatchCreditResponse() {
        }
        
        public retrieveBatchCreditResponse(DTOResponseRetrieveBatchs @return) {
            this.@return = @return;
        }
    }
}

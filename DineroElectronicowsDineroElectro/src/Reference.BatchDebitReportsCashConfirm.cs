namespace DineroElectronico.ws_DineroElectronico {
    [System.ServiceModel.MessageContract(WrapperName="retrieveBatchDebit", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class retrieveBatchDebitRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestRetrieveBatch dtoRequestRetrieveBatchDebit;
        
        public retrieveBatchDebitRequest() {
        }
        
        public retrieveBatchDebitRequest(DTORequestRetrieveBatch dtoRequestRetrieveBatchDebit) {
            this.dtoRequestRetrieveBatchDebit = dtoRequestRetrieveBatchDebit;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="retrieveBatchDebitResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class retrieveBatchDebitResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseRetrieveBatchs @return;
        
        public retrieveBatchDebitResponse() {
        }
        
        public retrieveBatchDebitResponse(DTOResponseRetrieveBatchs @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="cashOutTransferenciaConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class cashOutTransferenciaConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashOutTransferencia dtoRequestCashOutTransferenciaConfirm;
        
        public cashOutTransferenciaConfirmRequest() {
        }
        
        public cashOutTransferenciaConfirmRequest(DTORequestCashOutTransferencia dtoRequestCashOutTransferenciaConfirm) {
            this.dtoRequestCashOutTransferenciaConfirm = dtoRequestCashOutTransferenciaConfirm;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="cashOutTransferenciaConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class cashOutTransferenciaConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashOutConfirm @return;
        
        public cashOutTransferenciaConfirmResponse() {
        }
        
        public cashOutTransferenciaConfirmResponse(DTOResponseCashOutConfirm @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="getDailyReportTelco", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class getDailyReportTelcoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetDailyReport dtoRequestGetDailyReport;
        
        public getDailyReportTelcoRequest() {
        }
        
        public getDailyReportTelcoRequest(DTORequestGetDailyReport dtoRequestGetDailyReport) {
            this.dtoRequestGetDailyReport = dtoRequestGetDailyReport;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="getDailyReportTelcoResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class getDailyReportTelcoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetDailyReport @return;
        
        public getDailyReportTelcoResponse() {
        }
        
        public getDailyReportTelcoResponse(DTOResponseGetDailyReport @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="getBalanceReport", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class getBalanceReportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGetBalanceReport dtoRequestGetBalanceReport;
        
        public getBalanceReportRequest() {
        }
        
        public getBalanceReportRequest(DTORequestGetBalanceReport dtoRequestGetBalanceReport) {
            this.dtoRequestGetBalanceReport = dtoRequestGetBalanceReport;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="getBalanceReportResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class getBalanceReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGetBalanceReport @return;
        
        public getBalanceReportResponse() {
        }
        
        public getBalanceReportResponse(DTOResponseGetBalanceReport @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="getVersionId", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class getVersionIdRequest {
        
        public getVersionIdRequest() {
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="getVersionIdResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class getVersionIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public getVersionIdResponse() {
        }
        
        public getVersionIdResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="cashInConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class cashInConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashInConfirm dtoRequestCashInConfirm;
        
        public cashInConfirmRequest() {
        }
        
        public cashInConfirmRequest(DTORequestCashInConfirm dtoRequestCashInConfirm) {
            this.dtoRequestCashInConfirm = dtoRequestCashInConfirm;
        }
    }

    [System.ServiceModel.MessageContract(WrapperName="cashInConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class cashInConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashInConfirm @return;
        
        public cashInConfirmResponse() {
        }
        
        public cashInConfirmResponse(DTOResponseCashInConfirm @return) {
            this.@return = @return;
        }
    }
}

namespace DineroElectronico.ws_DineroElectronico {
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="insertClientAdditionalData", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public class insertClientAdditionalDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DineroElectronico.ws_DineroElectronico.DTORequestInsertClientAdditionalData dtoRequestInsertClientAdditionalData;
        
        public insertClientAdditionalDataRequest() {
        }

        public insertClientAdditionalDataRequest(DineroElectronico.ws_DineroElectronico.DTORequestInsertClientAdditionalData dtoRequestInsertClientAdditionalData) {
            this.dtoRequestInsertClientAdditionalData = dtoRequestInsertClientAdditionalData;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="insertClientAdditionalDataResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public class insertClientAdditionalDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DineroElectronico.ws_DineroElectronico.DTOResponseInsertClientAdditionalData @return;
        
        public insertClientAdditionalDataResponse() {
        }
        
        public insertClientAdditionalDataResponse(DineroElectronico.ws_DineroElectronico.DTOResponseInsertClientAdditionalData @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveBatchLines", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public class retrieveBatchLinesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DineroElectronico.ws_DineroElectronico.DTORequestRetrieveBatchLines dtoRequestRetrieveBatchLines;
        
        public retrieveBatchLinesRequest() {
        }
        
        public retrieveBatchLinesRequest(DineroElectronico.ws_DineroElectronico.DTORequestRetrieveBatchLines dtoRequestRetrieveBatchLines) {
            this.dtoRequestRetrieveBatchLines = dtoRequestRetrieveBatchLines;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveBatchLinesResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public class retrieveBatchLinesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DineroElectronico.ws_DineroElectronico.DTOResponseRetrieveBatchLines @return;
        
        public retrieveBatchLinesResponse() {
        }
        
        public retrieveBatchLinesResponse(DineroElectronico.ws_DineroElectronico.DTOResponseRetrieveBatchLines @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInTransferenciaConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public class cashInTransferenciaConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DineroElectronico.ws_DineroElectronico.DTORequestCashInTransferencia dtoRequestCashInTransferenciaConfirm;
        
        public cashInTransferenciaConfirmRequest() {
        }
        
        public cashInTransferenciaConfirmRequest(DineroElectronico.ws_DineroElectronico.DTORequestCashInTransferencia dtoRequestCashInTransferenciaConfirm) {
            this.dtoRequestCashInTransferenciaConfirm = dtoRequestCashInTransferenciaConfirm;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashInTransferenciaConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    public class cashInTransferenciaConfirmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DineroElectronico.ws_DineroElectronico.DTOResponseCashInConfirm @return;
        
        public cashInTransferenciaConfirmResponse() {
        }
        
        public cashInTransferenciaConfirmResponse(DineroElectronico.ws_DineroElectronico.DTOResponseCashInConfirm @return) {
            this.@return = @return;
        }
    }
}

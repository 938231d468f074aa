namespace DineroElectronico.ws_DineroElectronico {

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "reservesForBankTransfer", WrapperNamespace = "http://bce.webservices.mts.inswitch.us", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class reservesForBankTransferRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        public DTORequestReservesForBankTransfer dtoRequestReservesForBankTransfer;
        public reservesForBankTransferRequest() {
        }
        public reservesForBankTransferRequest(DTORequestReservesForBankTransfer dtoRequestReservesForBankTransfer) {
            this.dtoRequestReservesForBankTransfer = dtoRequestReservesForBankTransfer;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "reservesForBankTransferResponse", WrapperNamespace = "http://bce.webservices.mts.inswitch.us", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class reservesForBankTransferResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        public DTOResponseReservesForBankTransfer @return;
        public reservesForBankTransferResponse() {
        }

        public reservesForBankTransferResponse(DTOResponseReservesForBankTransfer @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "fondeoLocalPre", WrapperNamespace = "http://bce.webservices.mts.inswitch.us", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class fondeoLocalPreRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        public DTORequestFondeoLocalPre dtoRequestFondeoLocalPre;
        public fondeoLocalPreRequest() {
        }
        public fondeoLocalPreRequest(DTORequestFondeoLocalPre dtoRequestFondeoLocalPre) {
            this.dtoRequestFondeoLocalPre = dtoRequestFondeoLocalPre;
        }
    }
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "fondeoLocalPreResponse", WrapperNamespace = "http://bce.webservices.mts.inswitch.us", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class fondeoLocalPreResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        public DTOResponseFondeoLocalPre @return;
        public fondeoLocalPreResponse() {
        }

        public fondeoLocalPreResponse(DTOResponseFondeoLocalPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "editBatchLine", WrapperNamespace = "http://bce.webservices.mts.inswitch.us", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class editBatchLineRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        public DTORequestEditBatchLine dtoRequestEditBatchLine;
        public editBatchLineRequest() {
        }

        public editBatchLineRequest(DTORequestEditBatchLine dtoRequestEditBatchLine) {
            this.dtoRequestEditBatchLine = dtoRequestEditBatchLine;
        }
    }
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "editBatchLineResponse", WrapperNamespace = "http://bce.webservices.mts.inswitch.us", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class editBatchLineResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        public DTOResponseEditBatchLine @return;
        public editBatchLineResponse() {
        }

        public editBatchLineResponse(DTOResponseEditBatchLine @return) {
            this.@return = @return;
        }
    }
}

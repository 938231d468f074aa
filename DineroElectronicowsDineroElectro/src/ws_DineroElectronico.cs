namespace DineroElectronico.ws_DineroElectronico {
    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="remitConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class remitConfirmRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestRemitConfirm dtoRequestRemitConfirm;
        
        /// <remarks/>
        public remitConfirmRequest() {
        }
        
        /// <remarks/>
        public remitConfirmRequest(DTORequestRemitConfirm dtoRequestRemitConfirm) {
            this.dtoRequestRemitConfirm = dtoRequestRemitConfirm;
        }
    }

    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="remitConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class remitConfirmResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseRemitConfirm @return;
        
        /// <remarks/>
        public remitConfirmResponse() {
        }
        
        /// <remarks/>
        public remitConfirmResponse(DTOResponseRemitConfirm @return) {
            this.@return = @return;
        }
    }



    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteBatchLine", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class deleteBatchLineRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestDeleteBatchLine dtoRequestDeleteBatchLine;
        
        /// <remarks/>
        public deleteBatchLineRequest() {
        }
        
        /// <remarks/>
        public deleteBatchLineRequest(DTORequestDeleteBatchLine dtoRequestDeleteBatchLine) {
            this.dtoRequestDeleteBatchLine = dtoRequestDeleteBatchLine;
        }
    }
    
    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteBatchLineResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class deleteBatchLineResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseDeleteBatchLine @return;
        
        /// <remarks/>
        public deleteBatchLineResponse() {
        }
        
        /// <remarks/>
        public deleteBatchLineResponse(DTOResponseDeleteBatchLine @return) {
            this.@return = @return;
        }
    }
    
    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class cashOutConfirmRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCashOutConfirm dtoRequestCashOutConfirm;
        
        /// <remarks/>
        public cashOutConfirmRequest() {
        }
        
        /// <remarks/>
        public cashOutConfirmRequest(DTORequestCashOutConfirm dtoRequestCashOutConfirm) {
            this.dtoRequestCashOutConfirm = dtoRequestCashOutConfirm;
        }
    }
    
    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="cashOutConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class cashOutConfirmResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCashOutConfirm @return;
        
        /// <remarks/>
        public cashOutConfirmResponse() {
        }
        
        /// <remarks/>
        public cashOutConfirmResponse(DTOResponseCashOutConfirm @return) {
            this.@return = @return;
        }
    }
}

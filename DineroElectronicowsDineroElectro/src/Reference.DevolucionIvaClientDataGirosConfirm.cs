namespace DineroElectronico.ws_DineroElectronico {
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroDevolucionIvaPre", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class cobroDevolucionIvaPreRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestCobroDevolucionIvaPre dtoRequestCobroDevolucionIvaPre;
        
        public cobroDevolucionIvaPreRequest() {
        }
        
        public cobroDevolucionIvaPreRequest(DTORequestCobroDevolucionIvaPre dtoRequestCobroDevolucionIvaPre) {
            this.dtoRequestCobroDevolucionIvaPre = dtoRequestCobroDevolucionIvaPre;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="cobroDevolucionIvaPreResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class cobroDevolucionIvaPreResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseCobroDevolucionIvaPre @return;
        
        public cobroDevolucionIvaPreResponse() {
        }
        
        public cobroDevolucionIvaPreResponse(DTOResponseCobroDevolucionIvaPre @return) {
            this.@return = @return;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateClientAdditionalData", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class updateClientAdditionalDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestUpdateClientAdditionalData dtoRequestUpdateClientAdditionalData;
        
        public updateClientAdditionalDataRequest() {
        }
        
        public updateClientAdditionalDataRequest(DTORequestUpdateClientAdditionalData dtoRequestUpdateClientAdditionalData) {
            this.dtoRequestUpdateClientAdditionalData = dtoRequestUpdateClientAdditionalData;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateClientAdditionalDataResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class updateClientAdditionalDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseUpdateClientAdditionalData @return;
        
        public updateClientAdditionalDataResponse() {
        }
        
        public updateClientAdditionalDataResponse(DTOResponseUpdateClientAdditionalData @return) {
            this.@return = @return;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="girosNacionalesConfirm", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class girosNacionalesConfirmRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTORequestGirosNacionales dtoRequestGirosNacionales;
        
        public girosNacionalesConfirmRequest() {
        }
        
        public girosNacionalesConfirmRequest(DTORequestGirosNacionales dtoRequestGirosNacionales) {
            this.dtoRequestGirosNacionales = dtoRequestGirosNacionales;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="girosNacionalesConfirmResponse", WrapperNamespace="http://bce.webservices.mts.inswitch.us", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class girosNacionalesConfirmResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://bce.webservices.mts.inswitch.us", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DTOResponseGirosNacionalesConfirm @return;
        
        public girosNacionalesConfirmResponse() {
        }
        
        public girosNacionalesConfirmResponse(DTOResponseGirosNacionalesConfirm @return) {
            this.@return = @return;
        }
    }
}

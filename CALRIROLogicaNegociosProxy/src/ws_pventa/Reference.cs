namespace CALRIRO.LogicaNegocios.Proxy.ws_pventa {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getfiles", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class getfilesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string rootCompleted;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string nombrearchivo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string extencion;
        
        public getfilesRequest() {
        }
        
        public getfilesRequest(string rootCompleted, string nombrearchivo, string extencion) {
            this.rootCompleted = rootCompleted;
            this.nombrearchivo = nombrearchivo;
            this.extencion = extencion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getfilesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class getfilesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] getfilesResult;
        
        public getfilesResponse() {
        }
        
        public getfilesResponse(byte[] getfilesResult) {
            this.getfilesResult = getfilesResult;
        }
    }
}

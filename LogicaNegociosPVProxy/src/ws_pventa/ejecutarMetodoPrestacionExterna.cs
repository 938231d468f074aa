namespace LogicaNegociosPV.Proxy.ws_pventa {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ejecutarMetodoPrestacionExterna", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ejecutarMetodoPrestacionExternaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string nombreMetodo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string referencia;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Data.DataTable dt_reemplazos;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.Data.DataTable dt_cabeceras_nuevas;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Data.DataTable dt_parametros_nuevos;
        
        public ejecutarMetodoPrestacionExternaRequest() {
        }
        
        public ejecutarMetodoPrestacionExternaRequest(string nombreMetodo, string referencia, System.Data.DataTable dt_reemplazos, System.Data.DataTable dt_cabeceras_nuevas, System.Data.DataTable dt_parametros_nuevos) {
            this.nombreMetodo = nombreMetodo;
            this.referencia = referencia;
            this.dt_reemplazos = dt_reemplazos;
            this.dt_cabeceras_nuevas = dt_cabeceras_nuevas;
            this.dt_parametros_nuevos = dt_parametros_nuevos;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ejecutarMetodoPrestacionExternaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ejecutarMetodoPrestacionExternaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DataTable")]
        public System.Data.DataTable[] ejecutarMetodoPrestacionExternaResult;
        
        public ejecutarMetodoPrestacionExternaResponse() {
        }
        
        public ejecutarMetodoPrestacionExternaResponse(System.Data.DataTable[] ejecutarMetodoPrestacionExternaResult) {
            this.ejecutarMetodoPrestacionExternaResult = ejecutarMetodoPrestacionExternaResult;
        }
    }
}

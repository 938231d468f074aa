// Client of the warehouse web service ws_bodega (its generated files were lost): the operations that
// 043's screens call, at the endpoint "ws_bodega.ws_bodegaSoap" of the program's configuration.
namespace RecepcionTraspasos.ws_bodega {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ws_bodega.ws_bodegaSoap")]
    public interface ws_bodegaSoap {
        
        /// <summary>The head office's virtual transfers that match Where: header, detail and their articles.</summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TraspasoVirtual", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable[] TraspasoVirtual(string TOP, string Where);
        
        /// <summary>The headers (VIRT_TRASPASOCAB) of the virtual transfers that match Where.</summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TraspasoCabeceraVirtual", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable TraspasoCabeceraVirtual(string TOP, string Where);
        
        /// <summary>Saves the changed rows of a virtual transfer's header and detail; "OK" or the error.</summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ModificarTraspasoVirtual", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ModificarTraspasoVirtual(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ws_bodegaSoapChannel : ws_bodegaSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ws_bodegaSoapClient : System.ServiceModel.ClientBase<ws_bodegaSoap>, ws_bodegaSoap {
        
        public ws_bodegaSoapClient() {
        }
        
        public ws_bodegaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public System.Data.DataTable[] TraspasoVirtual(string TOP, string Where) {
            return base.Channel.TraspasoVirtual(TOP, Where);
        }
        
        public System.Data.DataTable TraspasoCabeceraVirtual(string TOP, string Where) {
            return base.Channel.TraspasoCabeceraVirtual(TOP, Where);
        }
        
        public string ModificarTraspasoVirtual(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle) {
            return base.Channel.ModificarTraspasoVirtual(dtCabecera, dtDetalle);
        }
    }
}

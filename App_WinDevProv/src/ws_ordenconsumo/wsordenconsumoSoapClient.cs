// Client of the consumption-order web service ws_ordenconsumo, with the searches that the dialogs of
// App_WinDevProv make; the caller gives its address (url_WS).
namespace App_WinDevProv.ws_ordenconsumo {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ws_ordenconsumo.wsordenconsumoSoap")]
    public interface wsordenconsumoSoap {
        
        /// <summary>
        /// The warehouses (idbodega, nombrebodega, compania, sucursal, oficina) of the office given, or of
        /// every other office when it is preceded by "-" ("-001": all but 001).
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerBodegas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerBodegas(string oficina);
        
        /// <summary>
        /// The articles of a warehouse whose code starts with valor (tipo "CODIGO") or whose description
        /// holds it (tipo "DESCRIPCION"), with their main barcode, prices, unit and stock in wholes and
        /// fractions (codigo, codigo_barra, descripcion, pvp, pvf, ppp, valor_pos, unidadmedida, iva,
        /// enteros, fracciones).
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerArticulos(string idbodega, string tipo, string valor);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class wsordenconsumoSoapClient : System.ServiceModel.ClientBase<wsordenconsumoSoap>, wsordenconsumoSoap {
        
        public wsordenconsumoSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataTable ObtenerBodegas(string oficina) {
            return base.Channel.ObtenerBodegas(oficina);
        }
        
        public System.Data.DataTable ObtenerArticulos(string idbodega, string tipo, string valor) {
            return base.Channel.ObtenerArticulos(idbodega, tipo, valor);
        }
    }
}

namespace IngresoKardex.ws_pventa {
    using System.Data;
    using System.Diagnostics;
    
    
    /// <summary>Client of the ws_pventa service (endpoint "ws_pventa.ws_pventaSoap" of the configuration), with the operations that this part calls.</summary>
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ws_pventaSoapClient : System.ServiceModel.ClientBase<IngresoKardex.ws_pventa.ws_pventaSoap> {
        
        public ws_pventaSoapClient() {
        }
        
        public System.Data.DataTable KP_RC_crearCabeceraK(string aplicacion) {
            return base.Channel.KP_RC_crearCabeceraK(aplicacion);
        }
        
        public System.Data.DataTable KP_RC_crearDetalleK(string aplicacion) {
            return base.Channel.KP_RC_crearDetalleK(aplicacion);
        }
        
        public System.Data.DataSet KP_RC_TablasKardex(System.Data.DataTable dtCabMovInvent, System.Data.DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega, string compania, string sucursal, bool farmacia, string aplicacion) {
            return base.Channel.KP_RC_TablasKardex(dtCabMovInvent, dtDetMovInvent, cargarini, oficina, idbodega, compania, sucursal, farmacia, aplicacion);
        }
        
        public System.Data.DataTable KP_RC_sacarcausas(string cod_causa, string descripcion, string abrebviatura, string aplicacion) {
            return base.Channel.KP_RC_sacarcausas(cod_causa, descripcion, abrebviatura, aplicacion);
        }
        
        public System.Data.DataTable KP_RC_sacarMovimientos(string tipo_movimiento, string aplicacion) {
            return base.Channel.KP_RC_sacarMovimientos(tipo_movimiento, aplicacion);
        }
        
        public System.Data.DataTable KP_RC_SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal, string aplicacion) {
            return base.Channel.KP_RC_SacarKardexArt(articulos, oficina, idbodega, compania, sucursal, aplicacion);
        }
        
        public long KP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega, string aplicacion) {
            return base.Channel.KP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega, aplicacion);
        }
        
        public long KP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov, string aplicacion) {
            return base.Channel.KP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov, aplicacion);
        }
    }
}

// The generated client of the cash-vault service, with the operations that ClsCajas calls. Its
// parameterless constructor takes the endpoint "wcfCajas.IServiceBox" from the program's configuration.
namespace LogicaNegociosCaja.Proxy.wcfCajas {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceBoxClient : System.ServiceModel.ClientBase<LogicaNegociosCaja.Proxy.wcfCajas.IServiceBox> {
        
        public ServiceBoxClient() {
        }
        
        public ServiceBoxClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceBoxClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceBoxClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceBoxClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerAvancesPendientes(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen) {
            return base.Channel.ObtenerAvancesPendientes(gen);
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientosCajaReporte(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen) {
            return base.Channel.ObtenerMovimientosCajaReporte(gen);
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientosApertura(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen) {
            return base.Channel.ObtenerMovimientosApertura(gen);
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.Usuario> ObtenerUsuarioOficina(string oficina) {
            return base.Channel.ObtenerUsuarioOficina(oficina);
        }
        
        public decimal ObtenerVentasCierreCajaGeneral(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen, string formaPago) {
            return base.Channel.ObtenerVentasCierreCajaGeneral(gen, formaPago);
        }
        
        public decimal ObtenerVentasCierreCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen, string formaPago) {
            return base.Channel.ObtenerVentasCierreCaja(gen, formaPago);
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientoPorSerie(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen) {
            return base.Channel.ObtenerMovimientoPorSerie(gen);
        }
        
        public LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarListCaja(System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas> BC_Cajas) {
            return base.Channel.GuardarListCaja(BC_Cajas);
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.Oficina> ObtenerOficinas() {
            return base.Channel.ObtenerOficinas();
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas> CajasAbiertasFechas(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen) {
            return base.Channel.CajasAbiertasFechas(gen);
        }
        
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Custodios> ObtenerCustodios(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP) {
            return base.Channel.ObtenerCustodios(genP);
        }
    }
}

namespace FormasPago.WSCreditoPV {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string generarAutorizacion(string tipoid, string numeroid, string montopedido, string bodega, string solicitante, string usuario, string referencia, System.Data.DataTable dtcupocliente, string sobregiro, string yes) {
            return base.Channel.generarAutorizacion(tipoid, numeroid, montopedido, bodega, solicitante, usuario, referencia, dtcupocliente, sobregiro, yes);
        }
        
        public string[] creditocliente(string tipoid, string numeroid) {
            return base.Channel.creditocliente(tipoid, numeroid);
        }
        
        public string AnularAutorizacion(string numero, string tipoId, string NumId, string valor, string bodega) {
            return base.Channel.AnularAutorizacion(numero, tipoId, NumId, valor, bodega);
        }
        
        public System.Data.DataTable obtenStrucAuto(string numero) {
            return base.Channel.obtenStrucAuto(numero);
        }
        
        public System.Data.DataTable sacarbono(string codigocab, string codigodet) {
            return base.Channel.sacarbono(codigocab, codigodet);
        }
        
        public System.Data.DataTable acreditarbonos(System.Data.DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura) {
            return base.Channel.acreditarbonos(dtbonos, usuario, compania, sucursal, oficina, bodega, serie_factura);
        }
        
        public System.Data.DataTable reversarbonos(System.Data.DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura) {
            return base.Channel.reversarbonos(dtbonos, usuario, compania, sucursal, oficina, bodega, serie_factura);
        }
        
        public System.Data.DataTable CupoClienteEfectivo(string numero_idcliente, string tipo_idcliente) {
            return base.Channel.CupoClienteEfectivo(numero_idcliente, tipo_idcliente);
        }
        
        public string ActualizarCupoEfectivo(string idcliente, string monto, System.DateTime fecha) {
            return base.Channel.ActualizarCupoEfectivo(idcliente, monto, fecha);
        }
        
        public string ReversarCupoEfectivo(string idcliente, string monto, System.DateTime fecha) {
            return base.Channel.ReversarCupoEfectivo(idcliente, monto, fecha);
        }
    }
}

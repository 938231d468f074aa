namespace LogicaDatos_PV.wcfRecargas {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service1Client : System.ServiceModel.ClientBase<LogicaDatos_PV.wcfRecargas.IService1>, LogicaDatos_PV.wcfRecargas.IService1 {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetData(int value) {
            return base.Channel.GetData(value);
        }
        
        public LogicaDatos_PV.wcfRecargas.CompositeType GetDataUsingDataContract(LogicaDatos_PV.wcfRecargas.CompositeType composite) {
            return base.Channel.GetDataUsingDataContract(composite);
        }
        
        public string RealizarRecargaClaro(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio) {
            return base.Channel.RealizarRecargaClaro(sucursal, oficina, caja, valor_recarga, num_telefono, serie_factura, codigo_operadora, codigo_servicio);
        }
        
        public string RealizarRecargas(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio, string cupon) {
            return base.Channel.RealizarRecargas(sucursal, oficina, caja, valor_recarga, num_telefono, serie_factura, codigo_operadora, codigo_servicio, cupon);
        }
        
        public string RealizarRecargasTienda(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio, string cupon) {
            return base.Channel.RealizarRecargasTienda(sucursal, oficina, caja, valor_recarga, num_telefono, serie_factura, codigo_operadora, codigo_servicio, cupon);
        }
        
        public LogicaDatos_PV.wcfRecargas.Transacciones[] TransaccionesPendientes() {
            return base.Channel.TransaccionesPendientes();
        }
        
        public LogicaDatos_PV.wcfRecargas.Transacciones[] TransaccionesPendientesCNT() {
            return base.Channel.TransaccionesPendientesCNT();
        }
        
        public LogicaDatos_PV.wcfRecargas.Transacciones[] TransaccionesConciliacionCNT(string tipo) {
            return base.Channel.TransaccionesConciliacionCNT(tipo);
        }
        
        public string ConfirmarTransaccionClaro(LogicaDatos_PV.wcfRecargas.TransaccionesClaro tx_aconfirmar) {
            return base.Channel.ConfirmarTransaccionClaro(tx_aconfirmar);
        }
        
        public string ReversarTransaccion(LogicaDatos_PV.wcfRecargas.Transacciones tx_areversar) {
            return base.Channel.ReversarTransaccion(tx_areversar);
        }
        
        public string ReversarTransaccionTienda(LogicaDatos_PV.wcfRecargas.Transacciones tx_areversar) {
            return base.Channel.ReversarTransaccionTienda(tx_areversar);
        }
        
        public string ReversarTransaccionCNT(LogicaDatos_PV.wcfRecargas.Transacciones tx_areversar) {
            return base.Channel.ReversarTransaccionCNT(tx_areversar);
        }
        
        public LogicaDatos_PV.wcfRecargas.TransaccionesClaro[] TransaccionesPendientesClaro() {
            return base.Channel.TransaccionesPendientesClaro();
        }
        
        public string ReversarTransaccionClaro(LogicaDatos_PV.wcfRecargas.TransaccionesClaro tx_areversar) {
            return base.Channel.ReversarTransaccionClaro(tx_areversar);
        }
        
        public string TransaccionesDiariasClaro(System.DateTime fecha) {
            return base.Channel.TransaccionesDiariasClaro(fecha);
        }
        
        public string VerificarEstadoTransaccion(string serie_factura, string numero_telefono, double valor_recarga, string operadora, string oficina) {
            return base.Channel.VerificarEstadoTransaccion(serie_factura, numero_telefono, valor_recarga, operadora, oficina);
        }
        
        public string GuardarPromocion(string codigo_sucursal, string codigo_oficina, string codigo_caja, string numero_telefono, string serie_factura, string operadora, string[] valores, string es_1800) {
            return base.Channel.GuardarPromocion(codigo_sucursal, codigo_oficina, codigo_caja, numero_telefono, serie_factura, operadora, valores, es_1800);
        }
        
        public LogicaDatos_PV.wcfRecargas.RecargasPorPromocion[] Promociones_Pendientes() {
            return base.Channel.Promociones_Pendientes();
        }
        
        public string ActualizarPromocion(LogicaDatos_PV.wcfRecargas.RecargasPorPromocion promocion) {
            return base.Channel.ActualizarPromocion(promocion);
        }
        
        public string Consulta_EstadoPromocion(string serie_factura) {
            return base.Channel.Consulta_EstadoPromocion(serie_factura);
        }
        
        public string CambiarEstado(long numero_registro) {
            return base.Channel.CambiarEstado(numero_registro);
        }
        
        public string Activar1800(string serie_factura, bool activar) {
            return base.Channel.Activar1800(serie_factura, activar);
        }
        
        public string GrabarPromocionMovistar(string sucursal, string oficina, string caja, string cupon, string serie_factura) {
            return base.Channel.GrabarPromocionMovistar(sucursal, oficina, caja, cupon, serie_factura);
        }
        
        public string ComprarLicencia(string sucursal, string codigoproducto, string cantidad, string empresa, string serie_factura, string email, string nombre) {
            return base.Channel.ComprarLicencia(sucursal, codigoproducto, cantidad, empresa, serie_factura, email, nombre);
        }
        
        public string EnvioCorreo(string sucursal, string respuesta, string correo, string nombrecliente, long codigo) {
            return base.Channel.EnvioCorreo(sucursal, respuesta, correo, nombrecliente, codigo);
        }
        
        public LogicaDatos_PV.wcfRecargas.MLV_LicenciasMicrosoft[] LicenciasPendientesCorreo() {
            return base.Channel.LicenciasPendientesCorreo();
        }
        
        public string EnvioTransaccionPayPhone(string numero_telefono, string codigo_pais, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, string oficina, string sucursal, string compania, string serie_factura) {
            return base.Channel.EnvioTransaccionPayPhone(numero_telefono, codigo_pais, Total, SubtotalBase_12, Subtotal, Base_12, oficina, sucursal, compania, serie_factura);
        }

        public string AnulacionTransaccion(string id_transaccion, string oficina, string sucursal, string compania, decimal total, string telefono, string autorizacion) {
            return base.Channel.AnulacionTransaccion(id_transaccion, oficina, sucursal, compania, total, telefono, autorizacion);
        }

        public string SolicitudLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombre_cliente, string apellido_cliente, string pedido, string nombreFarmacia, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, decimal porcentIva, string oficina, string sucursal, string compania, string caja, string tipo_envio, int tipo_diferido, string banco, string tarjeta) {
            return base.Channel.SolicitudLinkPaymentez(id_cliente, email_cliente, tlf_cliente, nombre_cliente, apellido_cliente, pedido, nombreFarmacia, Total, SubtotalBase_12, Subtotal, Base_12, porcentIva, oficina, sucursal, compania, caja, tipo_envio, tipo_diferido, banco, tarjeta);
        }

        public string GetTansactionInfo(string transaction_info, string sucursal) {
            return base.Channel.GetTansactionInfo(transaction_info, sucursal);
        }

        public System.Data.DataTable SolicitudDiferidosPaymentez() {
            return base.Channel.SolicitudDiferidosPaymentez();
        }

        public string ReenvioLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombreFarmacia, decimal Total, string oficina, string sucursal, string compania, string caja, string tipo_envio, string codigoPayment, string linkPayment) {
            return base.Channel.ReenvioLinkPaymentez(id_cliente, email_cliente, tlf_cliente, nombreFarmacia, Total, oficina, sucursal, compania, caja, tipo_envio, codigoPayment, linkPayment);
        }

        public string InactivaLinkPago(string codigoPayment, string linkPayment) {
            return base.Channel.InactivaLinkPago(codigoPayment, linkPayment);
        }

        public string AnulaLinkPago(string codigoPayment, string linkPayment) {
            return base.Channel.AnulaLinkPago(codigoPayment, linkPayment);
        }

        public string RegenerarLinkPago(string id_cliente, string nombre_cliente, string apellido_cliente, string email_cliente, string tlf_cliente, string tipo_envio, string codigoPayment, string linkPayment, int tipo_diferido, string banco, string tarjeta) {
            return base.Channel.RegenerarLinkPago(id_cliente, nombre_cliente, apellido_cliente, email_cliente, tlf_cliente, tipo_envio, codigoPayment, linkPayment, tipo_diferido, banco, tarjeta);
        }

     

        public string SolicitudPagoDeUna(string qrTypeDeUna, decimal montoDeUna, string detailDeUna, string formatEnvioTypeDeUna, string sucursal, string oficina, string caja, string nombreFarmacia)
        {
            return base.Channel.SolicitudPagoDeUna(qrTypeDeUna, montoDeUna, detailDeUna, formatEnvioTypeDeUna, sucursal, oficina, caja, nombreFarmacia);
        }

        public string GetTansactionInfoDeUna(string idTransacionReference, string idType, string sucursal, string oficina, string caja, string factura)
        {
            return base.Channel.GetTansactionInfoDeUna(idTransacionReference, idType,sucursal, oficina, caja, factura);
        }

        public string validarNumeroTransferencia(string numeroTransferencia, string oficina, string caja, string serieFactura)
        {
            return base.Channel.validarNumeroTransferencia(numeroTransferencia, oficina, caja, serieFactura);
        }

        public string reversoDeUna(string serieFactura, string oficina)
        {
            return base.Channel.reversoDeUna(serieFactura, oficina);
        }

        public string obtenertransaccionDeUnaSRV(string serieFactura, string oficina)
        {
            return base.Channel.obtenertransaccionDeUnaSRV(serieFactura, oficina);
        }
    }
}

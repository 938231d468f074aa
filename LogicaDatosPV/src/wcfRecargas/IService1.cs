namespace LogicaDatos_PV.wcfRecargas
{
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wcfRecargas.IService1")]
    public interface IService1
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetData", ReplyAction="http://tempuri.org/IService1/GetDataResponse")]
        string GetData(int value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetDataUsingDataContract", ReplyAction="http://tempuri.org/IService1/GetDataUsingDataContractResponse")]
        LogicaDatos_PV.wcfRecargas.CompositeType GetDataUsingDataContract(LogicaDatos_PV.wcfRecargas.CompositeType composite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/RealizarRecargaClaro", ReplyAction="http://tempuri.org/IService1/RealizarRecargaClaroResponse")]
        string RealizarRecargaClaro(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/RealizarRecargas", ReplyAction="http://tempuri.org/IService1/RealizarRecargasResponse")]
        string RealizarRecargas(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio, string cupon);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/RealizarRecargasTienda", ReplyAction="http://tempuri.org/IService1/RealizarRecargasTiendaResponse")]
        string RealizarRecargasTienda(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio, string cupon);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/TransaccionesPendientes", ReplyAction="http://tempuri.org/IService1/TransaccionesPendientesResponse")]
        LogicaDatos_PV.wcfRecargas.Transacciones[] TransaccionesPendientes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/TransaccionesPendientesCNT", ReplyAction="http://tempuri.org/IService1/TransaccionesPendientesCNTResponse")]
        LogicaDatos_PV.wcfRecargas.Transacciones[] TransaccionesPendientesCNT();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/TransaccionesConciliacionCNT", ReplyAction="http://tempuri.org/IService1/TransaccionesConciliacionCNTResponse")]
        LogicaDatos_PV.wcfRecargas.Transacciones[] TransaccionesConciliacionCNT(string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ConfirmarTransaccionClaro", ReplyAction="http://tempuri.org/IService1/ConfirmarTransaccionClaroResponse")]
        string ConfirmarTransaccionClaro(LogicaDatos_PV.wcfRecargas.TransaccionesClaro tx_aconfirmar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ReversarTransaccion", ReplyAction="http://tempuri.org/IService1/ReversarTransaccionResponse")]
        string ReversarTransaccion(LogicaDatos_PV.wcfRecargas.Transacciones tx_areversar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ReversarTransaccionTienda", ReplyAction="http://tempuri.org/IService1/ReversarTransaccionTiendaResponse")]
        string ReversarTransaccionTienda(LogicaDatos_PV.wcfRecargas.Transacciones tx_areversar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ReversarTransaccionCNT", ReplyAction="http://tempuri.org/IService1/ReversarTransaccionCNTResponse")]
        string ReversarTransaccionCNT(LogicaDatos_PV.wcfRecargas.Transacciones tx_areversar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/TransaccionesPendientesClaro", ReplyAction="http://tempuri.org/IService1/TransaccionesPendientesClaroResponse")]
        LogicaDatos_PV.wcfRecargas.TransaccionesClaro[] TransaccionesPendientesClaro();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ReversarTransaccionClaro", ReplyAction="http://tempuri.org/IService1/ReversarTransaccionClaroResponse")]
        string ReversarTransaccionClaro(LogicaDatos_PV.wcfRecargas.TransaccionesClaro tx_areversar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/TransaccionesDiariasClaro", ReplyAction="http://tempuri.org/IService1/TransaccionesDiariasClaroResponse")]
        string TransaccionesDiariasClaro(System.DateTime fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/VerificarEstadoTransaccion", ReplyAction="http://tempuri.org/IService1/VerificarEstadoTransaccionResponse")]
        string VerificarEstadoTransaccion(string serie_factura, string numero_telefono, double valor_recarga, string operadora, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GuardarPromocion", ReplyAction="http://tempuri.org/IService1/GuardarPromocionResponse")]
        string GuardarPromocion(string codigo_sucursal, string codigo_oficina, string codigo_caja, string numero_telefono, string serie_factura, string operadora, string[] valores, string es_1800);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Promociones_Pendientes", ReplyAction="http://tempuri.org/IService1/Promociones_PendientesResponse")]
        LogicaDatos_PV.wcfRecargas.RecargasPorPromocion[] Promociones_Pendientes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ActualizarPromocion", ReplyAction="http://tempuri.org/IService1/ActualizarPromocionResponse")]
        string ActualizarPromocion(LogicaDatos_PV.wcfRecargas.RecargasPorPromocion promocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Consulta_EstadoPromocion", ReplyAction="http://tempuri.org/IService1/Consulta_EstadoPromocionResponse")]
        string Consulta_EstadoPromocion(string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CambiarEstado", ReplyAction="http://tempuri.org/IService1/CambiarEstadoResponse")]
        string CambiarEstado(long numero_registro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Activar1800", ReplyAction="http://tempuri.org/IService1/Activar1800Response")]
        string Activar1800(string serie_factura, bool activar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GrabarPromocionMovistar", ReplyAction="http://tempuri.org/IService1/GrabarPromocionMovistarResponse")]
        string GrabarPromocionMovistar(string sucursal, string oficina, string caja, string cupon, string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ComprarLicencia", ReplyAction="http://tempuri.org/IService1/ComprarLicenciaResponse")]
        string ComprarLicencia(string sucursal, string codigoproducto, string cantidad, string empresa, string serie_factura, string email, string nombre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/EnvioCorreo", ReplyAction="http://tempuri.org/IService1/EnvioCorreoResponse")]
        string EnvioCorreo(string sucursal, string respuesta, string correo, string nombrecliente, long codigo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/LicenciasPendientesCorreo", ReplyAction="http://tempuri.org/IService1/LicenciasPendientesCorreoResponse")]
        LogicaDatos_PV.wcfRecargas.MLV_LicenciasMicrosoft[] LicenciasPendientesCorreo();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/EnvioTransaccionPayPhone", ReplyAction = "http://tempuri.org/IService1/EnvioTransaccionPayPhoneResponse")]
        string EnvioTransaccionPayPhone(string numero_telefono, string codigo_pais, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, string oficina, string sucursal, string compania, string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/AnulacionTransaccion", ReplyAction="http://tempuri.org/IService1/AnulacionTransaccionResponse")]
        string AnulacionTransaccion(string id_transaccion, string oficina, string sucursal, string compania, decimal total, string telefono, string autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SolicitudLinkPaymentez", ReplyAction="http://tempuri.org/IService1/SolicitudLinkPaymentezResponse")]
        string SolicitudLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombre_cliente, string apellido_cliente, string pedido, string nombreFarmacia, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, decimal porcentIva, string oficina, string sucursal, string compania, string caja, string tipo_envio, int tipo_diferido, string banco, string tarjeta);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetTansactionInfo", ReplyAction="http://tempuri.org/IService1/GetTansactionInfoResponse")]
        string GetTansactionInfo(string transaction_info, string sucursal);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SolicitudDiferidosPaymentez", ReplyAction="http://tempuri.org/IService1/SolicitudDiferidosPaymentezResponse")]
        System.Data.DataTable SolicitudDiferidosPaymentez();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ReenvioLinkPaymentez", ReplyAction="http://tempuri.org/IService1/ReenvioLinkPaymentezResponse")]
        string ReenvioLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombreFarmacia, decimal Total, string oficina, string sucursal, string compania, string caja, string tipo_envio, string codigoPayment, string linkPayment);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/InactivaLinkPago", ReplyAction="http://tempuri.org/IService1/InactivaLinkPagoResponse")]
        string InactivaLinkPago(string codigoPayment, string linkPayment);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/AnulaLinkPago", ReplyAction="http://tempuri.org/IService1/AnulaLinkPagoResponse")]
        string AnulaLinkPago(string codigoPayment, string linkPayment);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/RegenerarLinkPago", ReplyAction="http://tempuri.org/IService1/RegenerarLinkPagoResponse")]
        string RegenerarLinkPago(string id_cliente, string nombre_cliente, string apellido_cliente, string email_cliente, string tlf_cliente, string tipo_envio, string codigoPayment, string linkPayment, int tipo_diferido, string banco, string tarjeta);

      
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/SolicitudPagoDeUna", ReplyAction = "http://tempuri.org/IService1/SolicitudPagoDeUnaResponse")]
        string SolicitudPagoDeUna(string qrTypeDeUna, decimal montoDeUna, string detailDeUna, string formatEnvioTypeDeUna, string sucursal, string oficina, string caja, string nombreFarmacia);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/GetTansactionInfoDeUna", ReplyAction = "http://tempuri.org/IService1/GetTansactionInfoDeUnaResponse")]
        string GetTansactionInfoDeUna(string idTransacionReference, string idType, string sucursal, string oficina, string caja, string factura);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/validarNumeroTransferencia", ReplyAction = "http://tempuri.org/IService1/validarNumeroTransferenciaResponse")]
        string validarNumeroTransferencia(string numeroTransferencia, string oficina, string caja, string serieFactura);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/reversoDeUna", ReplyAction = "http://tempuri.org/IService1/reversoDeUnaResponse")]
        string reversoDeUna(string serieFactura, string oficina);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService1/obtenertransaccionDeUnaSRV", ReplyAction = "http://tempuri.org/IService1/obtenertransaccionDeUnaSRVResponse")]
        string obtenertransaccionDeUnaSRV(string serieFactura, string oficina);
    }
}

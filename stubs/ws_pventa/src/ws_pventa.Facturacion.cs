// Part of the ws_pventa web service replacement (see ws_pventa.cs): invoicing.
using System;
using System.Data;
using System.Web.Services;
using LogicaNegocios_PV;
using LogicaNegociosSchema;

namespace WsPventa
{
    // Invoicing: the invoice documents (LogicaNegociosSchema.LN_Facturacion) and the saving of a sale with
    // its kardex (LN_Promociones, LN_TarjetaRegalo), as the facade's LOCAL branch.
    public partial class ws_pventa
    {
        [WebMethod]
        public string LN_Facturacion_AsignarGeneraSecuencia(string GeneraSecuencial)
        {
            return new LN_Facturacion().AsignarGeneraSecuencia(GeneraSecuencial);
        }

        [WebMethod]
        public bool LN_Facturacion_Comprimir(string DirArchivoZIP, string DirArchivoAComprimir)
        {
            return new LN_Facturacion().Comprimir(DirArchivoZIP, DirArchivoAComprimir);
        }

        [WebMethod]
        public bool LN_Facturacion_ComprimirGrupo()
        {
            return new LN_Facturacion().ComprimirGrupo();
        }

        [WebMethod]
        public DataTable LN_Facturacion_CrearTBLParametros()
        {
            return new LN_Facturacion().CrearTBLParametros();
        }

        [WebMethod]
        public string LN_Facturacion_Eliminar_Caracteres_Especiales(string cadCE, int estOtros)
        {
            return new LN_Facturacion().Eliminar_Caracteres_Especiales(cadCE, estOtros);
        }

        [WebMethod]
        public string LN_Facturacion_FacturaUna()
        {
            return new LN_Facturacion().FacturaUna();
        }

        [WebMethod]
        public string LN_Facturacion_GenerarDetalleFactura(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string Serie_Factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF)
        {
            return new LN_Facturacion().GenerarDetalleFactura(Compania, Sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }

        [WebMethod]
        public string LN_Facturacion_GenerarDetalleFacturaGuardar(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF)
        {
            return new LN_Facturacion().GenerarDetalleFacturaGuardar(Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }

        [WebMethod]
        public string LN_Facturacion_GenerarFormaPagoFactura(string NumeroTransaccion, string TipoPago, string Serie_Factura, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio, string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string Comentario, string NumeroRetencion, string RetencionBienServicio)
        {
            return new LN_Facturacion().GenerarFormaPagoFactura(NumeroTransaccion, TipoPago, Serie_Factura, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio, tipo, motivo_retencion, base_imponible, porcentaje, valor_retencion, Comentario, NumeroRetencion, RetencionBienServicio);
        }

        [WebMethod]
        public string LN_Facturacion_GenerarMaestroFactura(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF)
        {
            return new LN_Facturacion().GenerarMaestroFactura(IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF, autorizacion_MF, aplica_MF);
        }

        [WebMethod]
        public string LN_Facturacion_GenerarMaestroFacturaGuardar(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF)
        {
            return new LN_Facturacion().GenerarMaestroFacturaGuardar(IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF, autorizacion_MF, aplica_MF);
        }

        [WebMethod]
        public string LN_Facturacion_GetParametroAccesPoint(string App, string Clave)
        {
            return new LN_Facturacion().GetParametroAccesPoint(App, Clave);
        }

        [WebMethod]
        public string LN_Facturacion_GrabarFactura(object[] Arg, string Nombre_Ip_Server)
        {
            return new LN_Facturacion().GrabarFactura(Arg, Nombre_Ip_Server);
        }

        [WebMethod]
        public string LN_Facturacion_GrabarFacturaXML(object XML, string Nombre_Ip_Server, string GeneraSecuencial, string ip_cliente)
        {
            return new LN_Facturacion().GrabarFactura(XML, Nombre_Ip_Server, GeneraSecuencial, ip_cliente);
        }

        [WebMethod]
        public string LN_Facturacion_GrabarUnaTabla(DataTable dtTable)
        {
            return new LN_Facturacion().GrabarUnaTabla(dtTable);
        }

        [WebMethod]
        public object[] LN_Facturacion_ObtenerArgumentosFactura(DataTable dtCab, DataTable dtDet, DataTable dtFP)
        {
            return new LN_Facturacion().ObtenerArgumentosFactura(dtCab, dtDet, dtFP);
        }

        [WebMethod]
        public object[] LN_Facturacion_ObtenerArgumentosFacturaXML(string XML)
        {
            return new LN_Facturacion().ObtenerArgumentosFactura(XML);
        }

        [WebMethod]
        public string LN_Facturacion_ObtenerXMLFactura(DataTable dtCab, DataTable dtDet, DataTable dtFP)
        {
            return new LN_Facturacion().SchemaUNAMaestroFactura(dtCab, dtDet, dtFP);
        }

        [WebMethod]
        public string LN_Facturacion_RetornarDatosFormasPago(string NumeroTransaccion, string TipoPago, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio)
        {
            return new LN_Facturacion().RetornarDatosFormasPago(NumeroTransaccion, TipoPago, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio);
        }

        [WebMethod]
        public string LN_Facturacion_RetornarDetalleDesglose(string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string comentario, string NumeroRetencion, string RetencionBienServicio)
        {
            return new LN_Facturacion().RetornarDetalleDesglose(tipo, motivo_retencion, base_imponible, porcentaje, valor_retencion, comentario, NumeroRetencion, RetencionBienServicio);
        }

        [WebMethod]
        public string LN_Facturacion_RetornarParametros(string CodigoBanco, string CodigoSucursal, string NombreSucursal, string CodigoAgencia, string CodigoCaja, string Id_Caja, string Computador, string Usuario, string CodigoDepartamento, string Mensaje, string OrigenTercero, string CodigoTercero, string Codigo_Trans_Tercero, string Canal)
        {
            return new LN_Facturacion().RetornarParametros(CodigoBanco, CodigoSucursal, NombreSucursal, CodigoAgencia, CodigoCaja, Id_Caja, Computador, Usuario, CodigoDepartamento, Mensaje, OrigenTercero, CodigoTercero, Codigo_Trans_Tercero, Canal);
        }

        [WebMethod]
        public string LN_Facturacion_RetornarSChemaFormaPago()
        {
            return new LN_Facturacion().RetornarSChemaFormaPago();
        }

        [WebMethod]
        public string LN_Facturacion_RetornarSchemaDetalleDesglose()
        {
            return new LN_Facturacion().RetornarSchemaDetalleDesglose();
        }

        [WebMethod]
        public string LN_Facturacion_RetornarSchemaParametros()
        {
            return new LN_Facturacion().RetornarSchemaParametros();
        }

        [WebMethod]
        public string LN_Facturacion_RetornarTipoPago(string TipoP)
        {
            return new LN_Facturacion().RetornarTipoPago(TipoP);
        }

        [WebMethod]
        public string[] LN_Facturacion_SchemaFormaPago1(DataTable dtFormaPago)
        {
            return new LN_Facturacion().SchemaFormaPago(dtFormaPago);
        }

        [WebMethod]
        public string LN_Facturacion_SchemaMaestroFactura()
        {
            return new LN_Facturacion().SchemaMaestroFactura();
        }

        [WebMethod]
        public string LN_Facturacion_SchemaMaestroFactura2(DataTable dtCabecera, DataTable dtDetalle)
        {
            return new LN_Facturacion().SchemaMaestroFactura(dtCabecera, dtDetalle);
        }

        [WebMethod]
        public string LN_Facturacion_SchemaParametro(DataTable dtParmaetro)
        {
            return new LN_Facturacion().SchemaParametro(dtParmaetro);
        }

        [WebMethod]
        public string LN_Facturacion_SchemaUNAMaestroFactura(DataTable dtCabecera, DataTable dtDetalle, DataTable dtFormaPago)
        {
            return new LN_Facturacion().SchemaUNAMaestroFactura(dtCabecera, dtDetalle, dtFormaPago);
        }

        [WebMethod]
        public bool LN_Facturacion_Validar_Cedula_Ruc(string CPR)
        {
            return new LN_Facturacion().Validar_Cedula_Ruc(CPR);
        }

        [WebMethod]
        public string LN_Facturacion_VerificarOficina(string Ofi)
        {
            return new LN_Facturacion().VerificarOficina(Ofi);
        }

        [WebMethod]
        public string LN_LOG_GrabarLOG(DataSet dsLogs, string Usuario, string estacionID, string Tipo, string numFact, string OFicina, string Sucursal, string TipoDoc)
        {
            return new LN_LOGS().compararCampos(dsLogs, Usuario, estacionID, Tipo, numFact, OFicina, Sucursal, TipoDoc);
        }

        [WebMethod]
        public DataTable LN_Promociones_GuardarDevoluciones(DataSet dsKardex)
        {
            return new LN_Promociones().GuardarDevoluciones(dsKardex);
        }

        [WebMethod]
        public DataTable LN_Promociones_GuardarDevolucionesGR(DataSet dsKardex, bool gr)
        {
            return new LN_Promociones().GuardarDevoluciones(dsKardex, gr);
        }

        [WebMethod]
        public DataTable LN_Promociones_GuardarDevolucionesTR(DataSet dsKardex)
        {
            return new LN_Promociones().GuardarDevolucionesTR(dsKardex);
        }

        [WebMethod]
        public DataTable LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(DataSet dsKardex, DateTime fecha)
        {
            return new LN_Promociones().GuardarDevolucionesTransferenciaAutomatica(dsKardex, fecha);
        }

        [WebMethod]
        public bool LN_Promociones_guardarAperturaCajaRecetaElectr(DataSet dsFactura, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result)
        {
            return new LN_Promociones().guardarAperturaCajaRecetaElect(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente, ref result);
        }

        [WebMethod]
        public bool LN_Promociones_guardarCruces(DataSet dsFactura, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente)
        {
            return new LN_Promociones().guardarCruces(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente);
        }

        [WebMethod]
        public bool ln_guardardispensacion(string id_mov_dispensacion, DataSet Tablas)
        {
            return new LN_Promociones().ln_guardardispensacion(id_mov_dispensacion, Tablas);
        }

        [WebMethod]
        public DataTable LN_Facturacion_SchemaCabecera()
        {
            return new LN_Facturacion().SchemaCabeceraFactura;
        }

        [WebMethod]
        public DataTable LN_Facturacion_SchemaDetalle()
        {
            return new LN_Facturacion().SchemaDetalleFactura;
        }

        [WebMethod]
        public DataTable LN_Facturacion_SchemaFormaPago()
        {
            return new LN_Facturacion().SchemaFormaPagoFactura;
        }

        [WebMethod]
        public DataTable LN_Promociones_GuardarTransferenciaAutomaticaBC(DataSet dsKardex, DateTime fecha)
        {
            return new LN_Promociones().GuardarTransferenciaAutomaticaBC(dsKardex, fecha);
        }

        [WebMethod]
        public bool LN_Promociones_guardarAperturaCaja(DataSet dsFactura, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result)
        {
            return new LN_Promociones().guardarAperturaCaja(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente, out result);
        }

        [WebMethod]
        public bool LN_TR_guardarAperturaCaja(DataSet dsTablas, DataSet dsKardex, ref string result)
        {
            return new LN_TarjetaRegalo().guardarAperturaCaja(dsTablas, dsKardex, out result);
        }
    }
}

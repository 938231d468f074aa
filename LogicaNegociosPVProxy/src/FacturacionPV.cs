using System;
using System.Data;
using ConsultasRenvovel;
namespace LogicaNegociosPV.Proxy
{
    // The COM object "FacturacionPV" that 002's and 016's ProcesarTarjeta create on the server (CreateObject) is this
    // class: under Mono, CreateObject makes the class whose ProgId it is, with the constructor below.
    [System.Runtime.InteropServices.ProgId("FacturacionPV")]
    public partial class FacturacionPV
    {
        string UbicacionLogicaNegocio;

        public bool SD_esPedido = false;
        public string sd_ipServidorF = "";
        public string UbicacionSistema = "";
        public string IPFarmacia = "";
        string resultadorecarga = "";

        public FacturacionPV(string UbicacionLogicaNegocio, object Conn)
        {
            try
            {
                this.UbicacionLogicaNegocio = UbicacionLogicaNegocio;
            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>As the component that runs on the server: its business classes in process.</summary>
        public FacturacionPV() : this("LOCAL", null)
        {
        }
        ~FacturacionPV()
        {
        }
        public string json_envio_datos;
        public string json_recivo_datos;
        ConsultasRenvovel.consultaMotorizados cm = new consultaMotorizados();
        public string rucRenvovel = "";
        public string apiKeyRenvovel = "";
        public string mailRenvovel = "";
        public string urlRenvovel = "";
        public string userRenvovel = "";
        public string horasRenvovel = "";
        /// <summary>
        /// Graba una tabla Indicando que actue como IdentityInsert = true
        /// </summary>
        /// <param name="dtTable "></param>
        /// <returns></returns>
        public string GrabarUnaTabla(DataTable dtTable)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GrabarUnaTabla(dtTable);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GrabarUnaTabla(dtTable);
        }
        /// <summary>
        /// Formar un XML a partir de las tablas de cabecera, detalle , y forma de pagos de la factura
        /// </summary>
        /// <param name="dtCab "></param>
        /// <param name="dtDet "></param>
        /// <param name="dtFP "></param>
        /// <returns></returns>
        public string ObtenerXMLFactura(DataTable dtCab, DataTable dtDet, DataTable dtFP)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaUNAMaestroFactura(dtCab, dtDet, dtFP);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_ObtenerXMLFactura(dtCab, dtDet, dtFP);
        }
        /// <summary>
        /// Retorna el Schema de la tabla de Cabecera que debe devolver el LogicaNegocios
        /// </summary>
        /// <returns></returns>
        public DataTable SchemaCabecera()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaCabeceraFactura;
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaCabecera();
        }
        /// <summary>
        /// Retorna el Schema de la tabla de Detalle que debe devolver el LogicaNegocios
        /// </summary>
        /// <returns></returns>
        public DataTable SchemaDetalle()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaDetalleFactura;
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaDetalle();
        }
        /// <summary>
        /// Retorna el Schema de la tabla de FormaPago que debe devolver el LogicaNegocios
        /// </summary>
        /// <returns></returns>
        public DataTable SchemaFormaPago()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaFormaPagoFactura;
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaFormaPago();
        }
        /// <summary>
        /// De las tablas de Cabecera,Detalle y Forma de pagos devuelve una tabla de argumentos que pueda recibir el Logica Negocios. 
        /// esta funcion debe de actualizar todos los campos que se para la venta como los indicados en el
        /// Schema de la LN de Facturacion LN_Facturacion.SchemaCabeceraFactura,
        /// LN_Facturacion.SchemaDetalleFactura,LN_Facturacion.SchemaFormaPagoFactura
        /// </summary>
        /// <param name="dtCab "></param>
        /// <param name="dtDet "></param>
        /// <param name="dtFP "></param>
        /// <returns></returns>
        public object[] ObtenerArgumentosFactura(DataTable dtCab, DataTable dtDet, DataTable dtFP)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().ObtenerArgumentosFactura(dtCab, dtDet, dtFP);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_ObtenerArgumentosFactura(dtCab, dtDet, dtFP);
        }
        /// <summary>
        /// Convierte un XML de una factura en una tabla.
        /// </summary>
        /// <param name="XML"></param>
        /// <returns>La tabla tiene los campos de Numero_Factura y tipo_documento, tabla de detalle y tabla de Forma de pago</returns>
        public object[] LN_Facturacion_ObtenerArgumentosFacturaXML(string XML)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().ObtenerArgumentosFactura(XML);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_ObtenerArgumentosFacturaXML(XML);
        }
        /// <summary>
        /// Ejecuta una factura de Venta en el LogicaNegocios
        /// </summary>
        /// <param name="Arg "></param>
        /// <param name="Nombre_Ip_Server "></param>
        /// <returns>Numero de Factura</returns>
        public string GrabarFactura(object[] Arg, string Nombre_Ip_Server)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GrabarFactura(Arg, Nombre_Ip_Server);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GrabarFactura(Arg, Nombre_Ip_Server);
        }
        /// <summary>
        /// Ejecuta una factura de Venta en el LogicaNegocios solo con el XML
        /// </summary>
        /// <param name="XML "></param>
        /// <param name="Nombre_Ip_Server "></param>
        /// <returns>Numero de Factura</returns>
        public string GrabarFacturaXML(object XML, string Nombre_Ip_Server, string GeneraSecuencial, string ip_cliente)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GrabarFactura(XML, Nombre_Ip_Server, GeneraSecuencial, ip_cliente);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GrabarFacturaXML(XML, Nombre_Ip_Server, GeneraSecuencial, ip_cliente);
        }
        /// <summary>
        /// Obtiene paramtero definido en la tabla de configuracion de la aplicacion.
        /// </summary>
        /// <param name="App "></param>
        /// <param name="Clave "></param>
        /// <returns></returns>
        public string GetParametroAccesPoint(string App, string Clave)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GetParametroAccesPoint(App, Clave);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GetParametroAccesPoint(App, Clave);
        }
        /// <summary>
        /// Crea un Secuencial de tabla
        /// </summary>
        /// <param name="GeneraSecuencial "></param>
        /// <returns></returns>
        public string AsignarGeneraSecuencia(string GeneraSecuencial)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().AsignarGeneraSecuencia(GeneraSecuencial);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_AsignarGeneraSecuencia(GeneraSecuencial);
        }
        /// <summary>
        /// Forma el XML del Maestro de la factura
        /// </summary>
        /// <param name="dtCabecera "></param>
        /// <param name="dtDetalle "></param>
        /// <param name="dtFormaPago "></param>
        /// <returns></returns>
        public string SchemaUNAMaestroFactura(DataTable dtCabecera, DataTable dtDetalle,DataTable dtFormaPago)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaUNAMaestroFactura(dtCabecera,dtDetalle,dtFormaPago);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaUNAMaestroFactura(dtCabecera,dtDetalle,dtFormaPago);
        }
        /// <summary>
        /// Forma el XML del Maestro de la factura version 2
        /// </summary>
        /// <param name="dtCabecera "></param>
        /// <param name="dtDetalle "></param>
        /// <returns></returns>
        public string SchemaMaestroFactura2(DataTable dtCabecera, DataTable dtDetalle)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaMaestroFactura(dtCabecera, dtDetalle);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaMaestroFactura2(dtCabecera, dtDetalle);
        }
        /// <summary>
        /// crea una tabla de Forma pago con una sola fila asigna la forma de pago de la factura
        /// </summary>
        /// <param name="dtFormaPago "></param>
        /// <returns></returns>
        public string[] SchemaFormaPago1(DataTable dtFormaPago)
        {
            if (UbicacionLogicaNegocio == "LOCAL") 
                return new LogicaNegociosSchema.LN_Facturacion().SchemaFormaPago(dtFormaPago);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaFormaPago1(dtFormaPago);
        }
        /// <summary>
        /// Forma el XML de Parametro
        /// </summary>
        /// <param name="dtParametro "></param>
        /// <returns></returns>
        public string SchemaParametro(DataTable dtParametro)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaParametro(dtParametro);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaParametro(dtParametro);
        }
        public string SchemaMaestroFactura()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().SchemaMaestroFactura();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_SchemaMaestroFactura();
        }
       
        public bool ComprimirGrupo()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().ComprimirGrupo();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_ComprimirGrupo();
        }
        /// <summary>
        ///  Factura UNA
        /// </summary>
        /// <returns></returns>
        public string FacturaUna()
        {
            if(UbicacionLogicaNegocio =="LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().FacturaUna();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_FacturaUna();
        }
        /// <summary>
        /// Comprime una direccion a un archivo zip
        /// </summary>
        /// <param name="DirArchivoZIP "></param>
        /// <param name="DirArchivoAComprimir "></param>
        /// <returns></returns>
        public bool Comprimir(string DirArchivoZIP, string DirArchivoAComprimir)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().Comprimir(DirArchivoZIP,DirArchivoAComprimir);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_Comprimir(DirArchivoZIP, DirArchivoAComprimir);
        }
        /// <summary>
        /// Genera el XML de la cabecera de la factura UNA
        /// </summary>
        /// <param name="IdCompania "></param>
        /// <param name="IdServicio "></param>
        /// <param name="Compania "></param>
        /// <param name="Sucursal "></param>
        /// <param name="Oficina "></param>
        /// <param name="tipo_documento "></param>
        /// <param name="numero_factura "></param>
        /// <param name="tipo_idcliente "></param>
        /// <param name="numero_idcliente "></param>
        /// <param name="fecha_factura "></param>
        /// <param name="subtotalventa "></param>
        /// <param name="subtotal "></param>
        /// <param name="subtotal_noiva "></param>
        /// <param name="iva "></param>
        /// <param name="descuento "></param>
        /// <param name="totalfactura "></param>
        /// <param name="subtotalIce "></param>
        /// <param name="moneda "></param>
        /// <param name="formapago "></param>
        /// <param name="estatus "></param>
        /// <param name="direccion "></param>
        /// <param name="saldofactura "></param>
        /// <param name="plazo "></param>
        /// <param name="estatuspago "></param>
        /// <param name="codigo_vendedor "></param>
        /// <param name="comision_ventas "></param>
        /// <param name="codigo_entrega "></param>
        /// <param name="tipo_cambio "></param>
        /// <param name="lista_precios "></param>
        /// <param name="idbodega "></param>
        /// <param name="numeropedido "></param>
        /// <param name="NumeroGuiaRemision "></param>
        /// <param name="flete "></param>
        /// <param name="NombreTransporte "></param>
        /// <param name="NumeroBultos "></param>
        /// <param name="EstacionId "></param>
        /// <param name="UserId "></param>
        /// <param name="FechaRegistro "></param>
        /// <param name="impreso "></param>
        /// <param name="comentario "></param>
        /// <param name="oldFormaPago "></param>
        /// <param name="oldTotalFactura "></param>
        /// <returns>Un XML con los datos del maestro de la factrura</returns>
        public string GenerarMaestroFactura(string IdCompania, string IdServicio, string Compania, string Sucursal,
            string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente,
            string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, 
            string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, 
            string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, 
            string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, 
            string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, 
            string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura,
            string CentrodeCosto,string Multiplereferencia,string SecuencialBanco,string TipoComprobante,string NumeroComprobante,
            string OrdenInstalacion,string NombreRazon,string Serie_Factura,string AutorizacionSRI,
            string CaducidadAutSRI,string Descuento_Factura,   string ValorIva,string CaducidadMF,string AutorizacionMF,
            string NoFacturaReferenciaMF,string codigo_medicoMF,string autorizacion_MF,string aplica_MF)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GenerarMaestroFactura(IdCompania, IdServicio, Compania,
                    Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura,
                    subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda,
                    formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas,
                    codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete,
                    NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago,
                    oldTotalFactura, CentrodeCosto,Multiplereferencia,SecuencialBanco,TipoComprobante,
                    NumeroComprobante,OrdenInstalacion,NombreRazon,Serie_Factura,AutorizacionSRI,CaducidadAutSRI,
                    Descuento_Factura,ValorIva,CaducidadMF,AutorizacionMF,NoFacturaReferenciaMF,codigo_medicoMF,
                    autorizacion_MF,aplica_MF); 
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GenerarMaestroFactura(
                    IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente,
                    numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, 
                    totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, 
                    codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido,
                    NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, 
                    comentario, oldFormaPago, oldTotalFactura, CentrodeCosto,Multiplereferencia,SecuencialBanco,
                    TipoComprobante,NumeroComprobante,OrdenInstalacion,NombreRazon,Serie_Factura,AutorizacionSRI,
                    CaducidadAutSRI,Descuento_Factura,ValorIva,CaducidadMF,AutorizacionMF,NoFacturaReferenciaMF,
                    codigo_medicoMF,autorizacion_MF,aplica_MF);
        }
        /// <summary>
        /// Genera el XML del detalle de la factura
        /// </summary>
        /// <param name="Compania "></param>
        /// <param name="Sucursal "></param>
        /// <param name="Oficina "></param>
        /// <param name="tipo_documento "></param>
        /// <param name="numero_factura "></param>
        /// <param name="codigo_producto "></param>
        /// <param name="secuencial "></param>
        /// <param name="cantidad "></param>
        /// <param name="precio "></param>
        /// <param name="descuento "></param>
        /// <param name="precio_total "></param>
        /// <param name="comision "></param>
        /// <param name="codigo_motivo "></param>
        /// <param name="cantidad_devuelta "></param>
        /// <param name="cantidad_entregada "></param>
        /// <param name="excento_iva "></param>
        /// <param name="costo "></param>
        /// <param name="tipoproducto "></param>
        /// <param name="descripcion "></param>
        /// <param name="IngresoPorRangos "></param>
        /// <param name="IngresoPorRangos_Referencia "></param>
        /// <param name="ValorIce "></param>
        /// <param name="ValorIVA "></param>
        /// <param name="Tipo "></param>
        /// <param name="Total_Ice_Item "></param>
        /// <param name="Total_Iva_Item "></param>
        /// <param name="Observacion_det "></param>
        /// <param name="autorizacion_MF "></param>
        /// <param name="tipo_MF "></param>
        /// <param name="estado_MF "></param>
        /// <param name="saldo_MF "></param>
        /// <param name="devolucion_MF "></param>
        /// <param name="fecha_canje_MF "></param>
        /// <param name="numero_factura_canje_MF "></param>
        /// <param name="id_articulos_promocion_MF "></param>
        /// <param name="id_premio_MF "></param>
        /// <param name="auxiliar_MF "></param>
        /// <returns>Devuelve un XMl que Representa el detlle de la factura de venta
        /// </returns>
        public string GenerarDetalleFactura(string Compania, string Sucursal, string Oficina, string tipo_documento, 
            string numero_factura, string Serie_Factura, string codigo_producto, string secuencial, string cantidad, string precio, 
            string descuento, string precio_total, string comision, string codigo_motivo,
            string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto,
            string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, 
            string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, 
            string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, 
            string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GenerarDetalleFactura(Compania, Sucursal, Oficina, tipo_documento, 
                    numero_factura, Serie_Factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision,
                    codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion,
                    IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item,
                    Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, 
                    numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF); 
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GenerarDetalleFactura(Compania, 
                    Sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, codigo_producto, secuencial, cantidad, 
                    precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, 
                    excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA,
                    Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, 
                    fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }
        /// <summary>
        /// Genera el XML de las formas de pagos de la factura UNA
        /// </summary>
        /// <param name="NumeroTransaccion "></param>
        /// <param name="TipoPago "></param>
        /// <param name="TipoCuenta "></param>
        /// <param name="NumeroCuenta "></param>
        /// <param name="CodigoEmisor "></param>
        /// <param name="NombreEmisor "></param>
        /// <param name="NumeroDocumento "></param>
        /// <param name="ValorDocumento "></param>
        /// <param name="Referencia "></param>
        /// <param name="Estado "></param>
        /// <param name="DiasRetencion "></param>
        /// <param name="CodigoMoneda "></param>
        /// <param name="FechaEnvioCobro "></param>
        /// <param name="Dias_Float "></param>
        /// <param name="FechaDocumento "></param>
        /// <param name="ValorCambio "></param>
        /// <param name="tipo "></param>
        /// <param name="motivo_retencion "></param>
        /// <param name="base_imponible "></param>
        /// <param name="porcentaje "></param>
        /// <param name="valor_retencion "></param>
        /// <param name="Comentario "></param>
        /// <param name="NumeroRetencion "></param>
        /// <param name="RetencionBienServicio "></param>
        /// <returns>Retorna un XML con los datos de las forma de pago </returns>
        public string GenerarFormaPagoFactura(string NumeroTransaccion, string TipoPago,string Serie_Factura, string TipoCuenta, string NumeroCuenta,
            string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, 
            string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, 
            string ValorCambio, string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion,
            string Comentario, string NumeroRetencion, string RetencionBienServicio)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GenerarFormaPagoFactura(NumeroTransaccion, TipoPago,
                    Serie_Factura, TipoCuenta, NumeroCuenta,
                    CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda,
                    FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio,tipo,motivo_retencion,base_imponible,porcentaje,valor_retencion,Comentario, NumeroRetencion, RetencionBienServicio);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GenerarFormaPagoFactura(NumeroTransaccion,
                    TipoPago, Serie_Factura, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento,
                    Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio, tipo,
                    motivo_retencion, base_imponible, porcentaje, valor_retencion, Comentario, NumeroRetencion, RetencionBienServicio);
        }
        /// <summary>
        /// Eliminar y normalizar caracteres de una cadena.
        /// </summary>
        /// <param name="cadCE "> Cadena y caracteres especiales.</param>
        /// <param name="estOtros "> (0, No cambia)(1,Mayúsculas completa)(2,Mayúsculas inicial de las palabras).</param>
        /// <returns></returns>
        public string Eliminar_Caracteres_Especiales(string cadCE, int estOtros)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().Eliminar_Caracteres_Especiales(cadCE, estOtros);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_Eliminar_Caracteres_Especiales(cadCE, estOtros);
        }
        /// <summary>
        /// Retorna el concepto del tipo de pago de la forma de pago
        /// </summary>
        /// <param name="TipoP"></param>
        /// <returns></returns>
        public string RetornarTipoPago(string TipoP)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarTipoPago(TipoP);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarTipoPago(TipoP);
        }
        /// <summary>
        /// Genera el XML de la cabecera de la factura UNA
        /// </summary>
        /// <param name="IdCompania "></param>
        /// <param name="IdServicio "></param>
        /// <param name="Compania "></param>
        /// <param name="Sucursal "></param>
        /// <param name="Oficina "></param>
        /// <param name="tipo_documento "></param>
        /// <param name="numero_factura "></param>
        /// <param name="tipo_idcliente "></param>
        /// <param name="numero_idcliente "></param>
        /// <param name="fecha_factura "></param>
        /// <param name="subtotalventa "></param>
        /// <param name="subtotal "></param>
        /// <param name="subtotal_noiva "></param>
        /// <param name="iva "></param>
        /// <param name="descuento "></param>
        /// <param name="totalfactura "></param>
        /// <param name="subtotalIce "></param>
        /// <param name="moneda "></param>
        /// <param name="formapago "></param>
        /// <param name="estatus "></param>
        /// <param name="direccion "></param>
        /// <param name="saldofactura "></param>
        /// <param name="plazo "></param>
        /// <param name="estatuspago "></param>
        /// <param name="codigo_vendedor "></param>
        /// <param name="comision_ventas "></param>
        /// <param name="codigo_entrega "></param>
        /// <param name="tipo_cambio "></param>
        /// <param name="lista_precios "></param>
        /// <param name="idbodega "></param>
        /// <param name="numeropedido "></param>
        /// <param name="NumeroGuiaRemision "></param>
        /// <param name="flete "></param>
        /// <param name="NombreTransporte "></param>
        /// <param name="NumeroBultos "></param>
        /// <param name="EstacionId "></param>
        /// <param name="UserId "></param>
        /// <param name="FechaRegistro "></param>
        /// <param name="impreso "></param>
        /// <param name="comentario "></param>
        /// <param name="oldFormaPago "></param>
        /// <param name="oldTotalFactura "></param>
        /// <returns>Un XML con los datos del maestro de la factrura</returns>
        public string GenerarMaestroFacturaGuardar(string IdCompania, string IdServicio, string Compania, string Sucursal,
            string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente,
            string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento,
            string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion,
            string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas,
            string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido,
            string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId,
            string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura,
            string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante,
            string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI,
            string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF,
            string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GenerarMaestroFacturaGuardar(IdCompania, IdServicio, Compania,
                    Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura,
                    subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda,
                    formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas,
                    codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete,
                    NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago,
                    oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante,
                    NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI,
                    Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF,
                    autorizacion_MF, aplica_MF); 
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GenerarMaestroFacturaGuardar(
                    IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente,
                    numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento,
                    totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago,
                    codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido,
                    NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso,
                    comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco,
                    TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI,
                    CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF,
                    codigo_medicoMF, autorizacion_MF, aplica_MF);
        }
        /// <summary>
        /// Genera el XML del detalle de la factura
        /// </summary>
        /// <param name="Compania "></param>
        /// <param name="Sucursal "></param>
        /// <param name="Oficina "></param>
        /// <param name="tipo_documento "></param>
        /// <param name="numero_factura "></param>
        /// <param name="codigo_producto "></param>
        /// <param name="secuencial "></param>
        /// <param name="cantidad "></param>
        /// <param name="precio "></param>
        /// <param name="descuento "></param>
        /// <param name="precio_total "></param>
        /// <param name="comision "></param>
        /// <param name="codigo_motivo "></param>
        /// <param name="cantidad_devuelta "></param>
        /// <param name="cantidad_entregada "></param>
        /// <param name="excento_iva "></param>
        /// <param name="costo "></param>
        /// <param name="tipoproducto "></param>
        /// <param name="descripcion "></param>
        /// <param name="IngresoPorRangos "></param>
        /// <param name="IngresoPorRangos_Referencia "></param>
        /// <param name="ValorIce "></param>
        /// <param name="ValorIVA "></param>
        /// <param name="Tipo "></param>
        /// <param name="Total_Ice_Item "></param>
        /// <param name="Total_Iva_Item "></param>
        /// <param name="Observacion_det "></param>
        /// <param name="autorizacion_MF "></param>
        /// <param name="tipo_MF "></param>
        /// <param name="estado_MF "></param>
        /// <param name="saldo_MF "></param>
        /// <param name="devolucion_MF "></param>
        /// <param name="fecha_canje_MF "></param>
        /// <param name="numero_factura_canje_MF "></param>
        /// <param name="id_articulos_promocion_MF "></param>
        /// <param name="id_premio_MF "></param>
        /// <param name="auxiliar_MF "></param>
        /// <returns>Devuelve un XMl que Representa el detlle de la factura de venta
        /// </returns>
        public string GenerarDetalleFacturaGuardar(string Compania, string Sucursal, string Oficina, string tipo_documento,
            string numero_factura, string codigo_producto, string secuencial, string cantidad, string precio,
            string descuento, string precio_total, string comision, string codigo_motivo,
            string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto,
            string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA,
            string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF,
            string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF,
            string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().GenerarDetalleFacturaGuardar(Compania, Sucursal, Oficina, tipo_documento,
                    numero_factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision,
                    codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion,
                    IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item,
                    Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF,
                    numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF); 
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_GenerarDetalleFacturaGuardar(Compania,
                    Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, precio,
                    descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada,
                    excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA,
                    Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF,
                    fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }

        public string RetornarSChemaFormaPago()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarSChemaFormaPago();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarSChemaFormaPago();
        }

        public string RetornarDatosFormasPago(string NumeroTransaccion, string TipoPago, string TipoCuenta, string NumeroCuenta,
            string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia,
            string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento,
            string ValorCambio)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarDatosFormasPago(NumeroTransaccion, TipoPago, TipoCuenta, NumeroCuenta,
                    CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda,
                    FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarDatosFormasPago(NumeroTransaccion,
                    TipoPago, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento,
                    Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio);
        }

        public string RetornarSchemaDetalleDesglose()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarSchemaDetalleDesglose();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarSchemaDetalleDesglose();
        }

        public string RetornarDetalleDesglose(string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion,
            string comentario, string NumeroRetencion, string RetencionBienServicio)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarDetalleDesglose(tipo, motivo_retencion, base_imponible,
                    porcentaje, valor_retencion, comentario, NumeroRetencion, RetencionBienServicio);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarDetalleDesglose(tipo,
                    motivo_retencion, base_imponible, porcentaje, valor_retencion, comentario, NumeroRetencion, RetencionBienServicio);
        }

        public string RetornarSchemaParametros()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarSchemaParametros();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarSchemaParametros();
        }

        public string RetornarParametros(string CodigoBanco, string CodigoSucursal, string NombreSucursal, string CodigoAgencia,
            string CodigoCaja, string Id_Caja, string Computador, string Usuario, string CodigoDepartamento, string Mensaje, 
            string OrigenTercero, string CodigoTercero, string Codigo_Trans_Tercero, string Canal)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().RetornarParametros(CodigoBanco, CodigoSucursal, NombreSucursal,
                    CodigoAgencia, CodigoCaja, Id_Caja, Computador, Usuario, CodigoDepartamento, Mensaje, OrigenTercero,
                    CodigoTercero, Codigo_Trans_Tercero, Canal);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_RetornarParametros(CodigoBanco, 
                    CodigoSucursal, NombreSucursal, CodigoAgencia, CodigoCaja, Id_Caja, Computador, Usuario, CodigoDepartamento, 
                    Mensaje, OrigenTercero, CodigoTercero, Codigo_Trans_Tercero, Canal);
        }
        /// <summary>
        /// Crear una tabla con el Schema de la tabla TBL_DOCUMENTO
        /// </summary>
        public void CrearTBLDocumento()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                new LogicaNegociosSchema.LN_Facturacion().CrearTBLDocumento();
        }
        /// <summary>
        /// Crear una tabla con el Schema de la tabla TBL_DETALLE
        /// </summary>
        public void CrearTBLDetalle()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                new LogicaNegociosSchema.LN_Facturacion().CrearTBLDetalle();
        }
        /// <summary>
        /// Crear una tabla con el Schema de la tabla TBL_PAGOS
        /// </summary>
        public void CrearTBLPagos()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                new LogicaNegociosSchema.LN_Facturacion().CrearTBLPagos();
        }
        /// <summary>
        /// Crear una tabla con el Schema de la tabla TBL_PARAMETRO
        /// </summary>
        public DataTable CrearTBLParametros()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().CrearTBLParametros();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_CrearTBLParametros();
        }
        /// <summary>
        /// Verifica si la Ofi esta siendo usada para no asignarla a otro secuencial, no use mas.
        /// </summary>
        /// <param name="Ofi "></param>
        /// <returns>si el numero esta siendo usado retorna Un 1 de lo contrario 0.</returns>
        public string VerificarOficina(string Ofi)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().VerificarOficina(Ofi);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_VerificarOficina(Ofi);
        }
        /// <summary>
        /// Comprueba si un RUC es correcto seún el algoritmo del SRI
        /// </summary>
        /// <param name="CPR"></param>
        /// <returns></returns>
        public bool LN_Facturacion_Validar_Cedula_Ruc(string CPR)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegociosSchema.LN_Facturacion().Validar_Cedula_Ruc(CPR);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Facturacion_Validar_Cedula_Ruc(CPR);

        }
        /// <summary>
        /// Indica si un Ruc debe verificarse o no
        /// </summary>
        /// <param name="Ruc"></param>
        /// <returns></returns>
        public bool validarRucsEspeciales(string Ruc)
        {
            string rucSeguro = (Ruc ?? "").Replace("'", "''");
            DataTable dt = EjecutarConsulta(@"SELECT [rpr_numero_documento] FROM [EasyGestionEmpresarial].[dbo].[tbl_RucPrivado]
                                where[rpr_activo] = 1 and rpr_numero_documento = '"+rucSeguro+"'");
            if (dt != null && dt.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Ejecuta una consulta en el LogicNegocios
        /// </summary>
        /// <param name="sql "></param>
        /// <returns></returns>
        public DataTable EjecutarConsulta(string sql)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().EjecutarConsulta(sql);
            else
            {
                if (SD_esPedido)
                {
                    LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient proxy = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                    proxy.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return proxy.LN_GENERAL_EjecutarSQL(sql, "tbl_Consulta");
                }
                else
                {
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(sql, "tbl_Consulta");
                }

            }
        }
        /// <summary>
        /// Obtiene el Datos de un cliente
        /// </summary>
        /// <param name="tipo_id"></param>
        /// <param name="numero_id"></param>
        /// <param name="Nombre"></param>
        /// <returns></returns>
        public  DataTable ObtenerCliente(string tipo_id, string numero_id, string Nombre)
        {
            DataTable dt = null;
            try
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                {
                    dt = new LogicaNegocios_PV.LN_CLIENTE().ObtenerCliente(tipo_id, numero_id, Nombre);
                }
                else
                {
                    if (SD_esPedido)
                    {
                        LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient proxy = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                        proxy.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                        dt = proxy.LN_CLIENTE_ObtenerCliente(tipo_id, numero_id, Nombre);
                    }
                    else
                    {
                        dt = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_CLIENTE_ObtenerCliente(tipo_id, numero_id, Nombre);
                    }

                }
            }
            catch (Exception ex)
            {
                dt = null;
            }
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        dr["nombre_razon"] = Eliminar_Caracteres_Especiales(dr["nombre_razon"].ToString(), 0);
                        dr["direccion"] = Eliminar_Caracteres_Especiales(dr["direccion"].ToString(), 0);
                    }
                    catch (Exception ex)
                    {
                    }

                }
            }
            return dt;
        }
    }
}

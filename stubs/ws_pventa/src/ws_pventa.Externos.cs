// Part of the ws_pventa web service replacement (see ws_pventa.cs): the partners' services that no address names.
using System;
using System.Data;
using System.IO;
using System.Web.Services;
using EasySoft.LogicaDatos;
using LogicaNegociosPV.Proxy.ws_pventa;

namespace WsPventa
{
    // Operations that the real service ran against partners' systems that no address in the calls or the
    // settings names, and that no class of the tree does: online payments (PayPhone, Paymentez, De Una,
    // bonus accounts), electronic money, Western Union, cheque guarantees, insurance sales (SETEC), the
    // insurers' prescription and authorisation services (EMEDIC, MSP, InMedical, GEN),
    // Novartis' loyalty card, top-up states and suppliers' commission payments. An invoice's top-ups are read
    // from the
    // point-of-sale database. They are plain stand-ins:
    // each answers in the form its caller reads that the partner did not authorise or found nothing
    // ("ERROR|..." or the reply's own status fields), so no payment, sale or authorisation is ever granted.
    // Messages to customers (SMS, WhatsApp, mail) are not sent: each is appended to
    // <temp>/ws_pventa/mensajes.txt and answered "OK".
    public partial class ws_pventa
    {
        const string NoDisponible = " no está disponible en esta instalación";

        static string Rechazo(string servicio)
        {
            // Every refusal has the same shape, whatever the arguments. For example,
            // Rechazo("SETEC") gives "ERROR|SETEC no está disponible en esta instalación". No
            // partner is called, so the text never carries a partner's own code or reason.
            return "ERROR|" + servicio + NoDisponible;
        }

        static string Registrar(string canal, string destino, string mensaje)
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "ws_pventa");
            Directory.CreateDirectory(carpeta);
            // Each message becomes one line: the local time to the second, then the channel,
            // destination and text, separated by tabs. A text that holds a line break or a tab is
            // written as it is, so one message can span several lines. Nothing is delivered to the
            // customer's phone or mailbox.
            File.AppendAllText(Path.Combine(carpeta, "mensajes.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + canal + "\t" + destino + "\t" + mensaje + Environment.NewLine);
            return "OK";
        }

        // Messages to customers.

        [WebMethod]
        public string EnviarSmsGenerico(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, string nombreCorporativo, string estado, string nombreSucursal)
        {
            return Registrar("SMS", telefono, mensaje);
        }

        [WebMethod]
        public string enviarWhastappSms(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, double TotalPuntos, double puntosFactura, string nombreCorporativo, string estado, string nombreSucursal)
        {
            return Registrar("WHATSAPP", telefono, mensaje);
        }

        [WebMethod]
        public string enviarWhastappSms1800(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string nro_pedido, string tipo_envio, string tipo_mensaje, string estado, string nombreSucursal)
        {
            return Registrar("WHATSAPP", telefono, mensaje);
        }

        [WebMethod]
        public string CTV_EnviarSmsConsumo(string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, double valorTotalFact, double valorCreditoCorp, string nombreCorporativo, string estado, string nombreSucursal)
        {
            // No phone number is passed to this call, so the customer's id is logged as the
            // destination. The text is built here from the invoice series, its total and the
            // corporate credit.
            return Registrar("SMS", numero_idcliente, "Consumo " + serie_factura + ": " + valorTotalFact + " (crédito " + nombreCorporativo + ": " + valorCreditoCorp + ")");
        }

        [WebMethod]
        public string GEN_EnviarSMS(string empresa, string idcliente, string mensaje, string celular, string codPais, bool flagEnvioMail, string remite, string[] para, string asunto, string servidor_correo)
        {
            // The mail is recorded only when the flag is set and a recipient list exists, and its
            // answer is dropped. The SMS line is always written, and its "OK" is what the caller
            // gets.
            if (flagEnvioMail && para != null)
                Registrar("MAIL", string.Join(";", para), asunto + ": " + mensaje);
            return Registrar("SMS", codPais + celular, mensaje);
        }

        // Online payments, bonus accounts and electronic money.

        [WebMethod]
        public string ProcesarPayPhone(string numero_telefono, string codigo_pais, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, string oficina, string sucursal, string compania, string serie_factura)
        {
            return Rechazo("PayPhone");
        }

        [WebMethod]
        public string AnularPayPhone(string id_transaccion, string oficina, string sucursal, string compania, decimal total, string telefono, string autorizacion)
        {
            return Rechazo("PayPhone");
        }

        [WebMethod]
        public string ObtenerProcesoPago(string id_transaccion, int timeup)
        {
            return Rechazo("El pago en línea");
        }

        [WebMethod]
        public string ProcesarPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombre_cliente, string apellido_cliente, string pedido, string nombreFarmacia, decimal total, decimal subtotalBase_12, decimal subtotal, decimal base_12, decimal iva_porcentaje, string oficina, string sucursal, string compania, string caja, string tipo_envio, int tipo_diferido, string banco, string tarjeta)
        {
            return Rechazo("Paymentez");
        }

        [WebMethod]
        public string ReenvioLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombreFarmacia, decimal total, string oficina, string sucursal, string compania, string caja, string tipo_envio, string codigo_pay, string link_pay)
        {
            return Rechazo("Paymentez");
        }

        [WebMethod]
        public string RegenerarLinkPaymentez(string id_cliente, string email_cliente, string nombre_cliente, string apellido_cliente, string tlf_cliente, string tipo_envio, string codigo_pay, string link_pay, int tipo_diferido, string banco, string tarjeta)
        {
            return Rechazo("Paymentez");
        }

        [WebMethod]
        public string InactivaLinkPaymentez(string codigo_pay, string link_pay)
        {
            return Rechazo("Paymentez");
        }

        [WebMethod]
        public string AnularLinkPaymentez(string codigo_pay, string link_pay)
        {
            return Rechazo("Paymentez");
        }

        /// <summary>The deferred-payment plans that Paymentez offers: none.</summary>
        [WebMethod]
        public DataTable SolicitudDiferidosPaymentez()
        {
            return new DataTable("SolicitudDiferidosPaymentez");
        }

        [WebMethod]
        public string PeticionPagoDeUna(string qrTypeDeUna, decimal amount, string detail, string formatEnvioTypeDeUna, string strSucursal, string strOficina, string strCaja, string strNombreOficina)
        {
            return Rechazo("De Una");
        }

        [WebMethod]
        public string ConsultaPagoDeUna(string idTransacionReference, string idType, string strSucursal, string strOficina, string strCaja, string serieFactura)
        {
            return Rechazo("De Una");
        }

        [WebMethod]
        public string validarNumeroTransferencia(string numeroTransf, string strOficina, string strCaja, string serieFact)
        {
            return Rechazo("De Una");
        }

        [WebMethod]
        public string ReversoPagoDeUna(string serieFactura, string oficina)
        {
            return Rechazo("De Una");
        }

        [WebMethod]
        public string guardarCuentaBonos(DataSet ds)
        {
            return Rechazo("El pago de bonos");
        }

        [WebMethod]
        public string DE_CargarCashIN(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero)
        {
            return Rechazo("El dinero electrónico");
        }

        [WebMethod]
        public string DE_CobroCash_Confirm(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero)
        {
            return Rechazo("El dinero electrónico");
        }

        [WebMethod]
        public string DE_DescargarCashOut_Pre(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero)
        {
            return Rechazo("El dinero electrónico");
        }

        [WebMethod]
        public string DE_DescargarCashOut_Confirm(string numeroIDCliente, string numeroCelular, double monto, string optTransaccion, string sucursal, string oficina, string numCaja, string cajero)
        {
            return Rechazo("El dinero electrónico");
        }

        // Western Union: the answer arrays carry the status first and its message second.

        [WebMethod]
        public string[] Wester_CargarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname)
        {
            // Splitting the refusal gives two elements, ["ERROR", "Western Union no está
            // disponible en esta instalación"]. No payment data follows them.
            return Rechazo("Western Union").Split('|');
        }

        [WebMethod]
        public string[] Wester_Concilia(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, string fecha, string tipo_fecha)
        {
            return Rechazo("Western Union").Split('|');
        }

        [WebMethod]
        public string[] Wester_ImpresionPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname)
        {
            return Rechazo("Western Union").Split('|');
        }

        [WebMethod]
        public string Wester_ProcesarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string codigo, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, int secuencial)
        {
            return Rechazo("Western Union");
        }

        // Cheque guarantee: 016 reads the fourth element of the answer as the status, the fifth as its text.

        static string RespuestaCheque()
        {
            return "<respuesta><usuario/><cedula/><cheque/><estado>NO AUTORIZADO</estado><mensaje>La garantía de cheques" + NoDisponible + "</mensaje></respuesta>";
        }

        [WebMethod]
        public string AutorizacionCheque(string user, string passwd, string tipocedula, string cedula, int annac, int banco, string numerocuenta, string numerocheque, decimal monto, string codigoestablecimiento, int sexo, string telefono)
        {
            return RespuestaCheque();
        }

        [WebMethod]
        public string ConfirmaAutorizacionCheque(string user, string passwd, string cedulac, int bancoc, string numerocuentac, string numerochequec, string resultadoc, string codigoc)
        {
            return RespuestaCheque();
        }

        [WebMethod]
        public string AnulaAutorizacionCheque(string user, string passwd, string cedulac, string numerocuentac, string numerochequec, string resultadoc, string codigoc)
        {
            return RespuestaCheque();
        }

        // Insurance sales (SETEC).

        [WebMethod]
        public string SETEC_ObtenerTiposSeguro(string usuario, string clave)
        {
            return Rechazo("SETEC");
        }

        [WebMethod]
        public string SETEC_ObtenerDatosClienteSeguro(string usuario, string clave, string json_cliente)
        {
            return Rechazo("SETEC");
        }

        [WebMethod]
        public string SETEC_ConfirmarSeguro(string usuario, string clave, string json_confirm)
        {
            return Rechazo("SETEC");
        }

        // Electronic prescriptions of the insurers: none is found, confirmed or voided.

        static CabeceraReceta RecetaNoEncontrada(string servicio)
        {
            return new CabeceraReceta { Estado = "0", mensaje = servicio + NoDisponible, detalle = new DetalleReceta[0] };
        }

        [WebMethod]
        public CabeceraReceta ObtenerRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta)
        {
            return RecetaNoEncontrada("La receta del MSP");
        }

        [WebMethod]
        public string ConfirmarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string aplicaexoneracion, string token)
        {
            return Rechazo("La receta del MSP");
        }

        [WebMethod]
        public string CancelarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string token)
        {
            return Rechazo("La receta del MSP");
        }

        [WebMethod]
        public CabeceraReceta ValidarOrdenAtencionInmedical(string cedulacliente, int ordenatencion, string[] listproductos)
        {
            return RecetaNoEncontrada("InMedical");
        }

        [WebMethod]
        public string ConfirmarOrdenAtencionInmedical(int ordenatencion, string codautorizacion, string nro_factura, string nro_autorizacion, string direccionfarmacia, decimal totalfactura, DetalleReceta[] listadetalle)
        {
            return Rechazo("InMedical");
        }

        [WebMethod]
        public RecetaGen ConsultaReceta(string numReceta, int idPARInstitucion, int idConvenio)
        {
            // Unlike the other prescription calls, this answer carries no status or message: the
            // caller gets a RecetaGen with every member at its default.
            return new RecetaGen();
        }

        [WebMethod]
        public Result ConfirmacionReceta(RecetaGen Data, int idPARInstitucion, int idConvenio, string token)
        {
            return new Result { status = false, mensaje = "La receta" + NoDisponible };
        }

        [WebMethod]
        public Result AnulacionReceta(Result Data, int idPARInstitucion, int idConvenio)
        {
            return new Result { status = false, mensaje = "La receta" + NoDisponible };
        }

        [WebMethod]
        public DataSet TablasRecetas(int numReceta, string rucReceta, string clave, int Receta)
        {
            // A set named "Recetas" with no tables in it, so no prescription rows reach the
            // caller.
            return new DataSet("Recetas");
        }

        [WebMethod]
        public string EstadoWebServiceReceta(int numReceta, string rucReceta, string clave, int Receta)
        {
            return Rechazo("EMEDIC");
        }

        [WebMethod]
        public string ConsultaProductosReceta(int numReceta, string rucReceta, string clave, int Receta)
        {
            return Rechazo("EMEDIC");
        }

        [WebMethod]
        public string ConfirmarCabeceraReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, double EMEDIC_TotalFactura, double EMEDIC_TotalCopago, int Receta)
        {
            return Rechazo("EMEDIC");
        }

        [WebMethod]
        public string ConfirmarDetalleReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, int EMEDIC_Principio, double EMEDIC_ValorPrincipio, int EMEDIC_CantidadPrincipio, double EMEDIC_TotalFactura, double EMEDIC_ValorCopago, string EMEDIC_Producto, int EMEDIC_CantidaProducto, double EMEDIC_ValorProducto, int Receta)
        {
            return Rechazo("EMEDIC");
        }

        [WebMethod]
        public string ReversarCabeceraReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, double EMEDIC_TotalFactura, double EMEDIC_TotalCopago, int Receta)
        {
            return Rechazo("EMEDIC");
        }

        [WebMethod]
        public string ReversarDetalleReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, int EMEDIC_Principio, double EMEDIC_Valor, int EMEDIC_Cantidad, double EMEDIC_TotalFactura, double EMEDIC_ValorCopago, string EMEDIC_Producto, int EMEDIC_CantidaProducto, double EMEDIC_ValorProducto, int Receta)
        {
            return Rechazo("EMEDIC");
        }

        // Novartis' loyalty card: no card is recognised; a null set with the message in msg is 016's error path.

        [WebMethod]
        public DataSet getDSNovartis_Tarjeta(string tracktarjeta, string userId, string caja, string codFarmaciaNovartis, ref string xmlenvio, ref string xmlretorno)
        {
            // Only xmlretorno is set; xmlenvio comes back as it was sent, since no request is
            // built for a partner.
            xmlretorno = Rechazo("La tarjeta Novartis");
            return null;
        }

        [WebMethod]
        public DataSet getDSVenta_Novartis(ref string msg, string UserId, string PuntoVenta, string autorizacionSRI, string numeroFactura, string SerieFactura, DataSet dsPromo, DataTable dtArticulos, string tipoMFN, int secuencial)
        {
            msg = Rechazo("La tarjeta Novartis");
            return null;
        }

        [WebMethod]
        public string Devolucion_MedicacionFrecuente_Novartis(ref string msg, string UserId, string PuntoVenta, string numeroFactura, string SerieFactura, string numeroDevolucion, string SerieDevolucion, DataSet dsNovartis, DataSet dsVentas)
        {
            msg = Rechazo("La tarjeta Novartis");
            return msg;
        }

        [WebMethod]
        public string GrabarVenta_MFNovartis(DataSet dsVenta)
        {
            return Rechazo("La tarjeta Novartis");
        }

        [WebMethod]
        public DataSet ConsultarTarjeta(DataTable DatosCabecera)
        {
            // This call gives no message at all, unlike the other Novartis calls, which put the
            // refusal in a ref argument or in their answer.
            return null;
        }

        /// <summary>The layout of the card query's header (041): the card's track and the till that reads it.</summary>
        [WebMethod]
        public DataTable getSchemaDatosCabecera()
        {
            DataTable dt = new DataTable("DatosCabecera");
            dt.Columns.Add("tracktarjeta");
            dt.Columns.Add("userId");
            dt.Columns.Add("caja");
            dt.Columns.Add("codFarmaciaNovartis");
            return dt;
        }

        // Top-ups: an invoice's own (PV_Recargas, saved with the sale); their state is the provider's.

        [WebMethod]
        public DataTable TraerDatosRecargas(string serie_factura)
        {
            return ADParametros.Consultar(new ADGenerico("PUNTOVENTA", "CONPVEASY"), "PV_Recargas",
                "SELECT * FROM dbo.PV_Recargas WITH(NOLOCK) WHERE rec_serie_factura = @p0", serie_factura);
        }

        [WebMethod]
        public string CambiarEstadoRecarga(string numero_registro)
        {
            return Rechazo("El proveedor de recargas");
        }

        // Suppliers' commission payments.

        [WebMethod]
        public DataTable SolicitudesporCancelar(string numero_idproveedor)
        {
            // This table and the one from OficinasPago have no columns or rows, so a caller sees
            // no pending request or office. ActualizarSolicitudPagado reports false for every
            // request.
            return new DataTable("SolicitudesporCancelar");
        }

        [WebMethod]
        public bool ActualizarSolicitudPagado(string codigo_solicitud, string observaciones)
        {
            return false;
        }

        [WebMethod]
        public DataTable OficinasPago(string oficina)
        {
            return new DataTable("OficinasPago");
        }

        [WebMethod]
        public string PagarSolicitudLiquidacion(string codigo, string sucursal, string oficina, int caja, string cajero, string bodega, string centrocosto, string ipcaja)
        {
            return Rechazo("El pago de comisiones a proveedores");
        }
    }
}

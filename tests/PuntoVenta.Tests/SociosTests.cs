/*
 * Calls the partners' REST services through the project's client classes: delivery bookings,
 * insurer agreements and credits, prescription dispensing, payroll-credit customer checks,
 * electronic prescriptions, the digital sales channel, and an insurer paying through the payment
 * form. Service addresses come from database rows read through FacturacionPV (tbl_tablas and
 * BuscarRecetaElectronica), so each fact only builds its request data, calls the client and checks
 * the answer. Many facts repeat the call to show that the service refuses a second confirmation,
 * dispensing or cancellation. Several then read the log or tracking table where the request and
 * reply were kept. Codes that must differ between runs come from Unico.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EstructuraConvenioExterno.Clases;
using EstructuraRecetaElectronica.BELMETRA;
using EstructuraRenvovel;
using FormasPago;
using LogicaNegociosPV.Proxy;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>The jobs that reach the partners' REST services (their stand-in stubs/Socios), directly or through ws_pventa,
    /// at the addresses of the database (tbl_tablas, par.*, PV_PAR_ClaveRecetaElectronica).</summary>
    [Collection("BaseDatos")]
    public class SociosTests
    {
        const string Db = "EasyGestionEmpresarial";
        const string Cedula = "1710034065";

        /// <summary>
        /// Builds codes from the time of day to the millisecond, so prefix TF at 14:05:09.123 gives
        /// TF140509123.
        /// </summary>
        static string Unico(string prefijo)
        {
            return prefijo + DateTime.Now.ToString("HHmmssfff");
        }

        static string Url(string tabla, string argumento)
        {
            // Reads the service address from the first row of tbl_tablas for the given table and
            // argument; with no such row, Rows[0] throws.
            return new FacturacionPV("LOCAL", null).Obtener_tbl_tablas(tabla, argumento).Rows[0]["tx_descripcion"].ToString();
        }

        [Fact]
        public void Motorizado_LaTransferenciaReservaSuRutaYQuedaRegistrada()
        {
            string comprobante = Unico("TF");

            // Transfers between branches 001 and 115 with type I, and OK is the success text.
            Assert.Equal("OK", new FacturacionPV("LOCAL", null).guardarTransferenciaRenvovelMotorizado("001", "115", comprobante, "I", null));

            DataRow fila = BaseDatos.Consultar(Db, "SELECT sgm_codigo_externo, sgm_bookingStatus FROM log.tbl_SeguimientoMotorizado WHERE id_comprobanteTransferencia = @p0", comprobante).Rows[0];
            Assert.Equal("GENERADO", fila["sgm_bookingStatus"]);
            // The tracking row keeps the partner's booking code, which must be above 1000.
            Assert.True(int.Parse(fila["sgm_codigo_externo"].ToString()) > 1000);
        }

        [Fact]
        public void Motorizado_ReservaConsultaYCancelaUnDomicilio()
        {
            RenvovelConsultas renvovel = new RenvovelConsultas { Url = Url("RENVOVEL", "URL") };

            // The session is opened before any booking, and its status must be true.
            Assert.True(renvovel.ingresoRenvovel(new Login { ruc = "1790012345001", apiKey = "clave", email = "bodega@cliente.example", lang = "es" }).status);
            // Of the three branches, the first becomes the first stop, the last becomes the last
            // stop and the one between becomes an extra stop, as the checks on the order show.
            RespuestaEnvioDomicilio reserva = renvovel.crearDomicilio(new EnvioDomicilio { businessBranchNamesToTransfer = new[] { "001", "115", "120" }, orderReference = "PED-1" });
            Assert.True(reserva.status);
            RespuestaDetalleOrden detalle = renvovel.consultarOrden(new DetalleOrden { bookingId = reserva.bookingId });
            Assert.Equal("001", detalle.firstPointAddress);
            Assert.Equal("120", detalle.lastPointAddress);
            Assert.Equal("115", detalle.extraPoints[0].address);
            Assert.True(renvovel.cancelarOrden(new EnvioCancelar { bookingId = reserva.bookingId, cancelReason = "Cliente ausente" }).status);
            // A second cancellation of the same booking is refused.
            Assert.False(renvovel.cancelarOrden(new EnvioCancelar { bookingId = reserva.bookingId, cancelReason = "Otra vez" }).status);
        }

        [Fact]
        public void Motorizado_ElMotivoConApostrofoSeLeeEnLaCancelacion()
        {
            RenvovelConsultas renvovel = new RenvovelConsultas { Url = Url("RENVOVEL", "URL") };

            // The login reply is not checked here, because the fact is about the cancellation
            // message.
            renvovel.ingresoRenvovel(new Login { ruc = "1790012345001", apiKey = "clave", email = "bodega@cliente.example", lang = "es" });
            int reserva = renvovel.crearDomicilio(new EnvioDomicilio { businessBranchNamesToTransfer = new[] { "001", "115" }, orderReference = "PED-2" }).bookingId;
            RespuestaCancelar cancelada = renvovel.cancelarOrden(new EnvioCancelar { bookingId = reserva, cancelReason = "Cliente D'Alessandro ausente" });
            // The reason comes back inside the message with its apostrophe unchanged.
            Assert.Equal("Reserva " + reserva + " cancelada: Cliente D'Alessandro ausente", cancelada.message);
        }

        [Fact]
        public void Motorizado_PorElServicioWebReservaYCancela()
        {
            RenvovelConsultas renvovel = new RenvovelConsultas { Url = Url("RENVOVEL", "URL") };

            // A short taxpayer number is refused at login.
            Assert.False(renvovel.ingresoRenvovelTransferencia(new LoginTransferencia { ruc = "179", apiKey = "clave", email = "bodega@cliente.example" }).status);
            // The token of the valid login is passed explicitly to every later call on this path.
            string token = renvovel.ingresoRenvovelTransferencia(new LoginTransferencia { ruc = "1790012345001", apiKey = "clave", email = "bodega@cliente.example" }).jwtToken;
            RespuestaEnvioDomicilioTransferencia reserva = renvovel.crearDomicilioTransferencia(token, new EnvioDomicilioTransferencia { businessBranchNamesToTransfer = new[] { "001", "115" }, orderReference = "TF-2" });
            Assert.True(reserva.status);
            Assert.Equal("PENDING", renvovel.consultarOrdenTransferencia(token, new DetalleOrdenTransferencia { bookingId = reserva.bookingId }).bookingStatus);
            Assert.True(renvovel.cancelarOrdenTransferencia(token, new EnvioCancelarTransferencia { bookingId = reserva.bookingId, cancelReason = "Sin mercadería" }).status);
            // After the cancellation the booking goes from PENDING to CANCELLED.
            Assert.Equal("CANCELLED", renvovel.consultarOrdenTransferencia(token, new DetalleOrdenTransferencia { bookingId = reserva.bookingId }).bookingStatus);
        }

        static DataTable Productos()
        {
            // The column names are those the coverage check reads, with one product, code P150.
            DataTable t = new DataTable("dt_productos");
            t.Columns.Add("codigo");
            t.Columns.Add("descripcion");
            t.Rows.Add("P150", "Amoxicilina 500 mg");
            return t;
        }

        static DataTable Diagnosticos()
        {
            DataTable t = new DataTable("dt_diagnosticos");
            t.Columns.Add("diag_codigo");
            t.Columns.Add("diag_nombre_diagnostico");
            t.Rows.Add("J02", "Faringitis aguda");
            return t;
        }

        /// <summary>
        /// Confirms one unit of P150 worth 4.5 under the given coverage code.
        /// </summary>
        static IngresoCredito Credito(string cobertura)
        {
            return new IngresoCredito { CodigoCobertura = cobertura, Medicamentos = new List<MedicamentoCredito> { new MedicamentoCredito { CodigoProducto = "P150", Cantidad = 1, Valor = 4.5m } } };
        }

        [Fact]
        public void Aseguradora_ContratoCoberturaYCreditoDeLaVenta()
        {
            ConvenioExterno convenio = new ConvenioExterno("LOCAL", null, "001", 901);
            // The agreement's service address comes from the electronic prescription settings of
            // agreement 901.
            convenio.urlServicio = new FacturacionPV("LOCAL", null).BuscarRecetaElectronica("901").Rows[0]["cre_url_wservices"].ToString();

            // Asks for the contract of a cédula of type C, whose first plan drives the later
            // calls.
            RespuestaConvenio contrato = convenio.obtenerInformacion1("C", Cedula);
            Assert.Equal("OK", contrato.Estado);
            Dato plan = contrato.Datos[0];
            // The copay for medicines under the plan comes back as the text 20.
            Assert.Equal("20", convenio.retornarCopago(Cedula, "MEDICINAS", plan.CodigoPlan));
            RespuestaCredito cobertura = convenio.VerificarVenta1(Productos(), Diagnosticos(), 901, plan.Codigo, plan.Titular.Numero);
            Assert.True(cobertura.Datos.CreditoGeneral);
            // A coverage code confirms only one sale: the first confirmation answers OK| and the
            // same code a second time answers ERROR|.
            Assert.StartsWith("OK|", convenio.ConfirmarVenta1(Credito(cobertura.Datos.CodigoCobertura)));
            Assert.StartsWith("ERROR|", convenio.ConfirmarVenta1(Credito(cobertura.Datos.CodigoCobertura)));
            // DataTable.Clone copies the columns but no rows, so the same check with no diagnosis
            // gives no general credit.
            Assert.False(convenio.VerificarVenta1(Productos(), Diagnosticos().Clone(), 901, plan.Codigo, plan.Titular.Numero).Datos.CreditoGeneral);
        }

        [Fact]
        public void Aseguradora_ConElTokenGuardadoDelConvenioConsultaElContrato()
        {
            // A token that the insurer gave, kept for agreement 901 in gob.tbl_TokenConvenioExterno, goes on the contract's request.
            string url = new FacturacionPV("LOCAL", null).BuscarRecetaElectronica("901").Rows[0]["cre_url_wservices"].ToString();
            // The token is asked for at the token path of the same address used by the other
            // insurer facts.
            string token;
            // UploadValues posts the user and password as a form, and the UTF-8 reply is parsed as
            // JSON to keep its accessToken.
            using (System.Net.WebClient web = new System.Net.WebClient())
                token = Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(web.UploadValues(url + "token",
                    new System.Collections.Specialized.NameValueCollection { { "username", "farmacia" }, { "password", "clave-de-la-farmacia" } })))["accessToken"].ToString();
            // Any earlier token for 901 is removed so that the one inserted is the only one.
            BaseDatos.Ejecutar(Db, "DELETE FROM gob.tbl_TokenConvenioExterno WHERE tce_id_convenio = 901");
            BaseDatos.Ejecutar(Db, "INSERT INTO gob.tbl_TokenConvenioExterno (tce_id_convenio, tce_token, tce_tipo_token) VALUES (901, @p0, 'Bearer')", token);
            try
            {
                ConvenioExterno convenio = new ConvenioExterno("LOCAL", null, "001", 901);
                convenio.urlServicio = url;

                RespuestaConvenio contrato = convenio.obtenerInformacion1("C", Cedula);
                // The reply is checked for null first, so a null reply fails here instead of
                // throwing on Estado.
                Assert.NotNull(contrato);
                Assert.Equal("OK", contrato.Estado);
            }
            finally
            {
                // The token row is removed even if the contract call fails, so the other facts for
                // 901 run without a stored token.
                BaseDatos.Ejecutar(Db, "DELETE FROM gob.tbl_TokenConvenioExterno WHERE tce_id_convenio = 901");
            }
        }

        [Fact]
        public void Aseguradora_PorElServicioWebConfirmaYAnulaElCredito()
        {
            ConvenioExterno convenio = new ConvenioExterno("LOCAL", null, "001", 901);
            convenio.urlServicio = new FacturacionPV("LOCAL", null).BuscarRecetaElectronica("901").Rows[0]["cre_url_wservices"].ToString();

            // The web-service path answers ERROR for an identity one digit off the accepted one.
            Assert.Equal("ERROR", convenio.obtenerInformacion("C", "1710034066").Estado);
            Dato plan = convenio.obtenerInformacion("C", Cedula).Datos[0];
            // This variant also takes the plan code.
            RespuestaCredito cobertura = convenio.VerificarVenta(Productos(), Diagnosticos(), 901, plan.Codigo, plan.Titular.Numero, plan.CodigoPlan);
            // ConfirmarVenta returns JSON text, which is read into RespuestaCreditoID; its
            // autorizacion is the text 1.
            RespuestaCreditoID credito = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaCreditoID>(convenio.ConfirmarVenta(Credito(cobertura.Datos.CodigoCobertura)));
            Assert.Equal("1", credito.Datos.autorizacion);
            // The credit id arrives as text and is parsed to int for the annulment.
            string anulacion = convenio.AnularVenta(new Anulacion { NumeroConvenio = 901, IdCredito = int.Parse(credito.Datos.IdCredito), Observacion = "Devolución" });
            Assert.True(Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaAnulacion>(anulacion).Datos.Anulado);
        }
    
        /// <summary>Office T15, and the medicine 150 prescribed in the given quantity at 3.25.</summary>
        static DataTable RecetaDeLaFarmacia15(string cantidad)
        {
            // Office T15 of company 002, branch 003, is recreated so that it exists and is active.
            BaseDatos.Ejecutar(Db, "DELETE FROM Oficina WHERE Oficina = 'T15'");
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado) VALUES ('002', '003', 'T15', 'Farmacia 15', 'A')");
            DataTable productos = new DataTable();
            foreach (string columna in new[] { "id_medicamento", "codigo_externo", "cantidad", "precio" })
                productos.Columns.Add(columna);
            // One medicine with external code 150 costs 3.25 each, so with quantity 2 the
            // dispensed total is 6.50.
            productos.Rows.Add("1", "150", cantidad, "3.25");
            return productos;
        }

        [Fact]
        public void Dispensacion_AutorizaYDispensaLaRecetaUnaVezYGuardaElIntercambio()
        {
            string receta = Unico("MSP");
            DataTable productos = RecetaDeLaFarmacia15("2");
            FacturacionPV facturaPV = new FacturacionPV("LOCAL", null);

            // Validation answers with a table whose first row has tipo AUTORIZACION and the
            // numeric authorization code in mensaje.
            DataRow autorizacion = facturaPV.validarRecetaDispensacion(902, receta, 15, productos, "T15").Rows[0];
            Assert.Equal("AUTORIZACION", autorizacion["tipo"]);
            int codigo = int.Parse(autorizacion["mensaje"].ToString());
            Assert.Equal("OK", facturaPV.dispensarReceta(902, receta, codigo, 15, "ORD-15", "0912345678", "Cajero", "", 1, Cedula, "Paciente", 6.50m, "T15").Rows[0]["tipo"]);
            // Dispensing the same prescription again answers ERROR.
            Assert.Equal("ERROR", facturaPV.dispensarReceta(902, receta, codigo, 15, "ORD-15", "0912345678", "Cajero", "", 1, Cedula, "Paciente", 6.50m, "T15").Rows[0]["tipo"]);

            DataTable logs = BaseDatos.Consultar(Db, "SELECT rlg_accion, rlg_json_recibido FROM gob.tbl_RegistroLogs WHERE rlg_num_receta = @p0 ORDER BY rlg_id_log", receta);
            // Three log rows come back in order: the validation and both dispense attempts, the
            // refused one included.
            Assert.Equal(new[] { "VALIDAR", "DISPENSAR", "DISPENSAR" }, logs.Rows.Cast<DataRow>().Select(f => f["rlg_accion"].ToString()));
            // The JSON received at validation contains the authorization code that was used.
            Assert.Contains(codigo.ToString(), logs.Rows[0]["rlg_json_recibido"].ToString());
        }

        [Fact]
        public void Dispensacion_EnviaLaFechaDeLaDispensacionEnIso()
        {
            // The dispensing sent to the MSP (kept in gob.tbl_RegistroLogs) carries its date as yyyy-MM-ddTHH:mm:ss.000Z.
            string receta = Unico("MSP");
            // Quantity 1 at 3.25 gives the 3.25 total dispensed below.
            DataTable productos = RecetaDeLaFarmacia15("1");
            FacturacionPV facturaPV = new FacturacionPV("LOCAL", null);
            int codigo = int.Parse(facturaPV.validarRecetaDispensacion(902, receta, 15, productos, "T15").Rows[0]["mensaje"].ToString());

            Assert.Equal("OK", facturaPV.dispensarReceta(902, receta, codigo, 15, "ORD-16", "0912345678", "Cajero", "", 1, Cedula, "Paciente", 3.25m, "T15").Rows[0]["tipo"]);

            string enviado = BaseDatos.Consultar(Db, "SELECT rlg_json_enviado FROM gob.tbl_RegistroLogs WHERE rlg_num_receta = @p0 AND rlg_accion = 'DISPENSAR'", receta).Rows[0][0].ToString();
            // The pattern requires milliseconds of .000 and a trailing Z.
            Assert.Matches("\"fecha_dispensacion\":\"\\d{4}-\\d{2}-\\d{2}T\\d{2}:\\d{2}:\\d{2}\\.000Z\"", enviado);
        }

        static DataTable Informacion(string documento)
        {
            DataTable t = new DataTable("dt_informacion");
            foreach (string columna in new[] { "documento", "caja", "usuario", "oficina", "ruc" })
                t.Columns.Add(columna);
            // One row names the document, till, user, office and taxpayer number of the request.
            t.Rows.Add(documento, "001", "cajero", "001", "1790012345001");
            return t;
        }

        [Fact]
        public void MiSueldo_ValidaAlClienteConLaSesionDeLaFarmacia()
        {
            AppMiSueldo miSueldo = new AppMiSueldo();
            // Login runs first and leaves exactly one header row for the session.
            miSueldo.login();
            Assert.Equal(1, miSueldo.dt_headers.Rows.Count);

            List<object> cliente = miSueldo.validarCliente(Informacion(Cedula));
            // validarCliente answers with a list that holds the status text first and the parsed
            // reply second.
            Assert.Equal("OK", cliente[0]);
            Assert.True(((RespuestaValidar)cliente[1]).codigoInstitucionAut >= 100);
            // For a refused customer the first element starts with Respuesta Servicio| instead of
            // OK.
            Assert.StartsWith("Respuesta Servicio|", miSueldo.validarCliente(Informacion("1710034066"))[0].ToString());
        }

        [Fact]
        public void Belmetra_LaRecetaSeVendeUnaVezYQuedaEnLasDelCliente()
        {
            string codigo = Unico("BR");
            RecetasElectronicas recetas = new RecetasElectronicas();
            DataTable cabecera = new DataTable(), detalles = new DataTable();
            // The columns are typed object so that dates and decimals go in unconverted; 3.64 is
            // 3.25 plus 0.39 of tax.
            foreach (string columna in new[] { "serieReceta", "fechaFactura", "serieFactura", "totalIva", "totalVenta", "numeroCliente", "nombreCliente", "fechaConsulta" })
                cabecera.Columns.Add(columna, typeof(object));
            cabecera.Rows.Add(codigo, DateTime.Today, "001-001-000000150", 0.39m, 3.64m, Cedula, "Paciente", DateTime.Today);
            foreach (string columna in new[] { "nombre_producto", "cantidad", "precio_unitario" })
                detalles.Columns.Add(columna, typeof(object));
            detalles.Rows.Add("Amoxicilina 500 mg", 1, 3.25m);

            // Before the sale the prescription is VIGENTE.
            Assert.Equal("VIGENTE", ((Receta)recetas.obtenerReceta(codigo)[1]).data.estado);
            // Maps the header and detail tables into the request sent to the service.
            EnvioVenta venta = recetas.convertirReceta(cabecera, detalles);
            Assert.Equal("OK", recetas.procesarReceta(venta)[0]);
            // The same sale sent again is refused.
            Assert.Equal("ERROR", recetas.procesarReceta(venta)[0]);
            // A new client instance reads DESPACHADA, so the state comes from the service and not
            // from the first instance.
            Assert.Equal("DESPACHADA", ((Receta)new RecetasElectronicas().obtenerReceta(codigo)[1]).data.estado);
            Assert.Contains(((RecetaCliente)new RecetasElectronicas().obtenerRecetasCliente(Cedula)[1]).data, d => d.prescriptionId == codigo);
            List<object> pdf = new RecetasElectronicas().obtenerRecetaPDF(codigo);
            Assert.Equal("OK", pdf[0]);
            // The second element is text that must start with the dash-separated prefix given.
            Assert.StartsWith("25-50-44-46", pdf[1].ToString());
        }

        [Fact]
        public void Belmetra_LaVentaAUnClienteConApostrofoSeConfirma()
        {
            // The request is built directly, with a client name that holds an apostrophe and an
            // empty JSON detail.
            EnvioVenta venta = new EnvioVenta { idPrescripcion = Unico("BA"), invoiceDate = DateTime.Today, invoiceSerie = "001-001-000000151", invoiceIva = 0.39m,
                invoiceTotal = 3.64m, invoiceRuc = "1790012345001", invoiceClient = "María D'Alessandro", prescriptionDetail = "{}", requestDate = DateTime.Today };

            List<object> respuesta = new RecetasElectronicas().procesarReceta(venta);
            Assert.Equal("OK", respuesta[0]);
            // The name comes back unchanged.
            Assert.Equal("María D'Alessandro", ((RespuestaEnvio)respuesta[1]).data.invoiceClient);
        }

        [Fact]
        public void CanalDigital_AnulaUnPedidoYConfirmaLaFacturaDeOtro()
        {
            // Base path of the channel, to which the calls add anular and facturar.
            const string Canal = "http://127.0.0.1:8070/canaldigital/pedidos/";
            string pedido = Unico("WEB");
            DataTable maestro = new DataTable(), detalle = new DataTable();
            foreach (string columna in new[] { "fecha_factura", "serie_factura", "total", "iva", "tarifa12" })
                maestro.Columns.Add(columna, typeof(object));
            // The total 7.28 is base 6.50 plus tax 0.78, and the detail's 2 units at 3.25 make the
            // 6.50.
            maestro.Rows.Add(DateTime.Now, "001-001-000000151", 7.28m, 0.78m, 6.50m);
            foreach (string columna in new[] { "codigo_producto", "Descripcion", "cantidadEntero", "cantidadFraccion", "pcadena", "total", "valor_iva", "base12" })
                detalle.Columns.Add(columna, typeof(object));
            detalle.Rows.Add("P150", "Amoxicilina 500 mg", 2, 0, 3.25m, 7.28m, 0.78m, 6.50m);
            CanalDigital canal = new CanalDigital();

            // The annulment uses the order code with an A appended, so it never touches the order
            // invoiced next; the reply echoes the code and the reason.
            Assert.Equal("Pedido " + pedido + "A anulado: Cliente desiste", canal.anulacionPedido(pedido + "A", 2, "Cliente desiste", "2026-01-05", Canal + "anular", "001", pedido + "A", "127.0.0.1:8081", pedido + "A", ""));
            Assert.Equal("OK", canal.ConfirmarFacturaPedido(pedido, maestro, detalle, Canal + "facturar", "001", "003", "127.0.0.1:8081", Cedula, "Paciente", pedido));

            string respuesta = BaseDatos.Consultar(Db, "SELECT scp_respuesta FROM log.tbl_SeguimientoConfirmarPedido WHERE scp_codigo_pedido = @p0", pedido).Rows[0][0].ToString();
            // The service's reply, kept in the tracking table, names the series, one line and the
            // total 7.28.
            Assert.Contains("facturado con 001-001-000000151: 1 líneas por 7.28", respuesta);
        }

        [Fact]
        public void CanalDigital_LaFacturaDeLaTardeSeConfirmaConSuHora()
        {
            // An invoice of 14:05 is confirmed with the hour 14:05:00, as the sent JSON kept in the tracking table shows.
            string pedido = Unico("WEB");
            DataTable maestro = new DataTable(), detalle = new DataTable();
            foreach (string columna in new[] { "fecha_factura", "serie_factura", "total", "iva", "tarifa12" })
                maestro.Columns.Add(columna, typeof(object));
            // The invoice time is 14:05 today, and 3.64 is 3.25 plus 0.39 of tax.
            maestro.Rows.Add(DateTime.Today.AddHours(14).AddMinutes(5), "001-001-000000152", 3.64m, 0.39m, 3.25m);
            foreach (string columna in new[] { "codigo_producto", "Descripcion", "cantidadEntero", "cantidadFraccion", "pcadena", "total", "valor_iva", "base12" })
                detalle.Columns.Add(columna, typeof(object));
            detalle.Rows.Add("P150", "Amoxicilina 500 mg", 1, 0, 3.25m, 3.64m, 0.39m, 3.25m);

            Assert.Equal("OK", new CanalDigital().ConfirmarFacturaPedido(pedido, maestro, detalle, "http://127.0.0.1:8070/canaldigital/pedidos/facturar", "001", "003", "127.0.0.1:8081", Cedula, "Paciente", pedido));

            string enviado = BaseDatos.Consultar(Db, "SELECT scp_json FROM log.tbl_SeguimientoConfirmarPedido WHERE scp_codigo_pedido = @p0", pedido).Rows[0][0].ToString();
            // The sent JSON carries the time on the 24-hour clock with seconds.
            Assert.Contains("\"horaFactura\": \"14:05:00\"", enviado);
        }

        [Fact]
        public void Salud_LaAseguradoraAutorizaASuClienteEnLaFormaDePagoYNoAQuienNoLoEs()
        {
            // The insurer 1791257049001 (credit of 500.00) pays its affiliates' sales on account (agreement 903, CTA), once its
            // health service knows the affiliate: 1703456788 is a cédula, 1790099999 none.
            const string aseguradora = "1791257049001";
            // Only the constructor is needed, since it seeds the screen's data, and the instance
            // is dropped.
            new FormasPagoTests();  // the payment screen's articles and card issuers, as its tests put them
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_clientes_cupos_totales WHERE id_cliente = 9811");
            // The insurer's credit is 500, with nothing used, overdrawn or used by related
            // customers.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clientes_cupos_totales (id_cliente, monto_autorizado, monto_utilizado, monto_sobregiro, monto_utilizado_relacionado) VALUES (9811, 500, 0, 0, 0)");
            BaseDatos.FilaEn(Db, "tbl_clientes", "numero_idcliente", aseguradora, "id_cliente, compania, tipo_idcliente, nombre_razon, estatus, tipo_idgrupo, numeroid_grupo, contribuyente_especial, cupo_credito, saldo_actual, estado_cartera, plazo_credito, extension_dias_cartera",
                9811, "002", "R", "SALUD S.A.", 0, "", "", "N", 500m, 0m, "PENDIENTE", 30, 0);
            // Both affiliates belong to the insurer's group through tipo_idgrupo R and
            // numeroid_grupo, so only the health service's answer tells them apart.
            foreach (string afiliado in new[] { "1703456788", "1790099999" })
                BaseDatos.FilaEn(Db, "tbl_clientes", "numero_idcliente", afiliado, "compania, tipo_idcliente, nombre_razon, estatus, tipo_idgrupo, numeroid_grupo, contribuyente_especial",
                    "002", "C", "AFILIADO SALUD " + afiliado, 0, "R", aseguradora, "N");
            // Agreement 903 of the insurer pays through payment method 6, is active with no end
            // date and has a maximum invoice of 1000.
            BaseDatos.FilaEn(Db, "CONVENIO_FAC", "ID_CONVENIO", 903, "NOMBRE_CONVENIO, ID_INSTITUCION, tipoConvenio, tipo, TIPO_FACTURACION, FORMA_PAGO, estado, ES_INDEFINIDO, "
                + "NOMBRE_RECARGO_ADICIONAL, DESCUENTO_TARJETA, PORC_VALIDA_PLAZO, CUBRE_IVA, TODAS_FORMAPAGO, TODAS_MF, TODAS_OFICINA, TODAS_PROMO, PORC_COMISION, "
                + "ID_LISTAPRECIO, DEDUCIBLE, COPAGO, MONTO_RECARGO_ADICIONAL, MONTO_MAX_FACTURA, MONTO_MIN_FACTURA, INCREMENTO_ADICIONAL, DESCUENTO_ADICIONAL, NO_COPIAS, LEYENDA",
                "SALUD FP", aseguradora, "CONVENIOS", "FORMA PAGO", "INSTITUCION", 6, "A", "S", "", "N", "N", "S", "S", "S", "N", "S", 0,
                "PRI", 0m, 0m, 0m, 1000m, 0m, 0m, 0m, 1, "");
            BaseDatos.FilaEn(Db, "CONVENIO_OFICINA", "ID_CONVENIO", 903, "OFICINA, ESTADO", "001", "ACTIVO");
            // Payment method 6 is offered under the abbreviation CTA.
            BaseDatos.FilaEn(Db, "CONVENIO_FORMAPAGO", "ID_CONVENIO", 903, "FORMA_PAGO, abreviatura", 6, "CTA");

            using (Ventana<frmFormasPago> p = PagoSalud("1703456788"))
            {
                // bancerrar true means the form accepted the payment; if it is false, the window's
                // messages are shown.
                Assert.True(p.Form.bancerrar, string.Join(" | ", p.Mensajes));
                // Takes the affiliate's newest generated authorization, by descending id_salud.
                DataTable registro = BaseDatos.Consultar(Db, "SELECT Autorizacion FROM PV_AUTORIZACION_SALUD WHERE numero_idcliente = '1703456788' AND estado = 'GENERADO' ORDER BY id_salud DESC");
                Assert.StartsWith("SA", registro.Rows[0][0].ToString());
                // The agreement authorization joins the code, the affiliate's name and the
                // affiliate's id with pipes.
                Assert.Equal(registro.Rows[0][0] + "|AFILIADO SALUD 1703456788|1703456788", p.Form.autorizacionconv);
            }
            using (Ventana<frmFormasPago> p = PagoSalud("1790099999"))
            {
                Assert.False(p.Form.bancerrar);
                // The refusal is shown as a message and the form stays open.
                Assert.Contains("Error: La persona NO es cliente de Salud SA. - Intente con el convenio Salud Cero Tramites...", p.Mensajes);
            }
        }

        /// <summary>The payment screen of the affiliate's sale, paid on the insurer's account and accepted.</summary>
        static Ventana<frmFormasPago> PagoSalud(string afiliado)
        {
            // Opens the payment form for the affiliate with FP02 and 1, and the caller's using
            // block disposes it.
            Ventana<frmFormasPago> p = new Ventana<frmFormasPago>("FormasPago", afiliado, "FP02", "1");
            // The keystroke path is F7, then agreement 903, authorization SAL-1 with zero
            // deductible and copay, then F9 and F5, and it ends in acceptance or in the refusal
            // message.
            p.Tecla(Keys.F7);
            p.Control<ComboBox>("cboConvenios").SelectedValue = 903;
            p.Escribir("txtAutConvenio", "SAL-1");
            p.Escribir("txtDeducible", "0");
            p.Escribir("txtCopago", "0");
            p.Tecla(Keys.F9);
            p.Tecla(Keys.F5);
            return p;
        }
    }
}

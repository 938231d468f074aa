/*
 * Forwards point-of-sale operations to the ws_pventa SOAP service: electronic invoice and customer
 * updates, health-authorization and sales schemas, card-based frequent-medication sales and
 * returns, electronic prescriptions, agreement diagnoses, cheque authorization, top-ups,
 * promotions, supplier commission payments and cash-register queries. Each method builds a new
 * ws_pventaSoapClient, passes its arguments through unchanged and returns the service result, so
 * calls share no client state. The only logic here is routing. Cash-register methods point the
 * client at the pharmacy host when UbicacionSistema is not "FARMACIA". Cheque authorization points
 * it at another host when SD_esPedido is set, and ActualizarClientesMatriz runs in-process when
 * UbicacionLogicaNegocio is "LOCAL".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LogicaNegociosPV.Proxy.ws_pventa;
using LogicaNegocios_PV;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        #region FACTURACION_ELECTRONICA

        /// <summary>
        /// Sends the XML string to the service as is; nothing is parsed or checked here, and the
        /// returned string is whatever the service produces.
        /// </summary>
        public string actualizarDetalleAutorizacion(string xml)
        {
            // The fully qualified name is the same client type used unqualified elsewhere, since
            // its namespace is imported; the default constructor uses the client's default
            // endpoint configuration.
            return new ws_pventa.ws_pventaSoapClient().actualizarDetalleAutorizacion(xml);
        }

        #endregion

        /// <summary>
        /// Pass-through: the service decides from the XML whether the customer is inserted or
        /// updated, and the method returns its answer string unchanged.
        /// </summary>
        public string insertaActualizarCliente(string xml)
        {
            return new ws_pventaSoapClient().insertaActualizarCliente(xml);
        }

        #region SOLICITUD_AUTORIZACION_SALUD

        /// <summary>
        /// Returns an empty DataTable that carries the column layout of the health-authorization
        /// table, so callers can build rows whose columns match before sending them.
        /// </summary>
        public DataTable getSchemaAutorizacionSalud()
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            // "top 0" makes the query return columns but no rows, and the second argument names
            // the resulting table, so the schema can be merged or matched by name.
            return obj.EjecutarConsultaNombreTabla("SELECT top 0 * FROM dbo.PV_AUTORIZACION_SALUD WITH(NOLOCK)", "PV_AUTORIZACION_SALUD");
        }

        #endregion

        #region NOVARTIS

        /// <summary>
        /// xmlenvio and xmlretorno are passed by ref, so after the call they hold whatever the
        /// service wrote back, presumably the request and response XML exchanged for the card
        /// lookup.
        /// </summary>
        public DataSet getDSNovartis_Tarjeta(string tracktarjeta, string userId, string caja, string codFarmaciaNovartis, ref string xmlenvio, ref string xmlretorno)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.getDSNovartis_Tarjeta(tracktarjeta, userId, caja, codFarmaciaNovartis, ref xmlenvio, ref xmlretorno);
        }

        /// <summary>
        /// msg is passed by ref and carries the service's message back to the caller; dsPromo and
        /// dtArticulos are serialized and sent whole, so changes the service makes to them do not
        /// reach the caller's copies.
        /// </summary>
        public DataSet getDSVenta_Novartis(ref string msg, string UserId, string PuntoVenta, string autorizacionSRI, string numeroFactura, string SerieFactura, DataSet dsPromo, DataTable dtArticulos, string tipoMF, int secuencial)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.getDSVenta_Novartis(ref msg, UserId, PuntoVenta, autorizacionSRI, numeroFactura, SerieFactura, dsPromo, dtArticulos, tipoMF, secuencial);
        }

        /// <summary>
        /// Needs both the original invoice series and number and the return's series and number,
        /// plus the card dataset and the sales dataset; msg returns by ref as in the sale method.
        /// </summary>
        public string Devolucion_MedicacionFrecuente_Novartis(ref string msg, string UserId, string PuntoVenta,string numeroFactura,string SerieFactura, string numeroDevolucion, string SerieDevolucion, DataSet dsNovartis, DataSet dsVentas)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.Devolucion_MedicacionFrecuente_Novartis(ref msg, UserId, PuntoVenta, numeroFactura, SerieFactura, numeroDevolucion, SerieDevolucion, dsNovartis, dsVentas);
        }

        /// <summary>
        /// Sends a sale dataset to the service; callers can fill it using the table layout from
        /// getSchemaVentasNovartis so the columns match.
        /// </summary>
        public string GrabarVenta_MFNovartis(DataSet dsVenta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.GrabarVenta_MFNovartis(dsVenta);
        }

        /// <summary>
        /// Same zero-row schema technique as the health-authorization schema, here for the card
        /// sales table.
        /// </summary>
        public DataTable getSchemaVentasNovartis()
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            // NOLOCK means the schema read does not wait on locks held by writers; with zero rows
            // requested only the column metadata matters.
            return obj.EjecutarConsultaNombreTabla("SELECT top 0 * FROM dbo.PV_VENTAS_NOVARTIS WITH(NOLOCK)", "PV_VENTAS_NOVARTIS");
        }

        #endregion
                
        #region RECEO_ELECTRONICA

        /// <summary>
        /// TablasRecetas, EstadoWebServiceReceta and ConsultaProductosReceta all take the same key
        /// (numReceta, rucReceta, clave, TReceta), so one prescription can be looked up, checked
        /// and listed with the same four values.
        /// </summary>
        public DataSet TablasRecetas(int numReceta, string rucReceta, string clave, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.TablasRecetas(numReceta, rucReceta, clave, TReceta);
        }
        /// <summary>
        /// Returns the service's status string for the prescription as is; interpreting it is left
        /// to the caller.
        /// </summary>
        public string EstadoWebServiceReceta(int numReceta, string rucReceta, string clave, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.EstadoWebServiceReceta(numReceta, rucReceta, clave, TReceta);
        }

        /// <summary>
        /// Returns the prescription's products as a string rather than a DataSet, unlike
        /// TablasRecetas.
        /// </summary>
        public string ConsultaProductosReceta(int numReceta, string rucReceta, string clave, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.ConsultaProductosReceta(numReceta, rucReceta, clave, TReceta);
        }
        
        /// <summary>
        /// Confirms one product line of a prescription; every argument goes through by position, so
        /// the order here must match the service signature exactly or values land in the wrong
        /// fields without error when types coincide (several adjacent doubles and ints).
        /// </summary>
        public string ConfirmarDetalleReceta(int EMEDIC_Receta,
          string EMEDIC_Convenio,
          string EMEDIC_Contrasenia,
          string EMEDIC_NombreOficina,
          string EMEDIC_NombreSucursal,
          string EMEDIC_NumeroFactura,
          string EMEDIC_FechaFactura,
          int EMEDIC_Principio,
          double EMEDIC_Valor,
          int EMEDIC_Cantidad,
          double EMEDIC_TotalFactura,
          double EMEDIC_ValorCopago, string codigo_producto, int cantidadProducto, double valorproducto, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            // Argument order mirrors the parameter list one to one; keep both in step if either
            // changes.
            return ws.ConfirmarDetalleReceta(EMEDIC_Receta,
            EMEDIC_Convenio,
            EMEDIC_Contrasenia,
            EMEDIC_NombreOficina,
            EMEDIC_NombreSucursal,
            EMEDIC_NumeroFactura,
            EMEDIC_FechaFactura,
             EMEDIC_Principio,
             EMEDIC_Valor,
             EMEDIC_Cantidad,
            EMEDIC_TotalFactura,
            EMEDIC_ValorCopago, codigo_producto, cantidadProducto, valorproducto, TReceta);
        }

        /// <summary>
        /// Header-level counterpart of ConfirmarDetalleReceta: carries invoice totals and total
        /// copay instead of per-product values.
        /// </summary>
        public string ConfirmarCabeceraReceta(int EMEDIC_Receta,
          string EMEDIC_Convenio,
          string EMEDIC_Contrasenia,
          string EMEDIC_NombreOficina,
          string EMEDIC_NombreSucursal,
          string EMEDIC_NumeroFactura,
          string EMEDIC_FechaFactura,
          double EMEDIC_TotalFactura,
          double EMEDIC_TotalCopago, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            // Positional pass-through; EMEDIC_TotalFactura and EMEDIC_TotalCopago are both
            // doubles, so swapping them would still compile.
            return ws.ConfirmarCabeceraReceta(EMEDIC_Receta,
            EMEDIC_Convenio,
            EMEDIC_Contrasenia,
            EMEDIC_NombreOficina,
            EMEDIC_NombreSucursal,
            EMEDIC_NumeroFactura,
            EMEDIC_FechaFactura,
            EMEDIC_TotalFactura,
            EMEDIC_TotalCopago, TReceta);


        }

        /// <summary>
        /// Has exactly the same parameters as ConfirmarDetalleReceta, so a caller can resend the
        /// values it confirmed to reverse the same product line.
        /// </summary>
        public string ReversarDetalleReceta(int EMEDIC_Receta,
          string EMEDIC_Convenio,
          string EMEDIC_Contrasenia,
          string EMEDIC_NombreOficina,
          string EMEDIC_NombreSucursal,
          string EMEDIC_NumeroFactura,
          string EMEDIC_FechaFactura,
          int EMEDIC_Principio,
          double EMEDIC_Valor,
          int EMEDIC_Cantidad,
          double EMEDIC_TotalFactura,
          double EMEDIC_ValorCopago, string codigo_producto, int cantidadProducto, double valorproducto, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            // Positional pass-through of the same sixteen values in the same order as the confirm
            // call.
            return ws.ReversarDetalleReceta(EMEDIC_Receta,
           EMEDIC_Convenio,
           EMEDIC_Contrasenia,
           EMEDIC_NombreOficina,
           EMEDIC_NombreSucursal,
           EMEDIC_NumeroFactura,
           EMEDIC_FechaFactura,
            EMEDIC_Principio,
            EMEDIC_Valor,
            EMEDIC_Cantidad,
           EMEDIC_TotalFactura,
           EMEDIC_ValorCopago, codigo_producto, cantidadProducto, valorproducto, TReceta);
        }

        /// <summary>
        /// Reverses a prescription header with the same parameters as ConfirmarCabeceraReceta.
        /// </summary>
        public string ReversarCabeceraReceta(int EMEDIC_Receta,
          string EMEDIC_Convenio,
          string EMEDIC_Contrasenia,
          string EMEDIC_NombreOficina,
          string EMEDIC_NombreSucursal,
          string EMEDIC_NumeroFactura,
          string EMEDIC_FechaFactura,
          double EMEDIC_TotalFactura,
          double EMEDIC_TotalCopago, int TReceta)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            // Positional pass-through; the two doubles and the trailing TReceta must stay in this
            // order.
            return ws.ReversarCabeceraReceta(EMEDIC_Receta,
            EMEDIC_Convenio,
            EMEDIC_Contrasenia,
            EMEDIC_NombreOficina,
            EMEDIC_NombreSucursal,
            EMEDIC_NumeroFactura,
            EMEDIC_FechaFactura,
            EMEDIC_TotalFactura,
            EMEDIC_TotalCopago, TReceta);


        }

        /// <summary>
        /// Loads the active prescription-key parameters, returning a table named after the source
        /// table.
        /// </summary>
        public DataTable ObtenerPAR_RecetaElectronica()
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            // Filters on the literal values 'Activo' and 'RECETA'; rows with any other state or
            // type are excluded, and if none match the table comes back empty.
            string queries = "select * from dbo.PV_PAR_ClaveRecetaElectronica with(nolock) where cre_estado='Activo' and cre_tipo='RECETA'";
            return obj.EjecutarConsultaNombreTabla(queries, "PV_PAR_ClaveRecetaElectronica");

        }

        

        /// <summary>
        /// Reads the whole diagnosis catalog with no filter.
        /// </summary>
        public DataTable ObtenerDiagnosticos()
        {
            string queries = @"select * from [par].[tbl_Diagnostico] with (nolock);";

            // Unlike its neighbours, this goes through the class's own EjecutarConsulta instead of
            // calling a client directly, so whatever routing EjecutarConsulta applies governs
            // where the query runs.
            return EjecutarConsulta(queries);
        }
        
        #endregion

        #region CONVENIO_EXTERNO
        /// <summary>
        /// Looks up diagnoses for an agreement by id, code, name, state and group, passed straight
        /// to the service.
        /// </summary>
        public DataTable ObtenerPAR_DiagnosticosConvenios(Int64 idConvenio, string diag_codigo,
                                                          string diag_nombre_diagnostico, string diag_estado, string diag_grupo)
        {
            // Both client construction and the service call sit inside the try, so configuration
            // and communication errors alike are caught.
            try
            {

                ws_pventaSoapClient obj = new ws_pventaSoapClient();
                return obj.ObtenerPAR_DiagnosticosConvenios(idConvenio, diag_codigo,
                                                         diag_nombre_diagnostico, diag_estado, diag_grupo);
            }
            catch
            {
                // Any exception becomes null, so callers must check for null and cannot tell a
                // failure apart from a service that returned null.
                return null;
            }
        }
        #endregion

        #region CHEQUE

        /// <summary>
        /// Requests a cheque authorization; the only difference between branches is the endpoint
        /// used, and the arguments are identical in both.
        /// </summary>
        public string AutorizacionCheque(string user, string passwd, string tipocedula, string cedula, int annac, int banco, string numerocuenta, string numerocheque, decimal monto, string codigoestablecimiento, int sexo, string telefono)
        {
            // When SD_esPedido is true the request goes to the host in sd_ipServidorF; otherwise
            // the client keeps its configured default endpoint.
            if (SD_esPedido)
            {

                ws_pventaSoapClient obj = new ws_pventaSoapClient();
                obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");

                return obj.AutorizacionCheque(user, passwd, tipocedula, cedula, annac, banco,
                    numerocuenta, numerocheque, monto, codigoestablecimiento, sexo, telefono);
            }
            else
            {

                // Default-endpoint branch, with no address override.
                ws_pventaSoapClient obj = new ws_pventaSoapClient();

                return obj.AutorizacionCheque(user, passwd, tipocedula, cedula, annac, banco,
                    numerocuenta, numerocheque, monto, codigoestablecimiento, sexo, telefono);
            }

        }

        /// <summary>
        /// Confirms a cheque authorization, sending back the result and code values (resultadoc,
        /// codigoc) together with the cheque data.
        /// </summary>
        public string ConfirmaAutorizacionCheque(string user, string passwd, string cedulac, int bancoc,
         string numerocuentac, string numerochequec, string resultadoc, string codigoc)
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            return obj.ConfirmaAutorizacionCheque(user, passwd, cedulac, bancoc, numerocuentac,
                 numerochequec, resultadoc, codigoc);
        }
        /// <summary>
        /// Cancels an authorization; takes the same fields as the confirm call except the bank
        /// number.
        /// </summary>
        public string AnulaAutorizacionCheque(string user, string passwd, string cedulac, string numerocuentac, string numerochequec,
          string resultadoc, string codigoc)
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            return obj.AnulaAutorizacionCheque(user, passwd, cedulac,
                 numerocuentac, numerochequec, resultadoc, codigoc);
        }
        #endregion

        #region RECARGA
        /// <summary>
        /// Returns the top-up records for the given invoice series as the service's DataTable.
        /// </summary>
        public DataTable TraerDatosRecargas(string serie_factura)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.TraerDatosRecargas(serie_factura);
        }
        /// <summary>
        /// Changes a top-up record's state by its registration number; which state it moves to is
        /// decided by the service.
        /// </summary>
        public string CambiarEstadoRecarga(string numero_registro)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.CambiarEstadoRecarga(numero_registro);
        }
        #endregion

        #region PROMOCIONES
        /// <summary>
        /// Updates head-office customers and addresses from the dataset, either locally or through
        /// the service.
        /// </summary>
        public bool ActualizarClientesMatriz(DataSet dsClientesDirecciones)
        {

            // The comparison is exact and case-sensitive, so only "LOCAL" runs LN_Promociones
            // in-process; any other value, including null, uses the web service operation.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Promociones().ActualizarClientesMatriz(dsClientesDirecciones);
            else
                return new ws_pventaSoapClient().LN_Promociones_ActualizaClientesMatriz(dsClientesDirecciones);

        }
        #endregion

        #region COBRO_COMISIONES_PROVEEDOR

        /// <summary>
        /// Maps to the service operation SolicitudesporCancelar despite the different local name.
        /// </summary>
        public DataTable SolicitudesPendientesPago(String numero_idproveedor) {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.SolicitudesporCancelar(numero_idproveedor);
        }
        /// <summary>
        /// Marks a request as paid with the given observations and returns the service's success
        /// flag.
        /// </summary>
        public bool ActualizarSolicitudPagado(String codigo_solicitud, string observaciones) {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.ActualizarSolicitudPagado(codigo_solicitud, observaciones);
        }

        /// <summary>
        /// Returns the payment offices the service lists for the given office.
        /// </summary>
        public DataTable OficinasPago(string oficina) {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.OficinasPago(oficina);        
        }

        /// <summary>
        /// Pays a settlement request from a specific register; the cashier, warehouse, cost center
        /// and register IP travel with the request for the service to record.
        /// </summary>
        public string PagarSolicitudLiquidacion(string codigo, string sucursal, string oficina, int caja, string cajero, string bodega, string centrocosto, string ipcaja)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.PagarSolicitudLiquidacion(codigo, sucursal, oficina, caja, cajero, bodega, centrocosto, ipcaja);            
        }

        #endregion

        #region Caja

        /// <summary>
        /// Looks up server data for a machine IP and returns the service array as a list.
        /// </summary>
        public List<PV_IPCLIENTES> Cajas_ObtenerDatosServidor(string ipMaquina)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            List<PV_IPCLIENTES> lstResultado = new List<PV_IPCLIENTES>();

            // Every cash-register method repeats this check: outside a "FARMACIA" deployment the
            // client is pointed at IPFarmacia. Equals is an instance call, so a null
            // UbicacionSistema throws NullReferenceException before any request, and the match is
            // case-sensitive.
            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            // The override has to happen before this call, since the client sends to whatever
            // endpoint address it holds when the request is made.
            PV_IPCLIENTES[] result = ws.Cajas_ObtenerDatosServidor(ipMaquina);

            // Copies the array in service order; an empty array yields an empty list, and a null
            // array makes foreach throw.
            foreach (PV_IPCLIENTES item in result) lstResultado.Add(item);
            return lstResultado;

        }

        /// <summary>
        /// Same routing and array-to-list copy as Cajas_ObtenerDatosServidor, for user data.
        /// </summary>
        public List<Usuario> Cajas_ObtenerDatosUsuario(string usuario)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            List<Usuario> lstResultado = new List<Usuario>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            Usuario[] result = ws.Cajas_ObtenerDatosUsuario(usuario);

            foreach (Usuario item in result) lstResultado.Add(item);
            return lstResultado;

        }

        /// <summary>
        /// Returns the registers open for a user at a branch and office in the given state, copied
        /// into a list.
        /// </summary>
        public List<BC_Cajas> Cajas_CajaAbiertaUsuario(string usuario, string sucursal, string oficina, string estadoCaja)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            List<BC_Cajas> lstResultado = new List<BC_Cajas>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            BC_Cajas[] result = ws.Cajas_CajaAbiertaUsuario(usuario, sucursal, oficina, estadoCaja);

            foreach (BC_Cajas item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Returns movement headers for cash advances in the given state and date range.
        /// </summary>
        public List<BC_MovimientosCaja_Cab> Cajas_ObtenerAvancesPendientes(string oficina, string estadoAvance, DateTime fechaInicio, DateTime fechaFin)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            List<BC_MovimientosCaja_Cab> lstResultado = new List<BC_MovimientosCaja_Cab>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            BC_MovimientosCaja_Cab[] result = ws.Cajas_ObtenerAvancesPendientes(oficina, estadoAvance, fechaInicio, fechaFin);

            foreach (BC_MovimientosCaja_Cab item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Lists the users of an office.
        /// </summary>
        public List<Usuario> Cajas_ObtenerUsuarioOficina(string oficina)
        {

            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            List<Usuario> lstResultado = new List<Usuario>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            Usuario[] result = ws.Cajas_ObtenerUsuarioOficina(oficina);

            foreach (Usuario item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Lists all offices; it takes no filter, so the whole set comes back.
        /// </summary>
        public List<Oficina> Cajas_ObtenerOficinas()
        {

            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            List<Oficina> lstResultado = new List<Oficina>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            Oficina[] result = ws.Cajas_ObtenerOficinas();

            foreach (Oficina item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Returns registers in the given state whose dates fall in the range; it has the same
        /// signature as Cajas_CajasAbiertas but calls a different service operation.
        /// </summary>
        public List<BC_Cajas> Cajas_CajasAbiertasFechas(string estadoCaja, string sucursal, string oficina, DateTime fechaApertura, DateTime fechaCierre)
        {

            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            List<BC_Cajas> lstResultado = new List<BC_Cajas>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            BC_Cajas[] result = ws.Cajas_CajasAbiertasFechas(estadoCaja, sucursal, oficina, fechaApertura, fechaCierre);

            foreach (BC_Cajas item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Scalar variant: the decimal comes back directly with no list conversion, after the same
        /// endpoint routing.
        /// </summary>
        public decimal Cajas_ObtenerValorAperturaEfectivo(string estadoCaja, string serieMovimiento, string oficina)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_ObtenerValorAperturaEfectivo(estadoCaja, serieMovimiento, oficina);

        }

        /// <summary>
        /// Same as the cash version but for the cheque opening amount.
        /// </summary>
        public decimal Cajas_ObtenerValorAperturaCheque(string estadoCaja, string serieMovimiento, string oficina)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_ObtenerValorAperturaCheque(estadoCaja, serieMovimiento, oficina);
        }

        /// <summary>
        /// Opening amount with no payment-type split; same three inputs as the cash and cheque
        /// variants.
        /// </summary>
        public decimal Cajas_ObtenerValorApertura(string estadoCaja, string serieMovimiento, string oficina)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_ObtenerValorApertura(estadoCaja, serieMovimiento, oficina);
        }

        /// <summary>
        /// Totals sales for one register period, filtered by movement code, operation type and
        /// payment method.
        /// </summary>
        public decimal Cajas_ObtenerVentasPorTipoTransaccion(DateTime fechaApertura, DateTime fechaCierre, string usuario, string sucursal, string oficina, string codigoMovimiento, string observacioncaja, string tipoOperacion, string formaPago)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_ObtenerVentasPorTipoTransaccion(fechaApertura, fechaCierre, usuario, sucursal, oficina, codigoMovimiento, observacioncaja, tipoOperacion, formaPago);
        }

        /// <summary>
        /// Returns movement headers for the given date range and office, for reporting.
        /// </summary>
        public List<BC_MovimientosCaja_Cab> Cajas_ObtenerMovimientosCajaReporte(DateTime fechaApertura, DateTime fechaCierre, string oficina)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            List<BC_MovimientosCaja_Cab> lstResultado = new List<BC_MovimientosCaja_Cab>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            BC_MovimientosCaja_Cab[] result = ws.Cajas_ObtenerMovimientosCajaReporte(fechaApertura, fechaCierre, oficina);

            foreach (BC_MovimientosCaja_Cab item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Totals sales for closing a register; visualizaResumenV is passed through for the service
        /// to interpret.
        /// </summary>
        public decimal Cajas_ObtenerVentasCierreCaja(DateTime fechaApertura, DateTime fechaCierre, string usuario, string sucursal, string oficina, string formaPago, string visualizaResumenV)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_ObtenerVentasCierreCaja(fechaApertura, fechaCierre, usuario, sucursal, oficina, formaPago, visualizaResumenV);
        }

        /// <summary>
        /// Finds movement headers by office and movement series; the service may return more than
        /// one, hence the list.
        /// </summary>
        public List<BC_MovimientosCaja_Cab> Cajas_ObtenerMovimientoPorSerie(string oficina, string serieMovimiento)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            List<BC_MovimientosCaja_Cab> lstResultado = new List<BC_MovimientosCaja_Cab>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            BC_MovimientosCaja_Cab[] result = ws.Cajas_ObtenerMovimientoPorSerie(oficina, serieMovimiento);

            foreach (BC_MovimientosCaja_Cab item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Saves a register discount and returns the service's Response object unchanged, so
        /// callers inspect it for the outcome.
        /// </summary>
        public Response Cajas_GuardarDescuentoCaja(string serieMovimiento, string descuentoAplicado, string observacionSobrantes, string observacionCaja, bool esDecuentoCaja)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_GuardarDescuentoCaja(serieMovimiento, descuentoAplicado, observacionSobrantes, observacionCaja, esDecuentoCaja);
        }

        /// <summary>
        /// Same inputs and list copy as Cajas_CajasAbiertasFechas but through the
        /// Cajas_CajasAbiertas service operation.
        /// </summary>
        public List<BC_Cajas> Cajas_CajasAbiertas(string estadoCaja, string sucursal, string oficina, DateTime fechaApertura, DateTime fechaCierre)
        {

            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            List<BC_Cajas> lstResultado = new List<BC_Cajas>();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            BC_Cajas[] result = ws.Cajas_CajasAbiertas(estadoCaja, sucursal, oficina, fechaApertura, fechaCierre);

            foreach (BC_Cajas item in result)
            {
                lstResultado.Add(item);
            }

            return lstResultado;
        }

        /// <summary>
        /// Returns the service's check of the office and branch custodian as a boolean, after the
        /// usual routing.
        /// </summary>
        public bool Cajas_ValidarCustodio(string oficina, string sucursal)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();

            if (!this.UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return ws.Cajas_ValidarCustodio(oficina, sucursal);
        }

            #endregion
    }
}

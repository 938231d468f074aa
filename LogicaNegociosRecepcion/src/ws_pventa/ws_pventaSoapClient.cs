/*
 * Gives the rest of the program typed access to the ws_pventa SOAP service. Each public method
 * hands its arguments unchanged to the operation of the same name on the ws_pventaSoap contract,
 * through the channel that ClientBase holds, and returns whatever that operation sends back. No
 * state is kept here beyond that one channel, so every call is a remote round trip, and DataTable
 * and DataSet arguments are serialized into the message rather than shared with the service. The
 * constructors only choose how the endpoint is found: from configuration, by name, or from a
 * binding and address passed in. The channel opens on the first call, and once a call faults it,
 * every later call on the same instance fails, so a new instance is needed.
 */
namespace LogicaNegociosRecepcion.ws_pventa {
    using System.Data;
    
    
    /// <summary>
    /// Implements ws_pventaSoap by delegation: every member calls the same member on base.Channel,
    /// so the interface and this class must keep identical signatures and a change to one needs the
    /// same change to the other. DebuggerStepThrough makes the debugger step over these bodies, so
    /// breakpoints belong in the callers. ClientBase is IDisposable, but Close throws when the
    /// channel is faulted, so code that ends the client after a failed call needs Abort instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ws_pventaSoapClient : System.ServiceModel.ClientBase<ws_pventaSoap>, ws_pventaSoap {
        
        /// <summary>
        /// Loads the one client endpoint for ws_pventaSoap from the application configuration;
        /// construction throws if none, or more than one unnamed match, is configured, so once a
        /// second endpoint exists the named overloads are required.
        /// </summary>
        public ws_pventaSoapClient() {
        }
        
        /// <summary>
        /// Selects the client endpoint element with this name and takes both binding and address
        /// from it; a name that matches no element throws here, before any call is made.
        /// </summary>
        public ws_pventaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Keeps the binding of the named endpoint but replaces its address with remoteAddress,
        /// which must parse as an absolute URI or construction throws; this points one configured
        /// binding at a different server.
        /// </summary>
        public ws_pventaSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, except the address arrives already built, so it can carry
        /// an identity or headers that the caller set on the EndpointAddress.
        /// </summary>
        public ws_pventaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Ignores configuration completely: timeouts, security and message size limits are only
        /// what the given Binding holds, so a binding left at its 65536-byte receive limit can
        /// reject large DataSet replies.
        /// </summary>
        public ws_pventaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Passes compania and oficina in that order and returns the reply table; the first touch
        /// of base.Channel creates the channel and the call opens it, so connection errors surface
        /// at this call, not in the constructor.
        /// </summary>
        public System.Data.DataTable DF_ObtenerDatosMid(string compania, string oficina) {
            return base.Channel.DF_ObtenerDatosMid(compania, oficina);
        }
        
        /// <summary>
        /// The returned DataTable is deserialized from the reply, so it is a new object on each
        /// call and edits made to it stay local until sent back through a save method.
        /// </summary>
        public System.Data.DataTable DF_ObtenerDatosTid(string oficina) {
            return base.Channel.DF_ObtenerDatosTid(oficina);
        }
        
        /// <summary>
        /// All three codes are plain strings matched by position; swapping sucursal and oficina
        /// still compiles but puts each value in the other's message element.
        /// </summary>
        public System.Data.DataTable DF_ObtenerCajasporOficina(string compania, string sucursal, string oficina) {
            return base.Channel.DF_ObtenerCajasporOficina(compania, sucursal, oficina);
        }
        
        /// <summary>
        /// Has no filter argument, so the content of the table is decided by the service alone;
        /// each call is a full round trip, so repeated lookups cost one request each.
        /// </summary>
        public System.Data.DataTable DF_ObtenerRespuestas() {
            return base.Channel.DF_ObtenerRespuestas();
        }
        
        /// <summary>
        /// The DataSet travels with each row's Added, Modified or Deleted state, so calling
        /// AcceptChanges before this call changes what the service receives. A false result is the
        /// service's own answer; transport failures throw instead of returning false.
        /// </summary>
        public bool DF_GrabarCambios(System.Data.DataSet dsMidTid) {
            return base.Channel.DF_GrabarCambios(dsMidTid);
        }
        
        /// <summary>
        /// Sends the log DataSet plus seven strings in the listed order; numFact and the codes are
        /// strings, so any number must already be formatted by the caller, and the returned text is
        /// passed back untouched.
        /// </summary>
        public string LN_LOG_GrabarLOG(System.Data.DataSet dsLogs, string Usuario, string estacionID, string Tipo, string numFact, string OFicina, string Sucursal, string TipoDoc) {
            return base.Channel.LN_LOG_GrabarLOG(dsLogs, Usuario, estacionID, Tipo, numFact, OFicina, Sucursal, TipoDoc);
        }
        
        /// <summary>
        /// The Where text reaches the service exactly as given; this client does not inspect, quote
        /// or escape it, so quoting any values inside it is up to whoever builds the string.
        /// </summary>
        public System.Data.DataTable ObtenerDatosAPLICACION(string Where) {
            return base.Channel.ObtenerDatosAPLICACION(Where);
        }
        
        /// <summary>
        /// Same pattern as ObtenerDatosAPLICACION: one raw filter string out, one DataTable back,
        /// with nothing cached between calls.
        /// </summary>
        public System.Data.DataTable ObtenerDatosMODULOS(string Where) {
            return base.Channel.ObtenerDatosMODULOS(Where);
        }
        
        /// <summary>
        /// The filter string is forwarded verbatim; an empty string and null are different values
        /// in the message, and which one the service accepts is not decided here.
        /// </summary>
        public System.Data.DataTable ObtenerDatosTRANSACCIONES(string Where) {
            return base.Channel.ObtenerDatosTRANSACCIONES(Where);
        }
        
        /// <summary>
        /// Returns a fresh table per call; callers that need the same office data several times
        /// save round trips by keeping the first result.
        /// </summary>
        public System.Data.DataTable ObtenerOFICINAPARAMETRIZACION(string Where) {
            return base.Channel.ObtenerOFICINAPARAMETRIZACION(Where);
        }
        
        /// <summary>
        /// Sends five tables in one message; each DataTable needs a non-empty TableName or
        /// serialization throws before anything is sent. The result is typed object, so the caller
        /// must cast it to whatever the service actually returns.
        /// </summary>
        public object GrabarSeguridad(System.Data.DataTable dtaplicacion, System.Data.DataTable dtusuario, System.Data.DataTable dtmodulos, System.Data.DataTable dttransacciones, System.Data.DataTable dtatribuciones) {
            return base.Channel.GrabarSeguridad(dtaplicacion, dtusuario, dtmodulos, dttransacciones, dtatribuciones);
        }
        
        /// <summary>
        /// fechaTransaccion is a string, so its date format is whatever caller and service agree
        /// on; nothing here converts or validates it.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina) {
            return base.Channel.LN_ACCAJA_ObtenerUsuarios(fechaTransaccion, sucursal, Oficina);
        }
        
        /// <summary>
        /// Two strings forwarded in order; the date keeps whatever text format the caller produced,
        /// with no parsing on this side.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerCierresCaja(string fechaTransaccion, string usuario) {
            return base.Channel.LN_ACCAJA_ObtenerCierresCaja(fechaTransaccion, usuario);
        }
        
        /// <summary>
        /// Id_Log is sent as text even if it holds a number, so leading zeros or spaces reach the
        /// service unchanged.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerAperturaCaja(string Id_Log) {
            return base.Channel.LN_ACCAJA_ObtenerAperturaCaja(Id_Log);
        }
        
        /// <summary>
        /// Six positional strings: the two dates first, then usuario, codTransaccion, sucursal and
        /// oficina; mixing up the order silently queries with swapped values.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina) {
            return base.Channel.LN_ACCAJA_ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina);
        }
        
        /// <summary>
        /// The range bounds fechaDesde and FechaHasta go as given, so whether they are inclusive is
        /// decided by the service, not here.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerAperturaCajas(string fechaDesde, string FechaHasta, string sucursal, string oficina) {
            return base.Channel.LN_ACCAJA_ObtenerAperturaCajas(fechaDesde, FechaHasta, sucursal, oficina);
        }
        
        /// <summary>
        /// id_logs is one string; if several ids are packed into it, the separator must be the one
        /// the service splits on, since this method does no joining.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta) {
            return base.Channel.LN_ACCAJA_ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
        }
        
        /// <summary>
        /// Only an upper date is sent; there is no lower bound argument, so the range start is
        /// chosen on the service side.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerTodosDsctosCaja(string fechaHasta) {
            return base.Channel.LN_ACCAJA_ObtenerTodosDsctosCaja(fechaHasta);
        }
        
        /// <summary>
        /// userID and fechaFactura are forwarded as text; the returned table comes from the reply
        /// and may be empty when the service finds nothing.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerAperturaAnterior(string userID, string fechaFactura) {
            return base.Channel.LN_ACCAJA_ObtenerAperturaAnterior(userID, fechaFactura);
        }
        
        /// <summary>
        /// Takes a single log id as a string and returns the service's table for it, fetched fresh
        /// on every call.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerCierreCajaSiguiente(string Id_Log) {
            return base.Channel.LN_ACCAJA_ObtenerCierreCajaSiguiente(Id_Log);
        }
        
        /// <summary>
        /// SerieFactura is passed unchanged, including any spaces or padding, so trimming has to
        /// happen before the call.
        /// </summary>
        public System.Data.DataTable LN_ACCAJA_ObtenerMovAnular(string SerieFactura) {
            return base.Channel.LN_ACCAJA_ObtenerMovAnular(SerieFactura);
        }
        
        /// <summary>
        /// Parameterless lookup; the whole content of the reply table is chosen by the service.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_TipoID() {
            return base.Channel.ADMRP_RC_TipoID();
        }
        
        /// <summary>
        /// Sends the invoice key as text and returns the detail table from the reply.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarFacturaDet(string factura) {
            return base.Channel.ADMRP_RC_SacarFacturaDet(factura);
        }
        
        /// <summary>
        /// Eight strings, including the date pair fechai and fechaf; every value is positional, so
        /// named arguments at the call site help keep them straight.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarMovimentoKardex(string compania, string sucursal, string oficina, string id_bodega, string movimiento, string fechai, string fechaf, string articulo) {
            return base.Channel.ADMRP_RC_SacarMovimentoKardex(compania, sucursal, oficina, id_bodega, movimiento, fechai, fechaf, articulo);
        }
        
        /// <summary>
        /// One causa code goes out, one table comes back; nothing is cached between calls.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarMotivomov(string causa) {
            return base.Channel.ADMRP_RC_sacarMotivomov(causa);
        }
        
        /// <summary>
        /// compania and articulo are forwarded in that order; the reply table is new on each call.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarArticulosKit(string compania, string articulo) {
            return base.Channel.ADMRP_RC_sacarArticulosKit(compania, articulo);
        }
        
        /// <summary>
        /// Unlike the kit variant, only articulo is sent, with no compania argument.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarArticulosNoKit(string articulo) {
            return base.Channel.ADMRP_RC_sacarArticulosNoKit(articulo);
        }
        
        /// <summary>
        /// articulos is one string; when it carries several codes, their packing format must match
        /// what the service expects, since no list handling happens here.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarArticulos(string compania, string articulos) {
            return base.Channel.ADMRP_RC_sacarArticulos(compania, articulos);
        }
        
        /// <summary>
        /// The long comes from the reply; if the service faults, a FaultException is thrown rather
        /// than a default 0 being returned, so 0 is never a silent error marker from this client.
        /// </summary>
        public long ADMRP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega) {
            return base.Channel.ADMRP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }
        
        /// <summary>
        /// Same as SacarSecuenciaMovInvent plus tipomov; a service-side failure surfaces as an
        /// exception, not as a special number.
        /// </summary>
        public long ADMRP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov) {
            return base.Channel.ADMRP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov);
        }
        
        /// <summary>
        /// cedula is forwarded as text, so formatting such as hyphens or leading zeros is kept
        /// exactly as the caller wrote it.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarCliente(string cedula) {
            return base.Channel.ADMRP_RC_SacarCliente(cedula);
        }
        
        /// <summary>
        /// Sends factura and tipoDocumento in that order and returns the header table from the
        /// reply.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarFacturaCab(string factura, string tipoDocumento) {
            return base.Channel.ADMRP_RC_SacarFacturaCab(factura, tipoDocumento);
        }
        
        /// <summary>
        /// Single invoice key in, table out; paired with SacarDetallecanc, which takes the same
        /// key.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarDesglosecanc(string factura) {
            return base.Channel.ADMRP_RC_SacarDesglosecanc(factura);
        }
        
        /// <summary>
        /// Same key format as SacarDesglosecanc; each call is a separate round trip with no shared
        /// state.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarDetallecanc(string factura) {
            return base.Channel.ADMRP_RC_SacarDetallecanc(factura);
        }
        
        /// <summary>
        /// forma_pago goes unchanged to the service; an empty string is sent as an empty element,
        /// not skipped.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_formaspagos(string forma_pago) {
            return base.Channel.ADMRP_RC_formaspagos(forma_pago);
        }
        
        /// <summary>
        /// Forwards the card code and returns the reply table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_tarjeta(string tarjeta) {
            return base.Channel.ADMRP_RC_tarjeta(tarjeta);
        }
        
        /// <summary>
        /// No arguments, so the result set is decided entirely by the service.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_estados() {
            return base.Channel.ADMRP_RC_estados();
        }
        
        /// <summary>
        /// proveedor and oc are positional strings; the reply table is deserialized fresh each
        /// time.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_BuscarOC(string proveedor, string oc) {
            return base.Channel.ADMRP_RC_BuscarOC(proveedor, oc);
        }
        
        /// <summary>
        /// Parameterless; every call repeats the full request, so callers that reuse the list
        /// should keep the table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_TodosLosTurnos() {
            return base.Channel.ADMRP_RC_TodosLosTurnos();
        }
        
        /// <summary>
        /// Sends clase as given and returns the service's table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_Clases(string clase) {
            return base.Channel.ADMRP_RC_Clases(clase);
        }
        
        /// <summary>
        /// Takes the same clase argument as ADMRP_RC_Clases but calls a different operation.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_Lineas(string clase) {
            return base.Channel.ADMRP_RC_Lineas(clase);
        }
        
        /// <summary>
        /// Only compania is sent; the returned table can be large, which matters when the binding
        /// keeps a low receive limit.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarArticulosB(string compania) {
            return base.Channel.ADMRP_RC_SacarArticulosB(compania);
        }
        
        /// <summary>
        /// Five positional strings ending with articulos; the service receives them exactly as
        /// written.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos) {
            return base.Channel.ADMRP_RC_sacarBodegaProducto(compania, sucursal, oficina, idbodega, articulos);
        }
        
        /// <summary>
        /// Four strings and a bool; kit is serialized as a real boolean, so it is the only argument
        /// here not subject to text formatting.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarArticulos5(string descrip, string codigo, string cla, string lin, bool kit) {
            return base.Channel.ADMRP_RC_SacarArticulos5(descrip, codigo, cla, lin, kit);
        }
        
        /// <summary>
        /// codigo and caja are both strings forwarded unchanged in that order.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos2(string codigo, string caja) {
            return base.Channel.ADMRP_RC_CodigoBarrasArticulos2(codigo, caja);
        }
        
        /// <summary>
        /// Parameterless lookup returning the reply table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_caja() {
            return base.Channel.ADMRP_RC_caja();
        }
        
        /// <summary>
        /// Three filter strings go in order cod_causa, descripcion, abrebviatura; the parameter
        /// names are kept as they stand because they define the message elements.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarcausas3(string cod_causa, string descripcion, string abrebviatura) {
            return base.Channel.ADMRP_RC_sacarcausas3(cod_causa, descripcion, abrebviatura);
        }
        
        /// <summary>
        /// Eight positional strings including two dates, fecha and fechaf, whose format is left to
        /// the caller.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar, string turno, string estado) {
            return base.Channel.ADMRP_RC_Turno(proveedor, documento, codigo, fecha, fechaf, hangar, turno, estado);
        }
        
        /// <summary>
        /// One turno string in, one table out.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_Turno1(string turno) {
            return base.Channel.ADMRP_RC_Turno1(turno);
        }
        
        /// <summary>
        /// ocs is a single string; any list inside it must already be in the service's format.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_TodosLosTurnosT(string ocs) {
            return base.Channel.ADMRP_RC_TodosLosTurnosT(ocs);
        }
        
        /// <summary>
        /// Same arguments as ADMRP_RC_BuscarOC but a distinct operation on the service.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_BuscarOCT(string proveedor, string oc) {
            return base.Channel.ADMRP_RC_BuscarOCT(proveedor, oc);
        }
        
        /// <summary>
        /// Forwards mov and returns the table from the reply.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarcausas(string mov) {
            return base.Channel.ADMRP_RC_sacarcausas(mov);
        }
        
        /// <summary>
        /// caus is sent as given; results come back fresh per call.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarKardexCaus(string caus) {
            return base.Channel.ADMRP_RC_SacarKardexCaus(caus);
        }
        
        /// <summary>
        /// The DataTable needs a non-empty TableName or serialization throws before the request
        /// leaves; its row states travel with it, so AcceptChanges beforehand changes what is sent.
        /// </summary>
        public bool ADMRP_RC_grabar(System.Data.DataTable dtTable) {
            return base.Channel.ADMRP_RC_grabar(dtTable);
        }
        
        /// <summary>
        /// The whole DataSet is serialized into the message; the service works on that copy, so
        /// nothing it changes shows up in obj afterwards.
        /// </summary>
        public bool ADMRP_RC_grabards(System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabards(obj);
        }
        
        /// <summary>
        /// Same rules as ADMRP_RC_grabar: named table, row states preserved, and a bool from the
        /// service while transport errors throw.
        /// </summary>
        public bool ADMRP_RC_grabarOficinas(System.Data.DataTable dtTable) {
            return base.Channel.ADMRP_RC_grabarOficinas(dtTable);
        }
        
        /// <summary>
        /// orden is forwarded as text and the header table is returned.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarOrdenCompraCab(string orden) {
            return base.Channel.ADMRP_RC_sacarOrdenCompraCab(orden);
        }
        
        /// <summary>
        /// Takes the same orden key as the header lookup and returns the detail table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarOrdenCompraDet(string orden) {
            return base.Channel.ADMRP_RC_sacarOrdenCompraDet(orden);
        }
        
        /// <summary>
        /// codigobarra is sent unchanged, so scanner output with trailing characters must be
        /// trimmed before the call.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos(string codigobarra) {
            return base.Channel.ADMRP_RC_CodigoBarrasArticulos(codigobarra);
        }
        
        /// <summary>
        /// The int comes from the reply; there is no local counter, so two callers asking at once
        /// both depend on the service for distinct values.
        /// </summary>
        public int ADMRP_RC_SacarUltimoidRecibirCabecera() {
            return base.Channel.ADMRP_RC_SacarUltimoidRecibirCabecera();
        }
        
        /// <summary>
        /// id is text even when numeric; the reply table is new on every call.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarRecibirDetalle(string id) {
            return base.Channel.ADMRP_RC_SacarRecibirDetalle(id);
        }
        
        /// <summary>
        /// Same id format as SacarRecibirDetalle.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarRecibirCabecera(string id) {
            return base.Channel.ADMRP_RC_SacarRecibirCabecera(id);
        }
        
        /// <summary>
        /// Two tables and a DataSet travel in one message; both tables need names, and since obj is
        /// serialized, the caller's copy is not updated by the call.
        /// </summary>
        public bool ADMRP_RC_grabar3(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabar3(dtTableCab, dtTableDet, obj);
        }
        
        /// <summary>
        /// One named table plus a DataSet; the bool is the service's answer, while a fault throws.
        /// </summary>
        public bool ADMRP_RC_grabark(System.Data.DataTable dtTable, System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabark(dtTable, obj);
        }
        
        /// <summary>
        /// Sends oficina and returns the reply table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarOficinasDev(string oficina) {
            return base.Channel.ADMRP_RC_SacarOficinasDev(oficina);
        }
        
        /// <summary>
        /// Same input as SacarOficinasDev but a different operation.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarOficinasTOD(string oficina) {
            return base.Channel.ADMRP_RC_SacarOficinasTOD(oficina);
        }
        
        /// <summary>
        /// Takes the same oficina string and returns the service's table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarBodegasTOD(string oficina) {
            return base.Channel.ADMRP_RC_SacarBodegasTOD(oficina);
        }
        
        /// <summary>
        /// mov goes unchanged; each call is its own round trip.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarKardexMov(string mov) {
            return base.Channel.ADMRP_RC_SacarKardexMov(mov);
        }
        
        /// <summary>
        /// Four positional strings; oficinas and oficinano sit next to each other, so swapping them
        /// compiles but changes the query.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarOficinas4(string sucursal, string descripcion, string oficinas, string oficinano) {
            return base.Channel.ADMRP_RC_SacarOficinas4(sucursal, descripcion, oficinas, oficinano);
        }
        
        /// <summary>
        /// Three strings in order sucursal, oficina, idbodega.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarOficinas(string sucursal, string oficina, string idbodega) {
            return base.Channel.ADMRP_RC_SacarOficinas(sucursal, oficina, idbodega);
        }
        
        /// <summary>
        /// Parameterless; the whole list comes from the service.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarSucursales() {
            return base.Channel.ADMRP_RC_SacarSucursales();
        }
        
        /// <summary>
        /// The next id comes back as a string, not a number, so callers convert it themselves if
        /// they need arithmetic.
        /// </summary>
        public string ADMRP_RC_SacarSiguienteidDesgCanc() {
            return base.Channel.ADMRP_RC_SacarSiguienteidDesgCanc();
        }
        
        /// <summary>
        /// Five strings, with oficina first and compania second, unlike most methods here that put
        /// compania first.
        /// </summary>
        public string ADMRP_RC_SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega) {
            return base.Channel.ADMRP_RC_SacarSiguienteidDev(oficina, compania, sucursal, idpunto, idbodega);
        }
        
        /// <summary>
        /// Sends a header and a detail table in one message; both need TableName set.
        /// </summary>
        public bool ADMRP_RC_grabars(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet) {
            return base.Channel.ADMRP_RC_grabars(dtTableCab, dtTableDet);
        }
        
        /// <summary>
        /// Same signature as ADMRP_RC_BuscarOC, different operation.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_BuscarOCEas(string proveedor, string oc) {
            return base.Channel.ADMRP_RC_BuscarOCEas(proveedor, oc);
        }
        
        /// <summary>
        /// No arguments; returns the service's table.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarAmbiente() {
            return base.Channel.ADMRP_RC_SacarAmbiente();
        }
        
        /// <summary>
        /// Three named tables and a DataSet in one request; any unnamed table aborts the call
        /// during serialization.
        /// </summary>
        public bool ADMRP_RC_grabardev(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataTable dtUbicacion, System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabardev(dtTableCab, dtTableDet, dtUbicacion, obj);
        }
        
        /// <summary>
        /// Two DataSets, a string array and an address string; a null xml array and an empty one
        /// serialize differently, so the service can see them as different inputs.
        /// </summary>
        public bool ADMRP_RC_grabarconTRCDP(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, string[] xml, string ipserver) {
            return base.Channel.ADMRP_RC_grabarconTRCDP(bddeasy, bddCDP, xml, ipserver);
        }
        
        /// <summary>
        /// Same as grabarconTRCDP with an extra dtarticulos table inserted before the array, which
        /// must also carry a TableName.
        /// </summary>
        public bool ADMRP_RC_grabarconTRCDPATR(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, System.Data.DataTable dtarticulos, string[] xml, string ipserver) {
            return base.Channel.ADMRP_RC_grabarconTRCDPATR(bddeasy, bddCDP, dtarticulos, xml, ipserver);
        }
        
        /// <summary>
        /// aplicacion is the only input; the returned table's columns are whatever the service
        /// builds.
        /// </summary>
        public System.Data.DataTable KP_RC_crearCabeceraK(string aplicacion) {
            return base.Channel.KP_RC_crearCabeceraK(aplicacion);
        }
        
        /// <summary>
        /// Counterpart of crearCabeceraK taking the same aplicacion string.
        /// </summary>
        public System.Data.DataTable KP_RC_crearDetalleK(string aplicacion) {
            return base.Channel.KP_RC_crearDetalleK(aplicacion);
        }
        
        /// <summary>
        /// Returns a new DataSet built by the service; the two input tables are serialized copies,
        /// so the caller's dtCabMovInvent and dtDetMovInvent are not filled in by this call and
        /// only the returned set holds the result.
        /// </summary>
        public System.Data.DataSet KP_RC_TablasKardex(System.Data.DataTable dtCabMovInvent, System.Data.DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega, string compania, string sucursal, bool farmacia, string aplicacion) {
            return base.Channel.KP_RC_TablasKardex(dtCabMovInvent, dtDetMovInvent, cargarini, oficina, idbodega, compania, sucursal, farmacia, aplicacion);
        }
        
        /// <summary>
        /// Same three filters as ADMRP_RC_sacarcausas3 plus aplicacion at the end.
        /// </summary>
        public System.Data.DataTable KP_RC_sacarcausas(string cod_causa, string descripcion, string abrebviatura, string aplicacion) {
            return base.Channel.KP_RC_sacarcausas(cod_causa, descripcion, abrebviatura, aplicacion);
        }
        
        /// <summary>
        /// tipo_movimiento and aplicacion are forwarded in that order.
        /// </summary>
        public System.Data.DataTable KP_RC_sacarMovimientos(string tipo_movimiento, string aplicacion) {
            return base.Channel.KP_RC_sacarMovimientos(tipo_movimiento, aplicacion);
        }
        
        /// <summary>
        /// Six strings; aplicacion is last here, as in the other KP_RC methods.
        /// </summary>
        public System.Data.DataTable KP_RC_SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal, string aplicacion) {
            return base.Channel.KP_RC_SacarKardexArt(articulos, oficina, idbodega, compania, sucursal, aplicacion);
        }
        
        /// <summary>
        /// Matches ADMRP_RC_SacarSecuenciaMovInvent with aplicacion appended; the long comes only
        /// from the reply.
        /// </summary>
        public long KP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega, string aplicacion) {
            return base.Channel.KP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega, aplicacion);
        }
        
        /// <summary>
        /// Like ADMRP_RC_SacarNumMaestroMovInvent plus aplicacion; service errors arrive as
        /// exceptions, not as a value.
        /// </summary>
        public long KP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov, string aplicacion) {
            return base.Channel.KP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov, aplicacion);
        }
        
        /// <summary>
        /// usuario goes as text and the profile table returns fresh on every call.
        /// </summary>
        public System.Data.DataTable ADMU_RC_SacarPerfilUsuario(string usuario) {
            return base.Channel.ADMU_RC_SacarPerfilUsuario(usuario);
        }
        
        /// <summary>
        /// cedula is forwarded unchanged.
        /// </summary>
        public System.Data.DataTable ADMU_RC_Usuario(string cedula) {
            return base.Channel.ADMU_RC_Usuario(cedula);
        }
        
        /// <summary>
        /// id is a string; the table returned is deserialized from the reply.
        /// </summary>
        public System.Data.DataTable ADMT_RC_sacargrupo(string id) {
            return base.Channel.ADMT_RC_sacargrupo(id);
        }
        
        /// <summary>
        /// Parameterless counterpart of sacargrupo.
        /// </summary>
        public System.Data.DataTable ADMT_RC_sacargrupos() {
            return base.Channel.ADMT_RC_sacargrupos();
        }
        
        /// <summary>
        /// codigos is one string; any list inside it must already use the service's separator.
        /// </summary>
        public System.Data.DataTable ADMT_RC_sacarubicaciongrupos(string codigos) {
            return base.Channel.ADMT_RC_sacarubicaciongrupos(codigos);
        }
        
        /// <summary>
        /// Single codigo in, table out.
        /// </summary>
        public System.Data.DataTable ADMT_RC_ubicacionART(string codigo) {
            return base.Channel.ADMT_RC_ubicacionART(codigo);
        }
        
        /// <summary>
        /// The long comes from the reply for the given usuario; a failure throws instead of
        /// returning a value.
        /// </summary>
        public long ADMT_RC_SacarIdIngresoCab(string usuario) {
            return base.Channel.ADMT_RC_SacarIdIngresoCab(usuario);
        }
        
        /// <summary>
        /// coding and usuario, in that order.
        /// </summary>
        public System.Data.DataTable ADMT_RC_sacarIngreso_Det(string coding, string usuario) {
            return base.Channel.ADMT_RC_sacarIngreso_Det(coding, usuario);
        }
        
        /// <summary>
        /// Same arguments as sacarIngreso_Det, different operation.
        /// </summary>
        public System.Data.DataTable ADMT_RC_sacarIngreso_Cab(string coding, string usuario) {
            return base.Channel.ADMT_RC_sacarIngreso_Cab(coding, usuario);
        }
        
        /// <summary>
        /// Plural of ubicacionART: codigos is still a single string.
        /// </summary>
        public System.Data.DataTable ADMT_RC_ubicacionARTS(string codigos) {
            return base.Channel.ADMT_RC_ubicacionARTS(codigos);
        }
        
        /// <summary>
        /// turno is forwarded unchanged.
        /// </summary>
        public System.Data.DataTable ADMTU_RC_Turno(string turno) {
            return base.Channel.ADMTU_RC_Turno(turno);
        }
        
        /// <summary>
        /// Same turno key as ADMTU_RC_Turno.
        /// </summary>
        public System.Data.DataTable ADMTU_RC_TurnoDetalle(string turno) {
            return base.Channel.ADMTU_RC_TurnoDetalle(turno);
        }
        
        /// <summary>
        /// Header and detail tables in one message; both need names for serialization to succeed.
        /// </summary>
        public bool ADMTU_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet) {
            return base.Channel.ADMTU_RC_grabar(dtTableCab, dtTableDet);
        }
        
        /// <summary>
        /// Single named table; row states go with it.
        /// </summary>
        public bool ADMTU_RC_grabar1(System.Data.DataTable dtTable) {
            return base.Channel.ADMTU_RC_grabar1(dtTable);
        }
        
        /// <summary>
        /// sentence and tabla reach the service as written; this client never inspects the text of
        /// sentence.
        /// </summary>
        public System.Data.DataTable ADMCPD_RC_EjecutarSQL(string sentence, string tabla) {
            return base.Channel.ADMCPD_RC_EjecutarSQL(sentence, tabla);
        }
        
        /// <summary>
        /// The DataSet is serialized with row states; the service's copy is separate from the
        /// caller's.
        /// </summary>
        public bool ADMCPD_RC_grabar(System.Data.DataSet obj) {
            return base.Channel.ADMCPD_RC_grabar(obj);
        }
        
        /// <summary>
        /// total, iva and numero_meses travel as strings, so their decimal separator depends on the
        /// culture the caller formatted them with, and nothing here normalizes it. trama is an
        /// array serialized element by element.
        /// </summary>
        public System.Data.DataTable DF_Requerimiento_autorizacion(string codigo_local, string numero_caja, string direccion_servidor, string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion) {
            return base.Channel.DF_Requerimiento_autorizacion(codigo_local, numero_caja, direccion_servidor, trama, total, tipo_diferido, numero_meses, iva, codigo_verificacion);
        }
        
        /// <summary>
        /// Five strings; numero_auditoria and numero_autorizacion sit side by side, so an argument
        /// swap compiles without warning.
        /// </summary>
        public System.Data.DataTable DF_Requerimiento_anulazion(string codigo_local, string numero_caja, string direccion_servidor, string numero_auditoria, string numero_autorizacion) {
            return base.Channel.DF_Requerimiento_anulazion(codigo_local, numero_caja, direccion_servidor, numero_auditoria, numero_autorizacion);
        }
        
        /// <summary>
        /// Has no result to check; any error reported back arrives as an exception.
        /// </summary>
        public void DF_GenerarResumenVentasAutomatico(string codigo_local, string numero_caja, string direccion_servidor) {
            base.Channel.DF_GenerarResumenVentasAutomatico(codigo_local, numero_caja, direccion_servidor);
        }
        
        /// <summary>
        /// fecha is a DateTime, so its Kind affects how it is written into the message; a Local
        /// value and a Utc value for the same wall time are sent differently.
        /// </summary>
        public void DF_GenerarResumenVentasManual(string codigo_local, string numero_caja, string direccion_servidor, System.DateTime fecha) {
            base.Channel.DF_GenerarResumenVentasManual(codigo_local, numero_caja, direccion_servidor, fecha);
        }
        
        /// <summary>
        /// The DataSet carries row states, so rows meant for removal must still be marked Deleted
        /// when this is called.
        /// </summary>
        public bool LN_PuntoVenta_borrarDetallesAperturaCaja(System.Data.DataSet dsDetApertura) {
            return base.Channel.LN_PuntoVenta_borrarDetallesAperturaCaja(dsDetApertura);
        }
        
        /// <summary>
        /// Returns a long from the service with no local counter.
        /// </summary>
        public long LN_PuntoVenta_ObtenerCodigo() {
            return base.Channel.LN_PuntoVenta_ObtenerCodigo();
        }
        
        /// <summary>
        /// codCaja is an int, so it travels as a number while the other four arguments are text.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja) {
            return base.Channel.LN_PuntoVenta_EstadoCaja(oficina, sucursal, fecha, usuario, codCaja);
        }
        
        /// <summary>
        /// Same argument list as EstadoCaja.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja) {
            return base.Channel.LN_PuntoVenta_ObtenerAvances(oficina, sucursal, fecha, usuario, codCaja);
        }
        
        /// <summary>
        /// IDAPERTURACAJA is a long, unlike most ids here, which are strings.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerDetallesAvances(long IDAPERTURACAJA) {
            return base.Channel.LN_PuntoVenta_ObtenerDetallesAvances(IDAPERTURACAJA);
        }
        
        /// <summary>
        /// Five strings; the two dates come first and their format is up to the caller.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasDiarias(fechaInic, fechaFin, sucursal, oficina, usuario);
        }
        
        /// <summary>
        /// Where is raw text forwarded unchanged, followed by Oficina.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago2(string Where, string Oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerFormaPago2(Where, Oficina);
        }
        
        /// <summary>
        /// Oficina comes before Sucursal here, reversed from several other methods.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDesc(string Oficina, string Sucursal) {
            return base.Channel.LN_PuntoVenta_ObtenerBarrasDesc(Oficina, Sucursal);
        }
        
        /// <summary>
        /// Same arguments as ObtenerBarrasDesc, different operation.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDescSinCon(string oficina, string Sucursal) {
            return base.Channel.LN_PuntoVenta_ObtenerBarrasDescSinCon(oficina, Sucursal);
        }
        
        /// <summary>
        /// Only Oficina is sent, with no filter text, unlike ObtenerFormaPago2.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago(string Oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerFormaPago(Oficina);
        }
        
        /// <summary>
        /// estacionID is an int while the dates and codes are strings.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasTarjetas(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }
        
        /// <summary>
        /// Same as ObtenerVentasTarjetas with formapago appended.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasConvSeg(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario, formapago);
        }
        
        /// <summary>
        /// Same argument list as ObtenerVentasTarjetas.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturasFPago(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }
        
        /// <summary>
        /// Parameterless; returns the service's table.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstrDepositos() {
            return base.Channel.LN_PuntoVenta_ObtenerEstrDepositos();
        }
        
        /// <summary>
        /// The deposit DataSet is serialized, so the service works on a copy; the bool is its
        /// answer.
        /// </summary>
        public bool LN_PuntoVenta_guardarDepositos(System.Data.DataSet dsDeposito) {
            return base.Channel.LN_PuntoVenta_guardarDepositos(dsDeposito);
        }
        
        /// <summary>
        /// Takes the long id used by ObtenerDetallesAvances.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerCabecera(long IDAPERTURACAJA) {
            return base.Channel.LN_PuntoVenta_ObtenerCabecera(IDAPERTURACAJA);
        }
        
        /// <summary>
        /// codcaja is an int; the other four are text.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja) {
            return base.Channel.LN_PuntoVenta_ObtenerEstrDifCajas(sucursal, oficina, fecha, usuario, codcaja);
        }
        
        /// <summary>
        /// sucursal then oficina, forwarded in that order.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerMargenPorFarmacia(string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerMargenPorFarmacia(sucursal, oficina);
        }
        
        /// <summary>
        /// Same two arguments as ObtenerMargenPorFarmacia.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerReimprFacts(string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerReimprFacts(sucursal, oficina);
        }
        
        /// <summary>
        /// The answer comes back as text, not bool, so callers must compare it against the exact
        /// values the service sends.
        /// </summary>
        public string LN_PuntoVenta_esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario) {
            return base.Channel.LN_PuntoVenta_esCajaAbierta(oficina, fecha, idCajaReg, usuario);
        }
        
        /// <summary>
        /// decimal keeps the amount exact in transit, unlike the string amounts used elsewhere.
        /// </summary>
        public decimal LN_PuntoVenta_valEfectivo(string oficina, string fecha, int idCajaReg, string usuario) {
            return base.Channel.LN_PuntoVenta_valEfectivo(oficina, fecha, idCajaReg, usuario);
        }
        
        /// <summary>
        /// Four values plus sucursal at the end; idCajaReg is an int.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal) {
            return base.Channel.LN_PuntoVenta_obtenerTodosDetalles(oficina, fecha, idCajaReg, usuario, sucursal);
        }
        
        /// <summary>
        /// No fecha argument, unlike obtenerTodosDetalles.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal) {
            return base.Channel.LN_PuntoVenta_obtenerValorFactura(oficina, idCajaReg, usuario, sucursal);
        }
        
        /// <summary>
        /// oficina then sucursal.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_obtenerUsuariosOficina(string oficina, string sucursal) {
            return base.Channel.LN_PuntoVenta_obtenerUsuariosOficina(oficina, sucursal);
        }
        
        /// <summary>
        /// Adds fechaOficina as text after the two codes.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina) {
            return base.Channel.LN_PuntoVenta_obtenerAvancesOficina(oficina, sucursal, fechaOficina);
        }
        
        /// <summary>
        /// Only an end date is sent.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_obtenerAvancesCaducados(string fechaFin) {
            return base.Channel.LN_PuntoVenta_obtenerAvancesCaducados(fechaFin);
        }
        
        /// <summary>
        /// Parameterless; the table comes from the reply.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_obtenerNumeroFactura() {
            return base.Channel.LN_PuntoVenta_obtenerNumeroFactura();
        }
        
        /// <summary>
        /// Where is forwarded verbatim.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturas(string Where) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturas(Where);
        }
        
        /// <summary>
        /// usuario then fecha_factura, both as text.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_SacaCajasActivasUsuario(string usuario, string fecha_factura) {
            return base.Channel.LN_PuntoVenta_SacaCajasActivasUsuario(usuario, fecha_factura);
        }
        
        /// <summary>
        /// Same raw filter pattern as ObtenerFacturas.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerDetalleFacturas(string Where) {
            return base.Channel.LN_PuntoVenta_ObtenerDetalleFacturas(Where);
        }
        
        /// <summary>
        /// codigos is one string; any list format inside it is the caller's responsibility.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerArticulos(string codigos) {
            return base.Channel.LN_PuntoVenta_ObtenerArticulos(codigos);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerCODMedicos() {
            return base.Channel.LN_PuntoVenta_ObtenerCODMedicos();
        }
        
        /// <summary>
        /// No arguments; each call repeats the request.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstrMedicos() {
            return base.Channel.LN_PuntoVenta_ObtenerEstrMedicos();
        }
        
        /// <summary>
        /// Six strings; Fecha is text, so the date format must match what the service parses.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc) {
            return base.Channel.LN_PuntoVenta_ObtenerSecuencialFarm(Compania, Sucursal, Oficina, estacionId, Fecha, TipoDoc);
        }
        
        /// <summary>
        /// Five strings, dates first.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturasPsicotropicos(FechaDesde, fechaHasta, estacionId, tipoMedico, usuario);
        }
        
        /// <summary>
        /// sucursal then oficina.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerMaxCabeceraDcto(string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerMaxCabeceraDcto(sucursal, oficina);
        }
        
        /// <summary>
        /// The string result is the service's reply; a transport failure throws rather than
        /// returning text.
        /// </summary>
        public string LN_PuntoVenta_guardarDescuentosCaja(System.Data.DataSet dsDescuentosCaja) {
            return base.Channel.LN_PuntoVenta_guardarDescuentosCaja(dsDescuentosCaja);
        }
        
        /// <summary>
        /// Same as ObtenerFacturasPsicotropicos without tipoMedico.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturasPromociones(FechaDesde, fechaHasta, estacionId, usuario);
        }
        
        /// <summary>
        /// The @ prefix only lets the name where be used as an identifier; at runtime it is a plain
        /// string parameter.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerFPagoSinConvenios(string @where) {
            return base.Channel.LN_PuntoVenta_ObtenerFPagoSinConvenios(@where);
        }
        
        /// <summary>
        /// Raw filter forwarded unchanged.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerCabReceta(string @where) {
            return base.Channel.LN_PuntoVenta_ObtenerCabReceta(@where);
        }
        
        /// <summary>
        /// Same filter pattern as ObtenerCabReceta.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerDetReceta(string @where) {
            return base.Channel.LN_PuntoVenta_ObtenerDetReceta(@where);
        }
        
        /// <summary>
        /// cedula, two dates, then Articulo.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo) {
            return base.Channel.LN_PuntoVenta_ObtenerArticulosReceta(cedula, fechaInic, fechaFin, Articulo);
        }
        
        /// <summary>
        /// serieFactura is the only input, shared by the other ReimprimirFacturas methods.
        /// </summary>
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(serieFactura);
        }
        
        /// <summary>
        /// Same key as the other reprint lookups.
        /// </summary>
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(serieFactura);
        }
        
        /// <summary>
        /// Same serieFactura key; each lookup is a separate round trip.
        /// </summary>
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDetallesFact(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrDetallesFact(serieFactura);
        }
        
        /// <summary>
        /// Returns the payment table for the given series.
        /// </summary>
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrFormaPago(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrFormaPago(serieFactura);
        }
        
        /// <summary>
        /// Returns the discount table for the same key.
        /// </summary>
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDescuentos(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrDescuentos(serieFactura);
        }
        
        /// <summary>
        /// Date range only, no series key.
        /// </summary>
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrPorFechas(string fechaDesde, string fechaHasta) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrPorFechas(fechaDesde, fechaHasta);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Seguridad_ObtenerDatosOficina(string @where) {
            return base.Channel.LN_Seguridad_ObtenerDatosOficina(@where);
        }
        
        /// <summary>
        /// Same filter pattern as ObtenerDatosOficina.
        /// </summary>
        public System.Data.DataTable LN_Seguridad_ObtenerDatosCompania(string @where) {
            return base.Channel.LN_Seguridad_ObtenerDatosCompania(@where);
        }
        
        /// <summary>
        /// The elements come back typed object, so each must be cast to its real type by the
        /// caller.
        /// </summary>
        public object[] LN_Seguridad_DatosBDD_LOGIN_PASSWORD(string App, string Clave) {
            return base.Channel.LN_Seguridad_DatosBDD_LOGIN_PASSWORD(App, Clave);
        }
        
        /// <summary>
        /// TOP travels as a string, so any number in it is text the service must read.
        /// </summary>
        public System.Data.DataTable LN_Seguridad_ObtenerSucursales(string TOP, string Where) {
            return base.Channel.LN_Seguridad_ObtenerSucursales(TOP, Where);
        }
        
        /// <summary>
        /// Same TOP and Where pair as ObtenerSucursales.
        /// </summary>
        public System.Data.DataTable LN_Seguridad_ObtenerOficinas(string TOP, string Where) {
            return base.Channel.LN_Seguridad_ObtenerOficinas(TOP, Where);
        }
        
        /// <summary>
        /// Returns a whole DataSet, deserialized fresh on every call.
        /// </summary>
        public System.Data.DataSet LN_Seguridad_ObtenerAccesos(string Aplicacion, string usuario) {
            return base.Channel.LN_Seguridad_ObtenerAccesos(Aplicacion, usuario);
        }
        
        /// <summary>
        /// sql reaches the service as written; this client does not inspect or alter it.
        /// </summary>
        public System.Data.DataTable LN_Seguridad_EjecutarSQL(string sql) {
            return base.Channel.LN_Seguridad_EjecutarSQL(sql);
        }
        
        /// <summary>
        /// Two strings forwarded in order.
        /// </summary>
        public System.Data.DataTable MF_Saca_Promocion_Premios(string id_art_promocion, string opcion) {
            return base.Channel.MF_Saca_Promocion_Premios(id_art_promocion, opcion);
        }
        
        /// <summary>
        /// codigo then descripcion.
        /// </summary>
        public System.Data.DataTable MF_Buscar_Clientes(string codigo, string descripcion) {
            return base.Channel.MF_Buscar_Clientes(codigo, descripcion);
        }
        
        /// <summary>
        /// Four strings ending with ubicacion.
        /// </summary>
        public System.Data.DataTable MF_Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion) {
            return base.Channel.MF_Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales, ubicacion);
        }
        
        /// <summary>
        /// numero_facturas_virtuales is an int; the rest are text.
        /// </summary>
        public System.Data.DataTable MF_Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales) {
            return base.Channel.MF_Factura_Cliente_Producto(numero_idcliente, codigo_producto, bodega, numero_facturas_virtuales);
        }
        
        /// <summary>
        /// cantidad and cantidad_facturas are ints, while es_acumulable is a string, not a bool.
        /// </summary>
        public System.Data.DataTable MF_Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas) {
            return base.Channel.MF_Saca_Promociones_Codigo(codigo, cantidad, bodega, es_acumulable, oficinas_facturas, cantidad_facturas);
        }
        
        /// <summary>
        /// ip is sent as text with no format check here.
        /// </summary>
        public string MF_ValidarIP(string ip) {
            return base.Channel.MF_ValidarIP(ip);
        }
        
        /// <summary>
        /// The int comes from the service; the table needs a TableName to serialize.
        /// </summary>
        public int MF_Modificar_Facturas(System.Data.DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio) {
            return base.Channel.MF_Modificar_Facturas(dtFacturas, oficina, num_fact_canjeadas, id_articulos_promocion, id_premio);
        }
        
        /// <summary>
        /// numero_autorizacion is an int; the bool is the service's answer.
        /// </summary>
        public bool MF_Reverso_Autorizacion(int numero_autorizacion) {
            return base.Channel.MF_Reverso_Autorizacion(numero_autorizacion);
        }
        
        /// <summary>
        /// Twelve positional arguments; cantidad is the only int.
        /// </summary>
        public bool MF_Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id) {
            return base.Channel.MF_Guarda_Ingreso_Facturas(compania, sucursal, oficina, id_bodega, sri, num_factura, numero_idcliente, nombre_cli, cod_art, cantidad, usuario, tipo_id);
        }
        
        /// <summary>
        /// Takes an int id, unlike most string ids here.
        /// </summary>
        public System.Data.DataTable MF_Saca_Promociones(int id_articulo_promocion) {
            return base.Channel.MF_Saca_Promociones(id_articulo_promocion);
        }
        
        /// <summary>
        /// codigo_producto with an int cantidad.
        /// </summary>
        public System.Data.DataTable MF_Saca_PromocionesFarmacias(string codigo_producto, int cantidad) {
            return base.Channel.MF_Saca_PromocionesFarmacias(codigo_producto, cantidad);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_sacarprovincias() {
            return base.Channel.ADMPVP_RC_sacarprovincias();
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_sacarciudad() {
            return base.Channel.ADMPVP_RC_sacarciudad();
        }
        
        /// <summary>
        /// The date comes back as a string, so callers parse it in whatever format the service
        /// uses.
        /// </summary>
        public string ADMPVP_RC_ObtenerFecha() {
            return base.Channel.ADMPVP_RC_ObtenerFecha();
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_tipos() {
            return base.Channel.ADMPVP_RC_tipos();
        }
        
        /// <summary>
        /// No arguments; not the same operation as ADMRP_RC_estados.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_estados() {
            return base.Channel.ADMPVP_RC_estados();
        }
        
        /// <summary>
        /// Six filter strings, all positional.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo) {
            return base.Channel.ADMPVP_RC_sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }
        
        /// <summary>
        /// idavance as text.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_sacaravancesdet(string idavance) {
            return base.Channel.ADMPVP_RC_sacaravancesdet(idavance);
        }
        
        /// <summary>
        /// idavance plus descripcion.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_sacaravancescab(string idavance, string descripcion) {
            return base.Channel.ADMPVP_RC_sacaravancescab(idavance, descripcion);
        }
        
        /// <summary>
        /// The last id is returned as a string.
        /// </summary>
        public string ADMPVP_RC_sacarultimoidavance() {
            return base.Channel.ADMPVP_RC_sacarultimoidavance();
        }
        
        /// <summary>
        /// Two dates then idavance.
        /// </summary>
        public System.Data.DataTable ADMPVP_RC_sacaroficinasavances(string fechainicio, string fechafin, string idavance) {
            return base.Channel.ADMPVP_RC_sacaroficinasavances(fechainicio, fechafin, idavance);
        }
        
        /// <summary>
        /// Header and detail tables; both need names.
        /// </summary>
        public bool ADMPVP_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet) {
            return base.Channel.ADMPVP_RC_grabar(dtTableCab, dtTableDet);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_Proveedores() {
            return base.Channel.ADMRP_RC_Proveedores();
        }
        
        /// <summary>
        /// Same shape as ADMCPD_RC_EjecutarSQL: text forwarded unchanged.
        /// </summary>
        public System.Data.DataTable ADMRP_EjecutarSQL(string sentence, string tabla) {
            return base.Channel.ADMRP_EjecutarSQL(sentence, tabla);
        }
        
        public System.Data.DataTable ADMRP_RC_Hangar(string hangar, string todos, string estado) {
            return base.Channel.ADMRP_RC_Hangar(hangar, todos, estado);
        }
        
        /// <summary>
        /// t then oc.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_Documetos(string t, string oc) {
            return base.Channel.ADMRP_RC_Documetos(t, oc);
        }
        
        /// <summary>
        /// tipo_movimiento only.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarMovimientos(string tipo_movimiento) {
            return base.Channel.ADMRP_RC_sacarMovimientos(tipo_movimiento);
        }
        
        /// <summary>
        /// Same input as sacarMovimientos, different operation.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_SacarMovimientosChbox(string tipo_movimiento) {
            return base.Channel.ADMRP_RC_SacarMovimientosChbox(tipo_movimiento);
        }
        
        /// <summary>
        /// Adds descripcion after tipo_movimiento.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_sacarMovimientos2(string tipo_movimiento, string descripcion) {
            return base.Channel.ADMRP_RC_sacarMovimientos2(tipo_movimiento, descripcion);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable ADMRP_RC_estado() {
            return base.Channel.ADMRP_RC_estado();
        }
        
        /// <summary>
        /// No arguments; the table's columns come from the service.
        /// </summary>
        public System.Data.DataTable LN_CLIENTE_SchemaDirecciones() {
            return base.Channel.LN_CLIENTE_SchemaDirecciones();
        }
        
        /// <summary>
        /// The client DataSet is serialized; the returned string is the service's reply.
        /// </summary>
        public string LN_CLIENTE_GrabarCliente(System.Data.DataSet dsCliente) {
            return base.Channel.LN_CLIENTE_GrabarCliente(dsCliente);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_CLIENTE_ObtenerTipoCliente(string @where) {
            return base.Channel.LN_CLIENTE_ObtenerTipoCliente(@where);
        }
        
        /// <summary>
        /// Four strings; TipoCliente is last.
        /// </summary>
        public System.Data.DataTable LN_CLIENTE_ObtenerCliente(string tipo_id, string numero_id, string Nombre, string TipoCliente) {
            return base.Channel.LN_CLIENTE_ObtenerCliente(tipo_id, numero_id, Nombre, TipoCliente);
        }
        
        /// <summary>
        /// esPsicotropico is a string, not a bool.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico) {
            return base.Channel.LN_Articulos_ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico);
        }
        
        /// <summary>
        /// Returns a string produced by the service.
        /// </summary>
        public string LN_Articulos_ObtenerConexion() {
            return base.Channel.LN_Articulos_ObtenerConexion();
        }
        
        /// <summary>
        /// tipo, dato, sucursal, bodega.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenArticulos(string tipo, string dato, string sucursal, string bodega) {
            return base.Channel.LN_Articulos_ObtenArticulos(tipo, dato, sucursal, bodega);
        }
        
        /// <summary>
        /// Raw Where forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerArticulos(string Where) {
            return base.Channel.LN_Articulos_ObtenerArticulos(Where);
        }
        
        /// <summary>
        /// Same filter pattern.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerArticulosInventario(string Where) {
            return base.Channel.LN_Articulos_ObtenerArticulosInventario(Where);
        }
        
        /// <summary>
        /// dtArt needs a TableName; restringido is text.
        /// </summary>
        public string LN_Articulos_ModificarRestringidoInventario(System.Data.DataTable dtArt, string restringido) {
            return base.Channel.LN_Articulos_ModificarRestringidoInventario(dtArt, restringido);
        }
        
        /// <summary>
        /// andcondicion is forwarded as written.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerArticulosSinMF(string andcondicion) {
            return base.Channel.LN_Articulos_ObtenerArticulosSinMF(andcondicion);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerClases(string Where) {
            return base.Channel.LN_Articulos_ObtenerClases(Where);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerEstadosArticulos() {
            return base.Channel.LN_Articulos_ObtenerEstadosArticulos();
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerLineas(string Where) {
            return base.Channel.LN_Articulos_ObtenerLineas(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerSegmentos(string Where) {
            return base.Channel.LN_Articulos_ObtenerSegmentos(Where);
        }
        
        /// <summary>
        /// A filter string, a text flag and a DataSet serialized into one message.
        /// </summary>
        public string LN_Articulos_ModificarArticulos(string @where, string restringido, System.Data.DataSet dsPlanificacion) {
            return base.Channel.LN_Articulos_ModificarArticulos(@where, restringido, dsPlanificacion);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ListaPreciosArticulos(string Where) {
            return base.Channel.LN_Articulos_ListaPreciosArticulos(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerUnidadaMedida(string Where) {
            return base.Channel.LN_Articulos_ObtenerUnidadaMedida(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerTodosArticulos(string Where) {
            return base.Channel.LN_Articulos_ObtenerTodosArticulos(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerMarcas(string Where) {
            return base.Channel.LN_Articulos_ObtenerMarcas(Where);
        }
        
        /// <summary>
        /// TOP comes before Where here, the reverse of ObtenerConvenio.
        /// </summary>
        public System.Data.DataTable LN_Articulos_ObtenerArticulos2(string TOP, string Where) {
            return base.Channel.LN_Articulos_ObtenerArticulos2(TOP, Where);
        }
        
        /// <summary>
        /// sql reaches the service unchanged.
        /// </summary>
        public System.Data.DataTable LN_Articulos_EjecutarConsulta(string sql) {
            return base.Channel.LN_Articulos_EjecutarConsulta(sql);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerPromociones(string Where) {
            return base.Channel.LN_Convenios_ObtenerPromociones(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerConvenioPromociones(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioPromociones(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerConvenioFormaPago(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioFormaPago(Where);
        }
        
        /// <summary>
        /// Where comes before TOP here, unlike most TOP and Where pairs, so positional calls are
        /// easy to get backwards.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerConvenio(string Where, string TOP) {
            return base.Channel.LN_Convenios_ObtenerConvenio(Where, TOP);
        }
        
        /// <summary>
        /// DataSet serialized; string reply returned.
        /// </summary>
        public string LN_Convenios_GrabarConvenio(System.Data.DataSet dsConvenio) {
            return base.Channel.LN_Convenios_GrabarConvenio(dsConvenio);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerConvenioOficinas(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioOficinas(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerConvenioMF(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioMF(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Convenios_ObtenerConvenioART(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioART(Where);
        }
        
        /// <summary>
        /// DataSet serialized with row states.
        /// </summary>
        public string LN_Convenios_GrabarBarrasDescuento(System.Data.DataSet dsBarras) {
            return base.Channel.LN_Convenios_GrabarBarrasDescuento(dsBarras);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Empleados_ObtenerEmpleadosCentroCosto(string Where) {
            return base.Channel.LN_Empleados_ObtenerEmpleadosCentroCosto(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Empleados_ObtenerEmpleados(string Where) {
            return base.Channel.LN_Empleados_ObtenerEmpleados(Where);
        }
        
        /// <summary>
        /// sql forwarded unchanged.
        /// </summary>
        public System.Data.DataTable LN_Bodega_EjecutarSQL(string sql) {
            return base.Channel.LN_Bodega_EjecutarSQL(sql);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_Bodega_ObtenerTraspasosCabecera(string TOP, string Where) {
            return base.Channel.LN_Bodega_ObtenerTraspasosCabecera(TOP, Where);
        }
        
        /// <summary>
        /// Same pair as ObtenerTraspasosCabecera.
        /// </summary>
        public System.Data.DataTable LN_Bodega_ObtenerTraspasosDetalle(string TOP, string Where) {
            return base.Channel.LN_Bodega_ObtenerTraspasosDetalle(TOP, Where);
        }
        
        /// <summary>
        /// sql forwarded unchanged.
        /// </summary>
        public System.Data.DataTable LN_CONTABILIDAD_EjecutarSQL(string sql) {
            return base.Channel.LN_CONTABILIDAD_EjecutarSQL(sql);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_CONTABILIDAD_ObtenerBancos(string Where) {
            return base.Channel.LN_CONTABILIDAD_ObtenerBancos(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_CONTABILIDAD_ObtenerCuentas(string Where) {
            return base.Channel.LN_CONTABILIDAD_ObtenerCuentas(Where);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_Devoluciones_ObtenerCodDevolucion() {
            return base.Channel.LN_Devoluciones_ObtenerCodDevolucion();
        }
        
        /// <summary>
        /// idDevolucion as text.
        /// </summary>
        public System.Data.DataTable LN_Devoluciones_ObtenerCabDevolucion(string idDevolucion) {
            return base.Channel.LN_Devoluciones_ObtenerCabDevolucion(idDevolucion);
        }
        
        /// <summary>
        /// Same key as ObtenerCabDevolucion.
        /// </summary>
        public System.Data.DataTable LN_Devoluciones_ObtenerDetDevolucion(string idDevolucion) {
            return base.Channel.LN_Devoluciones_ObtenerDetDevolucion(idDevolucion);
        }
        
        /// <summary>
        /// Six strings, dates in the middle.
        /// </summary>
        public System.Data.DataTable LN_Devoluciones_ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov) {
            return base.Channel.LN_Devoluciones_ObtenerDatosDevolucion(tipo, numDocumento, fechaInic, fechaFin, causa, TipoMov);
        }
        
        /// <summary>
        /// secuencia is an int.
        /// </summary>
        public System.Data.DataTable LN_Devoluciones_ObtenerValorDescuento(string idDevolucion, int secuencia) {
            return base.Channel.LN_Devoluciones_ObtenerValorDescuento(idDevolucion, secuencia);
        }
        
        /// <summary>
        /// serie_factura as text.
        /// </summary>
        public System.Data.DataTable LN_Devoluciones_ObtenerPorcentajeFactura(string serie_factura) {
            return base.Channel.LN_Devoluciones_ObtenerPorcentajeFactura(serie_factura);
        }
        
        /// <summary>
        /// The DateTime is read from the reply, not from the local clock, so it can differ from
        /// DateTime.Now on this machine.
        /// </summary>
        public System.DateTime LN_GENERAL_ObtenerFecha() {
            return base.Channel.LN_GENERAL_ObtenerFecha();
        }
        
        /// <summary>
        /// The int is the service's result for the statement; the sql text is forwarded unchanged.
        /// </summary>
        public int LN_GENERAL_EjecutarNonQuery(string sql) {
            return base.Channel.LN_GENERAL_EjecutarNonQuery(sql);
        }
        
        /// <summary>
        /// sql plus NameTable for the returned table.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_EjecutarSQL(string sql, string NameTable) {
            return base.Channel.LN_GENERAL_EjecutarSQL(sql, NameTable);
        }
        
        /// <summary>
        /// TableName, Top and Where are all text.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerDatos(string TableName, string Top, string Where) {
            return base.Channel.LN_GENERAL_ObtenerDatos(TableName, Top, Where);
        }
        
        /// <summary>
        /// App and Clave forwarded as given.
        /// </summary>
        public string LN_GENERAL_DatosEsyCash(string App, string Clave) {
            return base.Channel.LN_GENERAL_DatosEsyCash(App, Clave);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerDatosOficina(string @where) {
            return base.Channel.LN_GENERAL_ObtenerDatosOficina(@where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerDatosCompania(string @where) {
            return base.Channel.LN_GENERAL_ObtenerDatosCompania(@where);
        }
        
        /// <summary>
        /// Elements come back as object and must each be cast.
        /// </summary>
        public object[] LN_GENERAL_DatosBDD_LOGIN_PASSWORD(string App, string Clave) {
            return base.Channel.LN_GENERAL_DatosBDD_LOGIN_PASSWORD(App, Clave);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerSucursales(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerSucursales(TOP, Where);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerOficinas(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerOficinas(TOP, Where);
        }
        
        /// <summary>
        /// Returns a whole DataSet built by the service.
        /// </summary>
        public System.Data.DataSet LN_GENERAL_ObtenerTablasAnulacion(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerTablasAnulacion(TOP, Where);
        }
        
        /// <summary>
        /// Tablas is serialized; the service's changes stay in its copy.
        /// </summary>
        public string LN_GENERAL_AnularFacturar(System.Data.DataSet Tablas) {
            return base.Channel.LN_GENERAL_AnularFacturar(Tablas);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerFormaPago(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerFormaPago(TOP, Where);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerTarjetas(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerTarjetas(TOP, Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_ObtenerDesgloseCanc(string Where) {
            return base.Channel.LN_GENERAL_ObtenerDesgloseCanc(Where);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_SacarOficinaFranquiciado() {
            return base.Channel.LN_GENERAL_SacarOficinaFranquiciado();
        }
        
        /// <summary>
        /// DataSet serialized; string reply returned.
        /// </summary>
        public string LN_GENERAL_GrabarOficinas(System.Data.DataSet dsOficina) {
            return base.Channel.LN_GENERAL_GrabarOficinas(dsOficina);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_MedicacionFrecuente_ObtenerPromocionesMF() {
            return base.Channel.LN_MedicacionFrecuente_ObtenerPromocionesMF();
        }
        
        /// <summary>
        /// The long comes from the reply.
        /// </summary>
        public long LN_PlanInventario_ObtenerIdPlan(string oficina) {
            return base.Channel.LN_PlanInventario_ObtenerIdPlan(oficina);
        }
        
        /// <summary>
        /// TOP then the filter.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanInventario(string TOP, string @where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanInventario(TOP, @where);
        }
        
        /// <summary>
        /// Two DataSets serialized together into one message.
        /// </summary>
        public string LN_PlanInventario_GrabarPlanInventario(System.Data.DataSet dsPlanInventario, System.Data.DataSet dsKardex) {
            return base.Channel.LN_PlanInventario_GrabarPlanInventario(dsPlanInventario, dsKardex);
        }
        
        /// <summary>
        /// TOP then filter.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanArticulos(string TOP, string @where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanArticulos(TOP, @where);
        }
        
        /// <summary>
        /// TOP then filter.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanOficinas(string TOP, string @where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanOficinas(TOP, @where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerCausa(string @where) {
            return base.Channel.LN_PlanInventario_ObtenerCausa(@where);
        }
        
        /// <summary>
        /// DataSet serialized with row states.
        /// </summary>
        public string LN_PlanInventario_ModificarPlanArticulo(System.Data.DataSet dsPlanArticulo) {
            return base.Channel.LN_PlanInventario_ModificarPlanArticulo(dsPlanArticulo);
        }
        
        /// <summary>
        /// Three strings in order ID_PLAN, OFICINA, ESTADO.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO) {
            return base.Channel.LN_PlanInventario_ObtenerImprimirPlan(ID_PLAN, OFICINA, ESTADO);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoCabecera(string TOP, string Where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanDescuentoCabecera(TOP, Where);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoDetalle(string TOP, string Where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanDescuentoDetalle(TOP, Where);
        }
        
        /// <summary>
        /// DataSet serialized; string reply returned.
        /// </summary>
        public string LN_PlanInventario_GuardarPlanDescuentos(System.Data.DataSet dsPlanDescuentos) {
            return base.Channel.LN_PlanInventario_GuardarPlanDescuentos(dsPlanDescuentos);
        }
        
        /// <summary>
        /// Oficina only.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanificacionesXDia(string Oficina) {
            return base.Channel.LN_PlanInventario_ObtenerPlanificacionesXDia(Oficina);
        }
        
        /// <summary>
        /// Oficina then id_plan.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanFacturacion(string Oficina, string id_plan) {
            return base.Channel.LN_PlanInventario_ObtenerPlanFacturacion(Oficina, id_plan);
        }
        
        /// <summary>
        /// TOP then Where.
        /// </summary>
        public System.Data.DataTable LN_PlanInventario_ObtenerValorDescuento(string TOP, string Where) {
            return base.Channel.LN_PlanInventario_ObtenerValorDescuento(TOP, Where);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerDenominacion() {
            return base.Channel.LN_PuntoVenta_ObtenerDenominacion();
        }
        
        /// <summary>
        /// Returns a string produced by the service.
        /// </summary>
        public string LN_PuntoVenta_ObtenerConexion() {
            return base.Channel.LN_PuntoVenta_ObtenerConexion();
        }
        
        /// <summary>
        /// TIPO first, then the four usual codes.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerEstructura(TIPO, oficina, sucursal, fecha, usuario);
        }
        
        /// <summary>
        /// Dates first, then sucursal and oficina.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerCabAvances(fechaInic, fechaFin, sucursal, oficina);
        }
        
        /// <summary>
        /// Same argument list as ObtenerCabAvances.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerResumenDiarioVentas(fechaInic, fechaFin, sucursal, oficina);
        }
        
        /// <summary>
        /// prods is one string; any list in it uses the caller's packing.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasPines(fechaInic, fechaFin, sucursal, oficina, prods, usuario);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_PuntoVenta_ObtenerProdsPines() {
            return base.Channel.LN_PuntoVenta_ObtenerProdsPines();
        }
        
        /// <summary>
        /// DataSet serialized with row states; the bool is the service's answer.
        /// </summary>
        public bool LN_PuntoVenta_guardarAperturaCaja(System.Data.DataSet dsAperturaCaja) {
            return base.Channel.LN_PuntoVenta_guardarAperturaCaja(dsAperturaCaja);
        }
        
        /// <summary>
        /// Takes nothing and returns only a string, so a call checks the connection with the
        /// smallest possible payload.
        /// </summary>
        public string HolaMundo() {
            return base.Channel.HolaMundo();
        }
        
        /// <summary>
        /// dtTable needs a TableName; the reply string comes back untouched.
        /// </summary>
        public string LN_Facturacion_GrabarUnaTabla(System.Data.DataTable dtTable) {
            return base.Channel.LN_Facturacion_GrabarUnaTabla(dtTable);
        }
        
        /// <summary>
        /// Three named tables in, one string out.
        /// </summary>
        public string LN_Facturacion_ObtenerXMLFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP) {
            return base.Channel.LN_Facturacion_ObtenerXMLFactura(dtCab, dtDet, dtFP);
        }
        
        /// <summary>
        /// No arguments; the table's columns come from the service.
        /// </summary>
        public System.Data.DataTable LN_Facturacion_SchemaCabecera() {
            return base.Channel.LN_Facturacion_SchemaCabecera();
        }
        
        /// <summary>
        /// Same pattern as SchemaCabecera.
        /// </summary>
        public System.Data.DataTable LN_Facturacion_SchemaDetalle() {
            return base.Channel.LN_Facturacion_SchemaDetalle();
        }
        
        /// <summary>
        /// Same pattern as SchemaCabecera.
        /// </summary>
        public System.Data.DataTable LN_Facturacion_SchemaFormaPago() {
            return base.Channel.LN_Facturacion_SchemaFormaPago();
        }
        
        /// <summary>
        /// Elements of the returned array are object, so each needs a cast.
        /// </summary>
        public object[] LN_Facturacion_ObtenerArgumentosFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP) {
            return base.Channel.LN_Facturacion_ObtenerArgumentosFactura(dtCab, dtDet, dtFP);
        }
        
        /// <summary>
        /// Takes the XML as one string.
        /// </summary>
        public object[] LN_Facturacion_ObtenerArgumentosFacturaXML(string XML) {
            return base.Channel.LN_Facturacion_ObtenerArgumentosFacturaXML(XML);
        }
        
        /// <summary>
        /// Each element of Arg is serialized as object, so its runtime type must be one the
        /// serializer knows or the call fails before sending.
        /// </summary>
        public string LN_Facturacion_GrabarFactura(object[] Arg, string Nombre_Ip_Server) {
            return base.Channel.LN_Facturacion_GrabarFactura(Arg, Nombre_Ip_Server);
        }
        
        /// <summary>
        /// XML is typed object, so the same known-type rule as GrabarFactura applies to it.
        /// </summary>
        public string LN_Facturacion_GrabarFacturaXML(object XML, string Nombre_Ip_Server, string GeneraSecuencial, string ip_cliente) {
            return base.Channel.LN_Facturacion_GrabarFacturaXML(XML, Nombre_Ip_Server, GeneraSecuencial, ip_cliente);
        }
        
        /// <summary>
        /// App and Clave forwarded as given.
        /// </summary>
        public string LN_Facturacion_GetParametroAccesPoint(string App, string Clave) {
            return base.Channel.LN_Facturacion_GetParametroAccesPoint(App, Clave);
        }
        
        /// <summary>
        /// GeneraSecuencial goes as text.
        /// </summary>
        public string LN_Facturacion_AsignarGeneraSecuencia(string GeneraSecuencial) {
            return base.Channel.LN_Facturacion_AsignarGeneraSecuencia(GeneraSecuencial);
        }
        
        /// <summary>
        /// Three named tables in, string out.
        /// </summary>
        public string LN_Facturacion_SchemaUNAMaestroFactura(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle, System.Data.DataTable dtFormaPago) {
            return base.Channel.LN_Facturacion_SchemaUNAMaestroFactura(dtCabecera, dtDetalle, dtFormaPago);
        }
        
        /// <summary>
        /// Two tables only, no payment table.
        /// </summary>
        public string LN_Facturacion_SchemaMaestroFactura2(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle) {
            return base.Channel.LN_Facturacion_SchemaMaestroFactura2(dtCabecera, dtDetalle);
        }
        
        /// <summary>
        /// Returns a string array from the reply.
        /// </summary>
        public string[] LN_Facturacion_SchemaFormaPago1(System.Data.DataTable dtFormaPago) {
            return base.Channel.LN_Facturacion_SchemaFormaPago1(dtFormaPago);
        }
        
        /// <summary>
        /// dtParmaetro needs a TableName.
        /// </summary>
        public string LN_Facturacion_SchemaParametro(System.Data.DataTable dtParmaetro) {
            return base.Channel.LN_Facturacion_SchemaParametro(dtParmaetro);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public string LN_Facturacion_SchemaMaestroFactura() {
            return base.Channel.LN_Facturacion_SchemaMaestroFactura();
        }
        
        /// <summary>
        /// No arguments; bool from the service.
        /// </summary>
        public bool LN_Facturacion_ComprimirGrupo() {
            return base.Channel.LN_Facturacion_ComprimirGrupo();
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public string LN_Facturacion_FacturaUna() {
            return base.Channel.LN_Facturacion_FacturaUna();
        }
        
        /// <summary>
        /// The two paths go to the service as text; this client does not touch the local file
        /// system.
        /// </summary>
        public bool LN_Facturacion_Comprimir(string DirArchivoZIP, string DirArchivoAComprimir) {
            return base.Channel.LN_Facturacion_Comprimir(DirArchivoZIP, DirArchivoAComprimir);
        }
        
        /// <summary>
        /// Sixty positional strings, so a misordered argument still compiles; named arguments at
        /// the call site are the only guard. Amounts such as iva and totalfactura are text, with
        /// their decimal separator left to the caller.
        /// </summary>
        public string LN_Facturacion_GenerarMaestroFactura(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF) {
            return base.Channel.LN_Facturacion_GenerarMaestroFactura(IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF, autorizacion_MF, aplica_MF);
        }
        
        /// <summary>
        /// Carries Serie_Factura as its sixth argument, which GenerarDetalleFacturaGuardar lacks,
        /// so the two calls cannot share one argument list.
        /// </summary>
        public string LN_Facturacion_GenerarDetalleFactura(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string Serie_Factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF) {
            return base.Channel.LN_Facturacion_GenerarDetalleFactura(Compania, Sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }
        
        /// <summary>
        /// Twenty-five positional strings, amounts included as text.
        /// </summary>
        public string LN_Facturacion_GenerarFormaPagoFactura(string NumeroTransaccion, string TipoPago, string Serie_Factura, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio, string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string Comentario, string NumeroRetencion, string RetencionBienServicio) {
            return base.Channel.LN_Facturacion_GenerarFormaPagoFactura(NumeroTransaccion, TipoPago, Serie_Factura, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio, tipo, motivo_retencion, base_imponible, porcentaje, valor_retencion, Comentario, NumeroRetencion, RetencionBienServicio);
        }
        
        /// <summary>
        /// estOtros is an int; cadCE is sent unchanged.
        /// </summary>
        public string LN_Facturacion_Eliminar_Caracteres_Especiales(string cadCE, int estOtros) {
            return base.Channel.LN_Facturacion_Eliminar_Caracteres_Especiales(cadCE, estOtros);
        }
        
        /// <summary>
        /// TipoP as text.
        /// </summary>
        public string LN_Facturacion_RetornarTipoPago(string TipoP) {
            return base.Channel.LN_Facturacion_RetornarTipoPago(TipoP);
        }
        
        /// <summary>
        /// Same sixty-string list as GenerarMaestroFactura, in the same order.
        /// </summary>
        public string LN_Facturacion_GenerarMaestroFacturaGuardar(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF) {
            return base.Channel.LN_Facturacion_GenerarMaestroFacturaGuardar(IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF, autorizacion_MF, aplica_MF);
        }
        
        /// <summary>
        /// Has no Serie_Factura argument, so every value after numero_factura sits one position
        /// earlier than in GenerarDetalleFactura.
        /// </summary>
        public string LN_Facturacion_GenerarDetalleFacturaGuardar(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF) {
            return base.Channel.LN_Facturacion_GenerarDetalleFacturaGuardar(Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }
        
        /// <summary>
        /// No arguments; returns a string.
        /// </summary>
        public string LN_Facturacion_RetornarSChemaFormaPago() {
            return base.Channel.LN_Facturacion_RetornarSChemaFormaPago();
        }
        
        /// <summary>
        /// Sixteen positional strings.
        /// </summary>
        public string LN_Facturacion_RetornarDatosFormasPago(string NumeroTransaccion, string TipoPago, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio) {
            return base.Channel.LN_Facturacion_RetornarDatosFormasPago(NumeroTransaccion, TipoPago, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public string LN_Facturacion_RetornarSchemaDetalleDesglose() {
            return base.Channel.LN_Facturacion_RetornarSchemaDetalleDesglose();
        }
        
        /// <summary>
        /// Eight strings, amounts as text.
        /// </summary>
        public string LN_Facturacion_RetornarDetalleDesglose(string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string comentario, string NumeroRetencion, string RetencionBienServicio) {
            return base.Channel.LN_Facturacion_RetornarDetalleDesglose(tipo, motivo_retencion, base_imponible, porcentaje, valor_retencion, comentario, NumeroRetencion, RetencionBienServicio);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public string LN_Facturacion_RetornarSchemaParametros() {
            return base.Channel.LN_Facturacion_RetornarSchemaParametros();
        }
        
        /// <summary>
        /// Fourteen positional strings.
        /// </summary>
        public string LN_Facturacion_RetornarParametros(string CodigoBanco, string CodigoSucursal, string NombreSucursal, string CodigoAgencia, string CodigoCaja, string Id_Caja, string Computador, string Usuario, string CodigoDepartamento, string Mensaje, string OrigenTercero, string CodigoTercero, string Codigo_Trans_Tercero, string Canal) {
            return base.Channel.LN_Facturacion_RetornarParametros(CodigoBanco, CodigoSucursal, NombreSucursal, CodigoAgencia, CodigoCaja, Id_Caja, Computador, Usuario, CodigoDepartamento, Mensaje, OrigenTercero, CodigoTercero, Codigo_Trans_Tercero, Canal);
        }
        
        /// <summary>
        /// No arguments and no result; any error comes back as an exception.
        /// </summary>
        public void LN_Facturacion_CrearTBLDocumento() {
            base.Channel.LN_Facturacion_CrearTBLDocumento();
        }
        
        /// <summary>
        /// Same shape as CrearTBLDocumento.
        /// </summary>
        public void LN_Facturacion_CrearTBLDetalle() {
            base.Channel.LN_Facturacion_CrearTBLDetalle();
        }
        
        /// <summary>
        /// Same shape as CrearTBLDocumento.
        /// </summary>
        public void LN_Facturacion_CrearTBLPagos() {
            base.Channel.LN_Facturacion_CrearTBLPagos();
        }
        
        /// <summary>
        /// Unlike the other three CrearTBL methods, this one returns a table.
        /// </summary>
        public System.Data.DataTable LN_Facturacion_CrearTBLParametros() {
            return base.Channel.LN_Facturacion_CrearTBLParametros();
        }
        
        /// <summary>
        /// Ofi as text.
        /// </summary>
        public string LN_Facturacion_VerificarOficina(string Ofi) {
            return base.Channel.LN_Facturacion_VerificarOficina(Ofi);
        }
        
        /// <summary>
        /// CPR is forwarded unchanged; the bool is the service's answer.
        /// </summary>
        public bool LN_Facturacion_Validar_Cedula_Ruc(string CPR) {
            return base.Channel.LN_Facturacion_Validar_Cedula_Ruc(CPR);
        }
        
        public System.Data.DataTable LN_Promociones_ObtenerTipoPromocion2(string @where, string mostrarInic) {
            return base.Channel.LN_Promociones_ObtenerTipoPromocion2(@where, mostrarInic);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrTPromocion() {
            return base.Channel.LN_Promociones_ObtenerEstrTPromocion();
        }
        
        /// <summary>
        /// codDerivada as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrDerivada(string codDerivada) {
            return base.Channel.LN_Promociones_ObtenerEstrDerivada(codDerivada);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerFormasPago() {
            return base.Channel.LN_Promociones_ObtenerFormasPago();
        }
        
        /// <summary>
        /// The long comes from the reply.
        /// </summary>
        public long LN_Promociones_ObtenerCodTipoProm() {
            return base.Channel.LN_Promociones_ObtenerCodTipoProm();
        }
        
        /// <summary>
        /// Two DataSets, a bool and three strings in one message; both sets are serialized copies.
        /// </summary>
        public bool LN_Promociones_guardarAperturaCaja(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente) {
            return base.Channel.LN_Promociones_guardarAperturaCaja(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerSoloTipoPromocion(string @where) {
            return base.Channel.LN_Promociones_ObtenerSoloTipoPromocion(@where);
        }
        
        /// <summary>
        /// The long comes from the reply.
        /// </summary>
        public long LN_Promociones_ObtenerCodigoPromocion() {
            return base.Channel.LN_Promociones_ObtenerCodigoPromocion();
        }
        
        /// <summary>
        /// idPromocion is a long, shared by the ObtenerEstrPr methods below.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPromocion(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPromocion(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrLineas(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrLineas(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrClases(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrClases(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrArticulos(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrArticulos(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrPremios(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrPremios(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrOficinas(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrOficinas(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrSegmentos(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrSegmentos(idPromocion);
        }
        
        /// <summary>
        /// Same long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrClientes(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrClientes(idPromocion);
        }
        
        /// <summary>
        /// DataSet serialized; bool from the service.
        /// </summary>
        public bool LN_Promociones_guardarPromocion(System.Data.DataSet ds) {
            return base.Channel.LN_Promociones_guardarPromocion(ds);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionesPor(string @where) {
            return base.Channel.LN_Promociones_ObtenerPromocionesPor(@where);
        }
        
        /// <summary>
        /// Two dates as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionesFecha(string fechaDesde, string fechaHasta) {
            return base.Channel.LN_Promociones_ObtenerPromocionesFecha(fechaDesde, fechaHasta);
        }
        
        /// <summary>
        /// esPadre is a string, not a bool.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionesVigentes(string oficina, string fechaFarmacia, string esPadre) {
            return base.Channel.LN_Promociones_ObtenerPromocionesVigentes(oficina, fechaFarmacia, esPadre);
        }
        
        /// <summary>
        /// Three strings, all positional.
        /// </summary>
        public System.Data.DataTable LN_Promociones_PromocionesPara(string tipo, string idPromocion, string idCliente) {
            return base.Channel.LN_Promociones_PromocionesPara(tipo, idPromocion, idCliente);
        }
        
        /// <summary>
        /// idTipoPromocion as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerCondicionPromociones(string idTipoPromocion) {
            return base.Channel.LN_Promociones_ObtenerCondicionPromociones(idTipoPromocion);
        }
        
        /// <summary>
        /// Three strings forwarded in order.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerClientesGanadores(string idPromocion, string tipoIdCliente, string numero_idcliente) {
            return base.Channel.LN_Promociones_ObtenerClientesGanadores(idPromocion, tipoIdCliente, numero_idcliente);
        }
        
        /// <summary>
        /// idPromocion is a string here, unlike the long used by the ObtenerEstrPr methods.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerTipoPromocion(string idPromocion) {
            return base.Channel.LN_Promociones_ObtenerTipoPromocion(idPromocion);
        }
        
        /// <summary>
        /// No arguments.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerDescuentos() {
            return base.Channel.LN_Promociones_ObtenerDescuentos();
        }
        
        /// <summary>
        /// Takes the long key.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPrDescuentos(long idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstrPrDescuentos(idPromocion);
        }
        
        /// <summary>
        /// idDerivada as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionDerivada(string idDerivada) {
            return base.Channel.LN_Promociones_ObtenerPromocionDerivada(idDerivada);
        }
        
        /// <summary>
        /// codDerivada as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionPorCodDerivada(string codDerivada) {
            return base.Channel.LN_Promociones_ObtenerPromocionPorCodDerivada(codDerivada);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocion(string Where) {
            return base.Channel.LN_Promociones_ObtenerPromocion(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionPremios(string Where) {
            return base.Channel.LN_Promociones_ObtenerPromocionPremios(Where);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerTiposdePromociones(string WHERE) {
            return base.Channel.LN_Promociones_ObtenerTiposdePromociones(WHERE);
        }
        
        /// <summary>
        /// Returns a double, unlike the long counters nearby.
        /// </summary>
        public double LN_Promociones_ObtenerCodCondicion() {
            return base.Channel.LN_Promociones_ObtenerCodCondicion();
        }
        
        /// <summary>
        /// codCondicion as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerCondiciones(string codCondicion) {
            return base.Channel.LN_Promociones_ObtenerCondiciones(codCondicion);
        }
        
        /// <summary>
        /// Same key as ObtenerCondiciones.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstCondiciones(string codCondicion) {
            return base.Channel.LN_Promociones_ObtenerEstCondiciones(codCondicion);
        }
        
        /// <summary>
        /// The long comes from the reply.
        /// </summary>
        public long LN_Promociones_ObtenerCodBoletos() {
            return base.Channel.LN_Promociones_ObtenerCodBoletos();
        }
        
        /// <summary>
        /// idPromocion as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstBoletos(string idPromocion) {
            return base.Channel.LN_Promociones_ObtenerEstBoletos(idPromocion);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerEstrPromFact(string WHERE) {
            return base.Channel.LN_Promociones_ObtenerEstrPromFact(WHERE);
        }
        
        /// <summary>
        /// The long comes from the reply.
        /// </summary>
        public long LN_Promociones_ObtenerCodPromGanadores() {
            return base.Channel.LN_Promociones_ObtenerCodPromGanadores();
        }
        
        /// <summary>
        /// idPromocion as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerCondicionesACumplir(string idPromocion) {
            return base.Channel.LN_Promociones_ObtenerCondicionesACumplir(idPromocion);
        }
        
        /// <summary>
        /// idPromocion as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromGanadoresIniciado(string idPromocion) {
            return base.Channel.LN_Promociones_ObtenerPromGanadoresIniciado(idPromocion);
        }
        
        /// <summary>
        /// codPromocion as text.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerPromocionPorCodPromocion(string codPromocion) {
            return base.Channel.LN_Promociones_ObtenerPromocionPorCodPromocion(codPromocion);
        }
        
        /// <summary>
        /// Raw filter forwarded.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerClientedePromociones(string @where) {
            return base.Channel.LN_Promociones_ObtenerClientedePromociones(@where);
        }
        
        /// <summary>
        /// idPromociones is one string.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerBoletosPromocion(string idPromociones) {
            return base.Channel.LN_Promociones_ObtenerBoletosPromocion(idPromociones);
        }
        
        /// <summary>
        /// sql reaches the service unchanged.
        /// </summary>
        public System.Data.DataTable LN_CLIENTE_EjecutarConsulta(string sql) {
            return base.Channel.LN_CLIENTE_EjecutarConsulta(sql);
        }
        
        /// <summary>
        /// No arguments; the table's columns come from the service.
        /// </summary>
        public System.Data.DataTable LN_CLIENTE_SchemaClientes() {
            return base.Channel.LN_CLIENTE_SchemaClientes();
        }
    }
}

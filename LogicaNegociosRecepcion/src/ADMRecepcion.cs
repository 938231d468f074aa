/*
 * Gives the reception screens one object through which every lookup and save reaches the ws_pventa
 * SOAP service. Each method builds a new client, passes its arguments unchanged to a single
 * service operation and returns the reply as it is, so no connection or cache is shared between
 * calls. Save methods that take an object[] first copy each element, which must be a DataTable,
 * into a new DataSet. The public local flag is the only state.
 */
using System.Data;
using LogicaNegociosRecepcionProxy;
namespace LogicaNegociosRecepcion
{
    //***************************************************************************************************************
    public class ADMRecepcion
    {
        /// <summary>
        /// Read only by grabar(object[]) and grabardev, which hand their DataSet to
        /// ADMRecepcionProxy when it is true. Every other method calls the web service whatever its
        /// value. It defaults to false, so callers must set it before saving if they want the
        /// proxy.
        /// </summary>
        public bool local = false;
        //***************************************************************************************************************
        public DataTable Proveedores()
        {
            // There are no filter arguments: the whole list comes from ADMRP_RC_Proveedores in one
            // call.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Proveedores();
        }

        public DataTable Hangar(string hangar, string todos, string estado)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Hangar(hangar, todos, estado);
        }

        //***************************************************************************************************************
        public DataTable Documetos(string t, string oc)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Documetos(t, oc);
        }
        //***************************************************************************************************************
        public DataTable sacarMovimientos(string tipo_movimiento)
        {
            // This is the one-argument overload. The two-argument overload calls a different
            // operation, ADMRP_RC_sacarMovimientos2, so picking the overload picks the service
            // call.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarMovimientos(tipo_movimiento);
        }
        public DataTable SacarMovimientosChbox(string tipo_movimiento)
        {
            // Takes the same single argument as sacarMovimientos(string) but calls its own
            // operation, ADMRP_RC_SacarMovimientosChbox.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarMovimientosChbox(tipo_movimiento);
        }

        /// <summary>
        /// Adds a descripcion filter and goes to ADMRP_RC_sacarMovimientos2, not to the operation
        /// used by the one-argument overload.
        /// </summary>
        public DataTable sacarMovimientos(string tipo_movimiento, string descripcion)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarMovimientos2(tipo_movimiento, descripcion);
        }
        /// <summary>
        /// Calls ADMRP_RC_estado. estados() further down calls a different operation,
        /// ADMRP_RC_estados, so the two names are not interchangeable.
        /// </summary>
        public DataTable estado()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_estado();
        }
        public DataTable TipoID()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_TipoID();
        }

        /// <summary>
        /// Needs only the factura key, while SacarFacturaCab also needs tipoDocumento.
        /// </summary>
        public DataTable SacarFacturaDet(string factura)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarFacturaDet(factura);
        }

        /// <summary>
        /// The eight string filters are passed by position. fechai and fechaf are not parsed here,
        /// so their text must already be in the form the service takes.
        /// </summary>
        public DataTable SacarMovimentoKardex(string compania, string sucursal, string oficina,
         string id_bodega, string movimiento, string fechai, string fechaf, string articulo)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarMovimentoKardex(compania, sucursal, oficina,id_bodega, movimiento, fechai, fechaf, articulo);
        }

        //***************************************************************************************************************
        public DataTable sacarMotivomov(string causa)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarMotivomov(causa);
        }
        //***************************************************************************************************************
        public DataTable sacarArticulosKit(string compania, string articulo)
        {
            // The kit lookup needs compania as well as articulo, unlike sacarArticulosNoKit, which
            // takes only articulo.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarArticulosKit(compania, articulo);
        }
        //***************************************************************************************************************
        public DataTable sacarArticulosNoKit(string articulo)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarArticulosNoKit(articulo);
        }
        //***************************************************************************************************************
        public DataTable sacarArticulos(string compania, string articulos)
        {
            // sacarArticulos(compania, articulos) in lower case is a different method from the
            // five-parameter SacarArticulos further down. C# names are case-sensitive, so both
            // exist and each calls its own operation.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarArticulos(compania, articulos);
        }
        //***************************************************************************************************************
        public long SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega)
        {
            // Returns the long from ADMRP_RC_SacarSecuenciaMovInvent as it is. Nothing here
            // increments or caches the value, so each call asks the service again.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }
        //***************************************************************************************************************
        public long SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov)
        {
            // Takes the same four location keys as SacarSecuenciaMovInvent plus tipomov, and also
            // returns the service's long unchanged.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov);
        }
        //***************************************************************************************************************
        public DataTable SacarCliente(string cedula)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarCliente(cedula);
        }
        //***************************************************************************************************************
        public DataTable SacarFacturaCab(string factura, string tipoDocumento)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarFacturaCab(factura, tipoDocumento);
        }
        //***************************************************************************************************************
        public DataTable SacarDesglosecanc(string factura)
        {
            // SacarDesglosecanc and SacarDetallecanc are two separate calls keyed by the same
            // factura string, so reading both takes two round trips.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarDesglosecanc(factura);
        }
        //***************************************************************************************************************
        public DataTable SacarDetallecanc(string factura)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarDetallecanc(factura);
        }
        public DataTable formaspagos(string forma_pago)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_formaspagos(forma_pago);
        }

        //***************************************************************************************************************
        public DataTable tarjeta(string tarjeta)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_tarjeta(tarjeta);
        }
        //***************************************************************************************************************
        public DataTable estados()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_estados();
        }

        /// <summary>
        /// BuscarOCEas takes the same proveedor and oc pair but calls ADMRP_RC_BuscarOCEas, and
        /// ADMTurnos.BuscarOC calls ADMRP_RC_BuscarOCT. These are three separate service
        /// operations.
        /// </summary>
        public DataTable BuscarOC(string proveedor, string oc)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_BuscarOC(proveedor, oc);
        }

        public DataTable TodosLosTurnos()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_TodosLosTurnos();
        }
        //***************************************************************************************************************
        public DataTable Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar, string turno, string estado)
        {
            // The eight filters are passed by position to ADMRP_RC_Turno. The one-argument
            // overload calls ADMRP_RC_Turno1 instead.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Turno(proveedor, documento, codigo, fecha, fechaf, hangar, turno, estado);
        }

        /// <summary>
        /// ADMTurnos.Turno(string) takes the same argument but calls ADMTU_RC_Turno, which is a
        /// different operation.
        /// </summary>
        public DataTable Turno(string turno)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Turno1(turno);
        }

        //***************************************************************************************************************

        public DataTable Clases(string clase)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Clases(clase);
        }

        /// <summary>
        /// Clases and Lineas both take a parameter named clase. Here it is the filter sent to
        /// ADMRP_RC_Lineas.
        /// </summary>
        public DataTable Lineas(string clase)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_Lineas(clase);
        }

        public DataTable SacarArticulosB(string compania)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarArticulosB(compania);
        }

        public DataTable sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarBodegaProducto(compania, sucursal, oficina, idbodega, articulos);
        }

        /// <summary>
        /// kit is the only bool argument in this class. It goes to ADMRP_RC_SacarArticulos5 along
        /// with descrip, codigo, cla and lin.
        /// </summary>
        public DataTable SacarArticulos(string descrip, string codigo, string cla, string lin,bool kit)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarArticulos5(descrip, codigo, cla, lin,kit);
        }

        /// <summary>
        /// This overload takes caja and calls ADMRP_RC_CodigoBarrasArticulos2. The single-argument
        /// overload further down calls ADMRP_RC_CodigoBarrasArticulos.
        /// </summary>
        public DataTable CodigoBarrasArticulos(string codigo,string caja)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_CodigoBarrasArticulos2(codigo,caja);
        }

        public DataTable caja()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_caja();
        }

        /// <summary>
        /// The three-filter overload calls ADMRP_RC_sacarcausas3, and the one-argument
        /// sacarcausas(mov) calls ADMRP_RC_sacarcausas.
        /// </summary>
        public DataTable sacarcausas(string cod_causa, string descripcion, string abrebviatura)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarcausas3(cod_causa, descripcion, abrebviatura);
        }

        public DataTable sacarcausas(string mov)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarcausas(mov);
        }

        /// <summary>
        /// SacarKardexMov further down is the matching lookup keyed by mov instead of caus.
        /// </summary>
        public DataTable SacarKardexCaus(string caus)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarKardexCaus(caus);
            
        }
        //***************************************************************************************************************
        public bool grabar(DataTable dtTable)
        {
            // Sends one DataTable to ADMRP_RC_grabar. grabarOficinas calls the same operation, so
            // the two behave alike, and neither one reads the local flag.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_grabar(dtTable);
        }

        /// <summary>
        /// Bundles several tables into one DataSet so a single call saves them all. Any exception
        /// is caught and turned into false. This covers a null obj array, an element that is not a
        /// DataTable, and a failing service or proxy, so false does not say which step failed.
        /// </summary>
        public bool grabar(object[] obj)
        {
            try
            {
                DataSet ds = new DataSet();
                foreach (object o in obj)
                {
                    // Copy is needed because a DataTable that already belongs to a DataSet cannot
                    // be added to another one, and the caller's tables stay untouched. If two
                    // tables share a non-empty TableName, Add throws, and that also ends as false.
                    ds.Tables.Add(((DataTable)o).Copy());
                }
                // The field is read on every call, so changing local between saves changes where
                // the next save goes.
                if (local)
                {
                    ADMRecepcionProxy proxy = new ADMRecepcionProxy();
                    return proxy.grabar(ds);
                }
                // Reached only when local is false. The DataSet goes to ADMRP_RC_grabards, not to
                // the ADMRP_RC_grabar operation used for a single table.
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.ADMRP_RC_grabards(ds);
            }
            catch { return false; }
        }


        //***************************************************************************************************************
        public bool grabarOficinas(DataTable dtTable)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_grabar(dtTable);
        }
        //***************************************************************************************************************
        public DataTable sacarOrdenCompraCab(string orden)
        {
            // sacarOrdenCompraCab and sacarOrdenCompraDet are separate round trips keyed by the
            // same orden string.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarOrdenCompraCab(orden);
        }
        //***************************************************************************************************************
        public DataTable sacarOrdenCompraDet(string orden)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_sacarOrdenCompraDet(orden);
        }
        //***************************************************************************************************************
        public DataTable CodigoBarrasArticulos(string codigobarra)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_CodigoBarrasArticulos(codigobarra);
        }
        //***************************************************************************************************************
        public int SacarUltimoidRecibirCabecera()
        {
            // Returns an int, while SacarSecuenciaMovInvent and SacarNumMaestroMovInvent return
            // long.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarUltimoidRecibirCabecera();
        }
        //***************************************************************************************************************
        public DataTable SacarRecibirDetalle(string id)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarRecibirDetalle(id);
        }
        //***************************************************************************************************************
        public DataTable SacarRecibirCabecera(string id)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarRecibirCabecera(id);
        }
        //***************************************************************************************************************
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet, object[] obj)
        {
            // obj decides what reaches the service. With obj = null the call is
            // ADMRP_RC_grabar3(cab, det, null). With obj = new object[0] the service gets an empty
            // DataSet with no tables.
            DataSet ds = new DataSet();
            if (obj != null)
            {
                foreach (object o in obj)
                {
                    // Each element must be a DataTable. It is copied so it can join this DataSet
                    // while staying in its current one.
                    ds.Tables.Add(((DataTable)o).Copy());
                }
            }
            else ds = null;
            // This method has no try/catch and no local check. Cast or service exceptions reach
            // the caller, and it always uses the web service.
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.ADMRP_RC_grabar3(dtTableCab, dtTableDet, ds);
        }
        //***************************************************************************************************************
        public bool grabardev(DataTable dtTableCab, DataTable dtTableDet, DataTable dtUbicacion, object[] obj)
        {
            // Unlike grabar(object[]), obj must not be null here, because the foreach throws on
            // null and nothing catches it.
            DataSet ds = new DataSet();
            foreach (object o in obj)
            {
                ds.Tables.Add(((DataTable)o).Copy());
            }
            // When local is true, the three tables and the bundled DataSet go to
            // ADMRecepcionProxy.grabardev; otherwise they go to ADMRP_RC_grabardev. dtUbicacion is
            // sent as its own argument, not inside the DataSet.
            if (local)
            {
                ADMRecepcionProxy proxy = new ADMRecepcionProxy();
                return proxy.grabardev(dtTableCab, dtTableDet, dtUbicacion, ds);
            }
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.ADMRP_RC_grabardev(dtTableCab, dtTableDet, dtUbicacion, ds);
        }

        //***************************************************************************************************************
        public bool grabark(DataTable dtTable, object[] obj)
        {
            // dtTable is sent on its own and obj is bundled into a DataSet. obj must not be null.
            // There is no local branch and no catch, so this always calls ADMRP_RC_grabark and
            // lets exceptions through.
            DataSet ds = new DataSet();
            foreach (object o in obj)
            {
                ds.Tables.Add(((DataTable)o).Copy());
            }
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.ADMRP_RC_grabark(dtTable, ds);
        }



        /// <summary>
        /// The statement text and table name go unchanged to ADMRP_EjecutarSQL. ADMCDP.EjecutarSQL
        /// has the same signature but calls ADMCPD_RC_EjecutarSQL.
        /// </summary>
        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_EjecutarSQL(sentence, tabla);
        }


        public DataTable SacarOficinasDev(string oficina)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarOficinasDev(oficina);
        }

        /// <summary>
        /// SacarOficinasTOD and SacarBodegasTOD take the same oficina argument but call separate
        /// operations.
        /// </summary>
        public DataTable SacarOficinasTOD(string oficina)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarOficinasTOD(oficina);
        }
        public DataTable SacarBodegasTOD(string oficina)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarBodegasTOD(oficina);
        }
       public DataTable SacarKardexMov(string mov)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarKardexMov(mov);
        }

       /// <summary>
       /// The four-filter overload calls ADMRP_RC_SacarOficinas4, and the three-argument overload
       /// below calls ADMRP_RC_SacarOficinas, so the number of arguments picks the operation.
       /// </summary>
       public DataTable SacarOficinas(string sucursal, string descripcion, string oficinas, string oficinano)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarOficinas4(sucursal, descripcion, oficinas, oficinano);
        }


       public DataTable SacarOficinas(string sucursal, string oficina, string idbodega)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarOficinas(sucursal, oficina, idbodega);
        }

        public DataTable SacarSucursales()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarSucursales();
        }

        /// <summary>
        /// Takes no keys and returns the service's string as it is, while SacarSiguienteidDev needs
        /// five location keys.
        /// </summary>
        public string SacarSiguienteidDesgCanc()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarSiguienteidDesgCanc();
        }

        public string SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarSiguienteidDev(oficina,compania,sucursal,idpunto,idbodega);
        }

        /// <summary>
        /// The header and detail tables go in one call to ADMRP_RC_grabars. Neither table is copied
        /// or put in a DataSet here, unlike in the object[] save methods.
        /// </summary>
        public bool grabars(DataTable dtTableCab,DataTable dtTableDet)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_grabars(dtTableCab,dtTableDet);
        }
        public DataTable BuscarOCEas(string proveedor, string oc)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_BuscarOCEas(proveedor, oc);
        }

        public DataTable SacarAmbiente()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_SacarAmbiente();   
        }


        /// <summary>
        /// Sends two DataSets, the xml string array and ipserver to ADMRP_RC_grabarconTRCDP in one
        /// call. The five-argument overload adds dtarti and calls ADMRP_RC_grabarconTRCDPATR
        /// instead.
        /// </summary>
        public bool grabarconTRCDP(DataSet bddeasy,DataSet bddCDP, string[] xml, string ipserver)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_grabarconTRCDP(bddeasy, bddCDP, xml, ipserver);   
        }

        public bool grabarconTRCDP(DataSet bddeasy, DataSet bddCDP, DataTable dtarti, string[] xml, string ipserver)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_grabarconTRCDPATR(bddeasy, bddCDP, dtarti, xml, ipserver);
        }
    }
}

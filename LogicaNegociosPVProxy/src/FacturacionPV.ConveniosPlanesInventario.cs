/*
 * Gives the point-of-sale client one entry point for agreement, employee, warehouse, accounting,
 * return, general and inventory-plan operations, and decides on each call where the work runs.
 * When UbicacionLogicaNegocio equals exactly "LOCAL", the call goes to an in-process
 * business-logic object; otherwise a new ws_pventa SOAP client handles it. Six methods also check
 * SD_esPedido and, when it is true, point that client at ws_pventa.asmx on the host in
 * sd_ipServidorF instead of its configured endpoint. Methods that send tables wrap copies of them
 * in a named DataSet, and several lookups query the database through EjecutarConsulta whatever the
 * location setting.
 */
using System;
using System.Data;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// The local path uses Farma_Convenio.Convenio_Farma rather than LN_Convenios, and Where is
        /// passed to either side exactly as given.
        /// </summary>
        public System.Data.DataTable ObtenerConvenioOficinas(string Where)
        {
            // The == comparison is ordinal and case-sensitive, so a value such as "local" or
            // "LOCAL " takes the remote path.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().ObtenerConvenioOficinas(Where);
            else
            {
                // SD_esPedido is read only on the remote path; when the location is LOCAL the
                // local object is used whatever this flag holds.
                if (SD_esPedido)
                {
                    // The client starts from its default configuration and only its address is
                    // replaced, so the binding and contract still come from that configuration.
                    ws_pventa.ws_pventaSoapClient sw = new ws_pventa.ws_pventaSoapClient();         
                    sw.Endpoint.Address = new System.ServiceModel.EndpointAddress
                            ("http://" + sd_ipServidorF+ "/ws_puntoventa/ws_pventa.asmx");
                    return sw.LN_Convenios_ObtenerConvenioOficinas(Where);
                }
                else
                {
                    // Without SD_esPedido the client keeps the endpoint address from its
                    // configuration.
                    return new ws_pventa.ws_pventaSoapClient().LN_Convenios_ObtenerConvenioOficinas(Where);
                }
            }
        }




        /// <summary>
        /// Unlike ObtenerConvenioOficinas, this method never redirects to sd_ipServidorF, so the
        /// remote path always uses the configured endpoint.
        /// </summary>
        public System.Data.DataTable ObtenerConvenioMF(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().ObtenerConvenioMF(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Convenios_ObtenerConvenioMF(Where);
        }




        /// <summary>
        /// This overload honours UbicacionLogicaNegocio; the two-argument overload further down
        /// always calls the service.
        /// </summary>
        public System.Data.DataTable ObtenerConvenioART(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().ObtenerConvenioART(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Convenios_ObtenerConvenioART(Where);
        }
        /// <summary>
        /// Sends the barcode discount rows as the single table of a DataSet named BARRAS and
        /// returns the string from the local object or the service unchanged.
        /// </summary>
        public string GrabarBarrasDescuento(System.Data.DataTable dtBarras)
        {
            System.Data.DataSet dsBarras = new System.Data.DataSet("BARRAS");
            // A copy is added because a DataTable can belong to only one DataSet at a time, so the
            // caller's own table could not be added if it already sits in another one; the copy
            // also keeps the caller's table out of the DataSet sent on.
            dsBarras.Tables.Add(dtBarras.Copy());

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().GrabarBarrasDescuento(dsBarras);
            else
            {
                // As in ObtenerConvenioOficinas, the host redirect applies only on the remote
                // path.
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient sw = new ws_pventa.ws_pventaSoapClient();
                    sw.Endpoint.Address = new System.ServiceModel.EndpointAddress
                            ("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return sw.LN_Convenios_GrabarBarrasDescuento(dsBarras);
                }
                else
                {
                    return new ws_pventa.ws_pventaSoapClient().LN_Convenios_GrabarBarrasDescuento(dsBarras);
                }
            }
        }
        /// <summary>
        /// Returns an empty table that carries only the column layout of
        /// tbl_InformacionContratoConvenio; top(0) yields the schema with no rows, giving callers a
        /// typed structure to fill.
        /// </summary>
        public System.Data.DataTable obtenerDatosContrato()
        {
            // The query runs through EjecutarConsulta directly, so it ignores
            // UbicacionLogicaNegocio and SD_esPedido; with (nolock) reads without taking shared
            // locks.
            DataTable dtInfoContrato = EjecutarConsulta("select top(0) * from " +
                                                          "[EasyGestionEmpresarial].[conve].[tbl_InformacionContratoConvenio] with (nolock)");
            return dtInfoContrato;
        }




        /// <summary>
        /// Uses the same top(0) approach as obtenerDatosContrato, here for the layout of
        /// tbl_DiagnosticosFactura.
        /// </summary>
        public System.Data.DataTable obtenerEstructuraDiagnostico()
        {
            DataTable dtEstructureDiag = EjecutarConsulta("select top(0) * from " +
                                                          "[EasyGestionEmpresarial].[conve].[tbl_DiagnosticosFactura] with (nolock)");
            return dtEstructureDiag;
        }




        /// <summary>
        /// Returns the rows of tbl_MetodoServicioExterno for one agreement. The int is concatenated
        /// as text, so convenio 12 yields the filter mse_id_convenio=12.
        /// </summary>
        public System.Data.DataTable buscarMetodosServicioExterno(int convenio)
        {
            DataTable dt = EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_MetodoServicioExterno] with (nolock) where mse_id_convenio="+convenio);
            return dt;
        }




        /// <summary>
        /// Keyed like buscarMetodosServicioExterno, this reads parameter rows filtered on
        /// pse_id_convenio.
        /// </summary>
        public System.Data.DataTable buscarParametrosServicioExterno(int convenio)
        {
            DataTable dt = EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_ParametroServicioExterno] with (nolock) where pse_id_convenio=" + convenio);
            return dt;
        }




        /// <summary>
        /// Reads header rows for the agreement, filtered on cse_id_convenio, through the same
        /// direct database path.
        /// </summary>
        public System.Data.DataTable buscarHeadersServicioExterno(int convenio)
        {
            DataTable dt = EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_CabeceraServicioExterno] with (nolock) where cse_id_convenio=" + convenio);
            return dt;
        }




        /// <summary>
        /// Reads tbl_SeguroServicioExterno filtered on sse_id_convenio, again bypassing the
        /// LOCAL/remote choice.
        /// </summary>
        public System.Data.DataTable buscarEndPointServicioExterno(int convenio)
        {
            DataTable dt = EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_SeguroServicioExterno] with (nolock) where sse_id_convenio=" + convenio);
            return dt;
        }




        /// <summary>
        /// Builds a DataSet of three tables, each filled by its own call to EjecutarConsulta on
        /// tbl_MetodoPrestacionExterna for one reference.
        /// </summary>
        public System.Data.DataSet obtenerInformacionPrestacionExterna(string referencia) {
            int referenciaSalida = 0;
            // A reference that is not a valid int leaves referenciaSalida at 0. For example, "125"
            // filters on mpe_id_referencia=125, while "12A" or null filters on
            // mpe_id_referencia=0; only the parsed number reaches the SQL text.
            int.TryParse(referencia, out referenciaSalida);
            DataSet dsProcedimiento = new DataSet();
            dsProcedimiento.Tables.Clear();

            DataTable dt = EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_MetodoPrestacionExterna] with (nolock) where mpe_id_referencia=" + referenciaSalida);
            // The first table keeps whatever name EjecutarConsulta gave it.
            dsProcedimiento.Tables.Add(dt);

            dt= EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_MetodoPrestacionExterna] with (nolock) where mpe_id_referencia=" + referenciaSalida);
            // Each later table gets its own name so it cannot clash with the first;
            // DataSet.Tables.Add rejects a second table with a name already present.
            dt.TableName = "Tabla2";
            dsProcedimiento.Tables.Add(dt);


            dt = EjecutarConsulta("select * from " +
                                                          "[EasyGestionEmpresarial].[par].[tbl_MetodoPrestacionExterna] with (nolock) where mpe_id_referencia=" + referenciaSalida);
            // The third table is named Tabla3 for the same reason, so callers can reach the tables
            // by these names or by index 0 to 2.
            dt.TableName = "Tabla3";
            dsProcedimiento.Tables.Add(dt);

            return dsProcedimiento;
        }



        /// <summary>
        /// Lists the agreements for an office; the remote path always uses the configured endpoint.
        /// </summary>
        public System.Data.DataTable ObtenerConveniosAll(string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().ObtenerConveniosAll(oficina);
            else
            {
                return new ws_pventa.ws_pventaSoapClient().ObtenerConveniosAll(oficina);
            }
        }

        /// <summary>
        /// Takes no filter argument and, like ObtenerConvenioOficinas, redirects to sd_ipServidorF
        /// when SD_esPedido is true.
        /// </summary>
        public System.Data.DataTable obtenerConvenioOficinaMatriz()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().obtenerConvenioOficinaMatriz();
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient sw = new ws_pventa.ws_pventaSoapClient();
                    sw.Endpoint.Address = new System.ServiceModel.EndpointAddress
                            ("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return sw.obtenerConvenioOficinaMatriz();
                }
                else
                {
                    return new ws_pventa.ws_pventaSoapClient().obtenerConvenioOficinaMatriz();
                }
            }
        }

        /// <summary>
        /// Always calls the service at its configured endpoint, whatever UbicacionLogicaNegocio
        /// holds; where and top are passed as given.
        /// </summary>
        public System.Data.DataTable ObtenerConvenioART(string where, string top)
        {
            return new ws_pventa.ws_pventaSoapClient().ObtenerConvenioART(where, top);
        }
        /// <summary>
        /// Validates the grid's article codes against an agreement and returns the same
        /// Farma_Convenio.ResultadoConvenio type from both paths, so callers need not know which
        /// one ran.
        /// </summary>
        public Farma_Convenio.ResultadoConvenio validarArticulosConvenioFarma(long idConvenio, System.Data.DataTable dtCodigosGrid)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().validarArticulos(idConvenio, dtCodigosGrid);
            else
            {
                // The service returns its own proxy class, ws_pventa.ResultadoConvenio, so the
                // result is moved member by member into the local type.
                Farma_Convenio.ResultadoConvenio resultado = new Farma_Convenio.ResultadoConvenio();
                ws_pventa.ResultadoConvenio resultadoServicio = new ws_pventa.ws_pventaSoapClient()
                    .validarArticulosConvenioFarma(idConvenio, dtCodigosGrid);

                // Only the error table is copied; the two tables below are assigned by reference
                // and stay shared with the service object. The reply must carry dtArticulosError,
                // because Copy is called on it.
                resultado.dtArticulosError = resultadoServicio.dtArticulosError.Copy();
                resultado.strRespuesta = resultadoServicio.strRespuesta;
                resultado.tipo = resultadoServicio.tipo;
                resultado.dtArticulosPertenece = resultadoServicio.dtArticulosPertenece;
                resultado.dtproductotipoPlan = resultadoServicio.dtproductotipoPlan;

                return resultado;
            }
        }

        /// <summary>
        /// Frequent-medication variant: the local method is
        /// validarArticulosMedicacionFrecuenteConvenio and the service method is
        /// validarArticulosMFConvenio.
        /// </summary>
        public Farma_Convenio.ResultadoConvenio validarArticulosConvenioFarma_MF(long idConvenio, System.Data.DataTable dtCodigosGrid)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().validarArticulosMedicacionFrecuenteConvenio(idConvenio, dtCodigosGrid);
            else
            {
                Farma_Convenio.ResultadoConvenio resultado = new Farma_Convenio.ResultadoConvenio();
                ws_pventa.ResultadoConvenio resultadoServicio = new ws_pventa.ws_pventaSoapClient()
                    .validarArticulosMFConvenio(idConvenio, dtCodigosGrid);

                // Only the error table, message and type are mapped here; dtArticulosPertenece and
                // dtproductotipoPlan are not set from the reply on this path.
                resultado.dtArticulosError = resultadoServicio.dtArticulosError.Copy();
                resultado.strRespuesta = resultadoServicio.strRespuesta;
                resultado.tipo = resultadoServicio.tipo;

                return resultado;
            }
        }

        /// <summary>
        /// Returns the agreement's articles as a DataSet; the service's DataSet is handed back
        /// directly, with no mapping step.
        /// </summary>
        public System.Data.DataSet cargarArticulosConvenio(long idConvenio)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().cargarArticulosConvenio(idConvenio);
            else
            {
               return new ws_pventa.ws_pventaSoapClient().cargarArticulosConvenio(idConvenio);
            }


        }
        /// <summary>
        /// The local method is named ObtenerConvenioFormasPago, and the remote path follows the
        /// SD_esPedido redirect rule.
        /// </summary>
        public System.Data.DataTable ObtenerFormaPagoConvenios(string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().ObtenerConvenioFormasPago(oficina);
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient sw = new ws_pventa.ws_pventaSoapClient();
                    sw.Endpoint.Address = new System.ServiceModel.EndpointAddress
                            ("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return sw.ObtenerFormaPagoConvenios(oficina);
                }
                else
                {
                    return new ws_pventa.ws_pventaSoapClient().ObtenerFormaPagoConvenios(oficina);
                }
            }
        }
        /// <summary>
        /// Maps to Convenio_Farma.obtenerClienteConvenio locally and to the service's
        /// ObtenerClienteMatriz remotely.
        /// </summary>
        public System.Data.DataTable ObtenerClienteMatriz(string numero_idcliente)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().obtenerClienteConvenio(numero_idcliente);
            else
            {
                return new ws_pventa.ws_pventaSoapClient().ObtenerClienteMatriz(numero_idcliente);
            }
        }

        /// <summary>
        /// montoMinimo travels as a string to both sides; no number conversion happens in this
        /// method.
        /// </summary>
        public System.Data.DataTable ObtenerDiferidosConvenios(long idconvenio, string montoMinimo)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Farma_Convenio.Convenio_Farma().ObtenerDiferidosConvenios(idconvenio, montoMinimo);
            else
            {
                return new ws_pventa.ws_pventaSoapClient().ObtenerDiferidosConvenios(idconvenio, montoMinimo);
            }


        }
        /// <summary>
        /// Like the two-argument ObtenerConvenioART, this always goes to the service, skipping the
        /// location check.
        /// </summary>
        public System.Data.DataTable obtenerPrecioArticuloConvenio(string codigoArticulo)
        {
            return new ws_pventa.ws_pventaSoapClient().ObtenerPrecioArticuloConvenio(codigoArticulo);
        }
        //EMPLEADOS----------------------------------------------------
        public System.Data.DataTable ObtenerEmpleadosCentroCosto(string Where)
        {
            // Employee lookups forward Where to LN_Empleados or to the matching LN_Empleados_
            // service methods.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Empleados().ObtenerEmpleadosCentroCosto(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Empleados_ObtenerEmpleadosCentroCosto(Where);
        }

        public System.Data.DataTable ObtenerEmpleados(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Empleados().ObtenerEmpleados(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Empleados_ObtenerEmpleados(Where);
        }
        //FIN DE EMPLEADOS---------------------------------------------


        //BODEGA-------------------------------------------------------
        public System.Data.DataTable LN_Bodega_EjecutarSQL(string sql)
        {
            // The SQL text is run by LN_Bodega locally or by the service remotely; this layer
            // passes it through untouched.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Bodega().EjecutarSQL(sql);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Bodega_EjecutarSQL(sql);
        }
        public System.Data.DataTable ObtenerTraspasosCabecera(string TOP, string Where)
        {
            // TOP and Where are strings handed over as they are, so the row limit and filter are
            // applied by whichever target runs.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Bodega().ObtenerTraspasosCabecera(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Bodega_ObtenerTraspasosCabecera(TOP, Where);
        }

        public System.Data.DataTable ObtenerTraspasosDetalle(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Bodega().ObtenerTraspasosDetalle(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Bodega_ObtenerTraspasosDetalle(TOP, Where);
        }
        //FIN BODEGA---------------------------------------------------


        //CONTABILIDAD-----------------------------------------------
        public System.Data.DataTable LN_CONTABILIDAD_EjecutarSQL(string sql)
        {
            // Follows the same pass-through pattern for the accounting layer, LN_CONTABILIDAD, and
            // its LN_CONTABILIDAD_ service methods.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CONTABILIDAD().EjecutarSQL(sql);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_CONTABILIDAD_EjecutarSQL(sql);
        }
        public System.Data.DataTable ObtenerBancos(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CONTABILIDAD().ObtenerBancos(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_CONTABILIDAD_ObtenerBancos(Where);
        }

        public System.Data.DataTable ObtenerCuentas(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CONTABILIDAD().ObtenerCuentas(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_CONTABILIDAD_ObtenerCuentas(Where);
        }
        //FIN DE CONTABILIDAD----------------------------------------

        //DEPOSITOS-----------------------------------------------
        public System.Data.DataTable ObtenerDepositosPapeleta(string Where)
        {
            return new System.Data.DataTable();
        }
        //FIN DE DEPOSITOS----------------------------------------


        //DEVOLUCIONES-------------------------------------------------
        public System.Data.DataTable ObtenerCodDevolucion()
        {
            // Return-related lookups go to LN_Devoluciones or to the matching LN_Devoluciones_
            // service methods.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Devoluciones().ObtenerCodDevolucion();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Devoluciones_ObtenerCodDevolucion();
        }

        public System.Data.DataTable ObtenerCabDevolucion(string idDevolucion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Devoluciones().ObtenerCabDevolucion(idDevolucion);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Devoluciones_ObtenerCabDevolucion(idDevolucion);
        }

        public System.Data.DataTable ObtenerDetDevolucion(string idDevolucion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Devoluciones().ObtenerDetDevolucion(idDevolucion);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Devoluciones_ObtenerDetDevolucion(idDevolucion);
        }


        /// <summary>
        /// All six filters, the dates included, are strings, and none of them is parsed or checked
        /// here before being forwarded.
        /// </summary>
        public System.Data.DataTable ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Devoluciones().ObtenerDatosDevolucion(tipo, numDocumento, fechaInic, fechaFin, causa, TipoMov);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Devoluciones_ObtenerDatosDevolucion(tipo, numDocumento, fechaInic, fechaFin, causa, TipoMov);
        }

        /// <summary>
        /// secuencia is the only non-string argument in the returns group and reaches both targets
        /// as an int.
        /// </summary>
        public System.Data.DataTable ObtenerValorDescuento(string idDevolucion, int secuencia)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Devoluciones().ObtenerValorDescuento(idDevolucion, secuencia);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Devoluciones_ObtenerValorDescuento(idDevolucion, secuencia);
        }

        public System.Data.DataTable ObtenerPorcentajeFactura(string serie_factura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Devoluciones().ObtenerPorcentajeFactura(serie_factura);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Devoluciones_ObtenerPorcentajeFactura(serie_factura);
        }

        //GENERAL----------------------------------------------------
        public System.DateTime ObtenerFecha()
        {
            // The date comes from LN_GENERAL or from the service rather than from DateTime.Now in
            // this class; with SD_esPedido set, the server at sd_ipServidorF supplies it.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerFecha();
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient sw = new ws_pventa.ws_pventaSoapClient();
                    sw.Endpoint.Address = new System.ServiceModel.EndpointAddress
                            ("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return sw.LN_GENERAL_ObtenerFecha();
                }
                else
                {
                    return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerFecha();
                }
            }
        }
        /// <summary>
        /// Returns the int the target reports for the statement; this layer adds nothing to it.
        /// </summary>
        public int EjecutarNonQuery(string sql)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().EjecutarNonQuery(sql);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarNonQuery(sql);
        }

        /// <summary>
        /// NameTable is handed to the target together with the SQL text.
        /// </summary>
        public System.Data.DataTable LN_GENERAL_EjecutarSQL(string sql,string NameTable)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().EjecutarSQL(sql,NameTable);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(sql,NameTable);
        }
        public System.Data.DataTable ObtenerDatos(string TableName, string Top, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDatos(TableName,Top,Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerDatos(TableName, Top, Where);
        }
        /// <summary>
        /// The local method is named DatosEsyCash and the service method LN_GENERAL_DatosEsyCash;
        /// App and Clave go to both unchanged.
        /// </summary>
        public string DatosEasyCash(string App, string Clave)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().DatosEsyCash(App,Clave);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_DatosEsyCash(App, Clave);
        }
        public System.Data.DataTable LN_GENERAL_ObtenerDatosOficina(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDatosOficina(where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerDatosOficina(where);
        }
        public System.Data.DataTable LN_GENERAL_ObtenerDatosCompania(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDatosCompania(where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerDatosCompania(where);
        }
        /// <summary>
        /// The object array from the target is returned as is; its element layout is set by that
        /// target.
        /// </summary>
        public object[] DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().DatosBDD_LOGIN_PASSWORD(App, Clave);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_DatosBDD_LOGIN_PASSWORD(App, Clave);
        }

        public System.Data.DataTable ObtenerSucursales(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerSucursales(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerSucursales(TOP, Where);
        }

        public System.Data.DataTable ObtenerOficinas(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerOficinas(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerOficinas(TOP, Where);
        }
        //Obtener Configuracion Anulacion
        public DataSet ObtenerTablasAnulacion(string TOP, string Where)
        {
            // Unlike the neighbouring lookups, this one returns a DataSet rather than a single
            // table.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerTablasAnulacion(TOP, Where);
            else
               return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerTablasAnulacion(TOP, Where);
        }

        /// <summary>
        /// Packs each element of Tablas, in array order, into a DataSet named ANULAR_FACTURAS.
        /// Every element must be a DataTable or the cast throws InvalidCastException; an empty
        /// array sends an empty DataSet.
        /// </summary>
        public string AnularFacturar(object[] Tablas)
        {
            DataSet dsPaquetes = new DataSet("ANULAR_FACTURAS");
            // Copies are added so a table already held by another DataSet can still be sent and
            // the caller's tables are not moved into this one.
            for (int i = 0; i < Tablas.Length; i++)
                dsPaquetes.Tables.Add(((DataTable)Tablas[i]).Copy());

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().AnularFacturar(dsPaquetes);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_AnularFacturar(dsPaquetes);
        }

        /// <summary>
        /// Payment forms follow the SD_esPedido redirect rule, like ObtenerFormaPagoConvenios,
        /// while ObtenerTarjetas below always uses the configured endpoint.
        /// </summary>
        public System.Data.DataTable ObtenerFormaPago(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerFormaPago(TOP, Where);
            else
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient sw = new ws_pventa.ws_pventaSoapClient();
                    sw.Endpoint.Address = new System.ServiceModel.EndpointAddress
                            ("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return sw.LN_GENERAL_ObtenerFormaPago(TOP, Where);
                }
                else
                {
                    return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerFormaPago(TOP, Where);
                }
            }
        }
       
        public System.Data.DataTable ObtenerTarjetas(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerTarjetas(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerTarjetas(TOP, Where);
        }

        public System.Data.DataTable ObtenerDesgloseCanc(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDesgloseCanc(Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_ObtenerDesgloseCanc(Where);
        }

        public System.Data.DataTable SacarOficinaFranquiciado()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().SacarOficinaFranquiciado();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_SacarOficinaFranquiciado();
        }

        /// <summary>
        /// Sends the office rows as the only table of a DataSet named OFICINA, copied for the same
        /// reason as in GrabarBarrasDescuento.
        /// </summary>
        public string GrabarOficinas(System.Data.DataTable dtOficina)
        {
            System.Data.DataSet dsOficina = new System.Data.DataSet("OFICINA");
            dsOficina.Tables.Add(dtOficina.Copy());

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().GrabarOficinas(dsOficina);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_GENERAL_GrabarOficinas(dsOficina);
        }
        /// <summary>
        /// The local work is done by LN_MedicacionFrecuente; the remote path uses the configured
        /// endpoint.
        /// </summary>
        public System.Data.DataTable ObtenerPromocionesMF()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_MedicacionFrecuente().ObtenerPromocionesMF();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_MedicacionFrecuente_ObtenerPromocionesMF();

        }

        /// <summary>
        /// Locally, CALRIRO.LogicaNegocios.ADM_MF runs the query; the service call adds a third
        /// argument, "MATRIZ", that the local call does not take.
        /// </summary>
        public System.Data.DataTable MF_EjecutarConsulta(string sql, string nombre_tabla)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new CALRIRO.LogicaNegocios.ADM_MF().EjecutarConsulta(sql, nombre_tabla);
            else
                return new ws_pventa.ws_pventaSoapClient().MF_EjecutarConsulta(sql, nombre_tabla, "MATRIZ");

        }

        //PLAN INVENTARIO----------------------------------------
        public long ObtenerIdPlan(string oficina)
        {
            // Returns a long plan id from either target, with no conversion in between.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerIdPlan(oficina);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerIdPlan(oficina);
        }
        public System.Data.DataTable ObtenerPlanInventario(string TOP, string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanInventario(TOP, where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanInventario(TOP, where);
        }

        /// <summary>
        /// Saves an inventory plan: four tables go into a DataSet named PLAN_INVENTARIO, and the
        /// optional kardex tables go into a second DataSet.
        /// </summary>
        public string GrabarPlanInventario(System.Data.DataTable dtPlan, System.Data.DataTable dtArticulos, System.Data.DataTable dtOficinas,
            System.Data.DataTable dtTBL_ARTICULOS, object[] tblKardex)
        {
            System.Data.DataSet dsPlan = new System.Data.DataSet("PLAN_INVENTARIO");
            // Tables are added in argument order, dtPlan, dtArticulos, dtOficinas,
            // dtTBL_ARTICULOS, so DataSet indexes 0 to 3 follow that order.
            dsPlan.Tables.Add(dtPlan.Copy());
            dsPlan.Tables.Add(dtArticulos.Copy());
            dsPlan.Tables.Add(dtOficinas.Copy());
            dsPlan.Tables.Add(dtTBL_ARTICULOS.Copy());

            // dsKardex stays null, and null is passed on, when tblKardex is null or its first
            // element is null.
            System.Data.DataSet dsKardex = null;
            if (tblKardex != null)
            {
                // The first element is read without a length check, so an empty array throws
                // IndexOutOfRangeException here.
                if (tblKardex[0] != null)
                {
                    dsKardex = new System.Data.DataSet("KARDEX");
                    // Once the first element is set, every element is cast and copied in order;
                    // for {t1, t2}, the KARDEX DataSet holds copies of t1 and then t2.
                    for (int i = 0; i < tblKardex.Length; i++)
                        dsKardex.Tables.Add(((System.Data.DataTable)tblKardex[i]).Copy());
                }
            }

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().GrabarPlanInventario(dsPlan, dsKardex);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_GrabarPlanInventario(dsPlan, dsKardex);
        }

        public System.Data.DataTable ObtenerPlanArticulos(string TOP, string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanArticulos(TOP, where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanArticulos(TOP,where);
        }

        public System.Data.DataTable ObtenerPlanOficinas(string TOP, string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanOficinas(TOP,where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanOficinas(TOP, where);
        }

        public System.Data.DataTable ObtenerCausa(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerCausa(where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerCausa(where);
        }

        /// <summary>
        /// Wraps copies of the article rows and dtTBL_ARTICULOS, in that order, in a DataSet named
        /// PLAN_ARTICULOS before dispatching.
        /// </summary>
        public string ModificarPlanArticulo(System.Data.DataTable dtArticulos, System.Data.DataTable dtTBL_ARTICULOS)
        {
            System.Data.DataSet dsPlanArticulos = new System.Data.DataSet("PLAN_ARTICULOS");
            dsPlanArticulos.Tables.Add(dtArticulos.Copy());
            dsPlanArticulos.Tables.Add(dtTBL_ARTICULOS.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ModificarPlanArticulo(dsPlanArticulos);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ModificarPlanArticulo(dsPlanArticulos);
        }

        /// <summary>
        /// Plan id, office and state are passed as strings to the local object or the service.
        /// </summary>
        public System.Data.DataTable ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerImprimirPlan(ID_PLAN, OFICINA, ESTADO);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerImprimirPlan(ID_PLAN, OFICINA, ESTADO);
        }

        /// <summary>
        /// Discount-plan header and detail lookups share the TOP/Where pass-through of the other
        /// plan lookups.
        /// </summary>
        public System.Data.DataTable ObtenerPlanDescuentoCabecera(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanDescuentoCabecera(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanDescuentoCabecera(TOP, Where);
        }

        public System.Data.DataTable ObtenerPlanDescuentoDetalle(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanDescuentoDetalle(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanDescuentoDetalle(TOP, Where);
        }

        /// <summary>
        /// Saves discount plans: the header, detail and inventory-plan tables are copied, in that
        /// order, into PLAN_DSCTOS and sent as one DataSet.
        /// </summary>
        public string GuardarPlanDescuentos(System.Data.DataTable PlanDscCab, System.Data.DataTable PlanDscDet, System.Data.DataTable dtPlanInventario)
        {
            System.Data.DataSet dsPlanDescuentos = new System.Data.DataSet("PLAN_DSCTOS");
            dsPlanDescuentos.Tables.Add(PlanDscCab.Copy());
            dsPlanDescuentos.Tables.Add(PlanDscDet.Copy());
            dsPlanDescuentos.Tables.Add(dtPlanInventario.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().GuardarPlanDescuentos(dsPlanDescuentos);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_GuardarPlanDescuentos(dsPlanDescuentos);
        }

    }
}

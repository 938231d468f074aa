/*
 * Routes the point-of-sale card-payment, cash-register and client-group operations to one of three
 * back ends and returns what they give, mostly DataTables. When SD_esPedido is set, some methods
 * call the SOAP service at the host in sd_ipServidorF. Otherwise UbicacionLogicaNegocio equal to
 * "LOCAL" runs the in-process business-logic classes, and any other value calls the SOAP service
 * at its configured endpoint. Several methods skip this choice and build SQL text themselves,
 * sending it to the service's generic query operations. These methods quote the values they embed
 * with EscaparValorSql. No state is kept between calls, since every call creates a new client or
 * logic object.
 */
using System;
using System.Data;
using System.ServiceModel;


namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each apostrophe, so O'Brien
        /// becomes O''Brien. Null becomes an empty string, and any other object uses its ToString
        /// text. It only handles quotes and adds no surrounding quotes; callers place the result
        /// between their own apostrophes.
        /// </summary>
        private static string EscaparValorSql(object valor)
        {
            return valor == null ? "" : valor.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the cash-register parameters for an office, taking whichever back end the
        /// current mode selects.
        /// </summary>
        public System.Data.DataTable TC_ObtenerParametrosCaja(string oficina, string caja)
        {
            // In pedido mode the call always goes over SOAP, whatever UbicacionLogicaNegocio says.
            // The client is created fresh and its endpoint is rebuilt on every call.
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                // Overrides the configured address so the request reaches the ws_pventa.asmx
                // service on the host or host:port held in sd_ipServidorF.
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                // This branch filters only by oficina and returns one row, the one with the lowest
                // caja value. The caja argument is passed on only by the other two branches. The
                // result table is named "tbl_tablas".
                return ws_pventa.EjecutarConsultaNombreTabla("SELECT TOP (1) * FROM DF_PARAMETROSCAJA with(nolock) where oficina='" + EscaparValorSql(oficina) + "' order by caja ", "tbl_tablas");
            }
            else
            {
                // The comparison is exact and case-sensitive. Any other value, including null,
                // takes the remote path with the endpoint from configuration.
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_DataFast().ObtenerParametrosCaja(oficina, caja);
                else
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerParametrosCaja(oficina, caja);
            }

        }
        /// <summary>
        /// Returns the column layout of the named table, routed through the same three-way choice
        /// as the other TC_ methods.
        /// </summary>
        public System.Data.DataTable TC_ObtenerEstructuraTabla(string nombre_tabla)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws_pventa.ObtenerEstructuraTabla(nombre_tabla);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_DataFast().ObtenerEstructuraTabla(nombre_tabla);
                else
                    return new ws_pventa.ws_pventaSoapClient().ObtenerEstructuraTabla(nombre_tabla);
            }

        }
        /// <summary>
        /// Returns the next sequence number for a transaction frame, keyed by mid and tid, as a
        /// string. The number is computed by whichever back end handles the call.
        /// </summary>
        public string TC_ObtenerSiguienteSecuenciaTrama(string mid, string tid)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws_pventa.ObtenerSiguienteSecuenciaTrama(mid, tid);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_DataFast().ObtenerSiguienteSecuenciaTrama(mid, tid);
                else
                    return new ws_pventa.ws_pventaSoapClient().ObtenerSiguienteSecuenciaTrama(mid, tid);
            }


        }
        /// <summary>
        /// Has no pedido branch, so only the LOCAL setting decides between in-process logic and the
        /// configured SOAP endpoint. The same two-way routing applies to the methods up to
        /// TC_ObtenerTramaParaAnulacion.
        /// </summary>
        public System.Data.DataTable TC_ObtenerCajasPinpad(string ipPinpad, string tid)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerCajasPinpad(ipPinpad, tid);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerCajasPinpad(ipPinpad, tid);

        }
        /// <summary>
        /// Passes lote and terminales through unchanged and returns the back end's string result as
        /// is.
        /// </summary>
        public string TC_EjecutoProcesoControl(string lote, string terminales)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().EjecutoProcesoControl(lote, terminales);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().EjecutoProcesoControl(lote, terminales);

        }


        /// <summary>
        /// Like TC_ObtenerSiguienteSecuenciaTrama, but keyed by mid and a terminales value, and
        /// without the pedido branch.
        /// </summary>
        public string TC_ObtenerSiguienteSecuenciaProcesoControl(string mid, string terminales)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerSiguienteSecuenciaProcesoControl(mid, terminales);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerSiguienteSecuenciaProcesoControl(mid, terminales);

        }

        /// <summary>
        /// Looks up the stored frame for a void request using all five identifying values. It
        /// follows the full three-way routing.
        /// </summary>
        public System.Data.DataTable TC_ObtenerTramaParaAnulacion(string mid, string tid, string secuencial, string autorizacion, string lote)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws_pventa.ObtenerTramaParaAnulacion(mid, tid, secuencial, autorizacion, lote);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_DataFast().ObtenerTramaParaAnulacion(mid, tid, secuencial, autorizacion, lote);
                else
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerTramaParaAnulacion(mid, tid, secuencial, autorizacion, lote);
            }
        }


        /// <summary>
        /// Writes the authorization result back onto one md_tramas row, matched by secuencial,
        /// terminal, mid, tipo_tx and tram_origen. The statement goes through the query operation,
        /// and the DataTable it returns is passed on unchanged.
        /// </summary>
        public System.Data.DataTable TC_ActualizarFilaTramas(string tipo_tx, string secuencial, string terminal, string mid, string cod_respu, string num_auto, string inters, string comision, string red_adquiriente, string grupotarjeta, string respu, int origen_tram)
        {

            // The string values are quoted and escaped. origen_tram is an int and is appended
            // bare, so the column is compared numerically.
            string strSQL = " update [EasyGestionEmpresarial].[dbo].[md_tramas] set autorizacion ='" + EscaparValorSql(num_auto) + "', codigo_respuesta ='" + EscaparValorSql(cod_respu) + "', comision ='" + EscaparValorSql(comision) + "', interes='" + EscaparValorSql(inters) + "', grupo_tarjeta='" + EscaparValorSql(grupotarjeta) + "', red_adquiriente ='" + EscaparValorSql(red_adquiriente) + "', respuesta ='" + EscaparValorSql(respu) + "'  WHERE secuencial='" + EscaparValorSql(secuencial) + "' AND terminal='" + EscaparValorSql(terminal) + "' AND mid='" + EscaparValorSql(mid) + "' AND tipo_tx='" + EscaparValorSql(tipo_tx) + "' AND tram_origen=" + origen_tram.ToString() + " ; ";
            // Both branches run the same remote call. Only the endpoint differs, and the LOCAL
            // setting is never consulted, so this update always goes through SOAP.
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "md_tramas");
            }
            else
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "md_tramas");
            }



        }
        /// <summary>
        /// Writes a comment onto the payment-breakdown rows of one invoice series, always through
        /// the configured SOAP endpoint.
        /// </summary>
        public System.Data.DataTable TC_ActualizaVoucher1800(string factura, string comentario)
        {
            // Any failure, whether connection, SOAP fault or SQL error, is swallowed and turned
            // into a null return. Callers must treat null as "not updated" and get no error
            // detail.
            try
            {
                LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                string strSQL = "update [EasyGestionEmpresarial].[dbo].[tbl_desglosecanc] set comentario='" + EscaparValorSql(comentario) + "' where Serie_Factura='" + EscaparValorSql(factura) + "';";
                return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_desglosecanc");
            }
            catch
            {
                return null;
            }


        }


        /// <summary>
        /// Finds payment-breakdown data for a card number and authorization. This method and the
        /// card-plan lookups below (banks, cards, credit types, terms, payment frequency) use only
        /// the LOCAL versus remote choice.
        /// </summary>
        public System.Data.DataTable TC_ObtenerDesglosecanDeTrama(string numeroTarjeta, string autorizacion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerDesglosecanDeTrama(numeroTarjeta, autorizacion);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerDesglosecanDeTrama(numeroTarjeta, autorizacion);
        }
        public System.Data.DataTable TC_ObtenerBancosConFrecuencuenciaPago()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerBancosConFrecuencuenciaPago();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerBancosConFrecuencuenciaPago();
        }
        public System.Data.DataTable TC_ObtenerTarjetasConFrecuencuenciaPago(string codigo_banco)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerTarjetasConFrecuencuenciaPago(codigo_banco);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerTarjetasConFrecuencuenciaPago(codigo_banco);
        }
        public System.Data.DataTable TC_ObtenerTipoCreditoDeTarjeta(string codigo_banco, string Financiadora)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerTipoCreditoDeTarjeta(codigo_banco, Financiadora);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerTipoCreditoDeTarjeta(codigo_banco, Financiadora);
        }
        /// <summary>
        /// Unlike the neighbouring credit-type lookups, this one also honours pedido mode and sends
        /// the request to sd_ipServidorF.
        /// </summary>
        public System.Data.DataTable TC_ObtenerTipoCreditoDeBin( string codigo_fiannciadora)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws_pventa.ObtenerTipoCreditoDeBin(codigo_fiannciadora);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_DataFast().ObtenerTipoCreditoDeBin(codigo_fiannciadora);
                else
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerTipoCreditoDeBin(codigo_fiannciadora);
            }
        }
        public System.Data.DataTable TC_ObtenerPlazoDeTipoCredito(string codigo_banco, string Financiadora, string tipoCredito)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerPlazoDeTipoCredito(codigo_banco, Financiadora, tipoCredito);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerPlazoDeTipoCredito(codigo_banco, Financiadora, tipoCredito);
        }
        public System.Data.DataTable TC_ObtenerFrecienciaPagoPayphone(string codigo_financiadora, string codigo_medianet)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerFrecienciaPagoPayphone(codigo_financiadora, codigo_medianet);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerFrecienciaPagoPayphone(codigo_financiadora, codigo_medianet);
        }
        /// <summary>
        /// Looks up data for a card BIN with the full three-way routing.
        /// </summary>
        public System.Data.DataTable TC_ObtenerVTCBines(string bin_tarjeta)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
                ws_pventa.Endpoint.Address = new EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws_pventa.ObtenerVTCBines(bin_tarjeta);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_DataFast().ObtenerVTCBines(bin_tarjeta);
                else
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerVTCBines(bin_tarjeta);
            }
        }
        /// <summary>
        /// Always runs over the configured SOAP endpoint. It returns the card lines (forma_pago=3)
        /// of one invoice series in one office, with number, authorization, amount, comment, date,
        /// bank and card.
        /// </summary>
        public System.Data.DataTable TC_ObtenerDesglosecanTarjeta(string oficina, string serie_fact)
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            // The verbatim string keeps the line break inside the SQL text, which the server
            // treats as whitespace.
            string strSQL = @"SELECT numero_tarjeta,autorizacion_tarjeta,valor ,comentario, fecha_registro_documento,banco, tarjeta FROM dbo.tbl_desglosecanc with(nolock) 
                           WHERE forma_pago=3 AND Oficina='" + EscaparValorSql(oficina) + "' AND  Serie_Factura='" + EscaparValorSql(serie_fact) + "' ";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_desglosecanc");
        }
        /// <summary>
        /// Finds the approved original frame for a void, as part of a credit-note exchange. It
        /// matches secuencial, authorization, batch, card number and amount, and adds the
        /// credit-type row joined on tipo_credito = Codigo_MediaNet.
        /// </summary>
        public System.Data.DataTable TC_ObtenerTramaAnulacionCanjeNC(string secuencial, string autorizacion, string lote, string numero_tarjeta, string monto)
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            // monto is compared as a quoted literal, so its text must match the stored value in a
            // form the server accepts. Only rows with response code '00' are returned.
            string strSQL = "SELECT * FROM md_tramas with(nolock) inner join VTC_TipoCredito with(nolock) on md_TRAMAS.tipo_credito=Codigo_MediaNet where secuencial='" + EscaparValorSql(secuencial) + "' and autorizacion='" + EscaparValorSql(autorizacion) + "' and lote = '" + EscaparValorSql(lote) + "' and numero_tarjeta = '" + EscaparValorSql(numero_tarjeta) + "' and monto = '" + EscaparValorSql(monto) + "' AND codigo_respuesta='00'";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_desglosecanc");
        }

        /// <summary>
        /// Sends a card authorization request. Locally, a Credito.ProcesarTarjeta object is built
        /// for the store, register and server address and then given the frame and amounts.
        /// Remotely, the same nine values go to the DF_ operation in one call.
        /// </summary>
        public System.Data.DataTable Requerimiento_autorizacion(string codigo_local, string numero_caja, string direccion_servidor, string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).Requerimiento_autorizacion(trama, total, tipo_diferido, numero_meses, iva, codigo_verificacion);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_Requerimiento_autorizacion(codigo_local, numero_caja, direccion_servidor, trama, total, tipo_diferido, numero_meses, iva, codigo_verificacion);
        }
        /// <summary>
        /// Voids a card transaction by audit number and authorization number, with the same
        /// local/remote split as the authorization request.
        /// </summary>
        public System.Data.DataTable Requerimiento_anulazion(string codigo_local, string numero_caja, string direccion_servidor, string numero_auditoria, string numero_autorizacion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).Requerimiento_anulazion(numero_auditoria, numero_autorizacion);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_Requerimiento_anulazion(codigo_local, numero_caja, direccion_servidor, numero_auditoria, numero_autorizacion);
        }
        /// <summary>
        /// Triggers the automatic sales summary and returns nothing. Any outcome is visible only
        /// through the back end's side effects or an exception.
        /// </summary>
        public void GenerarResumenVentasAutomatico(string codigo_local, string numero_caja, string direccion_servidor)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).GenerarResumenVentasAutomatico();
            else
                new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_GenerarResumenVentasAutomatico(codigo_local, numero_caja, direccion_servidor);
        }


        /// <summary>
        /// Same as the automatic summary but for a given date. The DateTime crosses the SOAP
        /// boundary on the remote path.
        /// </summary>
        public void GenerarResumenVentasManual(string codigo_local, string numero_caja, string direccion_servidor, DateTime fecha)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).GenerarResumenVentasManual(fecha);
            else
                new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_GenerarResumenVentasManual(codigo_local, numero_caja, direccion_servidor, fecha);
        }

        /// <summary>
        /// Reads merchant (MID) configuration for a company and office. Remote calls use the
        /// DF_-prefixed service operations.
        /// </summary>
        public System.Data.DataTable ObtenerDatosMid(string compania, string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerDatosMid(compania, oficina);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_ObtenerDatosMid(compania, oficina);
        }
        public System.Data.DataTable ObtenerDatosTid(string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerDatosTid(oficina);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_ObtenerDatosTid(oficina);
        }
        /// <summary>
        /// Lists the registers of an office, identified by company, branch and office.
        /// </summary>
        public System.Data.DataTable ObtenerCajasporOficina(string compania, string sucursal, string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerCajasporOficina(compania, sucursal, oficina);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_ObtenerCajasporOficina(compania, sucursal, oficina);
        }
        /// <summary>
        /// Saves edited MID and TID tables together by bundling them into one DataSet named
        /// dsMidTid.
        /// </summary>
        public bool GrabarCambios(System.Data.DataTable dtMid, System.Data.DataTable dtTid)
        {
            DataSet dsMidTid = new DataSet("dsMidTid");
            // The tables are added themselves, not copies. A DataTable already in another DataSet
            // makes Add throw, and after this call both tables belong to dsMidTid. GrabarLOG
            // copies instead for this reason.
            dsMidTid.Tables.Add(dtMid);
            dsMidTid.Tables.Add(dtTid);
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().GrabarCambios(dsMidTid);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_GrabarCambios(dsMidTid);
        }
        /// <summary>
        /// Returns the response-code catalogue from the selected back end.
        /// </summary>
        public System.Data.DataTable ObtenerRespuestas()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DataFast().ObtenerRespuestas();
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DF_ObtenerRespuestas();
        }

        /// <summary>
        /// Records an audit log by sending the before and after versions of a table to a field
        /// comparer, along with user, station, type and document data. It returns the comparer's
        /// string result.
        /// </summary>
        public string GrabarLOG(DataTable Inicial, DataTable dtModificar, string Usuario, string estacionID, string Tipo,
                                                    string numFactura, string Oficina, string Sucursal, string TipoDoc)
        {
            DataSet dsLogs = new DataSet("dsLogs");
            // Copies leave the caller's tables outside the new DataSet, so they can still be used
            // or already belong to another DataSet. A null Inicial or dtModificar throws here,
            // before any back end is called.
            dsLogs.Tables.Add(Inicial.Copy());
            dsLogs.Tables.Add(dtModificar.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_LOGS().compararCampos(dsLogs, Usuario, estacionID, Tipo, numFactura, Oficina, Sucursal, TipoDoc);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_LOG_GrabarLOG(dsLogs, Usuario, estacionID, Tipo, numFactura, Oficina, Sucursal, TipoDoc);
        }

        /// <summary>
        /// Resolves the local machine name through DNS and returns the first address in the list as
        /// text. Which address comes first, IPv4 or IPv6, depends on the resolver's order. An empty
        /// list would throw.
        /// </summary>
        public string ipCliente()
        {
            System.Net.IPHostEntry IPHostEntrys =System.Net.Dns.GetHostByName(System.Environment.MachineName);
            return IPHostEntrys.AddressList[0].ToString();
        }


        /// <summary>
        /// Always calls SOAP, with no LOCAL path. Outside a FARMACIA installation, and when
        /// IPFarmacia is set, the request goes to that host. Otherwise it goes to the configured
        /// endpoint.
        /// </summary>
        public DataTable ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina)
        {


            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                obj.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return obj.LN_ACCAJA_ObtenerUsuarios(fechaTransaccion, sucursal, Oficina);


        }


        /// <summary>
        /// Cash open/close queries from here on use the in-process cash-register logic class when
        /// LOCAL, or the LN_ACCAJA_ service operations otherwise.
        /// </summary>
        public DataTable ObtenerCierresCaja(string fechaTransaccion, string usuario)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerCierresCaja(fechaTransaccion, usuario);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerCierresCaja(fechaTransaccion, usuario);


        }

        public DataTable ObtenerAperturaCaja(string Id_Log)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerAperturaCaja(Id_Log);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerAperturaCaja(Id_Log);

        }

        public DataTable ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
        }

        /// <summary>
        /// The local method keeps its spelling ObtenerApertutaCaja, while the remote operation is
        /// LN_ACCAJA_ObtenerAperturaCajas. The range arguments are passed through unchanged.
        /// </summary>
        public DataTable ObtenerApertutaCaja(string fechaDesde, string FechaHasta, string sucursal, string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerApertutaCaja(fechaDesde, FechaHasta, sucursal, oficina);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerAperturaCajas(fechaDesde, FechaHasta, sucursal, oficina);

        }

        public DataTable ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
        }

        public DataTable ObtenerTodosDsctosCaja(string fechaHasta)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerTodosDsctosCaja(fechaHasta);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerTodosDsctosCaja(fechaHasta);

        }



        /// <summary>
        /// Looks up a user's previous register opening relative to an invoice date.
        /// </summary>
        public DataTable ObtenerAperturaAnterior(string userID, string fechaFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerAperturaAnterior(userID, fechaFactura);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerAperturaAnterior(userID, fechaFactura);
            

        }

        public DataTable ObtenerCierreCajaSiguiente(string Id_Log)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerCierreCajaSiguiente(Id_Log);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerCierreCajaSiguiente(Id_Log);
        }

        /// <summary>
        /// Returns the movements tied to an invoice series that a void would affect.
        /// </summary>
        public DataTable ObtenerMovAnular(string SerieFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_AperturaCierreCaja().ObtenerMovAnular(SerieFactura);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_ACCAJA_ObtenerMovAnular(SerieFactura);
        }

        /// <summary>
        /// Runs the caller-supplied sql exactly as given. factura and tipoDocumento are not used in
        /// building the query, so the caller must put every filter in sql itself. The remote result
        /// table is named "tbl_Consulta".
        /// </summary>
        public DataTable SacarFacturaCab(string factura, string tipoDocumento, string sql)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().EjecutarConsulta(sql);
            else
                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(sql, "tbl_Consulta");
        }
        /// <summary>
        /// Reads a client group's detail rows, optionally limited to a list of ID numbers. Always
        /// runs over the configured SOAP endpoint.
        /// </summary>
        public DataTable GC_ObtenerDetalleGrupoClientes(string cod_grup, DataTable dtCedulas, bool estructura)
        {
            string strSQL = "";
            // With estructura true, TOP(0) returns no rows but still the full column set. Callers
            // use this as an empty table shaped like the detail table.
            if (estructura)
            {
                strSQL = "SELECT TOP(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det] with (nolock) WHERE gcl_codigo='" + EscaparValorSql(cod_grup) + "'";
            }
            else
            {
                strSQL = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det] with (nolock) WHERE gcl_codigo='" + EscaparValorSql(cod_grup) + "'";
            }

            // A null or empty dtCedulas adds no filter, so every detail row of the group is
            // returned.
            if (dtCedulas != null && dtCedulas.Rows.Count != 0)
            {
                // Starting the list with an empty literal lets each row be appended with a leading
                // comma, so the IN list is never empty. Two rows "A" and "B" give '','A','B'. Only
                // the first column of each row is read.
                string cedulas = "''";
                foreach (DataRow dr in dtCedulas.Rows)
                {
                    cedulas = cedulas + ",'" + EscaparValorSql(dr[0]) + "'";
                }
                strSQL = strSQL + " AND gcl_id_cliente in (" + cedulas + ")";

            }

            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(strSQL, "[EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det]");
        }

        /// <summary>
        /// TOP(0) returns the header table's column layout with no rows, ready to be filled and
        /// sent to GC_ActualizarGrupoClientes.
        /// </summary>
        public DataTable GC_Obt_Estr_Cab_Grup_Client()
        {
            string strSQL = "";
            strSQL = strSQL = "SELECT TOP(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_cab] with (nolock) ";
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(strSQL, "[EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_cab]");
        }

        /// <summary>
        /// Returns the empty column layout of the detail table. The result table is still labelled
        /// with the header table's name.
        /// </summary>
        public DataTable GC_Obt_Estr_Det_Grup_Client()
        {
            string strSQL = "";
            strSQL = strSQL = "SELECT TOP(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det] with (nolock) ";
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(strSQL, "[EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_cab]");
        }


        /// <summary>
        /// Returns the empty column layout of the group-agreement table.
        /// </summary>
        public DataTable GC_Obt_Estr_Det_Grup_Convenio()
        {
            string strSQL = "";
            strSQL = strSQL = "SELECT TOP(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientesConvenio] with (nolock) ";
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_GENERAL_EjecutarSQL(strSQL, "[EasyGestionEmpresarial].[par].[tbl_par_GrupoClientesConvenio]");
        }

        /// <summary>
        /// Proposes the next group code as the highest existing gcl_codigo plus one. If there are
        /// no groups, isnull makes it 0 + 1 = 1. With a highest code of 7 it returns 8. The code is
        /// not reserved; it is only the maximum at read time.
        /// </summary>
        public DataTable GC_ObtenerNuevoCodGrupoClientes()
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            string strSQL = "select isnull(max([gcl_codigo]),0) + 1 as Codigo from EasyGestionEmpresarial.[par].[tbl_par_GrupoClientes_cab] with(nolock)";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_par_GrupoClientes_cab");
        }

        /// <summary>
        /// Returns the header row of one group. An unknown code gives an empty table.
        /// </summary>
        public DataTable GC_ObtenerCabeceraGrupoClientes(string cod_grupo)
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            string strSQL = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_cab] with(nolock) WHERE [gcl_codigo]='" + EscaparValorSql(cod_grupo) + "'";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_par_GrupoClientes_cab");
        }
        /// <summary>
        /// Returns all group headers, unfiltered.
        /// </summary>
        public DataTable GC_ObtenerGruposClientes()
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            string strSQL = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_cab] with(nolock)";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_par_GrupoClientes_cab");
        }

        /// <summary>
        /// Returns only the code and client-ID columns of one group's members.
        /// </summary>
        public DataTable GC_ObtenerDetalleGrupoSeleccionado(string cod_grupo)
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            string strSQL = "SELECT [gcl_codigo],[gcl_id_cliente] FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det] with(nolock) WHERE [gcl_codigo]='" + EscaparValorSql(cod_grupo) + "'";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_par_GrupoClientes_det");
        }

        /// <summary>
        /// Returns every agreement row linked to one group code.
        /// </summary>
        public DataTable GC_ObtenerDetalleGrupoConvenioSeleccionado(string cod_grupo)
        {
            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            string strSQL = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientesConvenio] with(nolock) WHERE [gcl_codigo]='" + EscaparValorSql(cod_grupo) + "'";
            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "tbl_par_GrupoClientesConvenio");
        }

        /// <summary>
        /// Saves a group's header and detail tables in one call. op_select is passed through
        /// unchanged, and its meaning is decided by the back end. Returns the back end's string
        /// result.
        /// </summary>
        public string GC_ActualizarGrupoClientes(string op_select, DataTable dtGrupCli_Cab, System.Data.DataTable dtGrupCli_Det)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().AcualizarGrupoCliente(op_select, dtGrupCli_Cab, dtGrupCli_Det);
            else
                return new ws_pventa.ws_pventaSoapClient().AcualizarGrupoCliente(op_select, dtGrupCli_Cab, dtGrupCli_Det);

        }

        /// <summary>
        /// Lists the members of all groups, or of one group, with whether each client has a card
        /// record.
        /// </summary>
        public DataTable GC_ObtenerClientesTarjetas(string cod_grupo)
        {

            ws_pventa.ws_pventaSoapClient ws_pventa = new ws_pventa.ws_pventaSoapClient();
            // The LEFT JOIN keeps members that have no row in PV_DatosTarjetas. For them dt_estado
            // becomes 'NO' and tiene_tarjeta becomes 'NO', and a matching card row gives
            // 'TARJETA'. A client with several card rows appears once per row.
            string strSQL = @"select nombre_razon, numero_idcliente, gcl_descripcion ,
                    case when dt_estado is not null then dt_estado else 'NO'END dt_estado ,
                    case when dt_codigo is not null then 'TARJETA' else 'NO'END tiene_tarjeta 
                    from [par].[tbl_par_GrupoClientes_cab] gc with(nolock) 
                    INNER JOIN [par].[tbl_par_GrupoClientes_det] gc_d with(nolock)   
                    ON gc.gcl_codigo = gc_d.gcl_codigo
                    INNER JOIN tbl_clientes c with(nolock)
                    ON gc_d.gcl_id_cliente = numero_idcliente
                    LEFT JOIN PV_DatosTarjetas t with(nolock)
                    ON c.numero_idcliente = t.dt_idcliente ";
            // An empty cod_grupo leaves out the WHERE clause and returns every group. A null value
            // throws when Length is read.
            if (cod_grupo.Length > 0)
                strSQL = strSQL + " where  gc.gcl_codigo='" + EscaparValorSql(cod_grupo) + "'";

            return ws_pventa.EjecutarConsultaNombreTabla(strSQL, "datos");

        }

        /// <summary>
        /// Passes the three identifiers to the service operation and returns its string response.
        /// There is no local path.
        /// </summary>
        public string obtenerClienteServicioSalud(string RUC, string TipoID, string Identificacion)
        {
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().obtenerClienteServicioSalud(RUC, TipoID, Identificacion);
        }

        /// <summary>
        /// Sends the given XML text to the service as is and returns its string reply. There is no
        /// local path.
        /// </summary>
        public string validarClienteServicio(string xml)
        {
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().validarClienteServicio(xml);
        }


    }




}

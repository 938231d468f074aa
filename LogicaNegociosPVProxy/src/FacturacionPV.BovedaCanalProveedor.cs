/*
 * Builds T-SQL text for a set of point-of-sale data tasks and runs it in one of two ways: locally
 * through EjecutarConsulta, or remotely through ws_pventaSoapClient.EjecutarConsultaNombreTabla,
 * whose endpoint may be redirected to IPFarmacia. The tasks cover health-fair agreements, cash-out
 * requests and their reprints, a reconciliation call forwarded to a remote service, vault
 * balancing and deposits, a connectivity check, virtual transfers, e-commerce invoices, employee
 * punches, inventory discounts and supplier channels. Caller strings are usually passed through
 * EscaparSql and placed inside single-quoted literals, while TOP and Where fragments are appended
 * as raw SQL. The vault-writing methods chain four steps: read the sequence, read the latest vault
 * header, increment the sequence, then insert a header. Each step runs only if the previous one
 * returned rows.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Net.NetworkInformation;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {

        #region OBTENER CONVENIO FERIA SALUD
        /// <summary>
        /// Returns the agreement rows for the given id and office that are 'ACTIVO' and either
        /// flagged indefinite ('S') or have a start-to-end window containing the server's current
        /// time. Any exception yields a new DataTable with no columns and no rows, so callers
        /// should test Rows.Count rather than the schema.
        /// </summary>
        public DataTable ObtenerConvenioFeriaSalud(string id_convenio, string oficina)
        {
            try
            {
                // getdate() is evaluated on the database server, and BETWEEN includes both the
                // start and end bounds.
                string consulta = "select * FROM [EasyGestionEmpresarial].[conve].[tbl_ConvenioFeriaSalud] with(nolock) " +
                    " where [cfs_id_convenio] ='" + EscaparSql(id_convenio) + "' and [cfs_oficina] ='" + EscaparSql(oficina) + "' and [cfs_estado] ='ACTIVO' and " +
                    "  ([cfs_es_indefinido] ='S' or getdate() between [cfs_fecha_inicio] and [cfs_fecha_fin])";

                return EjecutarConsulta(consulta);
            }
            catch (Exception)
            { }
            return new DataTable();
        }
        #endregion

        #region OBTENER SECUENCIA
        /// <summary>
        /// Returns one row with a 'secuencia' column holding the highest numeroitem for the service
        /// code. Because ISNULL wraps MAX, a code with no movements gives 0 instead of NULL; items
        /// 1, 2 and 7 give 7. An exception returns an empty table with no rows.
        /// </summary>
        public DataTable ObtenerSecuencia__C_movimientos(string codigoservicio)
        {
            try
            {
                string consulta = "SELECT isnull( max(numeroitem),0) as 'secuencia'  FROM[EasyPagos].[dbo].[C_MOVIMIENTOS] with(nolock) where codigoservicio = '" + EscaparSql(codigoservicio) + "'";
                return EjecutarConsulta(consulta);
            }
            catch (Exception)
            { }
            return new DataTable();
        }
        #endregion

        #region
        /// <summary>
        /// Lists cash-out requests for the office in the given state whose
        /// ssc_fecha_inicio..ssc_fecha_fin window contains the current server time. Requests
        /// outside their window are left out even when the state matches.
        /// </summary>
        public DataTable ObtenerSolicitudesSalidaCaja_byEstado(string OFICINA, string estado)
        {
            try
            {
                string consulta = "select * from MovimientosBovedaCaja.[caja].[tbl_SolicitudSalidaCaja] with (nolock)   where psu_oficina = '" + EscaparSql(OFICINA) + "' and ssc_estado = '" + EscaparSql(estado) + "' and getdate() between ssc_fecha_inicio and ssc_fecha_fin ";

                return EjecutarConsulta(consulta);
            }
            catch (Exception)
            { }
            return new DataTable();
        }
        /// <summary>
        /// Fetches a single cash-out request by ssc_id_solicitud. An exception returns an empty
        /// table.
        /// </summary>
        public DataTable ObtenerSolicitudesSalidaCaja_byID(string id_salida)
        {
            try
            {
                string consulta = "SELECT *  FROM [MovimientosBovedaCaja].[caja].[tbl_SolicitudSalidaCaja] with(nolock) where ssc_id_solicitud ='" + EscaparSql(id_salida) + "'";

                return EjecutarConsulta(consulta);
            }
            catch (Exception)
            { }
            return new DataTable();
        }

        /// <summary>
        /// Marks the request as 'PAGADO'. The trailing "select 1 as result" gives the returned
        /// table one row whenever the batch completes, so a caller sees a row even if no request
        /// matched the id. Only a failure, caught below, produces an empty table.
        /// </summary>
        public DataTable ActualizarEstadoSolicitudesSalidaCaja_byID(string id_salida)
        {
            try
            {
                string consulta = "  update [MovimientosBovedaCaja].[caja].[tbl_SolicitudSalidaCaja] set [ssc_estado] ='PAGADO'  " +
                "where[ssc_id_solicitud] = '" + EscaparSql(id_salida) + "'; select 1 as result; ";
                return EjecutarConsulta(consulta);
            }
            catch (Exception)
            { }
            return new DataTable();
        }

        /// <summary>
        /// Lists cash-out reprints for the 'SALIDA_CAJA' module. It links each reprint to its
        /// movement through NumeroTransaccion, and each movement to its request through
        /// NivelAutorizacion. tipo_idcliente is 'RUC' when the beneficiary id is longer than 10
        /// characters and 'CEDULA' otherwise, and total is always 0. There is no try/catch, so
        /// query errors reach the caller.
        /// </summary>
        public DataTable obtenerReimpresionSalidaCaja(string codigo, string fechad, string fechah)
        {
            string consulta = " select distinct reim_fecha fecha_factura,reim_numero_documento num_factura, case when len(ssc_id_beneficiario)>10 then 'RUC'" +
                " else 'CEDULA' end as tipo_idcliente,ssc_id_beneficiario numero_idcliente, ssc_nombre_beneficiario nombre_cliente, 0 total," +
                "  'COMPROBANTE SALIDA DE CAJA' tipo_documento1,'SC' tipo_documento,'' serie_factura" +
                " FROM[EasyGestionEmpresarial].[pv].[tbl_Reimpresion] as r  with (nolock) " +
                " inner join[EasyPagos].[dbo].[C_MOVIMIENTOS] as c  with (nolock) on r.reim_numero_documento=c.NumeroTransaccion " +
                " inner join[MovimientosBovedaCaja].[caja].[tbl_SolicitudSalidaCaja] as s  with (nolock)" +
                " on c.NivelAutorizacion=s.ssc_id_solicitud ";
            consulta += " where reim_modulo = 'SALIDA_CAJA' ";
            // The document-number filter is added only when codigo is non-empty.
            if (!string.IsNullOrEmpty(codigo)) consulta += " and reim_numero_documento='" + EscaparSql(codigo) + "'";
            // The date range is applied only when both bounds are given; a single bound on its own
            // is ignored.
            if (!string.IsNullOrEmpty(fechad) && !string.IsNullOrEmpty(fechah))
            {
                consulta += " and ";
                // Each bound keeps its first 10 characters with '-' and '/' removed, so
                // "YYYY-MM-DD" becomes "YYYYMMDD" and is compared as text against reim_fecha in
                // style 112. The ordering is only correct for year-first input, and a bound
                // shorter than 10 characters makes Substring throw.
                consulta += " convert(nvarchar(8),reim_fecha,112)>= convert(nvarchar(8),'" + EscaparSql(fechad.Substring(0, 10).Replace("-", "").Replace("/", "")) + "',112) and convert(nvarchar(8),reim_fecha,112)<= convert(nvarchar(8),'" + EscaparSql(fechah.Substring(0, 10).Replace("-", "").Replace("/", "")) + "',112)";
            }
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns a single reprinted cash-out document together with the movement's user, the
        /// custodian name and the office name. The custodian join is an inner join, so requests
        /// without a matching custodian row are dropped. The office join is a left join with an
        /// explicit collation, so a missing office leaves nombre null.
        /// </summary>
        public DataTable obtenerReimpresionSalida(string codigo)
        {
            string consulta = "select m.NumeroTransaccion, m.UserID, o.nombre,c.cus_nombres, r.*, s.* from [EasyGestionEmpresarial].[pv].[tbl_Reimpresion] as "
            + "r  with (nolock) "
            + " inner join[EasyPagos].[dbo].[C_MOVIMIENTOS] as m  with (nolock) on r.reim_numero_documento=m.NumeroTransaccion "
            + " inner join[MovimientosBovedaCaja].[caja].[tbl_SolicitudSalidaCaja] as s with (nolock)  on m.NivelAutorizacion=s.ssc_id_solicitud"
            + " inner join[MovimientosBovedaCaja].[dbo].[BC_PAR_Custodios] as c with (nolock)  on s.ssc_usuario_custodio=c.cus_usuario_custodio"
            + " left join[EasygestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.oficina= s.psu_oficina"
            + " collate SQL_Latin1_General_CP1_CI_AS where modulo= 'SALIDACAJA' and r.reim_numero_documento='" + EscaparSql(codigo) + "'";
            return EjecutarConsulta(consulta);
        }

        #endregion


        #region WESTERNCONCILIACION
        /// <summary>
        /// Forwards every argument unchanged to the remote Wester_Concilia operation at the host in
        /// ipmatriz and returns its string array. Any exception, including a malformed address or
        /// an unreachable host, returns null, so callers must check for null before reading the
        /// array.
        /// </summary>
        public string[] Wester_Conciliacion(string H2HUser,
            string H2HPassword,
            string H2HEnterprisesName,
            string H2HCode,
            string trnSequenceGenerator,
            string cwu_username,
            string cwu_usernameremote,
            string cwu_terminalid,
            string cwu_terminalidremote,
            string cwu_agnid,
            string cwu_agnidremote,
            string cwu_agnname,
            string ipmatriz, string fecha, string tipo_fecha)
        {
            string[] respuesta;
            try
            {


                // A new client is created for each call and its endpoint is replaced, so only the
                // host in ipmatriz decides where the request goes.
                ws_pventa.ws_pventaSoapClient soapClient = new ws_pventa.ws_pventaSoapClient();
                soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + ipmatriz + "/ws_puntoventa/ws_pventa.asmx");
                respuesta = soapClient.Wester_Concilia(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, trnSequenceGenerator, cwu_username, cwu_usernameremote,
                    cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname, fecha, tipo_fecha);

            }
            catch { return null; }
            return respuesta;
        }
        #endregion


        #region CUADRE BOVEDA INMEDIATO 14.02.2022
        /// <summary>
        /// Reads pending cash-movement headers with tprmo_id '15' or '16' from the last 30 days,
        /// running on the remote service rather than the local connection. There is no try/catch,
        /// so service or query errors propagate.
        /// </summary>
        public DataTable ObtenerAvancesPendientesFarmacia()
        {
            string consulta = @"SELECT *
              FROM[MovimientosBovedaCaja].[dbo].[BC_MovimientosCaja_Cab] with(nolock)
              where movc_estado = 'PENDIENTE' AND tprmo_id in ('15', '16') and movc_fecha_movimiento > DATEADD(DAY, -30, GETDATE())";

            var soapClient = new ws_pventa.ws_pventaSoapClient();
            // The endpoint is redirected to IPFarmacia only when UbicacionSistema is not
            // "FARMACIA" and IPFarmacia is non-empty. Otherwise the client keeps its configured
            // address. The same rule is repeated in each remote method below.
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
        }

        /// <summary>
        /// Lists boxes whose balance state is 'INICIADA' and which were opened within the last 60
        /// days, read through the remote service.
        /// </summary>
        public DataTable ObtenerCajasAbiertasFarmacia()
        {
            string consulta = @"select * from [MovimientosBovedaCaja].[dbo].[BC_Cajas] with(nolock)
             where cja_estado_cuadre ='INICIADA' AND [cja_fecha_hora_apertura] > DATEADD(DAY, -60, GETDATE())";

            var soapClient = new ws_pventa.ws_pventaSoapClient();
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
        }
        /// <summary>
        /// Returns the newest vault header with tprmo_id '45'. This is the type that
        /// CuadreBovedaManual inserts, so the row is the latest manual balance.
        /// </summary>
        public DataTable ObtenerUltimoCuadreManual()
        {
            string consulta = @"SELECT top(1) *  FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab] with(nolock)  
            where   tprmo_id ='45' order by [movb_fecha_movimiento] desc";

            var soapClient = new ws_pventa.ws_pventaSoapClient();
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
        }

        /// <summary>
        /// Overwrites the total, cash and cheque balances of the most recent vault header (by
        /// movb_fecha_movimiento) and sets its comment to 'CUADRE MATRIZ'. The subquery picks that
        /// header's serie, and "update top(1)" limits the change to one row even if the serie
        /// repeats. The amounts are sent as quoted strings for the database to convert. An
        /// exception returns an empty table.
        /// </summary>
        public DataTable CuadrarBovedaFarmacia(string saldo, string saldo_efec, string saldo_cheq)
        {
            try
            {
                string consulta = @"  update top(1) [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]
                  set [movb_saldo] ='" + EscaparSql(saldo) + "' , [movb_saldo_efectivo] ='" + EscaparSql(saldo_efec) + @"' , [movb_saldo_cheque] ='" + EscaparSql(saldo_cheq) +
                    @"'  , movb_comentario = 'CUADRE MATRIZ'   where movb_serie_movimiento in (SELECT top(1) movb_serie_movimiento  " +
                    @" FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab] with(nolock)   order by [movb_fecha_movimiento] desc); select 1 as result;";

                var soapClient = new ws_pventa.ws_pventaSoapClient();
                if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                    soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
                return soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
            }
            catch (Exception)
            { }
            return new DataTable();
        }

        /// <summary>
        /// Records a manual vault count. It reads the box's sequence and the latest vault header,
        /// increments the sequence, then inserts a type-45 header, and returns "OK" or a message
        /// naming the failed step. Each counted amount is compared with the last balance: counting
        /// 500 cash and 100 cheque against balances of 480 and 120 stores
        /// "Dif_efectivo:20|Dif_cheque:-20" with a saldo of 600. Any exception returns its message.
        /// </summary>
        public string CuadreBovedaManual(string oficina, string caja, string ip_maquina, string usuario, decimal total, decimal efectivo, decimal cheque)
        {
            try
            {
                // The sequence row is matched by box and tpro_id '1' only.
                // GenerarDepositoBovedaAutomatico also filters by office, but both methods
                // increment the same tpro_id '1' counter, so manual counts and automatic deposits
                // share one numbering.
                string consulta = @"select * from [MovimientosBovedaCaja].[dbo].[BC_PAR_Secuencia] with(nolock) where [sec_id_caja] ='" + EscaparSql(caja) + "'" +
                 " " + " and [tpro_id] ='1' ";
                var soapClient = new ws_pventa.ws_pventaSoapClient();
                if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                    soapClient.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
                var datos = soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
                if (datos != null && datos.Rows.Count > 0)
                {
                    // The next movement number is the stored value plus one, so 41 becomes "42". A
                    // non-integer value makes int.Parse throw, and the catch below turns that into
                    // the returned message.
                    string num_mov = (int.Parse(datos.Rows[0]["sec_numero_movimiento"].ToString()) + 1).ToString();
                    // Builds the reference office-caja-CBM-number, with the number zero-padded to
                    // 9 digits: office "OF1", box "C2" and 42 give "OF1-C2-CBM-000000042". Numbers
                    // longer than 9 digits are kept whole.
                    string ref_mov = oficina + "-" + caja + "-" + "CBM" + "-" + num_mov.PadLeft(9, '0');

                    // The latest header is taken across all boxes and offices. It supplies the
                    // sucursal, the custodian and the balances that the count is compared with.
                    consulta = @" select top(1) * FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]  with(nolock)  order by [movb_fecha_movimiento] desc ";
                    var datosCaja = soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
                    if (datosCaja != null && datosCaja.Rows.Count > 0)
                    {
                        var sucursal = datosCaja.Rows[0]["movb_sucursal"].ToString();
                        var custodio = datosCaja.Rows[0]["cus_usuario_custodio"].ToString();
                        // The column text is parsed with the current culture. A null balance
                        // becomes an empty string, which fails to convert and ends in the catch
                        // below.
                        var saldo_efec = Convert.ToDecimal(datosCaja.Rows[0]["movb_saldo_efectivo"].ToString());
                        var saldo_cheq = Convert.ToDecimal(datosCaja.Rows[0]["movb_saldo_cheque"].ToString());
                        var diferencia_efectivo = efectivo - saldo_efec;
                        var diferencia_cheque = cheque - saldo_cheq;

                        // The sequence is incremented before the insert. If the insert then fails,
                        // that number has already been used and the next call takes the following
                        // one.
                        consulta = @" update [MovimientosBovedaCaja].[dbo].[BC_PAR_Secuencia] set [sec_numero_movimiento] = ([sec_numero_movimiento] + 1) " +
                            " where[sec_id_caja] = '" + EscaparSql(caja) + "'  and [tpro_id] = '1'; select 1 as result";
                        var secuencia = soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
                        if (secuencia != null && secuencia.Rows.Count > 0)
                        {
                            var saldo = efectivo + cheque;

                            // The insert is positional, so it depends on the table's column order.
                            // Amounts are formatted with InvariantCulture so they keep '.' as the
                            // decimal point. The first amount triple is efectivo+cheque with its
                            // parts, and the second is the caller's total, efectivo and cheque.
                            // The differences are appended to the comment using the current
                            // culture's formatting.
                            consulta = @"insert into [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]   values(" + num_mov + ", '" + EscaparSql(ref_mov) + "'" +
                            ", 45, '" + sucursal + "', '" + EscaparSql(oficina) + "', getdate(), " + saldo.ToString(CultureInfo.InvariantCulture) + ", " + efectivo.ToString(CultureInfo.InvariantCulture) + ", " + cheque.ToString(CultureInfo.InvariantCulture) + ", " +
                            " 'MANUAL', 1, '" + EscaparSql(oficina) + "', '" + EscaparSql(ip_maquina) + "', '" + EscaparSql(usuario) + "', " + total.ToString(CultureInfo.InvariantCulture) + ", " + efectivo.ToString(CultureInfo.InvariantCulture) + ", " + cheque.ToString(CultureInfo.InvariantCulture) + ", " +
                            "  'ACTIVO', '" + EscaparSql(caja) + "', 0, 'Dif_efectivo:" + diferencia_efectivo + "|Dif_cheque:" + diferencia_cheque + @"', NULL, '" + custodio + "'); select 1 as result";
                            var movCabecera = soapClient.EjecutarConsultaNombreTabla(consulta, "tbl_consulta");
                            if (movCabecera != null && movCabecera.Rows.Count > 0)
                            {

                                return "OK";
                            }
                            else
                                return "Error al insertar el cuadre de bóveda manual por favor intente nuevamente.";
                        }
                        else
                            return "Error al actualizar secuencia, comuníquese con sistemas.";

                    }
                    else
                        return "Error al obtener el último movimiento de bóveda.";
                }
                else
                    return "No existe secuencia para la caja " + caja;
            }
            catch (Exception ex) { return ex.Message ?? ""; }
        }

        /// <summary>
        /// Records an automatic deposit that reduces the latest vault balances. With last balances
        /// of 1000 cash and 200 cheque, a deposit of 300 cash and 50 cheque stores a movement of
        /// 350 and remaining balances of 700, 150 and 850 in total. Unlike the manual count, it
        /// runs on the local connection instead of the remote service. It returns "OK", a
        /// step-specific message, or an exception's message.
        /// </summary>
        public string GenerarDepositoBovedaAutomatico(string caja, string oficina, string sucursal, string fechaventa, decimal cant_efectivo, decimal cant_cheque, string ip_maquina, string usuario, string custodio)
        {
            try
            {
                // Matches the sequence row by box, office and tpro_id '1'. With no row, the method
                // returns "No existe secuencia…" before anything is written.
                string consulta = @"select * from [MovimientosBovedaCaja].[dbo].[BC_PAR_Secuencia] with(nolock) where [sec_id_caja] ='" + EscaparSql(caja) + "'" +
                    " and [sec_oficina] ='" + EscaparSql(oficina) + "' and [tpro_id] ='1' ";
                var datos = EjecutarConsulta(consulta);
                if (datos != null && datos.Rows.Count > 0)
                {
                    string num_mov = (int.Parse(datos.Rows[0]["sec_numero_movimiento"].ToString()) + 1).ToString();
                    string ref_mov = oficina + "-" + caja + "-" + "RD" + "-" + num_mov.PadLeft(9, '0');

                    consulta = @" select top(1) * FROM [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]  with(nolock)  order by [movb_fecha_movimiento] desc ";
                    var datosCaja = EjecutarConsulta(consulta);
                    if (datosCaja != null && datosCaja.Rows.Count > 0)
                    {
                        // As in the manual count, the latest header is read without any box or
                        // office filter, and it supplies the custodian and the starting balances.
                        var custodioCaja = datosCaja.Rows[0]["cus_usuario_custodio"].ToString();
                        var saldo_efec = Convert.ToDecimal(datosCaja.Rows[0]["movb_saldo_efectivo"].ToString()) - cant_efectivo;
                        var saldo_cheq = Convert.ToDecimal(datosCaja.Rows[0]["movb_saldo_cheque"].ToString()) - cant_cheque;

                        // Both balance checks run before the sequence update, so a refused deposit
                        // uses no movement number and writes nothing. A 1200 cash deposit against
                        // a 1000 balance leaves -200 and is refused here.
                        if (saldo_efec < 0)
                            return "Saldo insuficiente en efectivo, no se permite realizar el registro de bóveda. Solicite un cuadre manual para continuar con la impresión.";
                        if (saldo_cheq < 0)
                            return "Saldo insuficiente en cheque, no se permite realizar el registro de bóveda. Solicite un cuadre manual para continuar con la impresión.";

                        consulta = @" update [MovimientosBovedaCaja].[dbo].[BC_PAR_Secuencia] set [sec_numero_movimiento] = ([sec_numero_movimiento] + 1) " +
                            " where[sec_id_caja] = '" + EscaparSql(caja) + "' and[sec_oficina] = '" + EscaparSql(oficina) + "' and[tpro_id] = '1'; select 1 as result";
                        var secuencia = EjecutarConsulta(consulta);
                        if (secuencia != null && secuencia.Rows.Count > 0)
                        {
                            // saldo is the amount moved, while saldo_total is what remains in the
                            // vault after the deposit. These fill the first and second amount
                            // triples of the insert.
                            var saldo = cant_efectivo + cant_cheque;
                            var saldo_total = saldo_efec + saldo_cheq;

                            // Inserts a header with type 11 and 'AUTOMATICO', using the same
                            // positional layout as the manual count. Here fechaventa takes the
                            // comment column that the manual count fills with its differences.
                            consulta = @"insert into [MovimientosBovedaCaja].[dbo].[BC_MovimientosBoveda_Cab]   values(" + num_mov + ", '" + EscaparSql(ref_mov) + "'" +
                            ", 11, '" + EscaparSql(sucursal) + "', '" + EscaparSql(oficina) + "', getdate(), " + saldo.ToString(CultureInfo.InvariantCulture) + ", " + cant_efectivo.ToString(CultureInfo.InvariantCulture) + ", " + cant_cheque.ToString(CultureInfo.InvariantCulture) + ", " +
                            " 'AUTOMATICO', 1, '" + EscaparSql(oficina) + "', '" + EscaparSql(ip_maquina) + "', '" + EscaparSql(usuario) + "', " + saldo_total.ToString(CultureInfo.InvariantCulture) + ", " + saldo_efec.ToString(CultureInfo.InvariantCulture) + ", " + saldo_cheq.ToString(CultureInfo.InvariantCulture) + ", " +
                            "  'ACTIVO', '" + EscaparSql(caja) + "', 0, '" + EscaparSql(fechaventa) + @"', NULL, '" + custodioCaja + "'); select 1 as result";
                            var movCabecera = EjecutarConsulta(consulta);
                            if (movCabecera != null && movCabecera.Rows.Count > 0)
                            {
                                return "OK";
                            }
                            else
                                return "Error al insertar el depósito de bóveda por favor intente nuevamente.";
                        }
                        else
                            return "Error al actualizar secuencia, comuníquese con sistemas.";

                    }
                    else
                        return "Error al obtener el último movimiento de bóveda.";
                }
                else
                    return "No existe secuencia para la caja " + caja;
            }
            catch (Exception ex) { return ex.Message ?? ""; }
        }
        #endregion

        /// <summary>
        /// Returns true only when ValidarEnlaceMatriz succeeds and then VerificarConexionBDD
        /// succeeds. When the ping fails, the database check is never attempted.
        /// </summary>
        public bool MetodoVerificarConeccionMatriz()
        {
            if (ValidarEnlaceMatriz())
            {
                if (VerificarConexionBDD())
                {
                    return true;
                }
                else
                {
                    return false;

                }

            }
            else
            {
                return false;
            }
        }

        #region VALIDACION MATRIZ
        /// <summary>
        /// Pings the host stored in the first IP_MATRIZ row (column tabladescripcion) with a 2500
        /// ms timeout. It returns true only for a Success reply. No configured row, a timeout, an
        /// unknown host or any exception all give false.
        /// </summary>
        private bool ValidarEnlaceMatriz()
        {
            try
            {

                string pingable = "";
                Ping pinger = new Ping();
                string enlaceMatriz = "";

                if (enlaceMatriz.Equals(""))
                {
                    var DatosTablas = obtenerDatosTablas();
                    if (DatosTablas.Rows.Count > 0)
                    {
                        enlaceMatriz = DatosTablas.Rows[0]["tabladescripcion"].ToString();
                        // Ping.Send takes its timeout in milliseconds. Only the first row's host
                        // is ever tried.
                        PingReply reply = pinger.Send(enlaceMatriz, 2500);
                        pingable = reply.Status.ToString();

                    }
                }
                // The reply status is compared by its enum name, so any non-Success status, such
                // as TimedOut, leads to false.
                if (pingable.Equals("Success"))
                {
                    return true;
                }


                return false;
            }
            catch
            {

            }
            return false;
        }


        /// <summary>
        /// Returns the Tablas row(s) whose IDTabla is 'IP_MATRIZ'. ValidarEnlaceMatriz reads the
        /// host from tabladescripcion.
        /// </summary>
        public DataTable obtenerDatosTablas()
        {
            string sql = "SELECT * FROM [EasyFacturas_Data].[dbo].[Tablas] WITH(NOLOCK) WHERE IDTabla='IP_MATRIZ'";
            return EjecutarConsulta(sql);
        }
        #endregion

        #region TRASPASOS VIRTUALES
        //CABECERA TRASPASO VIRTUAL
        public DataTable ObtenerTraspasosCabeceraVirtual(string TOP, string Where)
        {
            // * * Actualiza el estado para no traer los que estén en la Tabla visual de historial
            // * * en estado R
            string consultaActualizarEstado = @"select num_documento into #tmp 
                          from  [EasygestionEmpresarial].[dbo].[tbl_maestromovinvent] with (nolock) 
                          where tipo_mov='TRASPASOS' and tipo_causa='TRASPASOS' and num_documento in (
                          select TR_FOL 
                          from [EasygestionEmpresarial].[dbo].[VIRT_TRASPASOCABoffline] (nolock) 
                          where TR_TIPOMOV in('TA','TF') and envio_pos in (null, 'ET','EP') and 
                          convert(nvarchar(8),tr_fecem,112) >= convert(nvarchar(8),dateadd(day,-30,getdate()),112)
                          )
                          
                          update [EasygestionEmpresarial].[dbo].[VIRT_TRASPASOCABoffline] set envio_pos='R' 
                          where TR_FOL in (select num_documento from #tmp) and TR_TIPOMOV in('TA','TF')";
            // The status batch selects TA/TF transfer headers from the last 30 days whose folio
            // already exists as a TRASPASOS movement, then sets their envio_pos to 'R'. A failure
            // here is swallowed, so the read below still runs, possibly without the exclusion.
            try
            {
                EjecutarConsulta(consultaActualizarEstado);
            }
            catch (Exception) { }

            // * * Consulta de datos sin Actualizacion
            string consulta = "select " + TOP + " v.*,isnull(p.it_tipo,'')as pasillo from VIRT_TRASPASOCABOFFLINE v (nolock)"
                              + " left join[inv].[tbl_identificarTipoTraspasos] p with(nolock) on tr_regionubicacion = it_pasillo ";
            // TOP and Where are inserted as raw SQL text, for example "top 10" and "tr_fol = 5".
            // An empty Where means no filter, and a null Where throws when Equals is called.
            if (!Where.Equals("")) consulta = consulta + "Where " + Where;

            // EjecutarConsulta's result replaces this named table, so the name set here is not
            // kept; TraspasoVirtual renames the result afterwards.
            DataTable datos = new DataTable("VIRT_TRASPASOCABOFFLINE");
            datos = EjecutarConsulta(consulta);
            return datos;
        }

        //DETALLE TRASPASO VIRTUAL
        public DataTable ObtenerTraspasosDetalleVirtual(string TOP, string Where)
        {
            // Reads transfer detail lines with the same raw TOP and Where handling as the header
            // query.
            string consulta = "select " + TOP + " * from VIRT_TRASPASODETOFFLINE (nolock) ";

            if (!Where.Equals("")) consulta = consulta + "Where " + Where;

            DataTable datos = new DataTable("VIRT_TRASPASODETOFFLINE");
            datos = EjecutarConsulta(consulta);
            return datos;
        }

        //TRAER DATOS TABLAS TRASPASOS VIRTUALES
        public DataTable[] TraspasoVirtual(string TOP, string Where)
        {
            // Returns five tables in fixed positions: header, detail, articles, and two tables
            // named GEN_MovTraspasosDevoluciones_Cab and _Det that have no rows. Detail and
            // articles are loaded only when exactly one header matches. Any position without rows
            // comes back as a fresh empty table.
            string tr_fol = "";
            string tr_tipomov = "";
            string bodega = "";

            // Each stage writes a Warning entry to the Application event log, beginning with the
            // raw Where the caller passed in.
            EventLog nuevoLog = new EventLog("Application");
            nuevoLog.Source = "Application";
            nuevoLog.WriteEntry(Where, EventLogEntryType.Warning);
            nuevoLog.WriteEntry("Antes de obtener ObtenerTraspasosCabeceraVirtual", EventLogEntryType.Warning);
            object datos = ObtenerTraspasosCabeceraVirtual(TOP, Where);

            DataTable dt_cabecera = (DataTable)datos;
            DataTable dt_detalle = new DataTable();
            DataTable dt_articulos = new DataTable();
            dt_cabecera.TableName = "VIRT_TRASPASOCAB";
            DataTable dt_traspasos = new DataTable("GEN_MovTraspasosDevoluciones_Cab");
            DataTable dt_traspdet = new DataTable("GEN_MovTraspasosDevoluciones_Det");
            DataTable[] tablas = new DataTable[5];

            nuevoLog.WriteEntry("Paso la busqueda de ObtenerTraspasosCabeceraVirtual", EventLogEntryType.Warning);

            // Zero headers, or more than one, replaces the header with an empty table, and every
            // returned position is then empty.
            if (dt_cabecera.Rows.Count == 1)
            {
                tr_fol = dt_cabecera.Rows[0]["tr_fol"].ToString();
                tr_tipomov = dt_cabecera.Rows[0]["tr_tipomov"].ToString();
                bodega = dt_cabecera.Rows[0]["id_bodega"].ToString();

                nuevoLog.WriteEntry("Antes de obtener ObtenerTraspasosDetalleVirtual", EventLogEntryType.Warning);
                // The detail filter keeps only lines whose trd_canf plus trd_canff is positive.
                // The folio is inserted unquoted, so the comparison is numeric.
                Where = "tr_fol = " + tr_fol + " and tr_tipomov = '" + EscaparSql(tr_tipomov) + "' and (trd_canf + trd_canff) > 0";
                datos = ObtenerTraspasosDetalleVirtual(TOP, Where);
                dt_detalle = (DataTable)datos;
                dt_detalle.TableName = "VIRT_TRASPASODET";

                nuevoLog.WriteEntry("Antes de obtener ObtenerArticulos", EventLogEntryType.Warning);
                // The article filter reuses the detail filter as a subquery to select the articles
                // whose codigo appears among those lines' PR_COD. The collation is forced for that
                // comparison.
                Where = "codigo collate Modern_Spanish_CI_AS in (select PR_COD from VIRT_TRASPASODETOFFLINE with(nolock) where " + Where + ")";
                datos = ObtenerArticulos(TOP, Where);
                dt_articulos = (DataTable)datos;
                dt_articulos.TableName = "TBL_ARTICULOS";

                // When no articles are found, the header is blanked, so position 0 is empty while
                // position 1 still carries the detail.
                if (((DataTable)datos).Rows.Count == 0)
                {
                    dt_cabecera = new DataTable("Articulos");
                    nuevoLog.WriteEntry("No existe datos en ObtenerTraspasosCabeceraVirtual", EventLogEntryType.Warning);
                }

                Where = " c.mtc_numero_tras_dev = " + tr_fol + " and c.mtc_tipo_movimiento = '" + EscaparSql(tr_tipomov) +
                    "' and c.mtc_id_bodega = '" + EscaparSql(bodega) + "' AND c.mtc_estado='CREADO' AND c.mtc_destino='F'";
            }
            else
            {
                dt_cabecera = new DataTable("virt_traspasodet");
                nuevoLog.WriteEntry("No existe datos en ObtenerTraspasosCabeceraVirtual", EventLogEntryType.Warning);
            }

            // Position 0 is the header, 1 the detail, 2 the articles; 3 and 4 always come back as
            // the named empty tables.
            tablas[0] = dt_cabecera.Rows.Count > 0 ? dt_cabecera : new DataTable();
            tablas[1] = dt_detalle.Rows.Count > 0 ? dt_detalle : new DataTable();
            tablas[2] = dt_articulos.Rows.Count > 0 ? dt_articulos : new DataTable();
            tablas[3] = dt_traspasos.Rows.Count > 0 ? dt_traspasos : new DataTable("GEN_MovTraspasosDevoluciones_Cab");
            tablas[4] = dt_traspdet.Rows.Count > 0 ? dt_traspdet : new DataTable("GEN_MovTraspasosDevoluciones_Det");
            nuevoLog.WriteEntry("Antes re retornar los datos de las tablas", EventLogEntryType.Warning);
            return tablas;
        }

        //ARTICULOS GENERALES
        public DataTable ObtenerArticulos(string TOP, string Where)
        {
            // Reads articles with raw TOP and Where. The Where is prefixed with " Where " only
            // when it is non-empty.
            string consulta = "select " + TOP + " * from TBL_ARTICULOS (nolock) ";
            if (!Where.Equals("")) consulta = consulta + " Where " + Where;

            DataTable datos = new DataTable("TBL_ARTICULOS");
            datos = EjecutarConsulta(consulta);
            return datos;
        }
        #endregion

        #region OBTENER FACTURA ADJUNTO EMAIL ECOMMERCE
        /// <summary>
        /// Returns the invoice rows for the given serie, joined to the e-commerce order data
        /// through the order code.
        /// </summary>
        public DataTable Obtener_FacturaEcommerce_byFactura(string factura)
        {
            string consulta = @"  select * FROM [EasyGestionEmpresarial].[dbo].[SD_PedidoFactura] with(nolock) " +
                " inner join ServicioDomicilio.[dbo].[SD_DatosEcommerce] with(nolock) on pfa_codigo_pedido = pca_codigo" +
                "  where[pfa_serie_factura] = '" + EscaparSql(factura) + "'";

            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns correo_electronico for offices whose nombre equals the given name exactly. The
        /// IN list contains that single value.
        /// </summary>
        public DataTable ObtenerOficna_x_Nombre(string NombreOfi)
        {
            string consulta = "select correo_electronico from [EasyGestionEmpresarial].[dbo].[Oficina] with(nolock) where nombre in('" + EscaparSql(NombreOfi) + "')";
            return EjecutarConsulta(consulta);
        }
        #endregion

        #region OBTENER EMPLEADOS CENTRO DE COSTO  PICADAS - F611
        /// <summary>
        /// Returns at most 100 active employees with their cost center and their two latest
        /// attendance punches (numero 1 and 2). The punch joins are left joins, so employees
        /// without punches still appear with nulls. The cost-center join is an inner join, so
        /// employees without a matching center are excluded. A non-empty Where is appended raw
        /// after "and".
        /// </summary>
        public DataTable ObtenerEmpleadosCentroCostoPicadas(string Where)
        {
            string consulta = @"select top (100) emp.CEDULA,NIT,NOMBRES,APELLIDOS,Case when ACTIVO = 0 then 'INACTIVO' when ACTIVO = 1 then 'ACTIVO' end as ACTIVO, 
                            cc.CODIGO_CENTRO_COSTO,CODIGO_CARGO,FECHA_INGRESO,FECHA_FINIQUITO, DESCRIPCION,CODIGO_OFICINA,vit.FechaActual,vit.Oficina,
                            vit2.FechaActual as Fecha_Anterior,vit2.Oficina as Oficina_Anterior
                            from bdgeneral.dbo.EMPLEADOS emp (nolock)
                            inner join bdgeneral.dbo.CENTROS_COSTOS cc (nolock) on 
                            emp.CODIGO_CENTRO_COSTO = cc.CODIGO_CENTRO_COSTO
                            left join COMISIONES.os_RegistroAsistencia.[regasi].[vta_UltimaPicadaEmpleado] as vit with(nolock)
                            on vit.Cedula = emp.CEDULA and vit.numero = 1
                            left join COMISIONES.os_RegistroAsistencia.[regasi].[vta_UltimaPicadaEmpleado] as vit2 with(nolock)
                            on vit2.Cedula = emp.CEDULA and vit2.numero = 2
                            where activo = 1";

            if (!Where.Equals("")) consulta = consulta + " and " + Where;

            return EjecutarConsulta(consulta);
        }
        #endregion
        #region DESCUENTOS POR INVENTARIO
        /// <summary>
        /// "top 0" returns the columns and no rows, giving callers an empty schema to fill.
        /// </summary>
        public DataTable GetSchemaDescuentosInventarios()
        {
            string consulta = @"select top 0 * from par.tbl_DescuentoInventario WITH(nolock) ";
            return EjecutarConsulta(consulta);
        }

        public DataTable Get_par_DescuentosInventario()
        {
            string consulta = @"select * from par.tbl_DescuentoInventario with(nolock)";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the highest dinv_codigo, or 0 when the table is empty.
        /// </summary>
        public DataTable GetMaxID_DescuentosInventario()
        {
            string consulta = @"select ISNULL(max(dinv_codigo),0) codigo from par.tbl_DescuentoInventario with(nolock)";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the column schema of the employee installments table, with no rows.
        /// </summary>
        public DataTable GetSchemaCuotasDescuentoEmpleado()
        {
            string consulta = @"select top 0 * from inv.tbl_CuotasDescuentoEmpleado WITH(nolock) ";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// The cedula filter is added only when cedula is non-empty. A null cedula throws when
        /// Length is read.
        /// </summary>
        public DataTable GetCuotasDescuentoEmpleado(string cod_inventario, string cedula)
        {
            string consulta = @"select * from inv.tbl_CuotasDescuentoEmpleado with(nolock) where cde_codigo_inventario='" + EscaparSql(cod_inventario) + "'";
            if (cedula.Length > 0) consulta = consulta + " and cde_cedula='" + EscaparSql(cedula) + "'";
            return EjecutarConsulta(consulta);
        }
        #endregion


        #region CANAL PROVEEDOR
        /// <summary>
        /// Computes the next supplier-channel code as a 5-digit zero-padded number. An empty table
        /// gives "00001". A maximum of "CP-00041" uses the part after the first dash and gives
        /// "00042". A maximum of "00099" gives "00100". MAX compares codes as text, and int.Parse
        /// throws if the chosen part is not numeric.
        /// </summary>
        public string obtenerMaxCanalProveedor()
        {
            string consulta = @"select ISNULL(max(cap_codigo_param),'')  from [EasygestionEmpresarial].[par].[tbl_CanalProveedor] with(nolock)";
            DataTable DTDatos = EjecutarConsulta(consulta);
            // An aggregate query always returns exactly one row, so drs[0] exists. ISNULL turns
            // the empty-table NULL into "".
            DataRow[] drs = DTDatos.Select();
            var max = drs[0].ItemArray[0].ToString();
            int numerosecuencia = 0;
            if (max.Equals(""))
            {
                numerosecuencia = 1;
            }
            else
            {
                if (max.Split('-').Length > 1)
                {
                    numerosecuencia = int.Parse(max.Split('-')[1]) + 1;
                }
                else
                {
                    numerosecuencia = int.Parse(max.Split('-')[0]) + 1;
                }
            }

            int i = 0;
            string resultado = numerosecuencia.ToString();
            // Left-pads with zeros up to 5 characters. Numbers with more digits are returned
            // unchanged, so 123456 stays "123456".
            while (i < (5 - numerosecuencia.ToString().Length))
            {
                resultado = "0" + resultado;
                i++;
            }
            return resultado;
        }

        /// <summary>
        /// Returns the channel table's columns with no rows, for building new records.
        /// </summary>
        public DataTable obtenerEstructuraCanalProveedor()
        {
            string consulta = @"select TOP(0) * from [EasygestionEmpresarial].[par].[tbl_CanalProveedor] with(nolock)";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the channel-article table's columns with no rows.
        /// </summary>
        public DataTable obtenerEstructuraCanalArticulos()
        {
            string consulta = @"select TOP(0) * from [EasygestionEmpresarial].[par].[tbl_CanalArticulos] with(nolock)";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the codes of active price lists.
        /// </summary>
        public DataTable obtenerListaPrecios()
        {
            string consulta = @"select cod_lista from [EasygestionEmpresarial].[dbo].[pv_lista_precio] with(nolock) where estado = 'ACTIVO'";
            return EjecutarConsulta(consulta);
        }


        /// <summary>
        /// Aliases cod_madre as cod_lista so callers can read this result with the same column name
        /// as obtenerListaPrecios.
        /// </summary>
        public DataTable obtenerListaPreciosMadre()
        {
            string consulta = @"select cod_madre  as 'cod_lista'  from pv_lista_madre (nolock) WHERE estado='ACTIVO'";

            return EjecutarConsulta(consulta);
        }



        /// <summary>
        /// opcion 1 matches any part of the supplier id, opcion 2 any part of the business name,
        /// and opcion 3 the exact channel code. Any other value returns every channel. The inner
        /// join drops channels whose supplier is missing.
        /// </summary>
        public DataTable obtenerCanalProveedores(int opcion, string parametro)
        {
            string consulta = @"select p.*,pr.nombre_razon, pr.nombre_comercial from [EasygestionEmpresarial].[par].[tbl_CanalProveedor] p with(nolock) inner join" +
                                @"[EasygestionEmpresarial].[dbo].[tbl_proveedores] pr with(nolock) on pr.numero_idproveedor = p.cap_id_proveedor ";
            if (opcion == 1)
                consulta = consulta + "where p.cap_id_proveedor like '%" + EscaparSql(parametro) + "%' ";

            if (opcion == 2)
                consulta = consulta + "where pr.nombre_razon like '%" + EscaparSql(parametro) + "%' ";

            if (opcion == 3)
                consulta = consulta + "where p.cap_codigo_param = '" + EscaparSql(parametro) + "' ";

            return EjecutarConsulta(consulta);
        }
        /// <summary>
        /// Summarises each channel with its article count. The left join over the grouped counts
        /// shows channels without articles as '0'. Only opcion 1 (supplier id) and opcion 2 (name)
        /// add a filter; any other value returns all rows.
        /// </summary>
        public DataTable obtenerCanalProveedoresResumen(int opcion, string parametro)
        {
            string consulta = @"select cap_codigo_param, cap_id_proveedor,pr.nombre_razon, cap_estado, " +
            @"case when ca.articulos IS NULL then '0' else ca.articulos end articulos,cap_fecha_modificacion " +
            @"from [EasygestionEmpresarial].[par].[tbl_CanalProveedor] p with(nolock) " +
            @"inner join[EasygestionEmpresarial].[dbo].[tbl_proveedores] pr with(nolock) on pr.numero_idproveedor = p.cap_id_proveedor " +
            @"left  join(SELECT car_codigo_param, COUNT(car_codigo_param) articulos FROM[EasygestionEmpresarial].[par].[tbl_CanalArticulos] with (nolock) " +
            @" group by  car_codigo_param) ca on ca.car_codigo_param = p.cap_codigo_param ";
            if (opcion == 1)
                consulta = consulta + "where p.cap_id_proveedor like '%" + EscaparSql(parametro) + "%' ";

            if (opcion == 2)
                consulta = consulta + "where pr.nombre_razon like '%" + EscaparSql(parametro) + "%' ";


            return EjecutarConsulta(consulta);
        }

        #endregion

    }
}

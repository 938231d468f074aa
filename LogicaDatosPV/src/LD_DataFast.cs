/*
 * Reads and writes card-payment data for tills and pinpads: company and till parameters, md_TRAMAS
 * transaction records, card BIN ranges, bank and card payment-frequency plans, and response codes.
 * Every query is built as SQL text. Each string value goes through EscaparTexto, or EscaparLista
 * for comma-separated terminal lists, before it is placed between quotes. Each read assigns the
 * inherited ComandoSelect and then calls Recuperar(dt), so the assignment must come first, and the
 * next call on the same instance overwrites it. Reads return null on any exception; writes run in
 * a transaction from CrearTransaccion, commit or roll back, close its connection, and report the
 * outcome as a string or bool instead of throwing.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
	/// <summary>
	/// Relies on the inherited CrearComando, Recuperar, Grabar, EjecutarNoQuery and
	/// CrearTransaccion members and on the ComandoSelect and ComandoUpdate slots they use; both
	/// constructor arguments go to the base unchanged.
	/// </summary>
	public class LD_DataFast : ADGenerico
	{ 
		public LD_DataFast(string aplicacion, string basedatos) :  base(aplicacion,basedatos) {
        
		}
        /// <summary>
        /// Doubles every single quote so the value stays inside the surrounding '...' literal, for
        /// example a'b becomes a''b; null stays null, and concatenation then puts nothing between
        /// the quotes.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>
        /// Turns a comma-separated list into quoted literals for an IN clause: each item is trimmed
        /// of spaces and of any quotes already around it, escaped, then quoted again, so A, 'B' ,C
        /// becomes 'A','B','C'. A null list throws on Split, and the caller's catch turns that into
        /// null.
        /// </summary>
        private static string EscaparLista(string lista)
        {
            string[] partes = lista.Split(',');
            for (int i = 0; i < partes.Length; i++)
                partes[i] = "'" + EscaparTexto(partes[i].Trim().Trim('\'')) + "'";
            return string.Join(",", partes);
        }
        /// <summary>
        /// Returns the DF_PARAMETROSCOMPANIA rows for one office under that table name, or null if
        /// the query fails.
        /// </summary>
        public DataTable ObtenerParametrosCompania(string oficina)
        {
            DataTable dt = new DataTable();
            try
            {
                
                string Consulta = "SELECT * FROM dbo.DF_PARAMETROSCOMPANIA with(nolock) where oficina = '" + EscaparTexto(oficina) + "'";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "DF_PARAMETROSCOMPANIA";
                return dt;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// The till number is left-padded with zeros to three characters before matching, so 7 and
        /// 007 find the same row while 1234 is sent as is; a null caja throws on PadLeft and the
        /// method returns null.
        /// </summary>
        public DataTable ObtenerParametrosCaja(string oficina,string caja)
        {
            DataTable dt = new DataTable();
            try
            {

                string Consulta = "SELECT * FROM DF_PARAMETROSCAJA with(nolock) where oficina='" + EscaparTexto(oficina) + "' AND caja='" + EscaparTexto(caja.PadLeft(3,'0')) + "'";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "DF_PARAMETROSCAJA";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns an empty table with only the named table's columns, because top(0) reads no
        /// rows; TableName is set to the name exactly as given.
        /// </summary>
        public DataTable ObtenerEstructuraTabla(string nombre_tabla)
        {
            DataTable dt = new DataTable();
            try
            {

                // The name is concatenated without quotes, so it is first limited to word
                // characters, dots, square brackets and #: dbo.[md_TRAMAS] or #tmp pass, a name
                // with a space or semicolon returns null, and a null name makes IsMatch throw,
                // which also ends in null.
                if (!Regex.IsMatch(nombre_tabla, @"^[\w\.\[\]#]+$")) return null;
                string Consulta = "SELECT top(0) * FROM " + nombre_tabla + " with(nolock)";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = nombre_tabla;
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the next secuencial for terminal tid and mid as a string, counting only rows
        /// with tram_origen 2; with no rows ISNULL gives 0 so the result is "1", and with a current
        /// maximum of 41 it is "42".
        /// </summary>
        public string ObtenerSiguienteSecuenciaTrama(string mid,string tid)
        {
            DataTable dt = new DataTable();
            try
            {

                string Consulta = "SELECT ISNULL(max(secuencial),0)+1 AS numero FROM dbo.md_TRAMAS with(nolock) where terminal='"+ EscaparTexto(tid) +"' and mid='"+ EscaparTexto(mid) +"' and tram_origen=2;";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                return dt.Rows[0][0].ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the other tills, every one except the given tid, that are configured with the same
        /// pinpad IP address.
        /// </summary>
        public DataTable ObtenerCajasPinpad(string ipPinpad,string tid)
        {
            DataTable dt = new DataTable();
            try
            {

                string Consulta = "select * from [dbo].[DF_PARAMETROSCAJA] where pca_ip_pinpad='" + EscaparTexto(ipPinpad) + "' and tid<>'"+ EscaparTexto(tid) +"'";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "DF_PARAMETROSCAJA";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Counts md_TRAMAS rows of the batch for any of the listed terminals and returns the count
        /// as text, "0" when there are none; terminales is expanded by EscaparLista.
        /// </summary>
        public string EjecutoProcesoControl(string lote,string terminales)
        {
            DataTable dt = new DataTable();
            try
            {

                string Consulta = "select count (*) from dbo.md_TRAMAS where lote='"+ EscaparTexto(lote) +"' and terminal in("+ EscaparLista(terminales) +")";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                return dt.Rows[0][0].ToString();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same numbering as ObtenerSiguienteSecuenciaTrama, but over every terminal in the list
        /// and without the tram_origen filter, so the result is one above the highest secuencial
        /// among all of them.
        /// </summary>
        public string ObtenerSiguienteSecuenciaProcesoControl(string mid, string terminales)
        {
            DataTable dt = new DataTable();
            try
            {

                string Consulta = "SELECT ISNULL(max(secuencial),0)+1 AS numero FROM dbo.md_TRAMAS with(nolock) where mid='" + EscaparTexto(mid) + "' and terminal in("+ EscaparLista(terminales) +")";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                return dt.Rows[0][0].ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the narrowest BIN range that contains the card prefix: rows are ordered by
        /// BinHasta minus BinDesde, then by the bounds, and top 1 keeps the first. For 450012, a
        /// range 450000-450999 (width 999) wins over 400000-499999 (width 99999). Input and bounds
        /// are cast to bigint in SQL, so a non-numeric input fails and the method returns null.
        /// </summary>
        public DataTable ObtenerVTCBines(string bin_tarjeta)
        {

            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT top 1 * FROM VTC_Bines (nolock) where
                            (Cast(BinDesde as bigint)<= Cast('" + EscaparTexto(bin_tarjeta) + @"' as bigint)) and
                            (Cast(BinHasta as bigint)>= Cast('" + EscaparTexto(bin_tarjeta) + @"' as bigint)) 
                            order by (Cast(BinHasta as bigint)) -(Cast(BinDesde as bigint)), BinDesde, BinHasta";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "VTC_Bines";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Lists each bank and description that is the issuing bank of at least one active (Estado
        /// 'A') payment-frequency row; distinct removes the repeats the join produces for banks
        /// with several plans.
        /// </summary>
        public DataTable ObtenerBancosConFrecuencuenciaPago()
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT distinct banco, descripcion FROM EasyContabilidad.dbo.bco_banco bc (nolock)
                         inner join vtc_frecuencia_pago fp (nolock) on bc.banco=fp.Banco_Emisor where fp.Estado='A'";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "bco_banco";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the cards financed under active payment-frequency rows of one issuing bank, each
        /// with that bank code; distinct collapses repeated plans for the same card.
        /// </summary>
        public DataTable ObtenerTarjetasConFrecuencuenciaPago(string codigo_banco)
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT distinct t.*, banco_emisor from tbl_tarjetas t (nolock) inner join vtc_Frecuencia_Pago fp (nolock) on t.tarjeta=fp.Financiadora
                        where Banco_Emisor='"+EscaparTexto(codigo_banco)+"' and Estado='A' ";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "tbl_tarjetas";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns one row per codigo_medianet among the active plans of one bank and card, joined
        /// to credit type, bank description and card name; MAX lets the other columns appear
        /// alongside the GROUP BY.
        /// </summary>
        public DataTable ObtenerTipoCreditoDeTarjeta(string codigo_banco,string Financiadora)
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT MAX(fp.Banco_Emisor) as banco_emisor, MAX(fp.Financiadora) AS financiadora, fp.codigo_medianet, MAX(bc.descripcion) AS banco,
                             MAX(t.nombre) AS tarjeta,MAX(tc.Descripcion) AS descripcion, MAX(tipo_credito) as tipo_creditovtc FROM dbo.VTC_Frecuencia_Pago AS fp with(nolock)
                             INNER JOIN dbo.VTC_TipoCredito AS tc WITH(NOLOCK) ON fp.Codigo_MediaNet=tc.Codigo_Medianet 
                             INNER JOIN EasyContabilidad..bco_banco bc (nolock) ON bc.banco=fp.banco_emisor
                             INNER JOIN tbl_tarjetas t (nolock) on t.tarjeta=fp.Financiadora
                             WHERE fp.Estado='A' and Banco_Emisor='" + EscaparTexto(codigo_banco) + "' and Financiadora='" + EscaparTexto(Financiadora) + "' group by fp.codigo_medianet";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "VTC_TipoCredito";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same shape as ObtenerTipoCreditoDeTarjeta but filtered only by codigo_Financiadora, so
        /// credit types from every issuing bank for that value are returned.
        /// </summary>
        public DataTable ObtenerTipoCreditoDeBin(string codigo_fiannciadora)
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT MAX(fp.Banco_Emisor) as banco_emisor, MAX(fp.Financiadora) AS financiadora, fp.codigo_medianet, MAX(bc.descripcion) AS banco,
                             MAX(t.nombre) AS tarjeta,MAX(tc.Descripcion) AS descripcion, MAX(tipo_credito) as tipo_creditovtc FROM dbo.VTC_Frecuencia_Pago AS fp with(nolock)
                             INNER JOIN dbo.VTC_TipoCredito AS tc WITH(NOLOCK) ON fp.Codigo_MediaNet=tc.Codigo_Medianet 
                             INNER JOIN EasyContabilidad..bco_banco bc (nolock) ON bc.banco=fp.banco_emisor
                             INNER JOIN tbl_tarjetas t (nolock) on t.tarjeta=fp.Financiadora
                             WHERE fp.Estado='A' and codigo_Financiadora='" + EscaparTexto(codigo_fiannciadora) + "' group by fp.codigo_medianet";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "VTC_TipoCredito";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the active payment-frequency rows for one bank, card and codigo_medianet.
        /// </summary>
        public DataTable ObtenerPlazoDeTipoCredito(string codigo_banco, string Financiadora, string tipoCredito)
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM dbo.VTC_Frecuencia_Pago (nolock)
                            WHERE Estado='A' and Banco_Emisor='" + EscaparTexto(codigo_banco) + "' and Financiadora='" + EscaparTexto(Financiadora) + "' and codigo_medianet='" + EscaparTexto(tipoCredito) + "'";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "VTC_Frecuencia_Pago";

                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Unlike ObtenerPlazoDeTipoCredito, this match does not look at Estado, so inactive rows
        /// are returned too.
        /// </summary>
        public DataTable ObtenerFrecienciaPagoPayphone(string codigo_financiadora, string codigo_medianet)
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM dbo.VTC_Frecuencia_Pago (nolock)
                            WHERE codigo_financiadora='" + EscaparTexto(codigo_financiadora) + "' and Codigo_MediaNet='" + EscaparTexto(codigo_medianet) + "'";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "VTC_Frecuencia_Pago";

                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Looks up an approved (codigo_respuesta '00') transaction by date, card number and
        /// authorization, joined to its credit type.
        /// </summary>
        public DataTable ObtenerTramaPagoTarjeta(string fecha, string numero_tarjeta, string numero_autorizacion)
        {
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM dbo.md_TRAMAS with(nolock) inner join VTC_TipoCredito with(nolock) on md_TRAMAS.tipo_credito=Codigo_MediaNet WHERE
                             fecha_tx='" + EscaparTexto(fecha) + @"' AND numero_tarjeta='" + EscaparTexto(numero_tarjeta) + @"' AND autorizacion='" + EscaparTexto(numero_autorizacion) + @"' AND codigo_respuesta='00'";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                // When the current md_TRAMAS has no match, the same query runs against the
                // EasyGestionHistorico database; a fresh DataTable is created first so the second
                // read does not start from the first read's table.
                if (dt.Rows.Count == 0)
                {
                    dt = new DataTable();
                    Consulta = @"SELECT * FROM EasyGestionHistorico.dbo.md_TRAMAS with(nolock) inner join VTC_TipoCredito with(nolock) on md_TRAMAS.tipo_credito=Codigo_MediaNet WHERE
                             fecha_tx='" + EscaparTexto(fecha) + @"' AND numero_tarjeta='" + EscaparTexto(numero_tarjeta) + @"' AND autorizacion='" + EscaparTexto(numero_autorizacion) + @"' AND codigo_respuesta='00'";
                    ComandoSelect = CrearComando(Consulta, CommandType.Text);
                    Recuperar(dt);
                }

                // Set after either branch, so callers get md_TRAMAS as the name whichever database
                // answered.
                dt.TableName = "md_TRAMAS";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Saves the given rows inside a transaction and returns "OK", or returns the exception
        /// message after rolling back; an empty table skips Grabar but still commits.
        /// </summary>
        public string Grabar_md_Tramas(DataTable md_TRAMAS)
        {
            // CrearTransaccion is called outside the try, so a failure there reaches the caller as
            // an exception rather than a returned message.
            System.Data.IDbTransaction trans = CrearTransaccion();
            try
            {
                if (md_TRAMAS.Rows.Count > 0)
                {
                    Grabar(md_TRAMAS);
                }

                trans.Commit();
                if (trans.Connection != null) trans.Connection.Close();
                return "OK";
                
            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                if (trans != null && trans.Connection != null) trans.Connection.Close();

                return e.Message;
            }
        }
        /// <summary>
        /// Sets tram_estado_anulado on the tipo_tx '01' row matching authorization, secuencial,
        /// terminal and mid, and returns "OK" or the error message. The new state is trimmed, so a
        /// null nuevoEstado throws and is rolled back like any other failure. The affected-row
        /// count is not checked, so zero matches still return "OK".
        /// </summary>
        public string ModificarEstadoTrama(string autorizacion,string secuencial, string mid, string tid, string nuevoEstado )
        {
            System.Data.IDbTransaction trans = CrearTransaccion();
            try
            {

                string strsql;
                strsql = @"UPDATE dbo.md_TRAMAS SET tram_estado_anulado='"+ EscaparTexto(nuevoEstado.Trim()) +"' WHERE tipo_tx='01' and autorizacion='"+ EscaparTexto(autorizacion) +"' and secuencial='"+ EscaparTexto(secuencial) +"' and terminal='"+ EscaparTexto(tid) +"' and mid='"+ EscaparTexto(mid) +"'";
                ComandoUpdate = CrearComando(strsql, CommandType.Text);
                EjecutarNoQuery(ComandoUpdate);

                trans.Commit();
                if (trans.Connection != null) trans.Connection.Close();
                return "OK";

            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                if (trans != null && trans.Connection != null) trans.Connection.Close();

                return e.Message;
            }
        }
        /// <summary>
        /// Changes only the batch rows for this terminal and mid whose tram_estado_anulado
        /// currently equals serieFactura, replacing that value on each of them with the trimmed
        /// nuevoEstado.
        /// </summary>
        public string ModificarEstadoTramaFactura(string lote, string mid, string tid, string serieFactura, string nuevoEstado)
        {
            System.Data.IDbTransaction trans = CrearTransaccion();
            try
            {

                string strsql;
                strsql = @"UPDATE dbo.md_TRAMAS SET tram_estado_anulado='" + EscaparTexto(nuevoEstado.Trim()) + @"' WHERE lote='" + EscaparTexto(lote) + @"' and tram_estado_anulado='" + EscaparTexto(serieFactura) + @"' and terminal='"+ EscaparTexto(tid) +"' and mid='"+ EscaparTexto(mid) +"'";
                ComandoUpdate = CrearComando(strsql, CommandType.Text);
                EjecutarNoQuery(ComandoUpdate);

                trans.Commit();
                if (trans.Connection != null) trans.Connection.Close();
                return "OK";

            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                if (trans != null && trans.Connection != null) trans.Connection.Close();

                return e.Message;
            }
        }
        /// <summary>
        /// Returns today's card payments (forma_pago 3) from invoice breakdowns for the card number
        /// and authorization, newest first; DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) drops the
        /// time from the current date, so the window runs from midnight to now.
        /// </summary>
        public DataTable ObtenerDesglosecanDeTrama(string numeroTarjeta, string autorizacion)
        {
            DataTable dt = new DataTable();
            try
            {

                string Consulta = @"SELECT numero_tarjeta,autorizacion_tarjeta,valor ,d.comentario, fecha_factura,banco, tarjeta, m.Serie_Factura FROM 
                        dbo.tbl_maestrofact m inner join dbo.tbl_desglosecanc d on m.Serie_Factura = d.Serie_Factura WHERE 
                        fecha_factura>=DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) and  fecha_factura<= GETDATE() and forma_pago=3 and numero_tarjeta='"+ EscaparTexto(numeroTarjeta) +"' and autorizacion_tarjeta='"+ EscaparTexto(autorizacion) +"' order by fecha_factura DESC";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "tbl_desglosecanc";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches the transaction matching all five keys, with no filter on response code or
        /// state.
        /// </summary>
        public DataTable ObtenerTramaParaAnulacion(string mid, string tid, string secuencial, string autorizacion, string lote)
        {
            
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM md_tramas with(nolock) where secuencial='"+ EscaparTexto(secuencial) +"' and autorizacion='"+ EscaparTexto(autorizacion) +"' and terminal='"+ EscaparTexto(tid) +"' and mid='"+ EscaparTexto(mid) +"' and lote='"+ EscaparTexto(lote) +"'";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "md_tramas";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the batch rows for one terminal and mid whose state is exactly PENDIENTE.
        /// </summary>
        public DataTable BuscarTramasPendiente(string lote, string mid, string tid)
        {
            
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM md_tramas WHERE tram_estado_anulado = 'PENDIENTE' AND  lote = '" + EscaparTexto(lote) + @"' and terminal='" + EscaparTexto(tid) + @"' and mid='"+ EscaparTexto(mid) +"'";
                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "md_TRAMAS";
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Approved transactions of one card in the batch that are not tipo_tx '03' and have no
        /// state yet; isnull(...,'') treats null and empty alike.
        /// </summary>
        public DataTable BuscarTransaccionesAprobadasTarjeta(string lote, string mid, string tid,string num_tarjeta)
        {
            
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM md_tramas where lote ='"+ EscaparTexto(lote) +"' and terminal='"+ EscaparTexto(tid) +"' and mid='"+  EscaparTexto(mid) +"' and codigo_respuesta='00' and tipo_tx<>'03' and isnull(tram_estado_anulado,'')='' and numero_tarjeta='"+ EscaparTexto(num_tarjeta) +"'";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "md_TRAMAS";

                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns "ANULADA" if the batch already has an approved tipo_tx '03' row with the same
        /// secuencial and authorization, otherwise "FACTURA" if today's invoice breakdown holds
        /// this card and authorization, otherwise "OK"; any exception gives "ERROR". The checks run
        /// in that order, so ANULADA wins even when an invoice also exists.
        /// </summary>
        public string BuscarTransaccionesAtada(string lote, string mid, string tid, string secuencial, string autorizacion,string num_tarjeta)
        {
            
            DataTable dt = new DataTable();
            try
            {
                string Consulta = @"SELECT * FROM md_tramas where lote ='" + EscaparTexto(lote) + @"' and terminal='" + EscaparTexto(tid) + @"' and mid='" + EscaparTexto(mid) + @"' and codigo_respuesta='00' and tipo_tx='03' and secuencial='"+ EscaparTexto(secuencial) +"' and autorizacion='"+ EscaparTexto(autorizacion) +"'";

                ComandoSelect = CrearComando(Consulta, CommandType.Text);
                Recuperar(dt);
                dt.TableName = "md_TRAMAS";

                if (dt != null && dt.Rows.Count > 0)
                {
                    return "ANULADA";
                }

                DataTable dtDesgloseCanc = new DataTable();
                // Same query as ObtenerDesglosecanDeTrama, inlined with num_tarjeta as the card
                // number.
                string ConsultaDesgloseCanc = @"SELECT numero_tarjeta,autorizacion_tarjeta,valor ,d.comentario, fecha_factura,banco, tarjeta, m.Serie_Factura FROM 
                        dbo.tbl_maestrofact m inner join dbo.tbl_desglosecanc d on m.Serie_Factura = d.Serie_Factura WHERE 
                        fecha_factura>=DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) and  fecha_factura<= GETDATE() and forma_pago=3 and numero_tarjeta='" + EscaparTexto(num_tarjeta) + @"' and autorizacion_tarjeta='" + EscaparTexto(autorizacion) + @"' order by fecha_factura DESC";

                ComandoSelect = CrearComando(ConsultaDesgloseCanc, CommandType.Text);
                Recuperar(dtDesgloseCanc);
                dtDesgloseCanc.TableName = "tbl_desglosecanc";

                if (dtDesgloseCanc != null && dtDesgloseCanc.Rows.Count > 0)
                {
                    return "FACTURA";
                }

                return "OK";
               
            }
            catch
            {
                return "ERROR";
            }
        }
        /// <summary>
        /// Returns the distinct numeroserieoficina values stored in Secuencia for one company,
        /// branch and office; the table name comes from the constructor, not from Recuperar.
        /// </summary>
        public DataTable ObtenerCajasporOficina(string compania, string sucursal, string oficina)
        {
            DataTable dt = new DataTable("DF_PARAMETROSCOMPANIA");
            try
            {
                //STRING QUERY 
                string strSql =
                  @" SELECT DISTINCT(numeroserieoficina) FROM dbo.Secuencia WITH(NOLOCK) "+
                  @" WHERE Compania= '" + EscaparTexto(compania) + @"' AND Sucursal='" + EscaparTexto(sucursal) + @"'" +
                  @" AND  Oficina='" + EscaparTexto(oficina) + @"' ";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);

                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Company parameters filtered by both company and office, unlike
        /// ObtenerParametrosCompania, which filters by office only.
        /// </summary>
        public DataTable ObtenerDatosMid(string compania,string oficina)
        {
            DataTable dt = new DataTable("DF_PARAMETROSCOMPANIA");
            try
            {
                //STRING QUERY 
                string strSql =
                  @" select * from DF_PARAMETROSCOMPANIA with (nolock) where Compania='" + EscaparTexto(compania) + "' and oficina ='" + EscaparTexto(oficina) + "' ";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);

                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// All till parameters of an office, without the till filter or zero padding that
        /// ObtenerParametrosCaja applies.
        /// </summary>
        public DataTable ObtenerDatosTid(string oficina)
        {
            DataTable dt = new DataTable("DF_PARAMETROSCAJA");
            try
            {
                //STRING QUERY 
                string strSql =
                  @" select * from DF_PARAMETROSCAJA with (nolock) where oficina ='" + EscaparTexto(oficina) + "' ";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);

                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads the whole DF_RESPUESTAS table.
        /// </summary>
        public DataTable ObtenerRespuestas()
        {
            DataTable dt = new DataTable("DF_RESPUESTAS");
            try
            {
                //STRING QUERY 
                string strSql =
                  @" select * from DF_RESPUESTAS with (nolock)  ";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);

                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Saves table 0 and then table 1 of the set in one transaction, returning true after
        /// commit or false after rollback; a set with fewer than two tables throws at Tables[1]
        /// inside the try, so nothing is committed.
        /// </summary>
        public bool GrabarCambios(DataSet dsMidTid)
        {
            System.Data.IDbTransaction trans = CrearTransaccion();
            try
            {

                // Grabar receives copies, so the caller's own DataTable objects are not the ones
                // passed in; both tables get the same three flag values.
                DataTable dtMid = dsMidTid.Tables[0].Copy();
                DataTable dtTid = dsMidTid.Tables[1].Copy();
                Grabar(dtMid, false, true, false);
                Grabar(dtTid, false, true, false);
                trans.Commit();
                if (trans.Connection != null) trans.Connection.Close();
                return true;
              
            }
            catch (Exception)
            {
                if (trans != null)
                {
                    trans.Rollback();
                    if (trans.Connection != null) trans.Connection.Close();
                }
                return false;
            }

        }
    }
}

/*
 * Builds SQL text for the deposit-registration, holiday, suspension, bank-account, office and
 * staff parameter tables and sends it through the ws_pventa SOAP client, which returns each result
 * as a DataTable. Every method opens its own client, runs one query (or a fixed sequence of
 * queries for the DataSet builders) and hands back the table without further processing. Three
 * kinds of read repeat throughout: max-plus-one or max-only sequence lookups, zero-row "top 0"
 * reads that return only the column layout to be filled by the caller, and filtered reads keyed by
 * code, office and branch. Almost every method catches any exception and returns an empty
 * DataTable or DataSet, so callers see a failure as an empty result; RD_VerificarRegistrosActivos
 * and ObtenerParametros are the only ones that let errors reach the caller.
 */
using System;
using System.Linq;
using LogicaNegociosPV.Proxy.ws_pventa;
using System.Data;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Obtener diferentes pares de mensajes informativos por codigos
        /// </summary>
        /// <param name="mi_codigo">Codigo del mensaje informativo</param>
        /// <returns>Dataset de las 3 tablas par</returns>
        public DataSet RD_ObtenerParMensajeIformativo(int mi_codigo)
        {
            // The DataSet is named "DS" both here and in the catch, so callers get the same
            // DataSet name whether the reads succeed or fail.
            DataSet data = new DataSet("DS");

            // If any of the three reads fails, the partly filled DataSet is dropped and an empty
            // one with no tables is returned, so callers receive either all three tables or none.
            try
            {
                ws_pventaSoapClient ws_facturacion = new ws_pventaSoapClient();

                // The same mi_codigo is used as the key in all three tables (mi_codigo,
                // mio_codigo, mce_codigo), so one code selects the linked rows across the message,
                // office and special-client tables.
                String sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativo] with(nolock) where mi_codigo = " + mi_codigo;

                // Tables are added in a fixed order, so callers can read them by index: 0 the
                // message, 1 its offices, 2 its special clients.
                data.Tables.Add(ws_facturacion.EjecutarConsultaNombreTabla(sql, "par.tbl_par_MensajeInformativo"));

                sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativoOficina] with(nolock) where mio_codigo = " + mi_codigo;

                data.Tables.Add(ws_facturacion.EjecutarConsultaNombreTabla(sql, "par.tbl_par_MensajeInformativoOficina"));

                sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeClienteEspecial] with(nolock) where mce_codigo = " + mi_codigo;

                data.Tables.Add(ws_facturacion.EjecutarConsultaNombreTabla(sql, "par.tbl_par_MensajeClienteEspecial"));

                return data;
            }
            catch (Exception)
            {
                // Returning a DataSet with zero tables means a caller indexing Tables[0] after a
                // failure gets an exception rather than an empty table.
                return new DataSet("DS");
            }
        }


        /// <summary>
        /// Obtener el maximo codigo de secuencia de feriado
        /// </summary>
        /// <returns>DataTable de la secuencia</returns>
        public DataTable ObtenerSecuenciaFeriadoDeposito()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // isnull turns the max over an empty table into 0, so the single "result" row
                // always exists; unlike the RD_obtenerId methods this returns the current maximum,
                // not the next code, so the caller must add one itself.
                string query = "select isnull(max([fef_id]),0) as result FROM [par].[tbl_par_FechaFeriado] with (nolock) ";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_FechaFeriado");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

           /// <summary>
        /// Obtener el top 100 de feriado
        /// </summary>
        /// <returns>DataTable de feriados</returns>
        public DataTable ObtenerTopFeriadoDeposito()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Style 111 of CONVERT renders fef_fecha as yyyy/mm/dd text, so this column comes
                // back as a string rather than a date; with ascending order on fef_id the 100 rows
                // are the lowest ids.
                string query = @"select top 100 [fef_id],[fef_descripcion],CONVERT(varchar, [fef_fecha], 111) as fef_fecha,[fef_estado] 
                                FROM [par].[tbl_par_FechaFeriado] with (nolock)  order by [fef_id] asc";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_FechaFeriado");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener el feriado por codigo
        /// </summary>
        /// <returns>DataTable de la feriado</returns>
        public DataTable ObtenerFeriadoDepositobyCodigo(string cod)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // The code is placed inside quotes after passing through EscaparTextoSql; an
                // unknown code yields a table with columns but no rows.
                string query = "select * FROM [par].[tbl_par_FechaFeriado] with (nolock)  where [fef_id]='" + EscaparTextoSql(cod) + "'";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_FechaFeriado");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla de feriado
        /// </summary>
        /// <returns>DataTable de la estructura</returns>
        public DataTable ObtenerEstructuraFeriadoDeposito()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // top(0) returns only the column layout with no rows, which gives callers an empty
                // table whose schema matches the holiday table for building new rows.
                string query = "select top(0) * FROM [par].[tbl_par_FechaFeriado]  with (nolock) ";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_FechaFeriado");
            }
            catch (Exception)
            {
                // On failure the returned DataTable has no columns, unlike the zero-row success
                // case, so code that adds rows by column name will fail on it.
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener el maximo codigo de secuencia de suspension de registro
        /// </summary>
        /// <returns>DataTable de la suspension</returns>
        public DataTable ObtenerSecuenciaSuspensionRegistroDeposito()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Same max-only pattern as the holiday sequence: an empty suspension table gives 0
                // in "result", and the caller derives the next srd_id.
                string query = "select isnull(max([srd_id]),0) as result FROM [par].[tbl_par_SuspensionRegistroDeposito] with (nolock) ";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_SuspensionRegistroDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


        /// <summary>
        /// Obtener la estructura de la tabla de suspension deposito
        /// </summary>
        /// <returns>DataTable de la estructura</returns>
        public DataTable ObtenerEstructuraSuspencionDeposito()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Zero-row read used only for the column layout of the suspension table.
                string query = "select top(0) * FROM [par].[tbl_par_SuspensionRegistroDeposito] with(nolock) ";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_SuspensionRegistroDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


        /// <summary>
        /// Obtener la suspension deposito por codigo
        /// </summary>
        /// <returns>DataTable de la suspension</returns>
        public DataTable ObtenerSuspencionDepositobyCodigo(string cod)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Lookup by srd_id alone; office and branch are not part of this filter.
                string query = "select * FROM [par].[tbl_par_SuspensionRegistroDeposito] with (nolock)  where [srd_id]='" + EscaparTextoSql(cod) + "'";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_SuspensionRegistroDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

          /// <summary>
        /// Obtener la suspension deposito por fecha y tipo
        /// </summary>
        /// <returns>DataTable soporte</returns>
        public DataTable ObtenerSuspencionDepositobyFechaTipo(string fecha, string tipo, string oficina, string sucursal)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Office, branch and date are always filtered; the date is compared as the quoted
                // text the caller passes.
                string query = "select * FROM [par].[tbl_par_SuspensionRegistroDeposito] with (nolock)  " +
                                "where srd_sucursal='" + EscaparTextoSql(sucursal) + "' and srd_tienda='" + EscaparTextoSql(oficina) + "' " +
                                " and srd_fecha_suspencion = '" + EscaparTextoSql(fecha) + "'";

                // An empty tipo leaves out the transaction-type filter, so all types for that
                // date, office and branch come back; a null tipo makes Equals throw, and the catch
                // then returns an empty table.
                if (!tipo.Equals(""))
                {
                    query += " and srd_tipo_transaccion = '" + EscaparTextoSql(tipo) + "'";
                }


                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "tbl_par_SuspensionRegistroDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener el consecutivo del motivo de diferencia
        /// </summary>
        /// <returns>Codigo del Motivo de deposito maximo</returns>
        public DataTable RD_obtenerIdMotivoDiferencia()
        {

            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Unlike the Secuencia methods this already adds one: an empty table yields Codigo
                // 1, and a maximum of 7 yields 8, which the caller uses as the next mdd_codigo.
                string query = "select isnull(max(mdd_codigo),0) + 1 as Codigo from EasyGestionEmpresarial.par.tbl_par_MotivoDiferenciaDeposito with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_MotivoDiferenciaDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_MotivoDiferenciaDeposito
        /// </summary>
        /// <returns>Estructura par.tbl_par_MotivoDiferenciaDeposito</returns>
        public DataTable RD_estructuraMotivoDiferencia()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving only the column layout of the difference-reason table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.[par].[tbl_par_MotivoDiferenciaDeposito] with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_MotivoDiferenciaDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener todo el contenido de la tabla par.tbl_par_MotivoDiferenciaDeposito
        /// </summary>
        /// <returns>Contenido completo de la tabla par.tbl_par_MotivoDiferenciaDeposito</returns>
        public DataTable RD_cargaMotivoDiferencia()
        {
            try
            {
              ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Reads every reason row with no state filter; RD_ObtenerMotivo is the variant
                // that keeps only active ones.
                string query = "SELECT * from EasyGestionEmpresarial.[par].[tbl_par_MotivoDiferenciaDeposito] with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_MotivoDiferenciaDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener el consecutivo de registro de deposito
        /// </summary>
        /// <returns>Codigo del registro de deposito maximo</returns>
        public DataTable RD_obtenerIdRegistroDeposito()
        {

            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Next registro code across the whole table, not per office: isnull(max,0)+1 gives
                // 1 when empty, otherwise the highest rd_codigo plus one.
                string query = "select isnull(max(rd_codigo),0) + 1 as Codigo from EasyGestionEmpresarial.par.tbl_par_RegistroDeposito with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_RegistroDeposito
        /// </summary>
        /// <returns>DataTable contiene la estructura de la tabla</returns>
        public DataTable RD_estructuraRegistroDeposito()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving the column layout of the deposit-registration header table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.[par].[tbl_par_RegistroDeposito] with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDeposito");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_RegistroDepositoNotificacion
        /// </summary>
        /// <returns>DataTable contiene la estructura de la tabla</returns>
        public DataTable RD_estructuraRegistroDepositoNotificacion()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving the column layout of the notification detail table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoNotificacion with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoNotificacion");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener el consecutivo de registro de deposito notificacion
        /// </summary>
        /// <param name="codigo">codigo de registro de deposito</param>
        /// <returns>Codigo de la notificacion maximo</returns>
        public DataTable RD_obtenerIdRegistroDepositoNotificacion(int codigo, string oficina, string sucursal)
        {

            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // The numbering is scoped to one registro within one office and branch, so each
                // registro's notifications start at 1; codigo is an int and is appended without
                // quotes.
                string query = "select isnull(max(rdn_codigoNotificacion),0) + 1 as Codigo from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoNotificacion with(nolock) where rdn_oficina='"+EscaparTextoSql(oficina)+"' " +
			                    "and rdn_sucursal='"+EscaparTextoSql(sucursal)+"' and rdn_codigo="+codigo;

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoNotificacion");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_RegistroDepositoFeriado
        /// </summary>
        /// <returns>DataTable contiene la estructura de la tabla</returns>
        public DataTable RD_estructuraRegistroDepositoFeriado()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving the column layout of the registro-holiday detail table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoFeriado with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoFeriado");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_RegistroDepositoMotivoDif
        /// </summary>
        /// <returns>DataTable contiene la estructura de la tabla</returns>
        public DataTable RD_estructuraRegistroDepositoMotivoDif()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving the column layout of the registro difference-reason detail
                // table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoMotivoDif with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoMotivoDif");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_RegistroDepositoPersEncargado
        /// </summary>
        /// <returns>DataTable contiene la estructura de la tabla</returns>
        public DataTable RD_estructuraRegistroDepositoPersEncargado()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving the column layout of the registro staff-in-charge detail
                // table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoPersEncargado with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoPersEncargado");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener la estructura de la tabla par.tbl_par_RegistroDepositoCuentaBanc
        /// </summary>
        /// <returns>DataTable contiene la estructura de la tabla</returns>
        public DataTable RD_estructuraRegistroDepositoCuentaBanc()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Zero-row read giving the column layout of the registro bank-account detail
                // table.
                string query = "SELECT top 0 * from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoCuentaBanc with(nolock);";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoCuentaBanc");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener el maximo consecutivo cuenta bancaria
        /// </summary>
        /// <param name="codigo">codigo de rgistro de deposito,oficina, sucursal</param>
        /// <returns>DataTable [codigo]</returns>
        public DataTable RD_obtenerIdRegistroDepositoCuentaBanc(int codigo, string oficina, string sucursal)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Same per-registro scoping as the notification sequence: the next
                // rdcb_codigoCuentaBanc for this codigo, office and branch, starting at 1 when
                // none exist.
                string query = "select isnull(max(rdcb_codigoCuentaBanc),0) + 1 as Codigo from EasyGestionEmpresarial.par.tbl_par_RegistroDepositoCuentaBanc with(nolock) where rdcb_oficina='" + EscaparTextoSql(oficina) + "' " +
			                    "and rdcb_sucursal='" + EscaparTextoSql(sucursal) + "' and rdcb_codigo=" + codigo;

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(query, "par.tbl_par_RegistroDepositoCuentaBanc");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// obtener respaldo completo de registro diraio por oficina
        /// </summary>
        /// <returns>DataTable de la tabla</returns>
        public DataTable RD_ObtenerRegistroDepositobyOficina(string oficina, string sucursal)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Keeps only active registros that are still in force: either marked indefinite
                // with 'S' or ending today or later, where CONVERT(date, GETDATE()) drops the time
                // so a registro ending today is still included.
                string sql = "SELECT * from EasyGestionEmpresarial.[par].[tbl_par_RegistroDeposito] with(nolock) where rd_oficina='"+EscaparTextoSql(oficina)+"'"
                                + " and rd_sucursal='" + EscaparTextoSql(sucursal) + "' and rd_estado = 'ACTIVO' "
                                + "AND(rd_indefinido = 'S' or rd_fecha_fin >= CONVERT(date, GETDATE()))";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_par_RegistroDeposito");
              
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


        /// <summary>
        /// obtener datos de la oficina
        /// </summary>
        /// <returns>DataTable de la tabla</returns>
        public DataTable RD_ObtenerDatosOficina(string oficina, string sucursal)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Both joins are inner, so an office with no matching branch row or no city row
                // for its provincia and canton returns no rows at all; the city and branch names
                // are added in front of all office columns.
                string sql = @"select c.descripcion as 'NombreCiudad', s.Nombre as 'NombreSucursal',o.* from oficina o(nolock) 
                            INNER JOIN EasyGestionEmpresarial.dbo.Sucursal s WITH(nolock) ON o.sucursal=s.sucursal
                            INNER JOIN EasygestionEmpresarial.dbo.tbl_ciudad c WITH(NOLOCK) ON o.provincia = c.provincia and c.ciudad = o.canton 
                            where o.oficina ='"+EscaparTextoSql(oficina)+"' and o.Sucursal='"+EscaparTextoSql(sucursal)+"'";
                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_datos");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener oficinas desde bdgeneral
        /// </summary>
        /// <param name="codigos">Codigos de locales</param>
        /// <returns>DataTable</returns>
        public DataTable RD_ObtenerOficinas(string codigos)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                string sql = @"select '-1'oficina, '[TODOS]'nombre union all select [CODIGO_OFICINA] as 'oficina' ,[NOMBRE] as 'nombre'
                            from [bdgeneral].[dbo].[OFICINAS] (nolock) ";

                // codigos must already be a comma-separated list that fits inside IN(...);
                // whitespace-only counts as empty and adds no filter, and a null value throws and
                // ends in an empty table.
                if (!codigos.Trim().Equals(""))
                {
                    sql += " where CODIGO_OFICINA in(" + codigos + ")";
                }

                sql += " order by nombre";
                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_datos");
                
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Obtener ciudad por oficina
        /// </summary>
        /// <param name="oficina">Oficina de venta</param>
        /// <returns>Ciudad</returns>
        public DataTable RD_ObtenerCiudadbyOficina(string oficina)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Inner join from office to city on provincia and canton; an office without a
                // matching city row returns an empty table. Only the city columns are returned.
                string sql = @"select c.*   FROM [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) inner join     [EasyGestionEmpresarial].[dbo].[tbl_ciudad] c with(nolock) on  o.provincia = c.provincia and o.canton = c.[ciudad]   where  Oficina ='"+EscaparTextoSql(oficina)+"'";
                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_ciudad");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

            /// <summary>
        /// obtener respaldo completo de feriado en rango
        /// </summary>
        /// <returns>DataTable de la tabla</returns>
        public DataTable RD_ObtenerFeriadobyFecha(string fecha_ini, string fecha_fin, string where)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // BETWEEN includes both ends, so holidays falling on fecha_ini or fecha_fin are
                // included; no state filter is applied here.
                string sql = @"select * FROM [par].[tbl_par_FechaFeriado] with(nolock) where [fef_fecha] between '" + EscaparTextoSql(fecha_ini) + "' and '" + EscaparTextoSql(fecha_fin) + "' ";

                // where must be a complete SQL condition, joined with " and "; an empty string
                // adds nothing, and a null value throws and ends in an empty table.
                if(!where.Equals(""))
                {
                    sql+=" and "+where;
                }
                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_par_FechaFeriado");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// obtener lista de feriado desde la fecha hasta en adelante ACTIVOS
        /// </summary>
        /// <returns>DataTable de la tabla</returns>
        public DataTable RD_ObtenerFeriado(string where)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // where is inserted with no connector between the date test and "and fef_estado",
                // so it must be empty or begin with its own leading " and ..."; every row also
                // gets a constant sel column holding 'False' and a date-only fecha column in front
                // of the table's own columns.
                string sql = "select 'False'as sel, CONVERT (date, fef_fecha) as fecha,* FROM [par].[tbl_par_FechaFeriado] fer with(nolock) where [fef_fecha] >= CONVERT (date, GETDATE()) " + where + " and fef_estado='ACTIVO' " +
                      "order by fef_id asc";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_par_FechaFeriado");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

         /// <summary>
        /// obtener lista de motivos por acuerdo
        /// </summary>
        /// <returns>DataTable de la tabla</returns>
        public DataTable RD_ObtenerMotivo(string where)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // where follows the closing quote of 'Activo' directly, so a non-empty value must
                // start with its own space and connector; rows carry the same constant sel column
                // as RD_ObtenerFeriado.
                string sql = "select 'False'as sel, * FROM [par].[tbl_par_MotivoDiferenciaDeposito] with(nolock) where mdd_estado='Activo'" + where + " order by mdd_codigo asc";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_par_MotivoDiferenciaDeposito");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


        /// <summary>
        /// Obtener datos del deposito por tienda y fecha de venta
        /// </summary>
        /// <param name="tienda">oficina tienda</param>
        /// <param name="fecha_venta">fecha de venta yyyy/mm/dd</param>
        /// <returns>Datatable tabla pv.tbl_DepositoTienda</returns>
        public DataTable RD_ObtenerDepositoTiendabyFecha(string tienda, string fecha_venta)
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // Both values are quoted text; the XML summary gives yyyy/mm/dd for fecha_venta,
                // and the office and sale date together pick the deposit rows of one store for one
                // day.
                string sql = "select * from pv.[tbl_DepositoTienda] with(nolock) where [dti_oficina]='" + EscaparTextoSql(tienda)  + "' " +
                            "and [dti_fecha_venta]='" + EscaparTextoSql(fecha_venta) + "'";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_DepositoTienda");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


             /// <summary>
        /// Obtener 200 registros regitros de depositos
        /// </summary>
        /// <returns>Datatable tabla pv.tbl_DepositoTienda</returns>
        public DataTable RD_ObtenerTOPDetalleAdministracionDepositos()
        {
            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                // The join to Oficina supplies the office Nombre and matches on office code only;
                // registros whose office has no row there are left out, and ascending rd_codigo
                // means the 200 rows are the oldest codes.
                string sql = "SELECT TOP (200) " +
                        "[rd_codigo]" +
                      "      ,o.Nombre" +
                      "      ,[rd_registraDeposito]" +
                      "      ,[rd_diferenciasSMS]" +
                      "      ,[rd_diferenciasEMAIL]" +
                    "    ,[rd_avancesEfectivo]" +
	                  "\t  ,[rd_fecha_inicio]" +
                      "      ,[rd_fecha_fin]" +
                      "      ,[rd_indefinido] " +
                      "      ,[rd_estado]" +
                " ,[rd_oficina],[rd_sucursal]" +
                "  FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDeposito] r with(nolock) " +
                "  inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) " +
                "  on o.Oficina = r.[rd_oficina] " +
                "  order by r.rd_codigo asc";

                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_DepositoTienda");

            }
            catch (Exception)
            {
                return new DataTable();
            }
        }




        /// <summary>
        /// Obtener registro de depositos por codigos
        /// </summary>
        /// <param name="rd_codigo">Codigo de registro de deposito</param>
        /// <returns>Dataset de las 6 tablas par</returns>
        public DataSet RD_ObtenerParRegistroDeposito(int rd_codigo, string rd_oficina, string rd_sucursal)
        {
            DataSet data = new DataSet("DS");

            try
            {
                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();

                // Office and branch are escaped once and reused in all six queries, so every table
                // below is filtered by the same codigo, office and branch.
                string oficina = EscaparTextoSql(rd_oficina);
                string sucursal = EscaparTextoSql(rd_sucursal);

                // Tables are added in a fixed order that callers can index: 0 header, 1
                // notifications, 2 holidays, 3 difference reasons, 4 staff in charge, 5 bank
                // accounts.
                String sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDeposito] with(nolock) where rd_codigo = " + rd_codigo + " and rd_oficina = '" + oficina + "' and rd_sucursal = '" + sucursal + "'";

                data.Tables.Add(ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "par.tbl_par_RegistroDeposito"));

                sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDepositoNotificacion] with(nolock) where rdn_codigo = " + rd_codigo + " and rdn_oficina = '" + oficina + "' and rdn_sucursal = '" + sucursal + "'";

                data.Tables.Add(ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "par.tbl_par_RegistroDepositoNotificacion"));

                sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDepositoFeriado] with(nolock) where rdf_codigo = " + rd_codigo + " and rdf_oficina = '" + oficina + "' and rdf_sucursal = '" + sucursal + "'";

                data.Tables.Add(ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "par.tbl_par_RegistroDepositoFeriado"));

                sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDepositoMotivoDif] with(nolock) where rdmd_codigo = " + rd_codigo + " and rdmd_oficina = '" + oficina + "' and rdmd_sucursal = '" + sucursal + "'";

                data.Tables.Add(ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "par.tbl_par_RegistroDepositoMotivoDif"));

                sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDepositoPersEncargado] with(nolock) where rdpe_codigo = " + rd_codigo + " and rdpe_oficina = '" + oficina + "' and rdpe_sucursal = '" + sucursal + "'";

                data.Tables.Add(ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "par."
                    + "tbl_par_RegistroDepositoPersEncargado"));

                // The left join attaches pcu_cuenta_contable_banco from the account table when
                // number, account type and transaction type all match; registro accounts with no
                // such match still appear, with that column null.
                sql = @"SELECT rd.*, cu.pcu_cuenta_contable_banco FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDepositoCuentaBanc] 
                        rd (nolock) left join [EasyGestionEmpresarial].[par].[tbl_par_Cuenta] cu (nolock) on 
                        rd.rdcb_numero_cuenta=cu.pcu_numero_cuenta and rd.rdcb_tipoCuenta=cu.pcu_tipo_cuenta and 
                        rd.rdcb_tipoTransaccion=cu.pcu_tipo_transaccion where rd.rdcb_codigo = " + rd_codigo + " and rd.rdcb_oficina = '" + oficina + "' and rd.rdcb_sucursal = '" + sucursal + "'";

                data.Tables.Add(ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "par.tbl_par_RegistroDepositoCuentaBanc"));

                return data;
            }
            catch (Exception)
            {
                // Any failing read discards the tables already added, so callers never get a
                // partial set of the six.
                return new DataSet("DS");
            }
        }


        /// <summary>
        /// Obtener lista de bancos por estado
        /// </summary>
        /// <param name="estado">Estado del banco</param>
        /// <returns>DataTable</returns>
        public DataTable RD_ObtenerBancos(string estado)
        {
            try
            {
                ws_pventaSoapClient servicio = new ws_pventaSoapClient();

                String sql = @"Select '-1'banco, '[TODOS]'descripcion union all select [banco] ,[descripcion] 
                        from [EasyGestionEmpresarial].[gen].[tbl_Banco] (nolock) "; 

                if (!string.IsNullOrEmpty(estado))
                {
                    sql += "where estado='" + EscaparTextoSql(estado) + "'";
                }

                return servicio.EjecutarConsultaNombreTabla(sql, "tbl_Banco");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


        /// <summary>
        /// Verificar registros de deposito activos que se crucen con el rango de fechas
        /// </summary>
        /// <returns>Registros de deposito activos en el rango</returns>
        public DataTable RD_VerificarRegistrosActivos(string fechaInicio, string fechaFin, string indefinido, string oficina, string sucursal, int codigoPar)
        {

            try
            {
                // Start and end are escaped once because each appears several times in the overlap
                // conditions below.
                string inicio = EscaparTextoSql(fechaInicio);
                string fin = EscaparTextoSql(fechaFin);

                // Only active registros of the same office and branch are checked, and
                // rd_codigo<>codigoPar leaves out the registro being saved so it never conflicts
                // with itself.
                string sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_RegistroDeposito] with (nolock) " +
                            "where rd_estado='ACTIVO' and rd_oficina='" + EscaparTextoSql(oficina) + "' and rd_sucursal='" + EscaparTextoSql(sucursal) + "' and rd_codigo<>" + codigoPar + "";

                // For an indefinite new range only its start matters: it conflicts with any
                // existing indefinite registro, or with any whose end is on or after the new
                // start; fin is not used on this path.
                if (indefinido.Equals("S"))//Indefinido
                {
                    sql += @" and (rd_indefinido='S' or '" + inicio + @"'<= rd_fecha_fin)";
                }
                else
                {
                    // For a bounded range there is a conflict if the new start lies inside an
                    // existing range, if the new end does, or if an existing start lies between
                    // them. With an existing range of day 5 to day 10: new 1 to 6 hits the second
                    // test, new 1 to 20 hits only the third, and new 11 to 12 matches none.
                    sql += " and (('" + inicio + "' >= rd_fecha_inicio and (rd_indefinido='S' or '" + inicio + "' <= rd_fecha_fin))" +
                            " or ('" + fin + "' >= rd_fecha_inicio and(rd_indefinido = 'S' or '" + fin + "' <= rd_fecha_fin))" +
                            " or (rd_fecha_inicio >= '" + inicio + "' and rd_fecha_inicio <= '" + fin + "'))";
                }

                ws_pventaSoapClient ws_pventaSoapClient = new ws_pventaSoapClient();
                return ws_pventaSoapClient.EjecutarConsultaNombreTabla(sql, "tbl_par_RegistroDeposito");
            }
            catch (Exception)
            {
                // Unlike the other reads, errors here reach the caller instead of becoming an
                // empty table, so a failed check is not taken as "no overlap"; a null indefinido
                // also ends here as an exception.
                throw;
            }
        }

        /// <summary>
        /// Obtener banco por codigo
        /// </summary>
        /// <param name="codigo">codigo del banco</param>
        /// <returns>tabla de banco</returns>
        public DataTable RD_ObtenerBancosById(string codigo)
        {
            try
            {
                ws_pventaSoapClient servicio = new ws_pventaSoapClient();

                // Returns all columns of the bank whose code matches, or no rows when the code is
                // unknown.
                String sql = @"Select * from [EasyGestionEmpresarial].[gen].[tbl_Banco] (nolock) where banco='" + EscaparTextoSql(codigo) + "'";

                return servicio.EjecutarConsultaNombreTabla(sql, "tbl_Banco");
            }        
             catch (Exception)
            {
                return new DataTable();
            }
        }


        /// <summary>
        /// Obtener cuentas desde par.tbl_par_cuenta por where
        /// </summary>
        /// <returns>tabla par.par_cuentas</returns>
        public DataTable RD_ObtenerCuentasbyWhere(string where)
        {
            try
            {
                ws_pventaSoapClient servicio = new ws_pventaSoapClient();

                // Placing pcu_estado='A' in the inner join's ON clause keeps only accounts in
                // state 'A' whose bank exists, and adds the bank description as the Banco column.
                String sql = @"SELECT [pcu_id_banco], b.descripcion as Banco ,[pcu_numero_cuenta] ,[pcu_tipo_cuenta] ,[pcu_tipo_transaccion], 
                            pcu_cuenta_contable_banco, pcu_estado FROM [EasyGestionEmpresarial].[par].[tbl_par_Cuenta] cu with(nolock) inner join
                            [EasyGestionEmpresarial].[gen].[tbl_Banco] b with(nolock) on cu.pcu_id_banco=b.banco and pcu_estado='A'";

                // where is appended with " and ", so it must be a complete condition on the joined
                // columns; null or empty adds nothing.
                if (!string.IsNullOrEmpty(where))
                {
                    sql += " and "+where;
                }

                return servicio.EjecutarConsultaNombreTabla(sql, "tbl_Cuentas");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }


            /// <summary>
        /// Obtener  datos de personal desde bdgeneral por cedula
        /// </summary>
        /// <param name="cedula">cedula del empleado</param>
        /// <returns>tabla de empleados</returns>
        public DataTable RD_ObtenerPersonalbyCedula(string cedula)
        {
            try
            {
                ws_pventaSoapClient servicio = new ws_pventaSoapClient();

                // The activo=1 filter means the estado column is always 'ACTIVO' in the result;
                // inner joining CARGOS also drops employees whose position code has no CARGOS row.
                String sql = @"select CEDULA,NOMBRES,APELLIDOS, ca.DESCRIPCION as CARGO, case activo when 1 then 'ACTIVO' else 'INACTIVO' end as estado, EMAIL from [bdgeneral].[dbo].empleados em with(nolock)
                                INNER JOIN [bdgeneral].[dbo].[CARGOS] ca with(nolock) on em.CODIGO_CARGO=ca.CODIGO_CARGO where activo=1 and cedula = '"+EscaparTextoSql(cedula)+"'";

                return servicio.EjecutarConsultaNombreTabla(sql, "tbl_Empleado");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }





        #region MANEJO DE CORREO

        /// <summary>
        /// Obtener los parametros generales del correo de EasyGestionEmpresarial
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerParametros()
        {
            // This method has no try/catch, so a failure of the client or the query reaches the
            // caller as an exception.
            ws_pventaSoapClient ws_facturacion = new ws_pventaSoapClient();

            // Returns the row or rows of the email parameter table whose pes_nombre equals the
            // fixed name in the query.
            return ws_facturacion.EjecutarConsultaNombreTabla("SELECT *  FROM [EasyGestionEmpresarial].[dbo].[GE_PAR_EmpresasIpServicios] with(nolock) where pes_nombre = 'EasyGestionEmpresarial' ", "GE_PAR_EmpresasIpServicios");
        }

        #endregion

    }
}

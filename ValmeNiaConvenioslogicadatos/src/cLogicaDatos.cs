/*
 * Reads and writes credit data for clients, client groups, authorizations, payment schemes, log
 * entries and bonuses through the ADGenerico base. Each method builds SQL text, assigns it to a
 * base command property, binds values through AgregarParametro, and runs it with Recuperar,
 * EjecutarEscalar or EjecutarNoQuery. Most read methods fill a named table in one DataSet shared
 * by the instance and return that same DataSet, so tables pile up side by side while a call
 * usually clears its own table first. Lookups of a single table or scalar return fresh objects, or
 * 0 or null on error. Most write methods catch errors and return the message as their string
 * result.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace ValmeNia.Convenios.logicadatos
{
	/// <summary>
	/// Descripción breve de cLogicaDatos.
	/// </summary>
	public class cLogicaDatos : ADGenerico
	{
		/// <summary>
		/// App and Bdd are used here only to append the application and database names to rethrown
		/// exception messages.
		/// </summary>
		private  string App;
		private  string Bdd;
		/// <summary>
		/// This is the shared result for the DataSet reads. A caller holding a returned reference
		/// sees later calls clear and refill the same tables.
		/// </summary>
		private DataSet ds = new DataSet("Datos");
		public cLogicaDatos(string aplicacion,string db):base(aplicacion,db)
		{
			App=aplicacion;
			Bdd=db;
			// These tables are created up front because several methods index ds.Tables by name
			// without checking. A missing name yields null and a NullReferenceException inside
			// their try blocks. Catalog tables such as tbl_bodegas are added lazily instead.
			ds.Tables.Add("tbl_cliente");
			ds.Tables.Add("tbl_numeros");
			ds.Tables.Add("tbl_autorizaciones");
			ds.Tables.Add("tbl_grupos");
			ds.Tables.Add("tbl_miembros");
			ds.Tables.Add("tbl_esquemas");
			ds.Tables.Add("tbl_ClientBusq");
			ds.Tables.Add("tbl_vencidos");
		}

		/// <summary>
		/// The parameter is created by the command itself, so the provider behind the base class
		/// decides its concrete type. A null value is bound as an empty string, not SQL NULL. For
		/// example, a null Codigo in obten_Cliente matches clients whose numero_idcliente is ''.
		/// </summary>
		private static void AgregarParametro(IDbCommand comando, string nombre, object valor)
		{
			IDbDataParameter parametro = comando.CreateParameter();
			parametro.ParameterName = nombre;
			parametro.Value = valor ?? string.Empty;
			comando.Parameters.Add(parametro);
		}

		

		/// <summary>
		/// Each catalog table is added to the shared DataSet on the first call. A later call on the
		/// same instance clears it and fills it again.
		/// </summary>
		public DataSet obten_Bodega()
		{
			
			try
			{
				if(!ds.Tables.Contains("tbl_bodegas")) ds.Tables.Add("tbl_bodegas");
				ds.Tables["tbl_bodegas"].Clear();
				// Office code and name are joined into one text column, so code 001 and name
				// Centro give '001: Centro'. The read uncommitted prefix lets the read proceed
				// without waiting on other sessions' locks, and it may then see uncommitted rows.
				string Sql="set transaction isolation level read uncommitted select (oficina +': '+Nombre)bodega from oficina where oficina <>'000' and oficina <> 'TOT'and estado='A' order by oficina";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				base.Recuperar(ds.Tables["tbl_bodegas"]);
				return ds;
			}
			catch(Exception e)
			{
				// Only the message text is carried over. The new exception has no inner exception,
				// so the original type and stack trace are not kept.
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		public DataSet obten_Tipodoc()
		{
			
			try
			{
				if(!ds.Tables.Contains("tbl_TipoDoc")) ds.Tables.Add("tbl_TipoDoc");
				ds.Tables["tbl_TipoDoc"].Clear();
				// This follows the obten_Bodega pattern and yields one column, tipodoc, as 'code:
				// description', with no filter and no ordering.
				string Sql="set transaction isolation level read uncommitted select (tipo_doc+': '+descripcion)tipodoc from tbl_tipodoc";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				base.Recuperar(ds.Tables["tbl_TipoDoc"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		public DataSet obten_Sede()
		{
			
			try
			{
				if(!ds.Tables.Contains("tbl_Oficina")) ds.Tables.Add("tbl_Oficina");
				ds.Tables["tbl_Oficina"].Clear();
				// The filter is the same as in obten_Bodega, but there is no ORDER BY, so row
				// order is whatever the server returns, and the column is named oficina.
				string Sql="set transaction isolation level read uncommitted select (oficina +': '+Nombre)oficina from oficina where oficina <>'000' and oficina <> 'TOT'and estado='A'";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				base.Recuperar(ds.Tables["tbl_Oficina"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		public DataSet obten_Cliente(string Codigo,string tipo)
		{

			try
			{
				// The constructor creates tbl_cliente, so it can be cleared without a Contains
				// check, and rows from the previous client are dropped.
				ds.Tables["tbl_cliente"].Clear();
				
				// The comma join on id_cliente acts as an inner join, so a client without a
				// tbl_clientes_cupos_totales row returns no rows. cupo_credito comes from the
				// totals row's monto_autorizado, not from tbl_clientes.
				string Sql="select c.tipo_idcliente,c.numero_idcliente,c.estatus,c.numeroid_grupo,c.tipo_idgrupo,c.nombre_razon,c.estatus,c.tipo_idgrupo, c.numeroid_grupo,u.monto_autorizado as cupo_credito,c.saldo_actual,u.monto_utilizado,u.monto_sobregiro,c.id_cliente,u.monto_utilizado_relacionado,c.estado_cartera from tbl_clientes c, tbl_clientes_cupos_totales u where tipo_idcliente=@tipo and numero_idcliente=@codigo and c.id_cliente=u.id_cliente";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@tipo",tipo);
				AgregarParametro(base.ComandoSelect,"@codigo",Codigo);
				base.Recuperar(ds.Tables["tbl_cliente"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		/// <summary>
		/// Balance per company line is authorized plus overdraft minus used. For example, 1000 +
		/// 200 - 300 = 900. The table is cleared first, so rows from earlier calls are dropped.
		/// </summary>
		public DataSet obten_Miembros(string Codigo,string tipo)
		{
			
			try
			{
				// tipo and Codigo are matched against the group columns, so they identify the
				// group. Each member is returned once per matching tbl_clientes_cupos_compania row
				// joined to a line. An estatus value other than 0 or 1 gives a NULL estado.
				string Sql="select c.tipo_idcliente,c.numero_idcliente,c.nombre_razon,'estado'=CASE c.estatus when 0 then 'Activo' when 1 then 'Inactivo' end,L.descripcion,u.Monto_Autorizado,u.monto_utilizado,u.monto_sobregiro,(u.Monto_Autorizado+u.monto_sobregiro-u.monto_utilizado)as saldo, c.id_cliente from tbl_clientes c, tbl_clientes_cupos_compania u, tbl_lineas l where tipo_idgrupo=@tipo and numeroid_grupo=@codigo and c.id_cliente=u.id_cliente and l.linea=u.linea";

				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@tipo",tipo);
				AgregarParametro(base.ComandoSelect,"@codigo",Codigo);
				ds.Tables["tbl_miembros"].Clear();
				base.Recuperar(ds.Tables["tbl_miembros"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		public DataSet obten_ClientBusq(string Codigo,string tipo,string nombre)
		{
			
			try
			{   ds.Tables["tbl_ClientBusq"].Clear();
				// All three filters use LIKE, so the caller supplies any wildcards. A value
				// without % or _ acts as equality, while nombre '%TEXTIL%' matches any name
				// containing TEXTIL. EstadoGrupo reads the status of the client row that the group
				// columns name. A status of 0 gives Activo; any other value, or no such row
				// (NULL), gives Inactivo. A subquery that matches more than one row raises a
				// server error, which is rethrown wrapped.
				string Sql="select c.tipo_idcliente,c.numero_idcliente,c.nombre_razon,'estado'=CASE c.estatus  when 0 then 'Activo' when 1 then 'Inactivo' end, 'IdGrupo' = tipo_idgrupo, 'NoGrupo' = numeroid_grupo, 'EstadoGrupo' = case(SELECT estatus FROM tbl_clientes (nolock)  WHERE tipo_idcliente = c.tipo_idgrupo AND numero_idcliente = c.numeroid_grupo) WHEN 0 THEN 'Activo' ELSE 'Inactivo' end from tbl_clientes c where (tipo_idcliente like (@tipo) and numero_idcliente like (@codigo)) and (nombre_razon like (@nombre))  ";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@tipo",tipo);
				AgregarParametro(base.ComandoSelect,"@codigo",Codigo);
				AgregarParametro(base.ComandoSelect,"@nombre",nombre);
				base.Recuperar(ds.Tables["tbl_ClientBusq"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		public DataSet obten_Grupos(string Codigo,string tipo,string nombre)
		{
			
			try
			{
				// Only rows with esgrupo='S' are returned, and the inner join requires a totals
				// row. Unlike obten_Cliente, cupo_credito here is the tbl_clientes column itself.
				string Sql="select c.tipo_idcliente,c.numero_idcliente,c.nombre_razon,'estado'=CASE c.estatus when 0 then 'Activo' when 1 then 'Inactivo' end,c.cupo_credito, c.id_cliente from tbl_clientes c, tbl_clientes_cupos_totales u where (tipo_idcliente like (@tipo) and numero_idcliente like (@codigo)) and (nombre_razon like (@nombre)) and c.id_cliente=u.id_cliente  and esgrupo='S' ";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@tipo",tipo);
				AgregarParametro(base.ComandoSelect,"@codigo",Codigo);
				AgregarParametro(base.ComandoSelect,"@nombre",nombre);
				ds.Tables["tbl_grupos"].Clear();
				base.Recuperar(ds.Tables["tbl_grupos"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}
	
		
		/// <summary>
		/// The given SQL text runs as is into a new DataTable named tabla. The result is not added
		/// to the shared DataSet, so each call returns an independent table.
		/// </summary>
		public DataTable EjecutarConsulta(string sql, string tabla)
		{
			
			
			
			try
			{
				
				DataTable dtResultado=new DataTable(tabla);
				base.ComandoSelect=base.CrearComando(sql,CommandType.Text);
				base.Recuperar(dtResultado);
				return dtResultado;
				
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}

		public string GuardarTablas(DataSet dstablas) {
            // The transaction is created before the try, so a failure in CrearTransaccion
            // propagates unwrapped. Tables go to Grabar in the order of dstablas.Tables. Any
            // exception rolls back and rethrows with the full exception text (type, message and
            // stack) after 'Error: '. With no tables the loop is skipped, and Commit still runs
            // and OK is returned.
            System.Data.IDbTransaction trans = base.CrearTransaccion();
            try {
                foreach (DataTable t in dstablas.Tables) {
                    base.Grabar(t);
                }

                trans.Commit();
                return "OK";
            } catch (Exception e) {
                if (trans != null)
                    trans.Rollback();
                throw new Exception("Error: " + e);
            }
        }

        public DataSet obten_esquemas()
        {
            
            try
            {
                ds.Tables["tbl_esquemas"].Clear();
                // Only schemes with estado = 1 are listed, so rows set to 0 by DeleteEsq drop out.
                // The inner joins also drop schemes whose client or forma_pago has no match.
                string Sql = "SELECT     tbl_esquema_pago.id_esquema 'Esq No', tbl_clientes.tipo_idcliente 'Tipo Id', tbl_clientes.numero_idcliente 'Numero Id', tbl_clientes.nombre_razon 'Nombre/Razon', tbl_esquema_pago.dias Dias, tbl_formapago.descripcion 'Forma de Pago', tbl_esquema_pago.porcentaje Porcentaje, tbl_esquema_pago.tipo_aplicacion 'Tipo Aplicacion' FROM tbl_clientes INNER JOIN tbl_esquema_pago ON tbl_clientes.tipo_idcliente = tbl_esquema_pago.tipo_idcliente AND tbl_clientes.numero_idcliente = tbl_esquema_pago.numero_idcliente AND tbl_esquema_pago.estado = 1 INNER JOIN tbl_formapago ON tbl_esquema_pago.forma_pago = tbl_formapago.forma_pago";
                base.ComandoSelect = base.CrearComando(Sql, CommandType.Text);
                base.Recuperar(ds.Tables["tbl_esquemas"]);
                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " | " + App + " | " + Bdd);
            }
        }

        /// <summary>
        /// dias is plazo_credito plus extension_dias_cartera, so 30 + 15 gives 45; if either value
        /// is NULL the sum is NULL. The group columns come back too so diavencido can follow a
        /// client to its group. Errors are not caught here.
        /// </summary>
        private DataTable ConsultarPlazoCliente(string tipoid, string numeroid)
        {
            DataTable tabla = new DataTable("tbl_clientes");
            base.ComandoSelect = base.CrearComando("SELECT plazo_credito+extension_dias_cartera dias,numeroid_grupo,tipo_idgrupo FROM tbl_clientes WITH(NOLOCK) WHERE numero_idcliente=@numeroid AND tipo_idcliente=@tipoid", CommandType.Text);
            AgregarParametro(base.ComandoSelect, "@numeroid", numeroid);
            AgregarParametro(base.ComandoSelect, "@tipoid", tipoid);
            base.Recuperar(tabla);
            return tabla;
        }

        /// <summary>
        /// Finds the credit days that apply to a client. A client with a blank group type or number
        /// uses its own dias; otherwise the group's row is read and its dias is used. For example,
        /// a client with 30 days in a group with 60 + 15 gets 75. No client row, no group row, a
        /// NULL dias (DBNull fails Convert.ToInt16) or a value above 32767 all end in 0.
        /// </summary>
        private int diavencido(string tipoid, string numeroid)
        {
            try
            {
                DataTable dt = ConsultarPlazoCliente(tipoid, numeroid);
                if (dt != null && dt.Rows.Count != 0)
                {
                    // DBNull.ToString() is empty, and Trim treats whitespace as empty, so NULL, ''
                    // and blank group columns all count as no group.
                    if (dt.Rows[0]["numeroid_grupo"].ToString().Trim().Equals("") || dt.Rows[0]["tipo_idgrupo"].ToString().Trim().Equals(""))
                    {
                        return Convert.ToInt16(dt.Rows[0]["dias"]);
                    }
                    dt = ConsultarPlazoCliente(dt.Rows[0]["tipo_idgrupo"].ToString().Trim(), dt.Rows[0]["numeroid_grupo"].ToString().Trim());
                    if (dt != null && dt.Rows.Count != 0)
                        return Convert.ToInt16(dt.Rows[0]["dias"]);

                }
                return 0;
            }
            catch
            {
                return 0;

            }
        }
        public DataSet obten_Vencidos(string tippoID,string NumeroID,string fecha)
        {
            
            try
            {

                int dias = 0;
                // dias picks the branch below. Any nonzero value, negatives included, runs the
                // overdue query, and 0 means no credit days were found.
                try { dias = diavencido(tippoID,NumeroID); }
                catch { dias = 0; }
                

                // Clearing before the branch keeps rows from an earlier client out of either
                // result.
                ds.Tables["tbl_vencidos"].Clear();
                if (dias != 0)
                {
                    // A pending document is listed when the day boundaries from fecha_documento to
                    // @fecha exceed dias. With dias 45, a document dated 46 days back is listed
                    // and one 45 days back is not. dias is inlined as an integer, and fecha is
                    // sent as text and converted by the server.
                    string Sql = "select numero_factura_origen,fecha_apagar,valor_apagar from tbl_cxcobrar where tipo_idcliente=@tipo and numero_idcliente=@numero and datediff(day,fecha_documento,@fecha)>" + dias + " and estado='P' and tipo_documento_origen <>'G' and tipo_pago_origen <>'F'";
                    base.ComandoSelect = base.CrearComando(Sql, CommandType.Text);
                    AgregarParametro(base.ComandoSelect, "@tipo", tippoID);
                    AgregarParametro(base.ComandoSelect, "@numero", NumeroID);
                    AgregarParametro(base.ComandoSelect, "@fecha", fecha);
                    base.Recuperar(ds.Tables["tbl_vencidos"]);
                }
                else
                {
                    // The table is replaced rather than cleared, so the result carries a single
                    // Error column with one message row instead of receivable columns. Clear only
                    // removes rows, so this Error column stays on the table in later calls on the
                    // same instance.
                    ds.Tables.Remove("tbl_vencidos");

                    DataTable tablaVencidos = new DataTable("tbl_vencidos");
                    ds.Tables.Add(tablaVencidos);


                    ds.Tables["tbl_vencidos"].Columns.Add("Error");
                    DataRow NuevaFila;
                    NuevaFila = ds.Tables["tbl_vencidos"].NewRow();
                    NuevaFila["Error"] = "No tiene días de crédito";
                    ds.Tables["tbl_vencidos"].Rows.Add(NuevaFila);

                }
                return ds;
            }
            catch(Exception e)
            {
                throw new Exception(e.Message + " | " + App + " | " + Bdd);
            }
        }
		public long obtenNumAut()
		{
			string Sql;
			try
			{
				ds.Tables["tbl_numeros"].Clear();
				Sql="select max(numero_autorizacion) from tbl_autorizaciones ";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				// The unboxing cast succeeds only when the scalar is a boxed long. An empty table
				// makes max return NULL, and that case, any other type and any query error all
				// return 0, so 0 does not separate no rows from a failure.
				return (long)base.EjecutarEscalar(base.ComandoSelect);
			}
			catch(Exception)
			{
				return 0;
			}
		}
		public DataTable obtenStrucAuto(string numeroauto)
		{
			
			
			
			try
			{
                // This fresh table is separate from the shared tbl_autorizaciones, so this lookup
                // leaves obten_Autorizaciones results untouched. A missing number gives an empty
                // table, and any error gives null.
                DataTable tabla = new DataTable("tbl_autorizaciones");
                string Sql = "SELECT * FROM dbo.tbl_autorizaciones WITH(NOLOCK) WHERE numero_autorizacion=@numero";
                base.ComandoSelect = base.CrearComando(Sql, CommandType.Text);
                AgregarParametro(base.ComandoSelect, "@numero", numeroauto);
                base.Recuperar(tabla);
                return tabla;
				
			}
			catch(Exception)
			{
				return null;
			}
		}

		public long obtenLOG()
		{
			string Sql;
			try
			{
				Sql="select max(id_log) from cm_log ";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				// The rules match obtenNumAut: NULL from an empty cm_log, a result that is not a
				// long, or a failed query all return 0.
				return (long)base.EjecutarEscalar(base.ComandoSelect);
			}
			catch(Exception)
			{
				return 0;
			}
		}
		public string InsertAut(long NumAut,string tipoId,string NumeroId,DateTime fecha,string usuario,
			double monto,string referencia,DateTime fechaAp,string estado,string bodega,string solicitante)
		{
			
			try
			{
				// The values list has no column names, so its eleven items follow the table's
				// column order. monto's decimal comma becomes a point, so 1234,5 becomes 1234.5
				// under a comma culture. The '/' in the date format is the current culture's date
				// separator. The trailing select runs in the same batch.
				string Sql="insert into tbl_autorizaciones values ("+NumAut+","+
					"@tipoId,@numeroId,'"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"',@usuario,"+monto.ToString().Replace(",",".")+","+
					"@referencia,'"+fechaAp.ToString("yyyy/MM/dd HH:mm:ss")+"',"+
					"@estado,@bodega,@solicitante); select top 500 * from tbl_autorizaciones;";
				base.ComandoInsert=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoInsert,"@tipoId",tipoId);
				AgregarParametro(base.ComandoInsert,"@numeroId",NumeroId);
				AgregarParametro(base.ComandoInsert,"@usuario",usuario);
				AgregarParametro(base.ComandoInsert,"@referencia",referencia);
				AgregarParametro(base.ComandoInsert,"@estado",estado);
				AgregarParametro(base.ComandoInsert,"@bodega",bodega);
				AgregarParametro(base.ComandoInsert,"@solicitante",solicitante);
				// The result of EjecutarNoQuery is returned as text. A failure returns the message
				// with a suffix instead of throwing, so callers have to inspect the string.
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoInsert));
			}
			catch(Exception err)
			{
				return err.Message +" - INGRESO AUTORIZACION";
			}
		}
		
		public string InsertAut1(long NumAut,string tipoId,string NumeroId,DateTime fecha,string usuario,
			double monto,string referencia,DateTime fechaAp,string estado,string bodega,string solicitante,double usado,string id_compania,double montoemp,string id_cliente)

		{
			
			try
			{
				// xact_abort on makes a runtime error roll back the whole transaction, so the
				// insert and five updates apply together or not at all. The client's rows get
				// usado, and the id_compania rows get montoemp in the relacionado columns of both
				// limit tables. Each value replaces the stored one, so a stored 300 with usado 500
				// leaves 500.
				string Sql="set xact_abort on begin tran insert into tbl_autorizaciones values ('"+NumAut+"',"+
					"@tipoId,@numeroId,'"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"',@usuario,'"+monto.ToString().Replace(",",".")+"',"+
					"@referencia,'"+fechaAp.ToString("yyyy/MM/dd HH:mm:ss")+"',"+
					"@estado,@bodega,@solicitante); update tbl_clientes set saldo_actual="+usado.ToString().Replace(",",".")+" where id_cliente= @idCliente; "+
					"update tbl_clientes_cupos_totales set monto_utilizado="+usado.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @idCliente;"+
					"update tbl_clientes_cupos_totales set monto_utilizado_relacionado="+montoemp.ToString().Replace(",",".")+",fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @idCompania ;"+
					"update tbl_clientes_cupos_compania set monto_utilizado="+usado.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @idCliente;"+
					"update tbl_clientes_cupos_compania set monto_utilizado_relacionado="+montoemp.ToString().Replace(",",".")+",fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @idCompania ; commit tran";
				base.ComandoInsert=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoInsert,"@tipoId",tipoId);
				AgregarParametro(base.ComandoInsert,"@numeroId",NumeroId);
				AgregarParametro(base.ComandoInsert,"@usuario",usuario);
				AgregarParametro(base.ComandoInsert,"@referencia",referencia);
				AgregarParametro(base.ComandoInsert,"@estado",estado);
				AgregarParametro(base.ComandoInsert,"@bodega",bodega);
				AgregarParametro(base.ComandoInsert,"@solicitante",solicitante);
				AgregarParametro(base.ComandoInsert,"@idCliente",id_cliente);
				AgregarParametro(base.ComandoInsert,"@idCompania",id_compania);
				// respuesta is not returned. The method reports the count read by the next query
				// instead.
				string  respuesta=Convert.ToString(base.EjecutarNoQuery(base.ComandoInsert));
				// The result is the count of rows with this number for this client, where 0 means
				// the row is absent after the batch. NumAut is quoted here, so the server converts
				// the text for the comparison.
				Sql="select count(numero_autorizacion) from tbl_autorizaciones where numero_autorizacion ='"+NumAut+"' and numero_idcliente =@numeroId and tipo_idcliente=@tipoId ";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@numeroId",NumeroId);
				AgregarParametro(base.ComandoSelect,"@tipoId",tipoId);
				return base.EjecutarEscalar(base.ComandoSelect).ToString();
			}
			catch(Exception err)
			{
				return err.Message +" - INGRESO AUTORIZACION";
			}
		}

		public string InsertAut2(long NumAut,string tipoId,string NumeroId,DateTime fecha,string usuario,
			double monto,string referencia,DateTime fechaAp,string estado,string bodega,string solicitante,double usado,string id_cliente)

		{//el siguiente metodo no actualiza en grupos.
			try
			{
				// The batch is the same as in InsertAut1 without the id_compania updates, so only
				// the client's saldo_actual and its two monto_utilizado values change. The select
				// top 500 runs inside the transaction.
				string Sql=" set xact_abort on begin tran insert into tbl_autorizaciones values ('"+NumAut+"',"+
					"@tipoId,@numeroId,'"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"',@usuario,'"+monto.ToString().Replace(",",".")+"',"+
					"@referencia,'"+fechaAp.ToString("yyyy/MM/dd HH:mm:ss")+"',"+
					"@estado,@bodega,@solicitante); select top 500 * from tbl_autorizaciones; update tbl_clientes set saldo_actual="+usado.ToString().Replace(",",".")+" where id_cliente= @idCliente; "+
					"update tbl_clientes_cupos_totales set monto_utilizado="+usado.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @idCliente;"+
					"update tbl_clientes_cupos_compania set monto_utilizado="+usado.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @idCliente; commit tran";
				base.ComandoInsert=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoInsert,"@tipoId",tipoId);
				AgregarParametro(base.ComandoInsert,"@numeroId",NumeroId);
				AgregarParametro(base.ComandoInsert,"@usuario",usuario);
				AgregarParametro(base.ComandoInsert,"@referencia",referencia);
				AgregarParametro(base.ComandoInsert,"@estado",estado);
				AgregarParametro(base.ComandoInsert,"@bodega",bodega);
				AgregarParametro(base.ComandoInsert,"@solicitante",solicitante);
				AgregarParametro(base.ComandoInsert,"@idCliente",id_cliente);
				string  respuesta=Convert.ToString(base.EjecutarNoQuery(base.ComandoInsert));
				// Success is judged as in InsertAut1, by counting the inserted number for the
				// client.
				Sql="select count(numero_autorizacion) from tbl_autorizaciones where numero_autorizacion ='"+NumAut+"' and numero_idcliente =@numeroId and tipo_idcliente=@tipoId ";
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@numeroId",NumeroId);
				AgregarParametro(base.ComandoSelect,"@tipoId",tipoId);
				return base.EjecutarEscalar(base.ComandoSelect).ToString();
			}
			catch(Exception err)
			{
				return err.Message +" - INGRESO AUTORIZACION";
			}
		}

		public string updateClientes(string codclient,double monto)
		{
			try
			{
				// Each update method runs one step of the InsertAut1 batch on its own, outside any
				// transaction, so a sequence of calls can leave earlier steps applied if a later
				// one fails. monto replaces the stored value.
				string Sql="update tbl_clientes set saldo_actual="+monto.ToString().Replace(",",".")+" where id_cliente= @codclient ";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}

		public string updateCuposTotales(string codclient,double monto,DateTime fecha)
		{
			try
			{
				// Sets monto_utilizado and stamps fechaactualizacion with fecha, using the
				// culture-dependent separator described at InsertAut.
				string Sql="update tbl_clientes_cupos_totales set monto_utilizado="+monto.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @codclient ";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}

		public string updateCuposTotalesGR(string codclient,double monto,DateTime fecha)
		{
			try
			{
				// fecha is joined using the same fixed format as the sibling updates.
				string Sql="update tbl_clientes_cupos_totales set monto_utilizado_relacionado="+monto.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @codclient ";
				
				// The relacionado column written here is the one InsertAut1 sets on the
				// id_compania row.
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}



		public string updateCuposCompania(string codclient,double monto,DateTime fecha)
		{
			try
			{
				// Every tbl_clientes_cupos_compania row with this id_cliente is updated, so a
				// client with several lines gets the same monto on each.
				string Sql="update tbl_clientes_cupos_compania set monto_utilizado="+monto.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @codclient ";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}

		public string updateCuposCompaniaGR(string codclient,double monto,DateTime fecha)
		{
			try
			{
				// Works like updateCuposCompania, but on the monto_utilizado_relacionado column.
				string Sql="update tbl_clientes_cupos_compania set monto_utilizado_relacionado="+monto.ToString().Replace(",",".")+", fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente= @codclient ";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}


		public string registraLOG(string fecha,string hora,string APPL,string TRANS,
			string USER,string MAQ,string DESC,string NODO,long LogNum)
		{
			
			try
			{
				// The eight bound texts are followed by three literal zeros, so the eleven values
				// follow CM_LOG's column order. fecha and hora are bound as strings and converted
				// by the server.
				string Sql="insert into CM_LOG values (@fecha,"+
					"@hora,@appl,@trans,@user,@maq,@desc"+
					",@nodo,0,0,0)";
				
				base.ComandoInsert=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoInsert,"@fecha",fecha);
				AgregarParametro(base.ComandoInsert,"@hora",hora);
				AgregarParametro(base.ComandoInsert,"@appl",APPL);
				AgregarParametro(base.ComandoInsert,"@trans",TRANS);
				AgregarParametro(base.ComandoInsert,"@user",USER);
				AgregarParametro(base.ComandoInsert,"@maq",MAQ);
				AgregarParametro(base.ComandoInsert,"@desc",DESC);
				AgregarParametro(base.ComandoInsert,"@nodo",NODO);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoInsert));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}

		public DataSet obten_Autorizaciones(string estado,DateTime fechini,DateTime fechfin,string bodega)
		{
			string Sql="";
			try
			{
				if(!estado.Equals("Todos")&&!bodega.Equals("Tod"))
				{Sql="SELECT a.numero_autorizacion Num, a.tipo_idcliente TipoId, a.numero_idcliente 'Numero Id', c.nombre_razon 'Nombre/Razon', a.valor Monto, a.estado Estado, a.referencia Referencia, a.fecha_ingreso 'Fecha de Ingreso', b.nombre 'Bodega', a.fecha_aplicacion 'Fecha de Aplicacion', a.solicitante Solicitante FROM  tbl_autorizaciones AS a INNER JOIN  tbl_clientes AS c ON a.tipo_idcliente = c.tipo_idcliente AND a.numero_idcliente = c.numero_idcliente INNER JOIN tbl_bodegas AS b ON a.bodega = b.idbodega WHERE  (a.estado = @estado) AND (a.fecha_ingreso >= '"+fechini.ToString("yyyyMMdd")+"' AND a.fecha_ingreso < '"+fechfin.Date.AddDays(1).ToString("yyyyMMdd")+"') AND (b.idbodega = @bodega)order by numero_autorizacion";}
				else if(!estado.Equals("Todos")&&bodega.Equals("Tod"))
				{Sql="SELECT a.numero_autorizacion Num, a.tipo_idcliente TipoId, a.numero_idcliente 'Numero Id', c.nombre_razon 'Nombre/Razon', a.valor Monto, a.estado Estado, a.referencia Referencia, a.fecha_ingreso 'Fecha de Ingreso', b.nombre 'Bodega', a.fecha_aplicacion 'Fecha de Aplicacion', a.solicitante Solicitante FROM  tbl_autorizaciones AS a INNER JOIN  tbl_clientes AS c ON a.tipo_idcliente = c.tipo_idcliente AND a.numero_idcliente = c.numero_idcliente INNER JOIN tbl_bodegas AS b ON a.bodega = b.idbodega WHERE  (a.estado = @estado) AND (a.fecha_ingreso >= '"+fechini.ToString("yyyyMMdd")+"' AND a.fecha_ingreso < '"+fechfin.Date.AddDays(1).ToString("yyyyMMdd")+"') order by numero_autorizacion";}
				else if(estado.Equals("Todos")&&!bodega.Equals("Tod"))
				{Sql="SELECT a.numero_autorizacion Num, a.tipo_idcliente TipoId, a.numero_idcliente 'Numero Id', c.nombre_razon 'Nombre/Razon', a.valor Monto, a.estado Estado, a.referencia Referencia, a.fecha_ingreso 'Fecha de Ingreso', b.nombre 'Bodega', a.fecha_aplicacion 'Fecha de Aplicacion', a.solicitante Solicitante FROM  tbl_autorizaciones AS a INNER JOIN  tbl_clientes AS c ON a.tipo_idcliente = c.tipo_idcliente AND a.numero_idcliente = c.numero_idcliente INNER JOIN tbl_bodegas AS b ON a.bodega = b.idbodega WHERE  (a.fecha_ingreso >= '"+fechini.ToString("yyyyMMdd")+"' AND a.fecha_ingreso < '"+fechfin.Date.AddDays(1).ToString("yyyyMMdd")+"') AND (b.idbodega = @bodega)order by numero_autorizacion";}
				else if (estado.Equals("Todos")&&bodega.Equals("Tod"))
				{Sql="SELECT a.numero_autorizacion Num, a.tipo_idcliente TipoId, a.numero_idcliente 'Numero Id', c.nombre_razon 'Nombre/Razon', a.valor Monto, a.estado Estado, a.referencia Referencia, a.fecha_ingreso 'Fecha de Ingreso', b.nombre 'Bodega', a.fecha_aplicacion 'Fecha de Aplicacion', a.solicitante Solicitante FROM  tbl_autorizaciones AS a INNER JOIN  tbl_clientes AS c ON a.tipo_idcliente = c.tipo_idcliente AND a.numero_idcliente = c.numero_idcliente INNER JOIN tbl_bodegas AS b ON a.bodega = b.idbodega WHERE  (a.fecha_ingreso >= '"+fechini.ToString("yyyyMMdd")+"' AND a.fecha_ingreso < '"+fechfin.Date.AddDays(1).ToString("yyyyMMdd")+"') order by numero_autorizacion";}
				// Both parameters are added in every case, whether or not the chosen text uses
				// them. The inner join with tbl_bodegas drops authorizations whose bodega has no
				// idbodega match.
				base.ComandoSelect=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoSelect,"@estado",estado);
				AgregarParametro(base.ComandoSelect,"@bodega",bodega);
				base.Recuperar(ds.Tables["tbl_autorizaciones"]);
				return ds;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message+" | "+App+" | "+Bdd);
			}
		}
		public string anulaAutor(string numero,DateTime fecha,string tipoID,string NumID,string bodega)
		{
			
			try
			{
				// Only rows not already ANULADA match, so a repeated call changes no rows. bodega
				// is an office code mapped to idbodega through tbl_bodegas.Oficina, unlike
				// obten_Autorizaciones, which compares idbodega directly. fecha overwrites
				// fecha_aplicacion.
				string Sql="update tbl_autorizaciones set estado='ANULADA', fecha_aplicacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where numero_autorizacion= @numero and tipo_idcliente=@tipoId and numero_idcliente=@numId and estado<>'ANULADA' and bodega in (select idbodega from tbl_bodegas where Oficina=@bodega)";
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@numero",numero);
				AgregarParametro(base.ComandoUpdate,"@tipoId",tipoID);
				AgregarParametro(base.ComandoUpdate,"@numId",NumID);
				AgregarParametro(base.ComandoUpdate,"@bodega",bodega);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		public string update_estate_grupo(string tipo, string codigo,int valor)
		{
			
			try
			{
				// Sets estatus on every client whose group columns match. The group's own row is
				// included only if it names itself as its group. valor is inlined as an integer;
				// obten_Miembros shows 0 as Activo and 1 as Inactivo.
				string Sql="update tbl_clientes set estatus= "+valor+" where tipo_idgrupo=@tipo and numeroid_grupo=@codigo ";
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@tipo",tipo);
				AgregarParametro(base.ComandoUpdate,"@codigo",codigo);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		public string update_montoClientes(string tipo, string codclient,string monto)
		{
			
			try
			{
				// monto stays a string parameter after its comma becomes a point, so '1500,75' is
				// sent as '1500.75' and converted by the server. Every member of the group gets
				// the same cupo_credito.
				string Sql="update tbl_clientes set cupo_credito=@monto where numeroid_grupo= @codclient and tipo_idgrupo=@tipo ";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@monto",monto.Replace(",","."));
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				AgregarParametro(base.ComandoUpdate,"@tipo",tipo);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		/// <summary>
		/// Applies the authorized amount to the total-limit rows of all members of the group. fecha
		/// is joined as yyyy/MM/dd HH:mm:ss text.
		/// </summary>
		public string update_montoCuposTotales(string tipo,string codclient,string monto,DateTime fecha)
		{
			try
			{
				string Sql="update tbl_clientes_cupos_totales set monto_autorizado=@monto, fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente in(select id_cliente from tbl_clientes where tipo_idgrupo=@tipo and numeroid_grupo=@codclient)";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@monto",monto.Replace(",","."));
				AgregarParametro(base.ComandoUpdate,"@tipo",tipo);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		public string update_montoCuposCompania(string tipo,string codclient,string monto,DateTime fecha)
		{
			try
			{
				// Works like update_montoCuposTotales, but on tbl_clientes_cupos_compania, so
				// every line row of every member gets the same monto_autorizado.
				string Sql="update tbl_clientes_cupos_compania set monto_autorizado=@monto, fechaactualizacion='"+fecha.ToString("yyyy/MM/dd HH:mm:ss")+"' where id_cliente in(select id_cliente from tbl_clientes where tipo_idgrupo=@tipo and numeroid_grupo=@codclient)";
				
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@monto",monto.Replace(",","."));
				AgregarParametro(base.ComandoUpdate,"@tipo",tipo);
				AgregarParametro(base.ComandoUpdate,"@codclient",codclient);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		public string InsertEsq(string tipoId,string NumID,string dias,string tipoPago,double Porcent,string CoD)
		{
			try
			{
				// Porcent is inlined with a point decimal, so 12,5 becomes 12.5, and the other
				// values are bound. Like the other positional inserts, the seven values follow the
				// table's column order.
				string Sql="insert into tbl_esquema_pago values (@tipoId,@numId,@dias,@tipoPago,'"+Porcent.ToString().Replace(",",".")+"',@cod,1)";
				base.ComandoInsert=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoInsert,"@tipoId",tipoId);
				AgregarParametro(base.ComandoInsert,"@numId",NumID);
				AgregarParametro(base.ComandoInsert,"@dias",dias);
				AgregarParametro(base.ComandoInsert,"@tipoPago",tipoPago);
				AgregarParametro(base.ComandoInsert,"@cod",CoD);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoInsert));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		public string UpdEsq(string numesq,string tipoId,string NumID,string dias,string tipoPago,double Porcent,string CoD)
		{
			try
			{
				// The scheme must also belong to the given client, so a mismatched tipoId or NumID
				// updates no rows. estado is not touched, so a scheme set to 0 by DeleteEsq stays
				// at 0.
				string Sql="update tbl_esquema_pago set dias=@dias,forma_pago=@tipoPago,porcentaje='"+Porcent.ToString().Replace(",",".")+"',tipo_aplicacion=@cod where id_esquema=@numesq and tipo_idcliente=@tipoId and numero_idcliente=@numId";
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@dias",dias);
				AgregarParametro(base.ComandoUpdate,"@tipoPago",tipoPago);
				AgregarParametro(base.ComandoUpdate,"@cod",CoD);
				AgregarParametro(base.ComandoUpdate,"@numesq",numesq);
				AgregarParametro(base.ComandoUpdate,"@tipoId",tipoId);
				AgregarParametro(base.ComandoUpdate,"@numId",NumID);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}
		public string DeleteEsq(string numesq)
		{
			try
			{
				// The row stays in the table with estado 0, and obten_esquemas, which lists only
				// estado = 1, stops showing it.
				string Sql="update tbl_esquema_pago set estado=0 where id_esquema=@numesq";
				base.ComandoUpdate=base.CrearComando(Sql,CommandType.Text);
				AgregarParametro(base.ComandoUpdate,"@numesq",numesq);
				return Convert.ToString(base.EjecutarNoQuery(base.ComandoUpdate));
			}
			catch(Exception err)
			{
				return err.Message;
			}
		}

        public DataTable sacarbono(string codigocab, string codigodet)
        {
            try
            {
                DataTable tabla = new DataTable("bonos");
                // Returns one row per detail row matching both codes, with every column of both
                // tables. Any error returns null, and no match returns an empty table.
                string Sql="SELECT * FROM  dbo.bon_cabecera bc WITH(NOLOCK) INNER JOIN dbo.bon_detalle bd WITH(NOLOCK) ON bc.cod_bono_cab = bd.cod_bono_cab WHERE bc.cod_bono_cab=@codigocab AND bd.cod_bono=@codigodet";
                base.ComandoSelect = base.CrearComando(Sql, CommandType.Text);
                AgregarParametro(base.ComandoSelect, "@codigocab", codigocab);
                AgregarParametro(base.ComandoSelect, "@codigodet", codigodet);
                base.Recuperar(tabla);
                return tabla;
            }
            catch (Exception)
            {
                return null;
            }
        }

	}
}

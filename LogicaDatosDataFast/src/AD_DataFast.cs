/*
 * Reads rows from the DF_ tables with plain SQL text and saves a DataTable inside a transaction.
 * Each query method builds its SQL with quoted values passed through Escapar, assigns the command
 * to ComandoSelect, then hands a named DataTable to the inherited Recuperar and returns that
 * table. Errors are caught inside every method, so callers receive null, a table or false instead
 * of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LogicaDatosDataFast 
{
	public class AD_DataFast : EasySoft.LogicaDatos.ADGenerico 
	{
		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="aplicacion">Ruta por defecto en base de datos</param>
		/// <param name="basedatos">Base de datos</param>
		public AD_DataFast (	string	aplicacion,
								string	basedatos)
			: base (aplicacion, basedatos)
		{}

		/// <summary>
		/// Duplica las comillas simples de un valor para usarlo dentro de un literal SQL
		/// </summary>
		private static string Escapar(string valor)
		{
			// A null value passes through unchanged, and string concatenation then leaves nothing
			// between the quotes.
			if (valor == null) return valor;
			// Doubling each quote keeps the value inside its literal, for example O'Neil becomes
			// O''Neil.
			return valor.Replace("'", "''");
		}

		public DataTable ParametrosCaja(string oficina, string caja)
		{
			DataTable dtSalida = new DataTable("DF_PARAMETROSCAJA");
			try
			{
				// with(nolock) lets SQL Server read without waiting on locks held by other
				// transactions, so uncommitted rows can be returned.
				string strSQL = "select * from dbo.DF_PARAMETROSCAJA with(nolock) where oficina='" + Escapar(oficina) + "' and caja='" + Escapar(caja) + "'";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				// ComandoSelect is set on the line above because Recuperar receives only the
				// target table.
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				// On any failure the caller gets null rather than an empty table, so the result
				// must be checked before use.
				return null;
			}
		}

		public object ObtenerFecha()
		{
			try
			{
				// SQL de consulta de la fecha
				string strSQL = "select getdate() as fecha";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				// The value comes from the database server's clock, not the local machine; null is
				// returned if the query fails.
				return this.EjecutarEscalar(this.ComandoSelect);
			}
			catch
			{
				return null;
			}
		}

		public DataTable MID(string compania, string oficina)
		{
			DataTable dtSalida = new DataTable("MID");
			try
			{
				// Only rows whose fecha_vigencia is still after the server's current time are
				// returned, so expired entries are skipped.
				string strSQL = "select mid from dbo.DF_PARAMETROSCOMPANIA with(nolock) where Compania='" + Escapar(compania) + "' and oficina='" + Escapar(oficina) + "' and fecha_vigencia > getdate() ";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public DataTable Respuesta(string codigo_respuesta)
		{
			DataTable dtSalida = new DataTable("DF_RESPUESTAS");
			try
			{
				string strSQL = "select * from dbo.DF_RESPUESTAS with(nolock) where codigo_respuesta='" + Escapar(codigo_respuesta) + "'";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public DataTable Trama(string numero_autorizacion, string numero_auditoria)
		{
			DataTable dtSalida = new DataTable("DF_TRAMAS");
			try
			{
				string strSQL = "select * from dbo.DF_TRAMAS with(nolock) where numero_autorizacion='" + Escapar(numero_autorizacion) + "' and numero_auditoria='" + Escapar(numero_auditoria) + "'";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public DataTable NumeroAuditoria()
		{
			DataTable dtSalida = new DataTable("DF_TRAMAS");
			try
			{
				// ISNULL turns the MAX of an empty table into 0, so the query returns a single row
				// with column numero even when DF_TRAMAS has no rows.
				string strSQL = "SELECT ISNULL(max(numero_auditoria),0) AS numero FROM dbo.DF_TRAMAS with(nolock)";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				// Errors here return the table object, which may be empty, instead of null as in
				// the methods above.
				return dtSalida;
			}
		}

		public DataTable NumeroLote(string fecha, string tid )
		{
			DataTable dtSalida = new DataTable("DF_TRAMAS");
			try
			{
				// DISTINCT yields each lot once for the date and terminal, and rows with lote
				// '000000' are left out.
				string strSQL = "SELECT DISTINCT lote FROM dbo.DF_TRAMAS with(nolock)WHERE fecha_transaccion='" + Escapar(fecha) + "' AND terminal_id ='" + Escapar(tid) + "'AND lote!='000000'";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				return dtSalida;
			}
		}

		public DataTable TramasFechas(string fecha, string tid )
		{
			DataTable dtSalida = new DataTable("DF_TRAMAS");
			try
			{
				// Besides date and terminal, rows must have codigo_respuesta '00', an
				// authorization number other than '000000' and transaccion other than '3'.
				string strSQL = "SELECT * FROM dbo.DF_TRAMAS with(nolock)WHERE fecha_transaccion='" + Escapar(fecha) + "' AND terminal_id ='" + Escapar(tid) + "'AND numero_autorizacion !='000000' and transaccion !='3' AND codigo_respuesta='00'";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				return dtSalida;
			}
		}
		public DataTable Cajas(string oficina)
		{
			DataTable dtSalida = new DataTable("DF_TRAMAS");
			try
			{
				// Only the caja and tid columns are read, one row per matching entry for the
				// office.
				string strSQL = "SELECT caja,tid FROM dbo.DF_PARAMETROSCAJA with(nolock)WHERE oficina='" + Escapar(oficina) + "' ";

				// Se ejecuta la consulta
				this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
				this.Recuperar(dtSalida);

				return dtSalida;
			}
			catch (Exception ex)
			{
				return dtSalida;
			}
		}
		/// <summary>
		/// Guarda los datos de la tabla
		/// </summary>
		/// <param name="dtguardar">Datatable con los datos a guardar</param>
		/// <returns></returns>
		public bool Grabar(DataTable dtguardar)
		{
			// The transaction is created before the save so the same connection can be committed
			// or rolled back and then closed.
			IDbTransaction TransSQL = this.CrearTransaccion();
			IDbConnection ConexionSQL = (TransSQL != null) ? TransSQL.Connection : null;
			try
			{
				// Delegates to the inherited four-argument Grabar; this overload only adds commit,
				// rollback and closing around it.
				this.Grabar(dtguardar,true,false,false);
				
				//Confirma la transacción
				TransSQL.Commit();
				
				return true;
			}
			catch (Exception)
			{
				// Any exception, including one from Commit, rolls back and reports false instead
				// of throwing.
				if (TransSQL != null) TransSQL.Rollback();
				return false;
			}
			finally
			{
				if (TransSQL != null) 
				{
					// The connection was taken from the transaction before the try, so it can
					// still be closed after commit or rollback.
					if (ConexionSQL != null) ConexionSQL.Close();
					TransSQL = null;
				}
			}
		}
	}
}

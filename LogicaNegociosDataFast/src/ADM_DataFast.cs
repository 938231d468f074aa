/*
 * Wraps one AD_DataFast data-access object, built with the same "PUNTOVENTA"/"CONPVEASY" pair that
 * ObtenerConexion looks up, and passes most calls straight through. A few methods reduce the
 * returned table to a single value: MID and Lote give null unless exactly one row comes back, and
 * NumeroAuditoria adds one to the first cell.
 */
using System;
using System.Data;
using EasySoft.Util;
using LogicaDatosDataFast;

namespace LogicaNegociosDataFast
{
	public class ADM_DataFast: object 
	{
		private AD_DataFast adDataFast = new AD_DataFast("PUNTOVENTA"	,"CONPVEASY");

		#region Metodos Publicos
		
		public string ObtenerConexion()
		{
			return AccessPoint.GetParametro("PUNTOVENTA","CONPVEASY");
		}
		
		public DateTime ObtenerFecha()
		{						
			object fecha = this.adDataFast.ObtenerFecha();		

			// A null result from the data layer gives the local machine time instead.
			if (fecha != null)
			{
				return Convert.ToDateTime(fecha);
			}
			else
			{
				return DateTime.Now;		
			}
		}

		public DataTable ParametrosCaja(string oficina,string caja)
		{
			return this.adDataFast.ParametrosCaja(oficina,caja);
		}

		public string MID(string compania,string oficina)
		{
			DataTable dt =this.adDataFast.MID(compania,oficina);

			if(dt!=null)
				if(dt.Rows.Count==1)
					return dt.Rows[0]["mid"].ToString();

			return null;
		}

		public DataTable Respuesta(string codigo_respuesta)
		{
			return this.adDataFast.Respuesta(codigo_respuesta);
		}

		public DataTable Trama(string numero_autorizacion,string numero_auditoria)
		{
			return this.adDataFast.Trama(numero_autorizacion,numero_auditoria);
		}

		public string Lote(string fecha,string tid)
		{
			DataTable dt =this.adDataFast.NumeroLote(fecha,tid);
			// Zero rows and several rows both give null, so callers cannot tell them apart.
			if(dt.Rows.Count==1)
				return dt.Rows[0][0].ToString();
			else
				return null;
		}

		public string NumeroAuditoria()
		{
			DataTable dt =this.adDataFast.NumeroAuditoria();
			string numero =dt.Rows[0][0].ToString();
			// A first cell of "41" gives "42"; the cell must parse as an int.
			numero =(int.Parse(numero) +1).ToString();
			return numero;
		}

		public DataTable TramasFecha(string fecha, string tid)
		{
			return this.adDataFast.TramasFechas(fecha,tid);
		}		

		public DataTable Cajas(string oficina)
		{
			return this.adDataFast.Cajas(oficina);
		}

		///
    /// Save
    ///
		public bool Grabar(DataTable dt)
		{
			return this.adDataFast.Grabar(dt);
		}

		#endregion
	}
}

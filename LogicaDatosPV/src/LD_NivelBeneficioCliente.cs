/*
 * Saves every table of a data set in one transaction and reports the outcome as a string instead
 * of throwing.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
	public class LD_NivelBeneficioCliente: ADGenerico
	{
		public LD_NivelBeneficioCliente(string aplicacion, string basedatos) :
			base(aplicacion, basedatos)
		{
		}

		public string GrabarDataSetNBC(DataSet ds)
		{
			Transaccion = CrearTransaccion();
			try
			{
				foreach(DataTable tabla in ds.Tables)
				{
					Grabar(tabla);
				}
				Transaccion.Commit();
				return "OK";
			}
			catch(Exception ex)
			{
				if(Transaccion!=null)
					Transaccion.Rollback();
				// Callers get "OK" on success, or this error message after the rollback.
				return ex.Message;
			}
		}
	}
}

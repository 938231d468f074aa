/*
 * Runs read-only queries on bank, account and deposit tables. Each query loads a new DataTable
 * named dtDatos through the inherited ComandoSelect and Recuperar. No method catches errors, so
 * failures reach the caller.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
	public class LD_CONTABILIDAD : ADGenerico
	{
		public LD_CONTABILIDAD(String App, String Bdd):base(App, Bdd){}

		public DataTable EjecutarSQL(string sql)
		{
			DataTable dtDatos = new DataTable ("dtDatos");
			ComandoSelect = CrearComando(sql, CommandType.Text);
			Recuperar(dtDatos);
			return dtDatos;
		}

        public DataTable ObtenerBancos(string where)
        {
            string sql = "select * from BCO_BANCO (nolock) ";
            DataTable dtDatos = new DataTable("dtDatos");

            // A non-empty where is appended as raw SQL after " where ", so "1 = 1" gives "select *
            // from BCO_BANCO (nolock)  where 1 = 1". A null where throws NullReferenceException.
            if (!where.Equals(""))
                sql = sql + " where " + where;

            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dtDatos);
            return dtDatos;
        }

        public DataTable ObtenerCuentas(string where)
        {
            string sql = "select * from BCO_CUENTA (nolock) ";
            DataTable dtDatos = new DataTable("dtDatos");

            // Follows the same rule as ObtenerBancos: an empty where returns the whole table.
            if (!where.Equals(""))
                sql = sql + " where " + where;

            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dtDatos);
            return dtDatos;
        }

        public DataTable ObtenerDepositosPapeleta(string where)
        {
            string sql = "select * from Cj_Depositos (nolock) ";
            DataTable dtDatos = new DataTable("dtDatos");

            // Follows the same rule: an empty where returns every deposit row.
            if (!where.Equals(""))
                sql = sql + " where " + where;

            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dtDatos);
            return dtDatos;
        }
	}
}

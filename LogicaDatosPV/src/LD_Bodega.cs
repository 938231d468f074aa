/*
 * Runs warehouse queries: arbitrary SQL text, and headers and details of transfers, each loaded
 * into a named DataTable through ComandoSelect and Recuperar from ADGenerico.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    public class LD_Bodega : ADGenerico
    {
        public LD_Bodega(string App, string Clave)
            : base(App, Clave)
        { }

        public DataTable EjecutarSQL(string sql)
        {
            DataTable dt = new DataTable("tbl_DatosSQL");
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            base.Recuperar(dt);
            return dt;
        }

        /// <summary>
        /// TOP is inserted verbatim, such as "top 20" or "". Where is condition text without the
        /// keyword, and an empty string returns all rows. ObtenerTraspasosDetalle follows the same
        /// rules.
        /// </summary>
        public DataTable ObtenerTraspasosCabecera(string TOP, string Where)
        {
            string stSQL = "select " + TOP + " * from traspasocab (nolock) ";
            if (!Where.Equals(""))
                stSQL = stSQL + "Where " + Where;

            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            DataTable dt = new DataTable("TRASPASOCAB");
            base.Recuperar(dt);
            return dt;
        }

        public DataTable ObtenerTraspasosDetalle(string TOP, string Where)
        {
            string stSQL = "select " + TOP + " * from traspasodet (nolock) ";
            if (!Where.Equals(""))
                stSQL = stSQL + "Where " + Where;

            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            DataTable dt = new DataTable("TRASPASODET");
            base.Recuperar(dt);
            return dt;
        }
    }
}

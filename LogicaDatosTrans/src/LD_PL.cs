/*
 * Reads location rows from UBICACION for a list of product codes. The SQL text is built with an
 * escaped code list, and the table is filled through the inherited ComandoSelect and Recuperar.
 */
using EasySoft.LogicaDatos;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace LogicaDatosTrans
{

    public class LD_PL : ADGenerico
    {

        public LD_PL(string App, string BDD)
            : base(App, BDD)
        {
        }
        public System.Data.DataTable ObtenerUbicacionPL(string codigosTrans)
        {
            System.Data.DataTable dtTablaLocalizaciones = new System.Data.DataTable("UBICACION");
            try
            {
                // codigosTrans is the inner part of a quoted list, such as P1','P2; the query
                // supplies the outer quotes and parentheses.
                string sqlObtenerUbicaciones = "SELECT * FROM dbo.UBICACION WITH (nolock)  WHERE pr_cod IN ('" + EscaparLista(codigosTrans) + "')";
                this.ComandoSelect = this.CrearComando(sqlObtenerUbicaciones, CommandType.Text);
                this.Recuperar(dtTablaLocalizaciones);
                return dtTablaLocalizaciones;
            }
            catch (Exception ex) { 
                // Errors are passed on to the caller, so an empty table means no locations.
                throw new Exception(ex.Message, ex); }
        }

        /// <summary>
        /// Items separated by quote-comma-quote have their own quotes doubled before rejoining, so
        /// A','B'C becomes A','B''C; null returns null.
        /// </summary>
        private static string EscaparLista(string valores)
        {
            if (valores == null) { return null; }
            string[] partes = Regex.Split(valores, @"'\s*,\s*'");
            for (int i = 0; i < partes.Length; i++)
            {
                partes[i] = partes[i].Replace("'", "''");
            }
            return string.Join("','", partes);
        }
    
    }
}

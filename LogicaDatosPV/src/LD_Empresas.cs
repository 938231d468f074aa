/*
 * Reads active company rows and their per-company service entries through the ADGenerico base.
 * Each method builds SQL text from fixed active-state conditions plus optional extra conditions,
 * assigns ComandoSelect, and then calls Recuperar on a new table, in that order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LogicaDatos_PV
{
    public class LD_Empresas : EasySoft.LogicaDatos.ADGenerico
    {
        public LD_Empresas(string App, string BDD) : base(App, BDD) { }

        public DataTable ObtenerEmpresas(string filtro)
        {
            DataTable dt = new DataTable("Empresas");
            try
            {
                // An empty filtro keeps only the estado condition. Any other filtro is appended as
                // SQL text after it.
                string cmd = "select * from GE_PAR_Empresas (nolock) where pem_estado='ACTIVO'";
                if (filtro != "")
                    cmd = cmd + "and " + filtro;

                this.ComandoSelect = this.CrearComando(cmd, CommandType.Text);
                this.Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }



        public DataTable ObtenerEmpresasIpServicios(string codigoEmpresa, string nombreBdd, string filtroAdicional)
        {
            DataTable dt = new DataTable("Empresas");
            try
            {
                string cmd = "select * from GE_PAR_EmpresasIpServicios (nolock) where pes_estado='ACTIVO'";
                // Each non-empty argument adds one AND condition. Values are quoted after
                // escaping, while filtroAdicional goes in unquoted.
                if (codigoEmpresa != "")
                    cmd = cmd + " and pem_codigo='" + EscaparTexto(codigoEmpresa) + "'";
                if (nombreBdd != "")
                    cmd = cmd + " and pes_nombre='" + EscaparTexto(nombreBdd) + "'";
                if (filtroAdicional != "")
                    cmd = cmd + " and " + filtroAdicional;

                this.ComandoSelect = this.CrearComando(cmd, CommandType.Text);
                this.Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL literal, so O'Neil becomes
        /// O''Neil. Null gives an empty string.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }
    }
}

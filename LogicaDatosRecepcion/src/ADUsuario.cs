/*
 * Looks up users and their enabled profile rows through the base class's data-access members. Each
 * method builds a text query with the argument's quotes escaped, sets `ComandoSelect`, fills a
 * named table via `Recuperar`, and rethrows failures wrapped with the same message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows.Forms;
using EasySoft.LogicaDatos;
using System.Data.Common;
using EasySoft.Excepciones;

namespace LogicaDatosRecepcion
{
    public class ADUsuario : ADGenerico
    {
        public ADUsuario(string aplicacion, string basedatos)
            : base(aplicacion, basedatos)
        {
        }

        /// <summary>
        /// Doubles single quotes so the value is read as a single quoted SQL literal; null stays
        /// null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable SacarPerfilUsuario(string usuario)
        {
            DataTable tabla = new DataTable("Atribuciones");
            try
            {
                // Only rows for application RM that are enabled are returned, matched by the short
                // user name.
                string consulta = "SELECT * FROM dbo.Atribuciones WITH(NOLOCK) WHERE Aplicacion='RM' AND Habilitado=1 AND NombreCorto='" + EscaparTexto(usuario) + "'";
                this.ComandoSelect = this.CrearComando(consulta, CommandType.Text);
                base.Recuperar(tabla);
                return tabla;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }
        //consulta de usuarios por cedula
        public DataTable Usuario(string cedula)
        {
            DataTable tabla = new DataTable("usuarios");
            try
            {
                string consulta = "SELECT * FROM dbo.usuarios WHERE cedula='" + EscaparTexto(cedula) + "'";
                // `ComandoSelect` has to be set before `Recuperar`, which reads from it.
                this.ComandoSelect = this.CrearComando(consulta, CommandType.Text);
                base.Recuperar(tabla);
                return tabla;
            }
            catch (Exception exception)
            {
                // The original exception is kept as the inner exception.
                throw new Exception(exception.Message, exception);
            }
        }
    }
}

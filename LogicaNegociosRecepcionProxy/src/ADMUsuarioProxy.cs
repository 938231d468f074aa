/*
 * Passes user lookups straight through to one ADUsuario instance and returns its DataTable results
 * unchanged.
 */
using System.Data;
using System.Data.SqlClient;

using LogicaDatosRecepcion;

namespace LogicaNegociosRecepcionProxy
{
    public class ADMUsuarioProxy
    {
        /// <summary>
        /// Created once per proxy with fixed arguments, then reused by both lookup methods.
        /// </summary>
        private ADUsuario adUsuario = new ADUsuario("RECEPCION", "CONSEG");

        public DataTable SacarPerfilUsuario(string usuario)
        {
            return adUsuario.SacarPerfilUsuario(usuario);
        }

        //Function que retorna los datos de Usuario
        public DataTable Usuario(string cedula)
        {
            return adUsuario.Usuario(cedula);
        }
        
    }
}

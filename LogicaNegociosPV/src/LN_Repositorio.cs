using System;
using System.Data;
using System.Data.SqlClient;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// The customers' repository: a database of its own, reached through the connection string that the
    /// caller hands in, where a customer is kept by its identification number (tbl_clientes).
    /// </summary>
    public class LN_Repositorio
    {
        private readonly string cadenarepositorio;

        public LN_Repositorio(string cadenarepositorio)
        {
            this.cadenarepositorio = cadenarepositorio;
        }

        public DataTable getClienteRepositorio(string numero_idcliente)
        {
            DataTable dt = new DataTable("tbl_clientes");
            using (SqlDataAdapter adaptador = new SqlDataAdapter("select * from tbl_clientes with(nolock) where numero_idcliente = @p0", cadenarepositorio))
            {
                adaptador.SelectCommand.Parameters.AddWithValue("@p0", numero_idcliente);
                adaptador.Fill(dt);
            }
            return dt;
        }

        /// <summary>Deletes the customer from the repository: "OK", or the error's text.</summary>
        public string EjecutarDeleteSqlServer(string numero_idcliente)
        {
            try
            {
                using (SqlConnection conexion = new SqlConnection(cadenarepositorio))
                using (SqlCommand comando = new SqlCommand("delete from tbl_clientes where numero_idcliente = @p0", conexion))
                {
                    comando.Parameters.AddWithValue("@p0", numero_idcliente);
                    conexion.Open();
                    comando.ExecuteNonQuery();
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}

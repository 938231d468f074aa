using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    /// <summary>
    /// General queries of the point of sale and the saving of a set of tables in one transaction.
    /// </summary>
    public class LD_GENERAL : ADGenerico
    {
        public LD_GENERAL(string App, string BDD)
            : base(App, BDD)
        { }

        public DataTable EjecutarSQL(string sql, string NameTable)
        {
            DataTable dt = new DataTable(NameTable);
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            base.Recuperar(dt);
            return dt;
        }

        /// <summary>Saves every table of dsOficina in one transaction: "OK", or the error's message.</summary>
        public string GrabarOficinas(DataSet dsOficina)
        {
            IDbTransaction tran = base.CrearTransaccion();
            try
            {
                foreach (DataTable dt in dsOficina.Tables)
                    base.Grabar(dt);
                tran.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                return ex.Message;
            }
            finally
            {
                if (tran != null && tran.Connection != null)
                    tran.Connection.Close();
            }
        }
    }
}

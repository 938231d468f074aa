using System;
using System.Data;

using EasySoft.LogicaDatos;

namespace LogicaDatosRecepcion
{
    /// <summary>
    /// The consumption-data database (CDP) of the goods receipt: queries and the saving of its tables,
    /// alone or in a transaction that the caller commits together with the receipt's.
    /// </summary>
    public class ADCDP : ADGenerico
    {
        public ADCDP(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            DataTable dt = new DataTable(tabla);
            try
            {
                ComandoSelect = CrearComando(sentence, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                Exception Error = new Exception(e.Message);
                return null;
            }
        }

        public bool grabar(DataSet obj)
        {
            IDbTransaction TRxBlanco = CrearTransaccion();
            try
            {
                foreach (DataTable tablabObjeto in obj.Tables)
                    Grabar(tablabObjeto);
                TRxBlanco.Commit();
                return true;
            }
            catch (Exception Error)
            {
                if (TRxBlanco != null)
                    TRxBlanco.Rollback();
                return false;
            }
            finally
            {
                if (TRxBlanco != null && TRxBlanco.Connection != null)
                    TRxBlanco.Connection.Close();
            }
        }

        /// <summary>Saves every table of obj and returns the open transaction; the caller commits or rolls it back.</summary>
        public IDbTransaction grabarcnTR(DataSet obj)
        {
            IDbTransaction TRxBlanco = CrearTransaccion();
            foreach (DataTable tablabObjeto in obj.Tables)
                Grabar(tablabObjeto);
            return TRxBlanco;
        }
    }
}

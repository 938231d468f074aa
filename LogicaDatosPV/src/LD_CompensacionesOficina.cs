/*
 * Reads the active payment methods and saves a whole DataSet in one transaction through the
 * inherited ADGenerico helpers.
 */
using System;
using EasySoft.LogicaDatos;
using System.Data;

namespace LogicaDatos_PV
{
    public class LD_CompensacionesOficina : ADGenerico
    {
        public LD_CompensacionesOficina(string aplicacion, string basedatos)
            : base(aplicacion, basedatos) { }
        public DataTable ObtenerFormasPagoEstadoActivo()
        {
            try
            {
                DataTable dtFormasPago = new DataTable("tbl_formaPago");
                // Only payment methods with ESTADO 'A' are returned. Any error returns null, so
                // callers must check for it.
                string strSql = "select forma_pago,descripcion,abreviatura from tbl_formaPago  WITH (NOLOCK) where ESTADO='A'";
                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dtFormasPago);
                return dtFormasPago;
            }
            catch
            {

                return null;
            }
        }
        public string GrabarDataSet(DataSet ds)
        {
            // The transaction is kept in the inherited Transaccion and is created before the try,
            // so a failure to create it is thrown to the caller.
            Transaccion = CrearTransaccion();
            try
            {
                // Tables are saved in the order they appear in ds, all or nothing. An empty
                // DataSet commits nothing and still returns "OK".
                foreach (DataTable dt in ds.Tables)
                    Grabar(dt);

                Transaccion.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                return ex.Message;
            }
        }
    }
}

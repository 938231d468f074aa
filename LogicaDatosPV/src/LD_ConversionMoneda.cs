/*
 * Saves every table of a DataSet in one transaction kept in the inherited Transaccion property,
 * returning "OK" after commit or the exception message after rollback.
 */
using EasySoft.LogicaDatos;
using EasySoft.Util;
using System;
using System.Data;
using System.Data.SqlClient;

namespace LogicaDatos_PV
{
    public class LD_ConversionMoneda : ADGenerico
    {

        public LD_ConversionMoneda(string aplicacion, string basedatos) : base(aplicacion, basedatos)
        {
        }

        public string GrabarDataSet(DataSet ds)
        {
            this.Transaccion = this.CrearTransaccion();
            try
            {
                // Tables go to Grabar in the DataSet's order, and the first failure stops the
                // loop.
                foreach (DataTable dtTabla in ds.Tables)
                    this.Grabar(dtTabla);
                this.Transaccion.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();
                return ex.Message;
            }
        }

    }
}

using System;
using System.Data;

namespace PuntoVenta
{
    /// <summary>
    /// The point of sale's typed data set, with the one table that the payment screen (016) fills: the
    /// voucher of a card payment approved by the switch, one row per voucher to print.
    /// </summary>
    public class BddPuntoVenta : DataSet
    {
        public class PV_VOUCHERDataTable : DataTable
        {
            public PV_VOUCHERDataTable() : base("PV_VOUCHER")
            {
                foreach (string columna in new string[] { "COMPANIA", "DIRECCION_MATRIZ", "DIRECCION_CIUDAD", "TELEFONO", "CIUDAD_PAIS",
                    "CAP_ELECTRONICA", "DATA_FAST", "LOTE", "CAJA", "TID", "NUM_TARJETA", "FECHA_VENCIMIENTO", "NUM_AUDITORIA", "ADQUIRIENTE" })
                    Columns.Add(columna, typeof(string));
                Columns.Add("FECHA_COMPRA", typeof(DateTime));
                Columns.Add("AUTORIZACION", typeof(string));
                foreach (string columna in new string[] { "VALOR_COMPRA", "VALOR_CONSUMO", "BASESINIVA", "BASOCONIVA", "IVA", "INTERES", "VALOR_TOTAL" })
                    Columns.Add(columna, typeof(decimal));
                foreach (string columna in new string[] { "LEYENDA", "NUMERO_IDCLIENTE", "NOMBRE_CLIENTE", "TIPO_IMPRESION", "TIPO_CREDITO", "NUM_MESES" })
                    Columns.Add(columna, typeof(string));
            }
        }
    }
}

/*
 * Helpers for a payment screen that work only on in-memory ADO.NET tables and a WinForms grid,
 * with no database access of their own. One method checks a code against a pro-forma detail table.
 * One turns matching grid lines into a table of total fractions per product. One builds the column
 * layout of a payment-detail table keyed by IDFILA. One reports whether any promotion row has a
 * bar code. The methods share no state, so they can be called in any order.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace FormasPago.Clases
{
        public class Generales
    {
                /// <summary>
                /// A null table or a table with no rows gives false without running the filter;
                /// otherwise the result is true when Select finds at least one row whose codigo
                /// equals the given code.
                /// </summary>
                public bool ArticuloEnProforma(string codigo, DataTable dtproformadet)
                {
                    if (dtproformadet != null)
                    {
                        if (dtproformadet.Rows.Count > 0)
                        {
                            DataRow[] encontrados = dtproformadet.Select("codigo ='" + codigo + "'");
                            if (encontrados.Length > 0)
                                return true;
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }


                /// <summary>
                /// Produces a new five-column table with one row per grid line whose codArticulo
                /// matches a row of dtProductosAsignados; lines without a match are skipped, so no
                /// matches yields an empty table that still has the schema. Both arguments must be
                /// non-null, and each grid line needs non-null codArticulo, cantidad, fraccion and
                /// valor_pos cells, or ToString or Convert throws.
                /// </summary>
                public DataTable cargarDTArticulosMFPfizer(DataGridView dgDetalle, DataTable dtProductosAsignados)
                {
                    DataTable dtArticulosMFPfizer = new DataTable();
                    dtArticulosMFPfizer.Columns.Add("codigo_convenio");
                    dtArticulosMFPfizer.Columns.Add("enteros", System.Type.GetType("System.Int32"));
                    dtArticulosMFPfizer.Columns.Add("valor_pos", System.Type.GetType("System.Int32"));
                    dtArticulosMFPfizer.Columns.Add("fracciones", System.Type.GetType("System.Int32"));
                    dtArticulosMFPfizer.Columns.Add("codigo_producto");
                    DataRow[] tempArticulo = null;
                    for (int i = 0; i < dgDetalle.Rows.Count; i++)
                    {
                        // A match needs estadoMF_anterior 2, es_mf 'S', a non-null and non-empty
                        // codigonovartis, and the same CODIGO as the grid line; only the first
                        // matching row is used below.
                        tempArticulo = dtProductosAsignados.Select("estadoMF_anterior = 2 and es_mf='S' and codigonovartis is not null and  codigonovartis not in('') AND CODIGO='" + dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString() + "'");
                        if (tempArticulo.Length > 0)
                        {
                            decimal enteros = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                            decimal fracciones = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                            int valor_pos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                            // Whole units are converted to fractions: with cantidad 2, fraccion 3
                            // and valor_pos 10, enteros becomes 20 and fracciones becomes 23, so
                            // the row stores 23 in fracciones and 0 in enteros.
                            enteros = enteros * valor_pos;
                            fracciones = fracciones + enteros;
                            DataRow dr = dtArticulosMFPfizer.NewRow();
                            // codigo_convenio and codigo_producto both come from the matched row's
                            // codigo, and the Int64 conversion throws if that code is not numeric.
                            dr["codigo_convenio"] = Convert.ToInt64(tempArticulo[0]["codigo"]);
                            dr["enteros"] = 0;
                            dr["valor_pos"] = valor_pos;
                            dr["fracciones"] = fracciones;
                            dr["codigo_producto"] = tempArticulo[0]["codigo"];
                            dtArticulosMFPfizer.Rows.Add(dr);
                        }
                    }
                    return dtArticulosMFPfizer;
                }

        /// <summary>
        /// Adds 26 string columns to the caller's table and makes IDFILA its primary key, so every
        /// row added later needs a distinct, non-null IDFILA. Columns.Add throws if a column of the
        /// same name already exists, so this runs once per fresh table.
        /// </summary>
        public void SchemaDatosFP(DataTable dtDatosFP)
        {
            dtDatosFP.Columns.Add("ABREVIATURA");
            dtDatosFP.Columns.Add("NOMBREFP");
            dtDatosFP.Columns.Add("VALOR");
            dtDatosFP.Columns.Add("NOVOUCHER");
            dtDatosFP.Columns.Add("VALIDEZ");
            dtDatosFP.Columns.Add("NOTARJETA");
            dtDatosFP.Columns.Add("AUTORIZACION");
            dtDatosFP.Columns.Add("TELEFONO");
            dtDatosFP.Columns.Add("LOTE");
            dtDatosFP.Columns.Add("NORETENCION");
            dtDatosFP.Columns.Add("TIPORETENCION");
            dtDatosFP.Columns.Add("NOCHEQUE");
            dtDatosFP.Columns.Add("CODIGOBANCO");
            dtDatosFP.Columns.Add("CUENTA");
            dtDatosFP.Columns.Add("AUTMATRIZ");
            dtDatosFP.Columns.Add("DEDUCIBLE");
            dtDatosFP.Columns.Add("COPAGO");
            dtDatosFP.Columns.Add("RECARGO");
            dtDatosFP.Columns.Add("DSCADICIONAL");
            dtDatosFP.Columns.Add("NOMBRECORTO");
            dtDatosFP.Columns.Add("IDFILA");
            dtDatosFP.Columns.Add("TARJETA");
            dtDatosFP.Columns.Add("IDEMISOR");
            dtDatosFP.Columns.Add("NOEMISOR");
            dtDatosFP.Columns.Add("PLAZOVENCIMIENTO");
            dtDatosFP.Columns.Add("TIPOCREDITO");
            dtDatosFP.PrimaryKey = new DataColumn[] { dtDatosFP.Columns["IDFILA"] };
        }

        
        /// <summary>
        /// Returns true at the first row whose codigobarras text is non-empty; DBNull converts to
        /// an empty string, so a null bar code counts as missing, and an empty table returns false.
        /// </summary>
        public bool confirmarMensaje(DataTable dtPromocionesCodigoB)
        {

        for (int i = 0; i < dtPromocionesCodigoB.Rows.Count; i++)
        {
            if (dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString() != "")
            {
                return true;
            }
        }
            return false;
        }


    }

}

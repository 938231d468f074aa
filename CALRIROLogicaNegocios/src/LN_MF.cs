/*
 * Wraps an LD_MF data-access object, built once per LN_MF with two fixed strings, and forwards
 * product, promotion, stock and query calls to it unchanged. The one exception turns a credit-note
 * lookup into a yes/no answer.
 */
using System;
using System.Data;

using CALRIRO.LogicaDatos;

namespace CALRIRO.LogicaNegocios
{
    public class LN_MF
    {

        private LD_MF ld_mf = new LD_MF("PUNTOVENTA", "CONPVEASY");

        public DataTable Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales)
        {
            return ld_mf.Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales);
        }


        public DataTable Saca_PromocionesFarmacias(string codigo_producto, int cantidad)
        {
            return ld_mf.Saca_PromocionesFarmacias(codigo_producto, cantidad);
        }       


        public DataTable EjecutarConsulta(string sql, string nombre_tabla)
        {
            return ld_mf.EjecutarConsulta(sql, nombre_tabla);
        }

        /// <summary>
        /// Returns true only when LD_MF returns a non-null table with at least one row. A null
        /// table or zero rows both give false; for example, one matching row gives true.
        /// </summary>
        public Boolean buscarNotaCreditoCupon(string serie_factura, string codigo_producto, string cliente)
        {
            Boolean existeCupon = false;
            DataTable dt = ld_mf.buscarNotaCreditoCupon(serie_factura, codigo_producto, cliente);
            if (dt != null && dt.Rows.Count > 0)
                existeCupon = true;
            return existeCupon;
        }


        public DataTable buscarStockProducto(string codigo, int cantidad)
        {
            return ld_mf.buscarStockProducto(codigo, cantidad);
        }

    }
}

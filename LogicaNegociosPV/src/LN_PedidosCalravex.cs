/*
 * Every method builds a new LD_PedidosCalravex with the fixed pair "PUNTOVENTA", "CONPVEASY",
 * makes one call on it and returns that result as is. No field is kept, so calls share no state
 * and may come in any order. Nothing here catches exceptions, so a failure in the data layer
 * reaches the caller unchanged. Reads take a filter string and an order string and return a
 * DataTable, while the writes return a string. ObtenerConexion reads that same pair through
 * AccessPoint.GetParametro.
 */
using System;
using System.Data;
using LogicaDatos_PV;
using EasySoft.Util;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_PedidosCalravex of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_PedidosCalravex
    {
        /// <summary>
        /// The query text goes to the data layer exactly as given, with tabla beside it; nothing
        /// here checks or alters either string.
        /// </summary>
        public DataTable EjecturaSQL(string SQLQUERY, string tabla)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").EjecturaSQL(SQLQUERY, tabla);
        }

        public DataTable Restriccion_Clientes(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").Restriccion_Clientes(filtro, order);
        }

        public DataTable Restricciones(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").Restricciones(filtro, order);
        }

        public DataTable ambiente(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").ambiente(filtro, order);
        }

        public DataTable articulos(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").articulos(filtro, order);
        }

        public DataTable bonificaciones(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").bonificaciones(filtro, order);
        }

        public string cambiarestado(string estado)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").cambiarestado(estado);
        }

        public DataTable clases(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").clases(filtro, order);
        }

        public DataTable clientes(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").clientes(filtro, order);
        }

        public DataTable descuentos(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").descuentos(filtro, order);
        }

        public DataTable descuentos_cliente(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").descuentos_cliente(filtro, order);
        }

        public DataTable detalleRestriccion(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").detalleRestriccion(filtro, order);
        }

        public DataTable detalle_Descuento(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").detalle_Descuento(filtro, order);
        }

        public DataTable direcciones(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").direcciones(filtro, order);
        }

        /// <summary>
        /// The only read in this class that takes neither a filter nor an order argument.
        /// </summary>
        public DataTable estadopedidos()
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").estadopedidos();
        }

        /// <summary>
        /// All eight arguments, the DataSet included, are passed in the same order; IVA stays a
        /// decimal and numpedido a long all the way down.
        /// </summary>
        public string grabarpedido(DataSet ds, string direccion, string codvendedor, string observacionaut, string obsevacionfact, decimal IVA, long numpedido, string ipservidor)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").grabarpedido(ds, direccion, codvendedor, observacionaut, obsevacionfact, IVA, numpedido, ipservidor);
        }

        /// <summary>
        /// The DataSet, the bool array and the long go on in this order as received; their sizes
        /// are not compared here.
        /// </summary>
        public string guardarvariastablas(DataSet dstablas, bool[] nuevos, long pedidos)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").guardarvariastablas(dstablas, nuevos, pedidos);
        }

        public DataTable pedidocab(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").pedidocab(filtro, order);
        }

        public DataTable pedidodet(string filtro, string order)
        {
            return new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY").pedidodet(filtro, order);
        }

        /// <summary>The connection string of the point-of-sale database.</summary>
        public string ObtenerConexion()
        {
            // Reads the same two keys that every LD_PedidosCalravex in this class is built with.
            return AccessPoint.GetParametro("PUNTOVENTA", "CONPVEASY");
        }
    }
}

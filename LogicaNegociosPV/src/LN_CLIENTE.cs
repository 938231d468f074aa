/*
 * Forwards client lookups, client saving and the client and address schema requests to LD_CLIENTE.
 * Each call uses a new instance with "PUNTOVENTA" and "CONPVEASY", so no state carries over.
 * Results come back unchanged and exceptions propagate.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_CLIENTE of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_CLIENTE
    {
        public DataTable EjecutarConsulta(string sql)
        {
            // Unlike LN_Articulos.EjecutarConsulta, no table name is passed; the one-argument
            // LD_CLIENTE member is called.
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").EjecutarConsulta(sql);
        }

        /// <summary>
        /// The string returned comes straight from LD_CLIENTE.GrabarCliente and is not interpreted
        /// here; the DataSet reference is handed over as received.
        /// </summary>
        public string GrabarCliente(DataSet ds)
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").GrabarCliente(ds);
        }

        public DataTable ObtenerCliente(string tipo_id, string numero_id, string Nombre)
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").ObtenerCliente(tipo_id, numero_id, Nombre);
        }

        public DataTable ObtenerClienteExportador(string numero_idcliente, string tipo_idcliente)
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").ObtenerClienteExportador(numero_idcliente, tipo_idcliente);
        }

        public DataTable ObtenerClientePortalFactElectronica(string numero_idcliente, string tipo_cliente)
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").ObtenerClientePortalFactElectronica(numero_idcliente, tipo_cliente);
        }

        public DataTable ObtenerClientePrediccion(string numero_id, string Nombre)
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").ObtenerClientePrediccion(numero_id, Nombre);
        }

        public DataTable ObtenerTipoCliente(string where)
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").ObtenerTipoCliente(where);
        }

        /// <summary>
        /// SchemaClientes and SchemaDirecciones take no arguments and each return the LD_CLIENTE
        /// DataTable as is.
        /// </summary>
        public DataTable SchemaClientes()
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").SchemaClientes();
        }

        public DataTable SchemaDirecciones()
        {
            return new LD_CLIENTE("PUNTOVENTA", "CONPVEASY").SchemaDirecciones();
        }
    }
}

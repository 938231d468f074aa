// Part of the ws_pventa web service replacement (see ws_pventa.cs): frequent medication (MF_*).
using System.Data;
using System.Web.Services;
using CALRIRO.LogicaNegocios;

namespace WsPventa
{
    // 041's frequent-medication operations (MF_*): 040's ADM_MF, on the head office's data (CONEXIONWEBMF), or its
    // LN_MF, on the pharmacy's (CONPVEASY): a call that names its location (ubicacion) gets the head office's for
    // "MATRIZ", else the pharmacy's.
    public partial class ws_pventa
    {
        [WebMethod]
        public DataTable MF_Buscar_Clientes(string codigo, string descripcion)
        {
            return new ADM_MF().Buscar_Clientes(codigo, descripcion);
        }

        [WebMethod]
        public DataTable MF_Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion)
        {
            if (ubicacion == "MATRIZ")
                return new ADM_MF().Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales);
            return new LN_MF().Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales);
        }

        [WebMethod]
        public DataTable MF_Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales)
        {
            return new ADM_MF().Factura_Cliente_Producto(numero_idcliente, codigo_producto, bodega, numero_facturas_virtuales);
        }

        [WebMethod]
        public bool MF_Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id)
        {
            return new ADM_MF().Guarda_Ingreso_Facturas(compania, sucursal, oficina, id_bodega, sri, num_factura, numero_idcliente, nombre_cli, cod_art, cantidad, usuario, tipo_id);
        }

        [WebMethod]
        public int MF_Modificar_Facturas(DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio)
        {
            return new ADM_MF().Modificar_Facturas(dtFacturas, oficina, num_fact_canjeadas, id_articulos_promocion, id_premio);
        }

        [WebMethod]
        public bool MF_Reverso_Autorizacion(int numero_autorizacion)
        {
            return new ADM_MF().Reverso_Autorizacion(numero_autorizacion);
        }

        [WebMethod]
        public DataTable MF_Saca_Promocion_Premios(string id_art_promocion, string opcion)
        {
            return new ADM_MF().Saca_Promocion_Premios(id_art_promocion, opcion);
        }

        [WebMethod]
        public DataTable MF_Saca_Promociones(int id_articulo_promocion)
        {
            return new ADM_MF().Saca_Promociones(id_articulo_promocion);
        }

        [WebMethod]
        public DataTable MF_Saca_PromocionesFarmacias(string codigo_producto, int cantidad)
        {
            return new LN_MF().Saca_PromocionesFarmacias(codigo_producto, cantidad);
        }

        [WebMethod]
        public DataTable MF_Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas)
        {
            return new ADM_MF().Saca_Promociones_Codigo(codigo, cantidad, bodega, es_acumulable, oficinas_facturas, cantidad_facturas);
        }

        [WebMethod]
        public string MF_ValidarIP(string ip)
        {
            return new ADM_MF().ValidarIP(ip);
        }

        [WebMethod]
        public DataTable MF_EjecutarConsulta(string sql, string nombre_tabla, string ubicacion)
        {
            if (ubicacion == "MATRIZ")
                return new ADM_MF().EjecutarConsulta(sql, nombre_tabla);
            return new LN_MF().EjecutarConsulta(sql, nombre_tabla);
        }
    }
}

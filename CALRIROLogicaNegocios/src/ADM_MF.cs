/*
 * Provides a business-layer facade over an AD_MF data-access object. Every public method passes
 * its arguments unchanged to the AD_MF method of the same name and returns that result as is, with
 * no validation or transformation here. All calls on one ADM_MF share a single AD_MF, built when
 * the field is initialised with two fixed string arguments, so connection handling and query logic
 * live in that object.
 */
using System;
using System.Data;

using CALRIRO.LogicaDatos; 


namespace CALRIRO.LogicaNegocios
{
    public class ADM_MF
    {

        /// <summary>
        /// Created once per ADM_MF and reused by every method, so all calls through the same ADM_MF
        /// instance go through this one AD_MF and its two fixed constructor strings.
        /// </summary>
        private AD_MF ad_mf = new AD_MF("PUNTOVENTA", "CONEXIONWEBMF");

        public DataTable Saca_Promocion_Premios(string id_art_promocion, string opcion) 
        {
            return ad_mf.Saca_Promocion_Premios(id_art_promocion, opcion);
        }
        public DataTable Buscar_Clientes(string codigo, string descripcion) 
        { 
            return ad_mf.Buscar_Clientes(codigo,descripcion);
        }


        public DataTable Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales)
        {
            return ad_mf.Buscar_Producto(tipo_id,numero_id, codigo_facturas_virtuales);
        }

        public DataTable Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales)
        {
            return ad_mf.Factura_Cliente_Producto(numero_idcliente,codigo_producto,bodega,numero_facturas_virtuales);
        }

        public DataTable Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas)
        {
            return ad_mf.Saca_Promociones_Codigo(codigo,cantidad,bodega,es_acumulable,oficinas_facturas,cantidad_facturas);
        }

        public string ValidarIP(string ip)
        { 
        
            return ad_mf.ValidarIP(ip);
        }

        /// <summary>
        /// The table, office and three numeric values are forwarded in the same order, and the int
        /// returned is whatever AD_MF.Modificar_Facturas reports, with no interpretation here.
        /// </summary>
        public int Modificar_Facturas(DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio)
        { 
        
            return ad_mf.Modificar_Facturas(dtFacturas,oficina,num_fact_canjeadas, id_articulos_promocion, id_premio);
        }

        public Boolean Reverso_Autorizacion(int numero_autorizacion) 
        { 
            return ad_mf.Reverso_Autorizacion(numero_autorizacion);
        }

        /// <summary>
        /// All twelve arguments are forwarded by position. Most of them are strings, so reordering
        /// parameters here or in AD_MF would silently swap values without any compile error.
        /// </summary>
        public Boolean Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega,
                                             string sri, string num_factura, string numero_idcliente, string nombre_cli, 
                                             string cod_art, int cantidad,string usuario, string tipo_id) 
        { 
        return ad_mf.Guarda_Ingreso_Facturas(compania,sucursal,oficina,id_bodega,
                                             sri, num_factura,numero_idcliente, nombre_cli,
                                            cod_art, cantidad, usuario, tipo_id);
        }        

        public DataTable Saca_Promociones(int id_articulo_promocion)
        {
            return ad_mf.Saca_Promociones(id_articulo_promocion);
        }

        /// <summary>
        /// Hands back the IDbTransaction produced by the data layer. This class neither commits nor
        /// rolls it back, so finishing the transaction is left to the caller.
        /// </summary>
        public IDbTransaction Guarda_Facturas_MastroFactAuxiliar(DataTable dtFacturasMaestroFactAuxiliar)
        {
            return ad_mf.Guarda_Facturas_MastroFactAuxiliar(dtFacturasMaestroFactAuxiliar);
        }


        /// <summary>
        /// The sql text reaches AD_MF.EjecutarConsulta exactly as given, and nombre_tabla is passed
        /// along as the name for the result table.
        /// </summary>
        public DataTable EjecutarConsulta(string sql, string nombre_tabla)
        {
            return ad_mf.EjecutarConsulta(sql,nombre_tabla);
        }

    }
}

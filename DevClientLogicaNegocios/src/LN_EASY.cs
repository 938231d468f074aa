/*
 * Business-layer class that hands every request to one data-layer object, LD_EASY, built with two
 * fixed strings. Each method except ObtenerFecha passes its arguments through unchanged and
 * returns the data layer's result as is, with no checks or transactions of its own. ObtenerFecha
 * converts the returned object to a DateTime and falls back to the local clock when the data layer
 * gives null.
 */
using System;
using System.Data;
using DevClient.LogicaDatos;


namespace DevClient.LogicaNegocios
{
    public class LN_EASY
    {

        /// <summary>
        /// Created once per LN_EASY instance and shared by all its methods; it is private and never
        /// reassigned, so every query and save of one instance goes through the same data-layer
        /// object.
        /// </summary>
        private LD_EASY ld_easy = new LD_EASY("PUNTOVENTA", "CONPVEASY");

        // Ejecutar Consulta
        public DataTable EjecutarConsultaNombreTabla(String sql, String nombre_tabla)
        {
            return ld_easy.EjecutarConsultaNombreTabla(sql, nombre_tabla);
        }

        // Saca Tipo Devolucion cliente
        public DataTable SacaTipoDevClientes(String tipo)
        {
            return ld_easy.SacaTipoDevClientes(tipo);
        }

        // Saca Tipo Causa
        public DataTable SacaTipoCausa(String abreviatura)
        {
            return ld_easy.SacaTipoCausa(abreviatura);
        }
        public bool GrabarUnaTabla(DataTable dt)
        {
            // The bool comes straight from the data layer; this class adds no error handling
            // around the save.
            return ld_easy.GrabarUnaTabla(dt);
        }
        public bool GrabarDataSet(DataSet ds)
        {
            return ld_easy.GrabarDataSet(ds);
        }
        public DateTime ObtenerFecha()
        {
            Object fecha = ld_easy.ObtenerFecha();
            // Falling back to DateTime.Now means callers always get a value, but it is this
            // machine's clock rather than one from the data source.
            if (fecha != null)
            {
                // Convert.ToDateTime returns a boxed DateTime as is and parses a string using the
                // current culture.
                return Convert.ToDateTime(fecha);
            }
            else
                return DateTime.Now;
        }
        // Saca la cabecera de factura/nc/nd
        public DataTable SacarFacturaCab(String factura, String tipoDocumento, String tipo_idcliente, String numero_idcliente)
        {
            return ld_easy.SacarFacturaCab(factura, tipoDocumento, tipo_idcliente, numero_idcliente);
        }

        // Sacar el det.
        public DataTable SacarFacturaDet(String factura)
        {
            return ld_easy.SacarFacturaDet(factura);
        }

        public DataTable SacarFacturaDetCalravex(String factura)
        {
            return ld_easy.SacarFacturaDetCalravex(factura);
        }

        public DataTable SacarFacturaDetCanje(String factura)
        {
            return ld_easy.SacarFacturaDetCanje(factura);
        }

        public DataTable SacarFacturaDetArticulo(String codigo, String nivel_bonificacion)
        {
            return ld_easy.SacarFacturaDetArticulo(codigo, nivel_bonificacion);
        }

        // Obtener psicotropico
        public DataTable SacarFacturaDetArticuloPsicotropico(String codigo,String nivel_bonificacion)
        {
            return ld_easy.SacarFacturaDetArticuloPsicotropico(codigo, nivel_bonificacion);
        }

        // Sacar convertibilidad del articulo
        public DataTable SacarArticuloConvertibilidad(string codigo, string nivel_bonificacion)
        {
            return ld_easy.SacarArticuloConvertibilidad(codigo, nivel_bonificacion);
        }

        // Sacar la ultima factura de acuerdo a la identificacion del cliente
        public DataTable SacarUltimaFacturaCliente(String numero_idcliente)
        {
            return ld_easy.SacarUltimaFacturaCliente(numero_idcliente);
        }


    }
}

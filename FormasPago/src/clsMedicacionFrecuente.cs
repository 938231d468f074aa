/*
 * Reads product stock, a client record and the consent-laboratory list through a FacturacionPV
 * proxy built in the constructor, returning each result as a DataTable. The two stock methods take
 * a comma-separated code list and differ in how they render it: one compares codigo_barra as text,
 * so ListaSqlTexto quotes every item, while the other converts ar.codigo to bigint and uses
 * ListaSql, which leaves integer items bare. Single values are escaped with EscaparSql.
 */
using System;
using System.Data;
using System.Globalization;
using LogicaNegociosPV.Proxy;

namespace FormasPago
{
    /*
     * @fecha: 11/05/2011
     * @Justificación: codigo para la medicacion frecuente
     * */
    public class clsMedicacionFrecuente
    {
        private string strUbicacionLogicaNegocios;
        private Object objConexion;
        private FacturacionPV facturaPV;

        public clsMedicacionFrecuente(String UbicacionLogicaNegocios, Object Conexion)
        {
            this.strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            this.objConexion = Conexion;
            facturaPV = new FacturacionPV(strUbicacionLogicaNegocios, objConexion);
        }

        /* @Fecha: 12/05/2011
          * @Justificacion: Consulta para obtener el stock de los productos
          * */
        public DataTable ObtenerStockNovartis(string codigos,string oficina)
        {
            DataTable dtStock = new DataTable();
            // Rows are limited to the given bodega, and since codigo_barra is compared as text,
            // numeric codes in the list are quoted too.
            string query = "SELECT ar.codigo,ar.descripcion,ar.valor_POS,ar.codigo_barra AS codigonovartis,ar.existencias as existenciak "+
                            "FROM dbo.tbl_articulos ar WITH(NOLOCK) "+
                            "INNER join dbo.tbl_bodegaproducto bp WITH(NOLOCK) ON ar.Compania = bp.Compania AND ar.codigo = bp.codigo "+
                            "WHERE ar.codigo_barra IN (" + ListaSqlTexto(codigos) + ") AND idbodega = '" + EscaparSql(oficina) + "'";
            dtStock = facturaPV.EjecutarConsulta(query);
            return dtStock;
           
        }//fin consultar stock

        /* @Fecha: 20/05/2011
          * @Justificacion: Consulta para obtener el stock de los productos pfizer
          * */
        public DataTable ObtenerStockPfizer(string codigos, string oficina)
        {
            DataTable dtStock = new DataTable();
            string query = "SELECT ar.codigo,ar.descripcion,ar.valor_POS,ar.codigo_barra AS codigonovartis,ar.existencias as existenciak " +
                            "FROM dbo.tbl_articulos ar WITH(NOLOCK) " +
                            "INNER join dbo.tbl_bodegaproducto bp WITH(NOLOCK) ON ar.Compania = bp.Compania AND ar.codigo = bp.codigo " +
                            "WHERE CONVERT(bigint, ar.codigo) IN (" + ListaSql(codigos) + ") AND idbodega = '" + EscaparSql(oficina) + "' AND  ISNUMERIC(ar.codigo) = 1 ";
            dtStock = facturaPV.EjecutarConsulta(query);
            return dtStock;

        }//fin consultar stock

       
        /* @Fecha: 12/05/2011
        * @Justificacion: Consulta para el codigo del cliente
        * */
        public DataTable ObtenerClienteNovartis(string numero_idcliente)
        {
            DataTable dtclienten = new DataTable();
            // Runs through MF_EjecutarConsulta with tbl_clientes as the table name, against the
            // fully qualified client table.
            string query = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_clientes WITH(NOLOCK) WHERE numero_idcliente='" + EscaparSql(numero_idcliente)+"'";
            dtclienten = facturaPV.MF_EjecutarConsulta(query, "tbl_clientes");
            return dtclienten;
        }//fin consultar cliente

        /* @Fecha: 20/05/2011
       * @Justificacion: retorna los laboratorios con consentimiento
       * */
        public DataTable CargarLaboratoriosConsentimiento()
        {
            string query = "SELECT * FROM pv_laboratorioconsentimiento";
            return facturaPV.EjecutarConsulta(query);      

           
        }

        private static string EscaparSql(string valor)
        {
            // Doubles single quotes so a value stays inside its literal; null passes through as
            // null.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Splits on every comma, even inside quotes, and trims each item. Empty and integer items
        /// stay bare; an item already wrapped in quotes is unwrapped and its doubled quotes undone
        /// before re-escaping, so it is not quoted twice. Example: "12, 'a''b', x" becomes
        /// "12,'a''b','x'". A null list throws on Split.
        /// </summary>
        private static string ListaSql(string codigos)
        {
            string[] elementos = codigos.Split(',');
            for (int i = 0; i < elementos.Length; i++)
            {
                string elemento = elementos[i].Trim();
                long numero;
                if (elemento.Length == 0 || long.TryParse(elemento, NumberStyles.Integer, CultureInfo.InvariantCulture, out numero))
                {
                    elementos[i] = elemento;
                    continue;
                }
                if (elemento.Length >= 2 && elemento.StartsWith("'") && elemento.EndsWith("'"))
                    elemento = elemento.Substring(1, elemento.Length - 2).Replace("''", "'");
                elementos[i] = "'" + EscaparSql(elemento) + "'";
            }
            return string.Join(",", elementos);
        }

        /// <summary>
        /// Like ListaSql, but numeric items are quoted too, for comparison against a text column.
        /// </summary>
        private static string ListaSqlTexto(string codigos)
        {
            // Example: "12,x" first becomes "12,'x'" and then "'12','x'"; empty items stay empty.
            string[] elementos = ListaSql(codigos).Split(',');
            for (int i = 0; i < elementos.Length; i++)
            {
                if (elementos[i].Length > 0 && !elementos[i].StartsWith("'"))
                    elementos[i] = "'" + elementos[i] + "'";
            }
            return string.Join(",", elementos);
        }
    }//fin de clase
}

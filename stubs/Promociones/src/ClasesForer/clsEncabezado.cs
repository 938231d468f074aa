// Stand-in for the promotion engine's customer facts: one row per customer field that the promotion tables name.
using System.Data;

namespace Promociones.ClasesForer
{
    /// <summary>
    /// The sale's header facts about the customer, for the promotion engine: one "ENCABEZADO" row per customer
    /// field that a promotion condition names (PV_CAMPOS_FACTURACION of the promotion tables: NOMBRE, CODIGOSCONDICIONES),
    /// in the shape of the sale's facts (CODIGO, CODARTICULO, VALOR, ...).
    /// </summary>
    public class clsEncabezado
    {
        public DataSet DsTablasPromociones = new DataSet();

        public clsEncabezado(string ip, string usuario, string oficina, string sucursal)
        {
        }

        public DataTable cargarDatosCliente(string nombres, string direccion, string cedula, string telefono)
        {
            DataTable datos = new DataTable("dtDatosPromociones");
            foreach (string columna in new[] { "CODIGO", "CODARTICULO", "VALOR", "Valor_pos", "PVP", "PCADENA", "VTOTAL", "IVA", "TIPO", "CLASE", "LINEA" })
                datos.Columns.Add(columna);
            DataTable campos = DsTablasPromociones.Tables["PV_CAMPOS_FACTURACION"];
            if (campos == null || !campos.Columns.Contains("NOMBRE") || !campos.Columns.Contains("CODIGOSCONDICIONES"))
                return datos;
            string[,] valores = { { "NOMBRES", nombres }, { "DIRECCION", direccion }, { "CEDULA", cedula }, { "TELEFONO", telefono } };
            for (int i = 0; i < valores.GetLength(0); i++)
                foreach (DataRow campo in campos.Select("NOMBRE = '" + valores[i, 0] + "'"))
                    datos.Rows.Add(campo["CODIGOSCONDICIONES"], "-1", valores[i, 1], "-1", "-1", "-1", "-1", "-1", "ENCABEZADO", "-1", "-1");
            return datos;
        }
    }
}

/*
 * Checks Pedido's reorder arithmetic on literal period sales, and checks how
 * ADMInventarios.archivo parses a tab-separated seeding file into a table, without the database.
 */
using System;
using System.Data;
using System.IO;
using LogicaNegociosInventario;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>033: the reorder computation and the import of a seeding file.</summary>
    public class InventarioTests
    {
        [Fact]
        public void Pedido_MaximoMinimoYCantidadAPedir()
        {
            // Periods of 10, 20, 30 and 40 with stock 5 and 7 replenishment days give a maximum of
            // 12 and a minimum of 8.57. The order of 7 equals the maximum minus the stock.
            Pedido pedido = new Pedido { Per = new Periodos { P1 = 10, P2 = 20, P3 = 30, P4 = 40, Stock = 5 } };
            pedido.Dias_Rp(7);
            pedido.ejecutarPedido();
            Assert.Equal(12, pedido.pedirMax());
            Assert.Equal(8.57, pedido.pedirMin_div());
            Assert.Equal(7, pedido.pedirProducto());

            // With stock above the minimum nothing is ordered.
            pedido.Per.Stock = 9;
            Assert.Equal(0, pedido.pedirProducto());
        }

        /// <summary>
        /// Columns.Add(name) makes string columns, which is why Cantidad reads back as "5".
        /// </summary>
        static DataTable Siembra()
        {
            DataTable dt = new DataTable("tbl_articulos_inventario_siembra");
            foreach (string columna in new[] { "id_siembra", "Compania", "idbodega", "codigo", "descripcion", "Cantidad" })
                dt.Columns.Add(columna);
            return dt;
        }

        [Fact]
        public void Archivo_CargaLasLineasDeLaFarmaciaYCuentaLasRepetidas()
        {
            string ruta = Path.GetTempFileName();
            // The third line repeats code 001 with quantity 4. archivo keeps two rows, keeps
            // quantity 5 from the first 001 line, upper-cases the description and returns "1".
            File.WriteAllText(ruta, "115\t001\tparacetamol\t5\n115\t002\tibuprofeno\t3\n115\t001\tparacetamol\t4\n");
            ADMInventarios adm = new ADMInventarios();
            DataTable dt = Siembra();
            Assert.Equal("1", adm.archivo(dt, ruta, "115"));
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("PARACETAMOL", dt.Rows[0]["descripcion"]);
            Assert.Equal("5", dt.Rows[0]["Cantidad"]);

            // The second line carries bodega 118 instead of 115, so the whole file is rejected
            // with a message instead of a count.
            File.WriteAllText(ruta, "115\t001\tparacetamol\t5\n118\t002\tibuprofeno\t3\n");
            Assert.Equal("El Archivo no pertenece a esta Farmacia", adm.archivo(Siembra(), ruta, "115"));
            File.Delete(ruta);
        }
    }
}

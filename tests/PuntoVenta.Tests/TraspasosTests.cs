/*
 * Runs one end-to-end check of turning an order sheet into transfer orders. It first seeds three
 * databases, `Easy`, LorraRix and bdgeneral, with an office, three articles and their stock, folio
 * limits, picking locations and service settings. It then passes a sheet built by `Hoja` to
 * `LN_GenerarExcel.abrirArchivo`. Finally it reads back the created order, its detail lines and
 * the recorded issues. Each seed deletes matching rows before inserting, so the test can be rerun
 * against the same databases.
 */
using System;
using System.Data;
using LogicaNegociosTrans;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>037: a pharmacy's order sheet becomes automatic transfer orders, with its issues recorded.</summary>
    [Collection("BaseDatos")]
    public class TraspasosTests
    {
        const string Easy = "EasyGestionEmpresarial";

        /// <summary>
        /// Builds a sheet with columns F1..F11, a header row of labels first, then one data row per
        /// line. Each line must have at least three entries: code, description and ordered
        /// quantity, which lands in the PEDIDO column.
        /// </summary>
        static DataTable Hoja(params string[][] lineas)
        {
            DataTable dt = new DataTable();
            // Eleven columns, one for each label in the header row below; the header travels as an
            // ordinary data row.
            for (int i = 1; i <= 11; i++) dt.Columns.Add("F" + i);
            dt.Rows.Add("CODIGO", "DESCRIPCION", "BO", "STOCK", "P1", "P2", "P3", "P4", "DIAS", "PEDIDO", "LABORATORIO");
            foreach (string[] linea in lineas)
                dt.Rows.Add(linea[0], linea[1], "X", "0", "0", "0", "0", "0", "7", linea[2], "LAB");
            return dt;
        }

        [Fact]
        public void AbrirArchivo_ConvierteElPedidoEnOrdenesYRegistraSusNovedades()
        {
            // Destination office 915, branch 903, company 002, typed FARMACIA.
            BaseDatos.Ejecutar(Easy, "DELETE FROM Oficina WHERE Oficina='915'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado, ofi_tipo_facturacion) VALUES ('002', '903', '915', 'Farmacia 915', 'A', 'FARMACIA')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos WHERE codigo IN ('91501','91502','91503')");
            // 91501 and 91502 have status 'A', while 91503 has status 'P'; the stock figures are
            // 1000, 30 and 500.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos (codigo, compania, descripcion, linea, valor_POS, existencias, reservados, es_psicotropico, status) VALUES " +
                "('91501', '002', 'ART COMPLETO', 1, 10, 1000, 0, 'N', 'A'), ('91502', '002', 'ART PARCIAL', 1, 10, 30, 0, 'N', 'A'), ('91503', '002', 'ART PRECIO', 1, 10, 500, 0, 'N', 'P')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_bodegaproducto WHERE codigo IN ('91501','91502','91503')");
            // Origin office 001 of branch 004 holds 1000, 30 and 500 units; the destination 915
            // holds zero of each.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES " +
                "('002', '004', '001', '001', '91501', 1000, 0, 'A'), ('002', '004', '001', '001', '91502', 30, 0, 'A'), ('002', '004', '001', '001', '91503', 500, 0, 'A'), " +
                "('002', '903', '915', '915', '91501', 0, 0, 'A'), ('002', '903', '915', '915', '91502', 0, 0, 'A'), ('002', '903', '915', '915', '91503', 0, 0, 'A')");
            // The whole folio table is replaced by a single range 1..20 with limits of 50 items
            // and 1000 articles.
            BaseDatos.Ejecutar(Easy, "DELETE FROM TBL_PEDIDOSFOLIOS");
            BaseDatos.Ejecutar(Easy, "INSERT INTO TBL_PEDIDOSFOLIOS (minFolio, maxFolio, pef_cantidad_items, pef_cantidad_articulos) VALUES (1, 20, 50, 1000)");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_UbicacionesCortes");
            // One active cut location in aisle Z, matching the Z-01 and Z-02 locations given in
            // LorraRix below.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_UbicacionesCortes (pasillo, estanteini, estantefin, orden, estado) VALUES ('Z', '', '', 1, 'ACTIVO')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM VTA_GEN_DatosEmpresaServicios WHERE servicio='Traspasos'");
            // The 'Traspasos' service is configured with the value 'TA', which is the tipo the
            // created order is expected to carry.
            BaseDatos.Ejecutar(Easy, "INSERT INTO VTA_GEN_DatosEmpresaServicios (servicio, ip) VALUES ('Traspasos', 'TA')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ambiente");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_ambiente (RucEmpresa) VALUES ('1790000000001')");
            // Earlier orders, details and issues for this office and transfer id are removed so
            // the single-order and two-issue counts hold on every run.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra WHERE idbodega='915'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra_detalle WHERE codigo_producto IN ('91501','91502','91503')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_NOVEDADES_TRASPASOS WHERE id_Traspaso='T915'");
            BaseDatos.Ejecutar("LorraRix", "DELETE FROM UBICACION WHERE PR_COD IN ('91501','91502')");
            // Only 91501 and 91502 get a location; 91503 gets none.
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO UBICACION (PR_COD, UB_ID, UB_DETAL) VALUES ('91501', 1, 'Z-01'), ('91502', 1, 'Z-02')");
            BaseDatos.Ejecutar("bdgeneral", "DELETE FROM OFICINAS WHERE CODIGO_OFICINA='915'");
            BaseDatos.Ejecutar("bdgeneral", "INSERT INTO OFICINAS (CODIGO_SUCURSAL, CODIGO_OFICINA, NOMBRE, correo_electronico) VALUES ('903', '915', 'Farmacia 915', 'f915@farmacia.example')");

            // The sheet orders 4 of 91501, 5 of 91502 and 2 of 91503.
            DataTable hoja = Hoja(new[] { "91501", "ART COMPLETO", "4" }, new[] { "91502", "ART PARCIAL", "5" }, new[] { "91503", "ART PRECIO", "2" });
            // Office arguments are 915 and 903, with 001 as the origin later asserted in
            // `oficina_org`; T915 is the transfer id the issues are filed under.
            string resultado = new LN_GenerarExcel().abrirArchivo(hoja, "", "915", "903", "915", "001", "bodeguero", "T915", DateTime.Now, "bodega@farmacia.example", "semanal");

            Assert.StartsWith("OK|", resultado);
            DataTable orden = BaseDatos.Consultar(Easy, "SELECT numero_orden_compra, tipo, estado, oficina_org FROM tbl_ordencompra WHERE idbodega='915'");
            // All lines fit into a single order within the seeded folio limits.
            Assert.Single(orden.Rows);
            Assert.Equal("TA", orden.Rows[0]["tipo"]);
            Assert.Equal("001", orden.Rows[0]["oficina_org"]);
            DataTable lineas = BaseDatos.Consultar(Easy, "SELECT codigo_producto, cantidad_pedida FROM tbl_ordencompra_detalle WHERE numero_orden_compra=@p0 AND tipo='TA' ORDER BY codigo_producto",
                orden.Rows[0]["numero_orden_compra"]);
            // Only 91501 and 91502 become lines: 91501 is sent in full (4 of 4), 91502 only 3 of
            // the 5 ordered, and 91503 gets no line.
            Assert.Equal(2, lineas.Rows.Count);
            Assert.Equal(4m, Convert.ToDecimal(lineas.Rows[0]["cantidad_pedida"]));
            Assert.Equal(3m, Convert.ToDecimal(lineas.Rows[1]["cantidad_pedida"]));
            DataTable novedades = BaseDatos.Consultar(Easy, "SELECT codigo, tipo, cantidadPedida, cantidadEnviada FROM tbl_NOVEDADES_TRASPASOS WHERE id_Traspaso='T915' ORDER BY codigo");
            // Two issues sorted by code: 91502 as "Falta Stock Parcial" with 3 sent, then 91503,
            // whose issue type is not checked.
            Assert.Equal(2, novedades.Rows.Count);
            Assert.Equal("Falta Stock Parcial", novedades.Rows[0]["tipo"]);
            Assert.Equal(3, Convert.ToInt32(novedades.Rows[0]["cantidadEnviada"]));
            Assert.Equal("91503", novedades.Rows[1]["codigo"]);
        }
    }
}

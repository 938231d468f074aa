/*
 * Runs inventory operations of ADMInventarios and ADMTraspasos against the database. Each test
 * first deletes the rows under the keys it uses, so it can run again. Tests either fill tables
 * returned by the business class and save them, or seed rows with BaseDatos.Ejecutar and read them
 * back through query methods. Fila appends name/value rows to those tables. The BaseDatos
 * collection attribute puts these tests in one xUnit collection, so they run one at a time with
 * the other tests in that collection.
 */
using System;
using System.Data;
using System.IO;
using LogicaNegociosInventario;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>033 against the database: items master, seeding, parametrisation, sales by period, punctual orders, pharmacies, virtual transfers.</summary>
    [Collection("BaseDatos")]
    public class InventarioBaseDatosTests
    {
        const string Easy = "EasyGestionEmpresarial";

        /// <summary>
        /// Reads the arguments as alternating column name and value, so ("codigo", "001", "estado",
        /// "A") sets two columns. An odd count throws IndexOutOfRangeException on the last name,
        /// and a name that is not a string throws InvalidCastException. The row is added to the
        /// table before it is returned, so saving the table includes it.
        /// </summary>
        static DataRow Fila(DataTable dt, params object[] columnasYValores)
        {
            DataRow fila = dt.NewRow();
            for (int i = 0; i < columnasYValores.Length; i += 2)
                fila[(string)columnasYValores[i]] = columnasYValores[i + 1];
            dt.Rows.Add(fila);
            return fila;
        }

        [Fact]
        public void Maestro_GrabaUnaMarcaYUnArticuloNuevoConSuCodigoDeBarras()
        {
            // Deleting the brand, barcode and article by their test values lets the test run
            // again; otherwise the barcode check below would already be true.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_marcas WHERE descripcion='MARCA PRUEBA'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos_codigosbarra WHERE codigo_barra='7861234500017'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos WHERE descripcion='JARABE PRUEBA 120ML'");
            ADMInventarios adm = new ADMInventarios();
            // The returned id is used directly as the new brand's key and is then read back by
            // that key.
            int idmarca = adm.sacarUltimoIdMarca();
            DataTable marcas = adm.SacarMarcas("TOP 0", "");
            Fila(marcas, "idmarca", idmarca, "descripcion", "MARCA PRUEBA", "estado", "A");
            Assert.True(adm.Grabar(marcas, "marca"));
            Assert.Equal("MARCA PRUEBA", adm.SacarMarca(idmarca.ToString()).Rows[0]["descripcion"]);

            // This code is used in the article row, the barcode row and the final ProductosMaster
            // lookup, so all three refer to the same article.
            string codigo = adm.sacarUltimoCodigo();
            DataTable articulo = adm.SacarArticuloEstructura(codigo);
            Fila(articulo, "compania", "002", "codigo", codigo, "descripcion", "JARABE PRUEBA 120ML", "idmarca", idmarca, "valor_pos", 1);
            DataTable barras = adm.sacarcodigoBarras(codigo);
            Fila(barras, "codigo", codigo, "codigo_barra", "7861234500017", "es_caja", "N", "es_principal", "S");
            // The barcode is unknown before saving and known afterwards, which shows
            // guardarNuevoarticulo also wrote the barcode table.
            Assert.False(adm.verificarCodigoBarras("7861234500017"));
            Assert.True(adm.guardarNuevoarticulo(articulo, barras, null));

            Assert.True(adm.verificarCodigoBarras("7861234500017"));
            Assert.True(adm.verificarDescripcion("JARABE PRUEBA 120ML"));
            // nombre_marca comes back as the brand description, which ties the new article to the
            // brand saved above through idmarca.
            Assert.Equal("MARCA PRUEBA", adm.ProductosMaster(codigo).Rows[0]["nombre_marca"]);
        }

        [Fact]
        public void Siembra_GuardaLaSiembraDeUnArchivoYLaRevisa()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_Inventario_Siembra WHERE idbodega='961'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos_inventario_siembra WHERE idbodega='961'");
            ADMInventarios adm = new ADMInventarios();
            // The next seeding id comes as a string and is parsed to long so that id + 1 can be
            // formed for the revisaSiembra check.
            long id = long.Parse(adm.sacarUltimoIdSI());
            DataTable siembra = adm.SacarInventarioSiembra(id.ToString(), "S");
            Fila(siembra, "id_siembra", id, "Compania", "002", "idbodega", "961", "descripcion", "APERTURA 961", "Fecha_desde", new DateTime(2024, 1, 1),
                "Fecha_hasta", new DateTime(2024, 12, 31), "tipo", "S", "estado", "A");
            string ruta = Path.GetTempFileName();
            // Each line holds bodega, code, description and quantity separated by tabs. Both lines
            // carry bodega 961 and different codes, so archivo is expected to return "0".
            File.WriteAllText(ruta, "961\t001\tparacetamol\t5\n961\t002\tibuprofeno\t3\n");
            DataTable articulos = adm.SacarArticulosInventarioSiembra(id.ToString());
            Assert.Equal("0", adm.archivo(articulos, ruta, "961"));
            File.Delete(ruta);
            // Each imported row gets the header's id before saving, which links the details to the
            // header built above.
            foreach (DataRow fila in articulos.Rows) fila["id_siembra"] = id;
            Assert.True(adm.guardarSiembra(null, null, siembra, articulos));

            Assert.Equal(2, adm.SiembraDetalle(id.ToString()).Rows.Count);
            // With a different seeding id the check for article 001 in bodega 961 returns true;
            // with the id just saved it returns false.
            Assert.True(adm.revisaSiembra("001", "961", (id + 1).ToString(), "2024/06/01"));
            Assert.False(adm.revisaSiembra("001", "961", id.ToString(), "2024/06/01"));

            // Taking an article out deletes it.
            DataTable quitar = adm.SiembraDetalleTabla(id.ToString());
            quitar.Rows.RemoveAt(1);
            // The saved header is reloaded and passed with the article table for id "-1" instead
            // of new articles. The test then expects one detail left, with code "002".
            Assert.True(adm.guardarSiembra(quitar, null, adm.SacarInventarioSiembra(id.ToString(), "S"), adm.SacarArticulosInventarioSiembra("-1")));
            DataTable quedan = adm.SiembraDetalle(id.ToString());
            Assert.Single(quedan.Rows);
            Assert.Equal("002", quedan.Rows[0]["codigo"]);
        }

        [Fact]
        public void Parametrizacion_GuardaLaGeneralConSusDiasDeReposicion()
        {
            // Both tables are cleared for id_param 971 so the save below inserts fresh rows.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_parametrizacion_general WHERE id_param=971");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_dias_reposicion WHERE id_param=971");
            ADMInventarios adm = new ADMInventarios();
            DataTable general = adm.ParametrizacionGene("971");
            Fila(general, "id_param", 971L, "compania", "002", "sucursal", "003", "dias_inventario", 12, "nivel_servicio", 0.6m, "estado", "A");
            DataTable dias = adm.sacardiasReposi("971", "002");
            // Two replenishment days for bodega 115 under the same id_param. The count of 2 read
            // back shows that one guardarParamGen call saved them together with the general row.
            Fila(dias, "id_param", 971L, "compania", "002", "idbodega", "115", "dia", 2);
            Fila(dias, "id_param", 971L, "compania", "002", "idbodega", "115", "dia", 5);
            Assert.True(adm.guardarParamGen(general, dias));

            Assert.Equal(12, Convert.ToInt32(adm.sacarParametrizacionGene("971", "002", "003").Rows[0]["dias_inventario"]));
            Assert.Equal(2, adm.sacardiasReposi("971", "002").Rows.Count);
        }

        [Fact]
        public void Periodos_VentasDeCadaCuartoDelRangoDanElPedido()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_maestrofact WHERE idbodega='981'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_detallefact WHERE Oficina='981'");
            int numero = 1;
            // Five monthly sales of product 0099. The range queried below covers only the first
            // four, so the 70 units of the fifth must not appear in any period.
            foreach (object[] venta in new[] { new object[] { "2024-01-05", 10 }, new object[] { "2024-02-05", 20 }, new object[] { "2024-03-05", 30 }, new object[] { "2024-04-05", 40 }, new object[] { "2024-05-05", 70 } })
            {
                BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_maestrofact (Serie_Factura, Compania, Sucursal, Oficina, idbodega, tipo_documento, numero_factura, fecha_factura) VALUES (@p0, '002', '003', '981', '981', 'F', @p1, @p2)",
                    "981F" + numero, numero.ToString(), DateTime.Parse((string)venta[0]));
                // numero++ is a post-increment and C# evaluates arguments left to right. The serie
                // and number therefore match the header insert ("981F1" and "1" for the first
                // sale) before numero advances.
                BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_detallefact (Serie_Factura, Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad) VALUES (@p0, '002', '003', '981', 'F', @p1, '0099', 1, @p2)",
                    "981F" + numero, (numero++).ToString(), venta[1]);
            }
            ADMInventarios adm = new ADMInventarios();
            // The product list is passed as quoted SQL literals. The asserted P1 to P4 of 10, 20,
            // 30 and 40 show that each quarter of the range holds one sale.
            DataRow periodos = adm.SacarPeriodos("981", "2024/01/01", "2024/04/29", "'0099'").Rows[0];
            Periodos per = new Periodos { P1 = Convert.ToDouble(periodos["P1"]), P2 = Convert.ToDouble(periodos["P2"]), P3 = Convert.ToDouble(periodos["P3"]), P4 = Convert.ToDouble(periodos["P4"]), Stock = 5 };
            Assert.Equal(new double[] { 10, 20, 30, 40 }, new[] { per.P1, per.P2, per.P3, per.P4 });
            Pedido pedido = new Pedido { Per = per };
            // The calls follow the same order as the pure test in InventarioTests with the same
            // figures, and give the same order of 7.
            pedido.Dias_Rp(7);
            pedido.ejecutarPedido();
            pedido.pedirMax();
            pedido.pedirMin_div();
            Assert.Equal(7, pedido.pedirProducto());
        }

        [Fact]
        public void PedidosPuntuales_AbiertosYProcesadosDeLasFarmacias()
        {
            // Clears the orders of bodegas 991 and 992, then seeds four. Three are incomplete and
            // one is processed, and one incomplete order is dated outside the queried month.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra WHERE idbodega IN ('991','992')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_ordencompra (numero_orden_compra, compania, tipo, estado, idbodega, oficina_org, idbodega_org, fecha_creacion_registro) VALUES " +
                "('990001', '002', 'TM', 'INCOMPLETA', '991', '001', '001', '2024-03-10'), ('990002', '002', 'TM', 'PROCESADO', '991', '001', '001', '2024-03-11'), " +
                "('990003', '002', 'TM', 'INCOMPLETA', '992', '001', '001', '2024-03-12'), ('990004', '002', 'TM', 'INCOMPLETA', '991', '001', '001', '2024-05-01')");
            ADMInventarios adm = new ADMInventarios();
            // With an empty order number the query returns the two incomplete orders in range,
            // 990001 and 990003. 990004 falls outside the dates and 990002 is processed.
            DataTable abiertos = adm.pedidopuntual("", "2024/03/01", "2024/03/31", "'991','992'");
            Assert.Equal(2, abiertos.Rows.Count);
            Assert.Single(adm.pedidopuntual("990003", "2024/03/01", "2024/03/31", "'991','992'").Rows);
            // The processed query for bodega 991 returns 990002, the only PROCESADO row.
            Assert.Equal("990002", adm.pedidopuntualprocesado("", "2024/03/01", "2024/03/31", "'991'").Rows[0]["numero_orden_compra"]);
            Assert.Equal(2, adm.sacarPedidoPuntual("991").Rows.Count);
            // The next punctual order id is expected to be above the highest number seeded here.
            Assert.True(adm.sacarUltimoIdPedidoPuntual() > 990004);
        }

        [Fact]
        public void Farmacias_OficinaDeUnaIpYSuSucursal()
        {
            // Seeds an active oficina with its sucursal and server IP. The lookups below go from
            // IP to oficina and from oficina to sucursal.
            BaseDatos.Ejecutar(Easy, "DELETE FROM Oficina WHERE Oficina='995'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado, IP_Server) VALUES ('002', '007', '995', 'Farmacia IP', 'A', '10.9.9.5')");
            ADMInventarios adm = new ADMInventarios();
            Assert.Equal("995", adm.FarmaciaIp("10.9.9.5"));
            Assert.Equal("007", adm.SacarSucursal("995"));
            // An IP with no oficina gives an empty string, not null.
            Assert.Equal("", adm.FarmaciaIp("10.9.9.6"));
        }

        [Fact]
        public void Traspasos_CantidadVirtualPendienteDeRecibir()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM VIRT_TRASPASOCAB WHERE ID_BODEGA='996'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM VIRT_TRASPASODET WHERE PR_COD='0096'");
            // Two transfers to bodega 996, one with envio_pos NULL and one marked 'R', carrying 4
            // and 9 units of product 0096.
            BaseDatos.Ejecutar(Easy, "INSERT INTO VIRT_TRASPASOCAB (TR_FOL, TR_TIPOMOV, ID_BODEGA, ID_BODEGA_ORG, envio_pos) VALUES (96001, 'TF', '996', '001', NULL), (96002, 'TF', '996', '001', 'R')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO VIRT_TRASPASODET (TRD_CODL, TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, PR_COD, TRD_CANF) VALUES (1, 96001, 'TF', '001', '0096', 4), (1, 96002, 'TF', '001', '0096', 9)");
            // Only the 4 units of the transfer without envio_pos are counted; the 9 units of the
            // 'R' transfer are left out.
            Assert.Equal(4, new ADMTraspasos().cantidadvirtual("996", "0096"));
        }
    }
}

/*
 * Checks three reads of LN_GenerarGuiasTraspasos against rows written straight into the databases.
 * sacarIART and sacarFPRE read a transfer order that Orden seeds, and sacarMailsOficinas and
 * ObtenerFecha read an office row. Each test first deletes the codes it uses and then writes them
 * again, so every rerun starts from the same rows. The BaseDatos collection keeps these tests from
 * running at the same time as the other tests that share those databases.
 */
using System;
using System.Data;
using LogicaNegociosFileDraneVia;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>015 over 023: the article and price extracts of a transfer order, and the office's data.</summary>
    [Collection("BaseDatos")]
    public class FileDraneViaTests
    {
        const string Easy = "EasyGestionEmpresarial";

        /// <summary>
        /// Seeds order 915 of type T15 with two lines: T15A with 4 sent and T15B with 0 sent. It
        /// also writes their articles, main barcodes, the T5U and T5C units, brand 915 and segment
        /// 915. Each insert follows a delete of the same keys.
        /// </summary>
        static void Orden()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra_detalle WHERE tipo='T15'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_ordencompra_detalle (numero_orden_compra, compania, tipo, codigo_producto, cantidad_enviada) VALUES ('915','002','T15','T15A',4), ('915','002','T15','T15B',0)");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos WHERE codigo IN ('T15A','T15B')");
            // The one date argument fills @p0, which is used for both the entry and the
            // modification date of both articles.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos (codigo, compania, descripcion, valor_POS, unidad_POS, unidad_proveedor, valor_proveedor, pvp, iva, idmarca, marca, es_psicotropico, fecha_ingreso, fecha_modificacion) VALUES "
                + "('T15A','002','AMOXICILINA T15',10,'T5U','T5C',100,3.5,0,915,915,'N',@p0,@p0), ('T15B','002','IBUPROFENO T15',20,'T5U','T5C',200,1.5,1,915,915,'N',@p0,@p0)", new DateTime(2024, 1, 5));
            // Both barcodes are marked principal and active.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos_codigosbarra WHERE codigo IN ('T15A','T15B')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES ('T15A','7860000001501','S','A'), ('T15B','7860000001502','S','A')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_unidadmedida WHERE idunidadmedida IN ('T5U','T5C')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES ('T5U','UNIDAD','UN'), ('T5C','CAJA','CJ')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_marca WHERE idmarca=915");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_marca (idmarca, descripcion) VALUES (915,'LABORATORIO T15')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_marcas WHERE idmarca=915");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_marcas (idmarca, marca, descripcion) VALUES (915,915,'SEGMENTO T15')");
        }

        [Fact]
        public void IART_LineasEnviadasConBarraUnidadesMarcaYSegmento()
        {
            Orden();
            // Only T15A comes back, because the line with 0 sent is left out.
            DataTable iart = new LN_GenerarGuiasTraspasos().sacarIART("915", "T15");
            Assert.Single(iart.Rows);
            DataRow a = iart.Rows[0];
            Assert.Equal("T15A", a["codigo"].ToString().Trim());
            Assert.Equal("7860000001501", a["codigo_barra"].ToString().Trim());
            // UNPOS comes from the article's unidad_POS and UNCompra from its unidad_proveedor,
            // both named through tbl_unidadmedida.
            Assert.Equal("UNIDAD", a["UNPOS"].ToString().Trim());
            Assert.Equal("CAJA", a["UNCompra"].ToString().Trim());
            // marcas is tbl_marca's description for idmarca 915, and segmentos is tbl_marcas'
            // description for marca 915.
            Assert.Equal("LABORATORIO T15", a["marcas"].ToString().Trim());
            Assert.Equal("SEGMENTO T15", a["segmentos"].ToString().Trim());
            // cantidad_pedida carries the line's cantidad_enviada, 4.
            Assert.Equal(4, Convert.ToInt32(a["cantidad_pedida"]));
        }

        [Fact]
        public void FPRE_PreciosPorSucursal()
        {
            Orden();
            BaseDatos.Ejecutar(Easy, "DELETE FROM TBL_PRECIOS_SUCURSALES WHERE COD_ARTICULO IN ('T15A','T15B')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO TBL_PRECIOS_SUCURSALES (SUCURSAL, COD_ARTICULO, PRECIO_ACT, PRECIO_FACTOR) VALUES ('T52','T15A',3.2,1), ('T51','T15A',3.1,1), ('T51','T15B',1.4,1)");
            DataTable fpre = new LN_GenerarGuiasTraspasos().sacarFPRE("915", "T15");
            // There are three price rows, but T15B's goes with its unsent line. That leaves T15A's
            // two rows, T51 first and T52 second.
            Assert.Equal(2, fpre.Rows.Count);
            Assert.Equal("T51", fpre.Rows[0]["SUCURSAL"].ToString().Trim());
            Assert.Equal(3.2m, Convert.ToDecimal(fpre.Rows[1]["PRECIO_ACT"]));
            // PVP is the article's pvp of 3.5, shown beside the branch's own PRECIO_ACT of 3.2.
            Assert.Equal(3.5m, Convert.ToDecimal(fpre.Rows[1]["PVP"]));
        }

        [Fact]
        public void Oficina_CorreosDesdeElServidorDeBodega()
        {
            BaseDatos.Ejecutar("bdgeneral", "DELETE FROM OFICINAS WHERE CODIGO_OFICINA='T15'");
            BaseDatos.Ejecutar("bdgeneral", "INSERT INTO OFICINAS (CODIGO_SUCURSAL, CODIGO_OFICINA, NOMBRE, EMAIL, migrada) VALUES ('T51','T15','FARMACIA T15','t15@farmacia.example',1)");
            LN_GenerarGuiasTraspasos ln = new LN_GenerarGuiasTraspasos();
            Assert.Equal("t15@farmacia.example", ln.sacarMailsOficinas("T15", "T51").Rows[0]["EMAIL"].ToString().Trim());
            // The office is matched on both its code and its branch, so the same office asked for
            // under T52 finds nothing.
            Assert.Empty(ln.sacarMailsOficinas("T15", "T52").Rows);
            // ObtenerFecha is only held to within five minutes of the local clock, either way.
            Assert.InRange(Convert.ToDateTime(ln.ObtenerFecha()), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
        }
    }
}

/*
 * Checks the transfer-order data layer against the live EasyGestionEmpresarial database, plus one
 * picking-location lookup in another database. Each test first deletes, then inserts the rows it
 * needs, using the shared BaseDatos helper. Only then does it call LD_GenerarExcel or LD_PL and
 * assert on the tables they return. The test collection keeps these tests from running alongside
 * other tests that touch the same database.
 */
using System;
using System.Data;
using LogicaDatosTrans;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>026: transfer orders ("pedido puntual"), their numbers, the warehouse's stock and the picking locations.</summary>
    [Collection("BaseDatos")]
    public class LogicaDatosTransTests
    {
        const string Easy = "EasyGestionEmpresarial";

        /// <summary>
        /// Builds a new instance on each call, so the reads that follow do not go through the
        /// object that did the writing.
        /// </summary>
        static LD_GenerarExcel Datos()
        {
            return new LD_GenerarExcel("PUNTOVENTA", "CONPVEASY");
        }

        [Fact]
        public void Pedido_CabeceraYDetalleSeGrabanJuntos()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra WHERE numero_orden_compra IN ('926001','926002')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra_detalle WHERE numero_orden_compra IN ('926001','926002')");
            LD_GenerarExcel datos = Datos();
            // Both queries serve as templates: the rows added below take their columns from these
            // tables.
            DataTable cab = datos.sacarPedidoPuntualnumero("0");
            DataTable det = datos.sacarPedidoPuntualDetalle("0");
            cab.Rows.Add(Fila(cab, "926001", "T26"));
            det.Rows.Add(Detalle(det, "926001", "T26A"));
            det.Rows.Add(Detalle(det, "926001", "T26B"));
            // The two-table overload takes one header and two details, and both persist: one
            // header and two detail rows are read back for 926001.
            Assert.True(datos.grabarPedidosValravioValdaLor(cab, det));
            Assert.Single(Datos().sacarPedidoPuntualnumero("926001").Rows);
            Assert.Equal(2, Datos().sacarPedidoPuntualDetalle("926001").Rows.Count);

            DataSet ds = new DataSet();
            // Clone copies the schema without the rows, so the second save carries only the 926002
            // rows.
            DataTable cab2 = cab.Clone(), det2 = det.Clone();
            cab2.Rows.Add(Fila(cab2, "926002", "T26"));
            det2.Rows.Add(Detalle(det2, "926002", "T26A"));
            ds.Tables.Add(cab2);
            ds.Tables.Add(det2);
            Assert.True(Datos().grabarPedidosValravioValdaLor(ds));
            // Through the DataSet overload, the header lookup finds nothing for 926002, but a
            // direct query finds its single detail row.
            Assert.Empty(Datos().sacarPedidoPuntualnumero("926002").Rows);
            Assert.Single(Datos().EjecutarSQL("SELECT * FROM tbl_ordencompra_detalle WHERE numero_orden_compra='926002'", "det").Rows);
            // The server date must fall within five minutes of the local clock.
            Assert.InRange(Convert.ToDateTime(datos.ObtenerFecha()), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));

            LD_GenerarExcel sinCabecera = Datos();
            // With empty header and detail tables, the save still returns true, and the
            // transaction ends with no connection.
            Assert.True(sinCabecera.grabarPedidosValravioValdaLor(cab.Clone(), det.Clone()));
            Assert.Null(sinCabecera.Transaccion.Connection);
        }

        /// <summary>
        /// Builds a header for company 002. The office fills both the origin office and the origin
        /// warehouse.
        /// </summary>
        static DataRow Fila(DataTable t, string numero, string oficina)
        {
            DataRow f = t.NewRow();
            f["numero_orden_compra"] = numero;
            f["compania"] = "002";
            f["tipo"] = "TM";
            f["estado"] = "INCOMPLETA";
            f["oficina_org"] = oficina;
            f["idbodega_org"] = oficina;
            return f;
        }

        /// <summary>
        /// Every detail row sends 5 units and has origin T26.
        /// </summary>
        static DataRow Detalle(DataTable t, string numero, string codigo)
        {
            DataRow f = t.NewRow();
            f["numero_orden_compra"] = numero;
            f["compania"] = "002";
            f["tipo"] = "TM";
            f["codigo_producto"] = codigo;
            f["cantidad_enviada"] = 5;
            f["oficina_org"] = "T26";
            f["idbodega_org"] = "T26";
            return f;
        }

        [Fact]
        public void Numeros_SiguientePedidoDelTipoDeTraspasosYSiguienteDetalle()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM VTA_GEN_DatosEmpresaServicios WHERE servicio='Traspasos'");
            // The Traspasos service's ip value, T26, acts as the order type whose next number is
            // wanted.
            BaseDatos.Ejecutar(Easy, "INSERT INTO VTA_GEN_DatosEmpresaServicios (servicio, ip) VALUES ('Traspasos','T26')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_ordencompra WHERE tipo IN ('T26','T27')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_ordencompra (numero_orden_compra, compania, tipo, estado, oficina_org, idbodega_org) VALUES ('12','002','T26','P','T26','T26'), ('5','002','T26','P','T26','T26'), ('500','002','T27','P','T26','T26')");
            // Order numbers are strings '12', '5' and '500'. The expected result is 13, so the
            // maximum is numeric and limited to type T26. Compared as strings, '5' would win, and
            // type T27's 500 is ignored.
            Assert.Equal(13, Datos().sacarUltimoIdPedidoPuntualAUT());
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_ordencompra_detalle (numero_orden_compra, compania, tipo, codigo_producto, cantidad_enviada) VALUES ('12','002','T26','T26A',1)");
            long ultimo = Convert.ToInt64(BaseDatos.Consultar(Easy, "SELECT MAX(id_orden_compra_detalle) FROM tbl_ordencompra_detalle").Rows[0][0]);
            // The next detail id is the table's current maximum plus one.
            Assert.Equal(ultimo + 1, Datos().sacarUltimoIdPedidoPuntualDetalle());
        }

        [Fact]
        public void Stock_ExistenciasDeLaBodegaYDeLaOficina()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos WHERE codigo IN ('T26A','T26B','T26C')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos (codigo, compania, descripcion, valor_pos, linea, es_psicotropico) VALUES ('T26A','002','ART T26A',10,5,'N'), ('T26B','002','ART T26B',1,0,'N'), ('T26C','002','ART T26C',1,5,'N')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_bodegaproducto WHERE codigo IN ('T26A','T26B','T26C')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES "
                + "('002','001','001','001','T26A',120,20,'A'), ('002','001','001','001','T26B',5,0,'A'), ('002','T26','T26','T26','T26A',7,0,'A'), ('002','T26','T26','T26','T26C',3,0,'I')");
            // The codes are joined with quote-comma-quote, so the method's query receives three
            // separate codes. Of these, only T26A's row in warehouse 001 comes back, with 120 in
            // stock and 20 reserved.
            DataTable bodega = Datos().SacarArticulosExistentes("002", "T26A','T26B','T26C");
            Assert.Single(bodega.Rows);
            Assert.Equal(120, Convert.ToInt32(bodega.Rows[0]["existencias"]));
            Assert.Equal(20, Convert.ToInt32(bodega.Rows[0]["reservados"]));
            // In office T26, only T26A comes back; T26C's row, in state I, does not.
            DataTable oficina = Datos().ObtenerArticulosBodegaProductos("T26", "T26", "T26", "T26A','T26C");
            Assert.Single(oficina.Rows);
            Assert.Equal(7, Convert.ToInt32(oficina.Rows[0]["existencias"]));
        }

        [Fact]
        public void Ubicacion_DeLosArticulosEnLaBodega()
        {
            BaseDatos.Ejecutar("LorraRix", "DELETE FROM UBICACION WHERE PR_COD IN ('T26A','T26B')");
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO UBICACION (PR_COD, UB_ID, UB_DETAL) VALUES ('T26A',1,'A-12'), ('T26B',2,'B-03')");
            // LD_PL reads from the LorraRix UBICACION rows inserted above, and both codes come
            // back with their locations.
            DataTable ubicaciones = new LD_PL("PUNTOVENTA", "BDDTRANS").ObtenerUbicacionPL("T26A','T26B");
            Assert.Equal(2, ubicaciones.Rows.Count);
            Assert.Equal("A-12", ubicaciones.Select("PR_COD='T26A'")[0]["UB_DETAL"].ToString().Trim());
        }
    }
}

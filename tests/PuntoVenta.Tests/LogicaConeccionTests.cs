/*
 * Drives cls_conexion and cls_conexionBDD against the test databases: plain queries and
 * transactional updates, the full physical inventory with its recount, and the cash-box close.
 * Each connection is built from the server, catalog, user and password parsed out of
 * BaseDatos.Cadena. Seed helpers insert articles, stock movements and open boxes with
 * BaseDatos.Ejecutar before each call. The results are then read with BaseDatos.Consultar straight
 * from the tables the methods wrote. Each test uses its own codes and agencies, so the data of one
 * test do not collide with another's.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LogicaConeccion;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>019: cls_conexion (queries, updates, the physical inventory) and cls_conexionBDD (the cash-desk close),
    /// through System.Data.SqlClient against the SQL Server stand-in.</summary>
    [Collection("BaseDatos")]
    public class LogicaConeccionTests
    {
        /// <summary>
        /// Splits the shared connection string into parts, because both connection classes take
        /// server, catalog, user and password as four arguments.
        /// </summary>
        static SqlConnectionStringBuilder Datos(string catalogo) { return new SqlConnectionStringBuilder(BaseDatos.Cadena(catalogo)); }

        static cls_conexion Conexion()
        {
            SqlConnectionStringBuilder b = Datos("EasyGestionEmpresarial");
            return new cls_conexion(b.DataSource, b.InitialCatalog, b.UserID, b.Password);
        }

        static cls_conexionBDD ConexionPagos()
        {
            SqlConnectionStringBuilder b = Datos("EasyPagos");
            return new cls_conexionBDD(b.DataSource, b.InitialCatalog, b.UserID, b.Password);
        }

        /// <summary>
        /// Adds an article priced 10. The restringido and virtual_ arguments set
        /// RESTRINGIDO_INVENTARIO and es_virtual, which the inventory test uses to show which
        /// articles are left out.
        /// </summary>
        static void Articulo(string codigo, string restringido = "N", string virtual_ = "N")
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_articulos (codigo, descripcion, valor_POS, RESTRINGIDO_INVENTARIO, es_virtual, es_psicotropico) VALUES (@p0, @p1, 10, @p2, @p3, 'N')",
                codigo, "Articulo " + codigo, restringido, virtual_);
        }

        static void Movimiento(string codigo, string oficina, DateTime fecha, int total)
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_movinvent (sucursal, oficina, idbodega, codigo_producto, fecha_mov, Cantidad_Total, Estado) VALUES ('S01', @p0, @p0, @p1, @p2, @p3, 'ACTIVO')",
                oficina, codigo, fecha, total);
        }

        [Fact]
        public void EjecturaSQL_DevuelveLasFilasEnUnaTablaConElNombreDado()
        {
            Articulo("T19Q1");
            Articulo("T19Q2");

            // The pattern is lowercase and the codes are uppercase, so the match relies on a
            // case-insensitive collation. The second argument becomes the DataTable's TableName.
            DataTable dt = Conexion().EjecturaSQL("SELECT TOP 5 codigo, descripcion FROM dbo.tbl_articulos WITH(NOLOCK) WHERE codigo LIKE 't19q%' ORDER BY codigo", "articulos");

            Assert.Equal("articulos", dt.TableName);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("T19Q1", dt.Rows[0]["codigo"]);
            Assert.Equal("Articulo T19Q2", dt.Rows[1]["descripcion"]);
        }

        [Fact]
        public void EjecutarSqlActualizar_ConfirmaElCambioOLoDeshaceYDevuelveElError()
        {
            Articulo("T19U1");

            Assert.Equal("OK", Conexion().ejecutarsqlactualizar("UPDATE tbl_articulos SET descripcion = 'Nueva' WHERE codigo = 'T19U1'"));
            // the second statement fails: the first is rolled back with it
            string error = Conexion().ejecutarsqlactualizar("UPDATE tbl_articulos SET descripcion = 'Otra' WHERE codigo = 'T19U1' UPDATE tbl_no_existe SET a = 1");

            // A failure returns the error text after "ERROR: " instead of throwing, and the
            // read-back shows the description still holds "Nueva".
            Assert.StartsWith("ERROR: ", error);
            Assert.Equal("Nueva", BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT descripcion FROM tbl_articulos WHERE codigo = @p0", "T19U1").Rows[0][0]);
        }

        [Fact]
        public void InventarioTotal_TomaLaUltimaExistenciaYLuegoRegistraElReconteo()
        {
            Articulo("T19I1");
            Articulo("T19I2");
            Articulo("T19I3", restringido: "S");
            Articulo("T19I4", virtual_: "S");
            // T19I1 has two movements. The later one, 35, must become its stock, not the earlier
            // 40 and not their sum.
            Movimiento("T19I1", "I19", new DateTime(2024, 5, 1), 40);
            Movimiento("T19I1", "I19", new DateTime(2024, 5, 2), 35);
            Movimiento("T19I2", "I19", new DateTime(2024, 5, 1), 12);
            Movimiento("T19I3", "I19", new DateTime(2024, 5, 1), 7);
            Movimiento("T19I4", "I19", new DateTime(2024, 5, 1), 7);
            // The process row starts as PROCESANDO, and the call is expected to set it to
            // FINALIZADO.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO PV_INVENTARIO_PROCESO (id_proceso, estado) VALUES (1901, 'PROCESANDO')");

            // The result is separated by pipes: status, the new cod_inventario, and a count that
            // the test expects to be 2.
            string r = Conexion().ingresarinvnetariototal("S01", "I19", "I19", "Inventario de prueba", "TOTAL", "bodeguero", "", " ORDER BY k.codigo_producto", "", "2", "1901");

            string[] partes = r.Split('|');
            Assert.Equal("OK", partes[0]);
            Assert.Equal("2", partes[2]);
            DataTable detalle = BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT codigo, existencias, estado FROM PV_INVENTARIO_TOTAL_DETALLE WHERE cod_inventario = @p0 ORDER BY codigo", int.Parse(partes[1]));
            // Only T19I1 and T19I2 enter the detail. The restricted T19I3 and the virtual T19I4
            // are left out even though they have movements.
            Assert.Equal(2, detalle.Rows.Count);
            Assert.Equal(35, detalle.Rows[0]["existencias"]);
            Assert.Equal(12, detalle.Rows[1]["existencias"]);
            Assert.Equal("INICIADO", BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT estado FROM PV_INVENTARIO_TOTAL WHERE cod_inventario = @p0", int.Parse(partes[1])).Rows[0][0]);
            Assert.Equal("FINALIZADO", BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT estado FROM PV_INVENTARIO_PROCESO WHERE id_proceso = 1901").Rows[0][0]);

            // the first count asks to recount T19I1: one user gets it
            DataTable articulos = new DataTable();
            foreach (string c in new[] { "codigo", "reconteo", "sucursal", "oficina", "idbodega" }) articulos.Columns.Add(c);
            // Each row gives an article, the verdict of the first count and its location; only
            // T19I1 asks for a recount.
            articulos.Rows.Add("T19I1", "RECONTEO", "S01", "I19", "I19");
            articulos.Rows.Add("T19I2", "CORRECTO", "S01", "I19", "I19");
            DataTable usuarios = new DataTable();
            usuarios.Columns.Add("usuario");
            usuarios.Columns.Add("cantidad");
            usuarios.Rows.Add("contador1", "1");

            // The inventory id is passed back as the string taken from the earlier result.
            Assert.Equal("OK", Conexion().actualizarinventariototal(partes[1], articulos, "RECONTEO", "1", "bodeguero", usuarios));

            DataTable cabecera = BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT estado, conteo FROM PV_INVENTARIO_TOTAL WHERE cod_inventario = @p0", int.Parse(partes[1]));
            Assert.Equal("RECONTEO", cabecera.Rows[0]["estado"]);
            // Asking for a recount moves the header to RECONTEO and raises conteo from the first
            // count to 2.
            Assert.Equal(2, cabecera.Rows[0]["conteo"]);
            detalle = BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT codigo, estado FROM PV_INVENTARIO_TOTAL_DETALLE WHERE cod_inventario = @p0 ORDER BY codigo", int.Parse(partes[1]));
            Assert.Equal("RECONTEO", detalle.Rows[0]["estado"]);
            Assert.Equal("CORRECTO", detalle.Rows[1]["estado"]);
            DataTable asignados = BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT codigo, usuario, conteo FROM PV_INVENTARIO_TOTAL_DETALLE_USUARIO WHERE cod_inventario = @p0", int.Parse(partes[1]));
            // Only the RECONTEO article is assigned, to contador1 for count 2; the CORRECTO
            // article gets no user row.
            Assert.Single(asignados.Rows);
            Assert.Equal("contador1", asignados.Rows[0]["usuario"]);
            Assert.Equal(2, asignados.Rows[0]["conteo"]);
        }

        /// <summary>
        /// Seeds an open, unsquared box in four tables: by id in C_CAJAS_PUNTOVENTA, by agency and
        /// cashier in C_CAJAS, a cash row of 5 units worth 100 for the opening date, and that day's
        /// C_CAJAS_DIARIO row.
        /// </summary>
        static void CajaAbierta(int idCaja, string cajero, string agencia, DateTime apertura)
        {
            BaseDatos.Ejecutar("EasyPagos", "INSERT INTO C_CAJAS_PUNTOVENTA (id_caja, codigocaja, fechaapertura, estado, estadocuadre, MontoDescuadre) VALUES (@p0, @p1, @p2, 'A', 'N', 0)", idCaja, cajero, apertura);
            BaseDatos.Ejecutar("EasyPagos", "INSERT INTO C_CAJAS (Agencia, CodigoCaja, EstadoCuadre, ESTADO, MontoDescuadre) VALUES (@p0, @p1, 'N', 'A', 0)", agencia, cajero);
            BaseDatos.Ejecutar("EasyPagos", "INSERT INTO C_CAJAS_EFECTIVO (Agencia, CodigoCaja, FechaProceso, Cantidad, Monto, CantidadCierre, CantidadDescuadre, MontoDescuadre, MontoCierre) VALUES (@p0, @p1, @p2, 5, 100, 5, 0, 0, 100)", agencia, cajero, apertura.Date);
            BaseDatos.Ejecutar("EasyPagos", "INSERT INTO C_CAJAS_DIARIO (Fecha, Agencia, CodigoCaja, EstadoCuadre, Estado, MontoDescuadre) VALUES (@p0, @p1, @p2, 'N', 'A', 0)", apertura.Date, agencia, cajero);
        }

        [Fact]
        public void GrabarCajas_CierraLaCajaDelDiaYRegistraLogYMovimientos()
        {
            DateTime apertura = new DateTime(2024, 5, 3, 8, 0, 0);
            CajaAbierta(7001, "CAJERO1", "A01", apertura);

            // The asserts below show where the arguments land. 55 becomes the CIERRE log's
            // Id_Log_Ref. 150.25 and 50.25 become the EGB movement's Valor and ValorCHQ. -2.50
            // becomes the box's MontoDescuadre, "D" its estadocuadre, and the reference string the
            // CJA movement's ReferenciaTransaccion.
            bool ok = ConexionPagos().grabarCajas(new DateTime(2024, 5, 3, 18, 30, 0), "A01", "S01", "cajero1", "10.0.0.5", "55", "7001",
                150.25m, 100m, 50.25m, 0m, -2.50m, "DESCUADRE|CAJERO1", "D", apertura, new DateTime(2024, 5, 3, 20, 0, 0));

            Assert.True(ok);
            DataTable caja = BaseDatos.Consultar("EasyPagos", "SELECT estado, estadocuadre, MontoDescuadre, horacierre FROM C_CAJAS_PUNTOVENTA WHERE id_caja = 7001");
            Assert.Equal("C", caja.Rows[0]["estado"]);
            Assert.Equal("D", caja.Rows[0]["estadocuadre"]);
            Assert.Equal(-2.50m, caja.Rows[0]["MontoDescuadre"]);
            // horacierre takes the first DateTime argument, not the last one.
            Assert.Equal(new DateTime(2024, 5, 3, 18, 30, 0), caja.Rows[0]["horacierre"]);
            Assert.Equal("C", BaseDatos.Consultar("EasyPagos", "SELECT ESTADO FROM C_CAJAS WHERE Agencia = 'A01' AND CodigoCaja = 'CAJERO1'").Rows[0][0]);
            // Closing sets the cash row's Monto to zero.
            Assert.Equal(0m, BaseDatos.Consultar("EasyPagos", "SELECT Monto FROM C_CAJAS_EFECTIVO WHERE Agencia = 'A01'").Rows[0][0]);
            Assert.Equal("C", BaseDatos.Consultar("EasyPagos", "SELECT Estado FROM C_CAJAS_DIARIO WHERE Agencia = 'A01'").Rows[0][0]);
            DataTable log = BaseDatos.Consultar("EasyPagos", "SELECT CodigoTransaccion, UserID, Id_Log_Ref, Id_Caja FROM m_log WHERE Agencia = 'A01' ORDER BY id_log");
            Assert.Equal(new[] { "CUADRE", "CIERRE" }, new[] { log.Rows[0][0], log.Rows[1][0] });
            // The CUADRE log carries the uppercase cashier code, even though the user argument was
            // lowercase.
            Assert.Equal("CAJERO1", log.Rows[0]["UserID"]);
            Assert.Equal(55, log.Rows[1]["Id_Log_Ref"]);
            DataTable movimientos = BaseDatos.Consultar("EasyPagos", "SELECT CodigoTransaccion, Valor, ValorEfectivo, ValorCHQ, ReferenciaTransaccion FROM C_MOVIMIENTOS WHERE Agencia = 'A01' ORDER BY ID_MOVIMIENTO");
            Assert.Equal(2, movimientos.Rows.Count);
            Assert.Equal("EGB", movimientos.Rows[0]["CodigoTransaccion"]);
            Assert.Equal(150.25m, movimientos.Rows[0]["Valor"]);
            Assert.Equal(50.25m, movimientos.Rows[0]["ValorCHQ"]);
            Assert.Equal("CJA", movimientos.Rows[1]["CodigoTransaccion"]);
            // The mismatch of -2.50 is recorded in the CJA movement as a positive cash value of
            // 2.50.
            Assert.Equal(2.50m, movimientos.Rows[1]["ValorEfectivo"]);
            Assert.Equal("DESCUADRE|CAJERO1", movimientos.Rows[1]["ReferenciaTransaccion"]);
        }

        [Fact]
        public void GrabarCajas_CuadraLaAperturaDeUnDiaQueQuedoSinCierre()
        {
            // opened on the 6th; the 7th had an opening with its close and cuadre logged but never squared
            DateTime apertura = new DateTime(2024, 5, 6, 8, 0, 0);
            // Two boxes for the same cashier and agency, opened on consecutive days; the call
            // closes only 7002, the earlier one.
            CajaAbierta(7002, "CAJERO2", "A02", apertura);
            CajaAbierta(7003, "CAJERO2", "A02", new DateTime(2024, 5, 7, 8, 0, 0));
            // In this log template Id_Log_Ref is always 0. CUADRE and CIERRE are inserted with
            // Id_Caja 0, so at first neither is linked to the later day's opening.
            string log = "INSERT INTO m_log (FechaTransaccion, HoraTransaccion, CodigoAplicacion, CodigoTransaccion, Sucursal, Agencia, UserID, Descripcion, Id_Log_Ref, Id_Caja) VALUES (@p0, @p1, 'EasyVentanilla', @p2, 'S01', 'A02', 'CAJERO2', @p3, 0, @p4)";
            DateTime dia = new DateTime(2024, 5, 7);
            BaseDatos.Ejecutar("EasyPagos", log, dia, dia.AddHours(8), "APERTURA", "Apertura|100.00", 7003);
            BaseDatos.Ejecutar("EasyPagos", log, dia, dia.AddHours(19), "CUADRE", "Cuadre de Caja:", 0);
            BaseDatos.Ejecutar("EasyPagos", log, dia, dia.AddHours(19.5), "CIERRE", "Cuadre de Caja:", 0);
            string movimiento = "INSERT INTO C_MOVIMIENTOS (Agencia, CodigoCaja, UserID, CodigoProceso, CodigoTransaccion, Orientacion, Moneda, Valor, ValorEfectivo, ValorCHQ, ValorOtros, HoraProceso, ReferenciaTransaccion) VALUES ('A02', 'CAJERO2', 'CAJERO2', '0001', @p0, @p1, 'USD', @p2, @p2, 0, 0, @p3, @p4)";
            // Movements of the later day: 180 collected, 30 paid, and a CJA row of 0 that the call
            // is expected to overwrite.
            BaseDatos.Ejecutar("EasyPagos", movimiento, "VTA", "P", 180m, dia.AddHours(10), "");
            BaseDatos.Ejecutar("EasyPagos", movimiento, "PAG", "C", 30m, dia.AddHours(11), "");
            BaseDatos.Ejecutar("EasyPagos", movimiento, "CJA", "C", 0m, dia.AddHours(19), "CAJA|X");

            // The box passed is 7002 and every amount is zero. The figures checked below can
            // therefore only come from squaring the later day.
            bool ok = ConexionPagos().grabarCajas(new DateTime(2024, 5, 8, 18, 0, 0), "A02", "S01", "CAJERO2", "10.0.0.6", "0", "7002",
                0m, 0m, 0m, 0m, 0m, "CAJA CUADRADA|0", "C", apertura, new DateTime(2024, 5, 8, 18, 0, 0));

            Assert.True(ok);
            // cobrado 180 - pagado 30 - apertura 100 = 50 short on the 7th
            DataTable cja = BaseDatos.Consultar("EasyPagos", "SELECT Valor, ReferenciaTransaccion FROM C_MOVIMIENTOS WHERE Agencia = 'A02' AND CodigoTransaccion = 'CJA' AND HoraProceso = @p0", dia.AddHours(19));
            Assert.Equal(50m, cja.Rows[0]["Valor"]);
            // The reference is rewritten with the shortfall in two decimals.
            Assert.Equal("CAJA DESCUADRADA|50.00", cja.Rows[0]["ReferenciaTransaccion"]);
            DataTable caja = BaseDatos.Consultar("EasyPagos", "SELECT estado, estadocuadre, MontoDescuadre FROM C_CAJAS_PUNTOVENTA WHERE id_caja = 7003");
            Assert.Equal("C", caja.Rows[0]["estado"]);
            // The later box 7003 is closed as well and marked D.
            Assert.Equal("D", caja.Rows[0]["estadocuadre"]);
            DataTable enlazados = BaseDatos.Consultar("EasyPagos", "SELECT Id_Log_Ref, Id_Caja FROM m_log WHERE Agencia = 'A02' AND CodigoTransaccion IN ('CUADRE', 'CIERRE') AND FechaTransaccion = @p0", dia);
            // This is the id_log of the later day's APERTURA. Both CUADRE and CIERRE must now
            // refer to it, along with box 7003.
            int apertura7 = (int)BaseDatos.Consultar("EasyPagos", "SELECT id_log FROM m_log WHERE Agencia = 'A02' AND CodigoTransaccion = 'APERTURA'").Rows[0][0];
            Assert.Equal(2, enlazados.Rows.Count);
            foreach (DataRow fila in enlazados.Rows)
            {
                Assert.Equal(apertura7, fila["Id_Log_Ref"]);
                Assert.Equal(7003, fila["Id_Caja"]);
            }
        }
    }
}

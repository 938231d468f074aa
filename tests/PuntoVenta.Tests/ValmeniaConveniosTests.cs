/*
 * Integration tests for cLogicaNegocios's corporate-credit work: client lookup, credit
 * authorisations and their annulment, group activation and limit changes, searches, catalogue
 * lists, payment schemes and gift vouchers. Clientes deletes and reseeds a group, one member and
 * an independent client in the client, total-limit and per-line-limit tables. Each test that calls
 * it therefore starts from limit 1000, used 400 and overdraft 100. Cupo and Bono build the small
 * input tables that the authorisation and voucher methods take, and Fila returns the first row of
 * a parameterised query. Some searches work by setting a property such as retornaGrupos and then
 * reading retornaDataAut.
 */
using System;
using System.Data;
using Valmenia.Covenios.logicanegocios;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>008 over 007: corporate credit (limits, authorisations, groups, payment schemes, gift vouchers).</summary>
    [Collection("BaseDatos")]
    public class ValmeniaConveniosTests
    {
        const string Easy = "EasyGestionEmpresarial";
        /// <summary>
        /// Identification numbers of the group, its member and the independent client, used as the
        /// tests' lookup keys.
        /// </summary>
        const string Grupo = "0990070001001", Miembro = "0907000002", Independiente = "0907000003";

        /// <summary>A group (7001) with one member (7002), and a client on its own (7003): limit 1000, used 400, overdraft 100.</summary>
        static void Clientes()
        {
            // Deleting before inserting lets every test re-run from the same amounts whatever
            // earlier tests changed.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_clientes WHERE id_cliente IN (7001,7002,7003)");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_clientes_cupos_totales WHERE id_cliente IN (7001,7002,7003)");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_clientes_cupos_compania WHERE id_cliente IN (7001,7002,7003)");
            // This removes any overdue debt the rules test leaves for the independent client,
            // which would refuse later authorisations.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_cxcobrar WHERE numero_idcliente=@p0", Independiente);
            // The member points at the group through tipo_idgrupo and numeroid_grupo; estatus 0 is
            // active, and inactivating the group sets it to 1.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_clientes (id_cliente, tipo_idcliente, numero_idcliente, nombre_razon, estatus, tipo_idgrupo, numeroid_grupo, esgrupo, cupo_credito, saldo_actual, estado_cartera, plazo_credito, extension_dias_cartera) VALUES "
                + "(7001,'R',@p0,'GRUPO T07',0,'','','S',1000,0,'A',30,0), (7002,'C',@p1,'MIEMBRO T07',0,'R',@p0,'N',1000,400,'A',30,0), (7003,'C',@p2,'INDEPENDIENTE T07',0,'','','N',1000,400,'A',30,15)",
                Grupo, Miembro, Independiente);
            // The group has its own 5000 with nothing used; member and independent each have 1000
            // with 400 used and a 100 overdraft.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_clientes_cupos_totales (id_cliente, monto_autorizado, monto_utilizado, monto_sobregiro, monto_utilizado_relacionado) VALUES (7001,5000,0,0,0), (7002,1000,400,100,0), (7003,1000,400,100,0)");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_clientes_cupos_compania (id_cliente, linea, monto_autorizado, monto_utilizado, monto_sobregiro, monto_utilizado_relacionado) VALUES (7001,1,5000,0,0,0), (7002,1,1000,400,100,0), (7003,1,1000,400,100,0)");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_lineas WHERE linea=1");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_lineas (linea, descripcion) VALUES (1,'FARMACIA')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_bodegas WHERE idbodega='T07'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_bodegas (idbodega, nombre, Oficina, Compania, Sucursal) VALUES ('T07','BODEGA T07','T07','002','T07')");
        }

        /// <summary>
        /// Both amounts go in as strings into untyped (string) columns.
        /// </summary>
        static DataTable Cupo(decimal disponible, decimal usado)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("cupo_disponible");
            dt.Columns.Add("cupo_usado");
            dt.Rows.Add(disponible.ToString(), usado.ToString());
            return dt;
        }

        static DataRow Fila(string sql, params object[] valores)
        {
            // If the query finds no row, Rows[0] throws instead of returning null.
            return BaseDatos.Consultar(Easy, sql, valores).Rows[0];
        }

        [Fact]
        public void Cliente_DisponibleYTitularDelGrupo()
        {
            Clientes();
            string[] c = new cLogicaNegocios().cliente(Miembro, "C");
            Assert.Equal("MIEMBRO T07", c[2]);
            // Available = 1000 - 400 + 100 overdraft = 700.
            Assert.Equal(700d, double.Parse(c[7]));
            Assert.Equal("GRUPO T07", c[10]);
            Assert.Equal("7002", c[11]);
            Assert.Equal("7001", c[12]);
        }

        [Fact]
        public void Autorizacion_IndependienteConsumeSuCupo()
        {
            Clientes();
            // A request for 150 against 600 available.
            string numero = new cLogicaNegocios().generarAutorizacionCre("C", Independiente, "150", "T07", "JEFE", "usr07", "PEDIDO 7", Cupo(600, 400), "100", "No");
            DataRow aut = Fila("SELECT * FROM tbl_autorizaciones WHERE numero_autorizacion=@p0", long.Parse(numero));
            Assert.Equal("PENDIENTE", aut["estado"].ToString().Trim());
            Assert.Equal(150m, Convert.ToDecimal(aut["valor"]));
            // 400 + 150 = 550, raised in both saldo_actual and monto_utilizado.
            Assert.Equal(550m, Convert.ToDecimal(Fila("SELECT saldo_actual FROM tbl_clientes WHERE id_cliente=7003")[0]));
            Assert.Equal(550m, Convert.ToDecimal(Fila("SELECT monto_utilizado FROM tbl_clientes_cupos_totales WHERE id_cliente=7003")[0]));
        }

        [Fact]
        public void Autorizacion_ReglasDeCupoSobregiroYVencidos()
        {
            Clientes();
            cLogicaNegocios ln = new cLogicaNegocios();
            // 701 is over 600 available plus the 100 overdraft (700).
            Assert.StartsWith("Error: El Cupo Solicitado", ln.generarAutorizacionCre("C", Independiente, "701", "T07", "JEFE", "usr07", "", Cupo(600, 400), "100", "Yes"));
            // With the last argument "No", 650 is refused against 600 available.
            Assert.StartsWith("Error: No se puede generar", ln.generarAutorizacionCre("C", Independiente, "650", "T07", "JEFE", "usr07", "", Cupo(600, 400), "100", "No"));
            // An overdue receivable, 60 days past its due date.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_cxcobrar (tipo_idcliente, numero_idcliente, numero_factura_origen, fecha_documento, fecha_apagar, valor_apagar, estado, tipo_documento_origen, tipo_pago_origen) VALUES ('C',@p0,'F-7',@p1,@p1,80,'P','F','C')",
                Independiente, DateTime.Today.AddDays(-60));
            // Any overdue debt refuses the request, even one well within the limit.
            Assert.StartsWith("Error: ", ln.generarAutorizacionCre("C", Independiente, "100", "T07", "JEFE", "usr07", "", Cupo(600, 400), "100", "No"));
            // Refused requests leave the balance at 400.
            Assert.Equal(400m, Convert.ToDecimal(Fila("SELECT saldo_actual FROM tbl_clientes WHERE id_cliente=7003")[0]));
        }

        [Fact]
        public void Anulacion_DevuelveElCupoDelMiembroYDelGrupo()
        {
            Clientes();
            cLogicaNegocios ln = new cLogicaNegocios();
            string numero = ln.generarAutorizacionCre("C", Miembro, "100", "T07", "JEFE", "usr07", "", Cupo(600, 400), "100", "No");
            // A member's authorisation also counts against the group, as related use.
            Assert.Equal(100m, Convert.ToDecimal(Fila("SELECT monto_utilizado_relacionado FROM tbl_clientes_cupos_totales WHERE id_cliente=7001")[0]));

            // "1" means annulled; the member's use and the group's related use both go back.
            Assert.Equal("1", ln.AnularAutorizacion(numero, "C", Miembro, "100", "T07"));
            Assert.Equal("ANULADA", Fila("SELECT estado FROM tbl_autorizaciones WHERE numero_autorizacion=@p0", long.Parse(numero))[0].ToString().Trim());
            Assert.Equal(400m, Convert.ToDecimal(Fila("SELECT monto_utilizado FROM tbl_clientes_cupos_totales WHERE id_cliente=7002")[0]));
            Assert.Equal(0m, Convert.ToDecimal(Fila("SELECT monto_utilizado_relacionado FROM tbl_clientes_cupos_totales WHERE id_cliente=7001")[0]));
            Assert.Equal(numero, ln.obtenStrucAuto(numero).Rows[0]["numero_autorizacion"].ToString());

            // A second annulment of the same number returns "0" and refunds nothing.
            Assert.Equal("0", ln.AnularAutorizacion(numero, "C", Miembro, "100", "T07"));
            Assert.Equal(400m, Convert.ToDecimal(Fila("SELECT monto_utilizado FROM tbl_clientes_cupos_totales WHERE id_cliente=7002")[0]));
        }

        [Fact]
        public void Grupo_InactivaActivaYCambiaElCupoDeLosMiembros()
        {
            Clientes();
            cLogicaNegocios ln = new cLogicaNegocios();
            Assert.Equal("1", ln.inactiva_grupo("R", Grupo));
            Assert.Equal(1, Convert.ToInt32(Fila("SELECT estatus FROM tbl_clientes WHERE id_cliente=7002")[0]));
            Assert.Equal("1", ln.activa_grupo("R", Grupo));
            Assert.Equal(0, Convert.ToInt32(Fila("SELECT estatus FROM tbl_clientes WHERE id_cliente=7002")[0]));

            // The new limit is applied to each member, in both the client and the per-line tables;
            // the independent client keeps 1000.
            Assert.Equal("1", ln.actualiza_cupo("R", Grupo, "2500.5"));
            Assert.Equal(2500.5m, Convert.ToDecimal(Fila("SELECT cupo_credito FROM tbl_clientes WHERE id_cliente=7002")[0]));
            Assert.Equal(2500.5m, Convert.ToDecimal(Fila("SELECT monto_autorizado FROM tbl_clientes_cupos_compania WHERE id_cliente=7002")[0]));
            Assert.Equal(1000m, Convert.ToDecimal(Fila("SELECT cupo_credito FROM tbl_clientes WHERE id_cliente=7003")[0]));
        }

        [Fact]
        public void Consultas_GruposMiembrosYBusquedaDeClientes()
        {
            Clientes();
            cLogicaNegocios ln = new cLogicaNegocios();
            // Each element is a LIKE pattern or type code; the results land in retornaDataAut's
            // tbl_grupos.
            ln.retornaGrupos = new object[] { "0990070001%", "R", "GRUPO T07%" };
            Assert.Single(ln.retornaDataAut.Tables["tbl_grupos"].Rows);
            ln.retornaMiembros = new object[] { Grupo, "R" };
            DataRow miembro = ln.retornaDataAut.Tables["tbl_miembros"].Rows[0];
            Assert.Equal("Activo", miembro["estado"]);
            // 700 is the member's available amount (1000 - 400 + 100).
            Assert.Equal(700m, Convert.ToDecimal(miembro["saldo"]));
            ln.retornaClientBusq = new object[] { "09070000%", "C", "%T07" };
            // Both type-C clients match the id and name patterns; the group has type R and is left
            // out.
            Assert.Equal(2, ln.retornaDataAut.Tables["tbl_ClientBusq"].Rows.Count);
        }

        [Fact]
        public void Catalogos_BodegasTiposDeDocumentoYSedesCargadosOtraVez()
        {
            // FilaEn puts office T07 in place for the warehouse and office lists.
            BaseDatos.FilaEn(Easy, "Oficina", "Oficina", "T07", "Compania, Sucursal, Nombre, estado", "002", "T07", "FARMACIA T07", "A");
            BaseDatos.FilaEn(Easy, "tbl_tipodoc", "tipo_doc", "T07", "descripcion", "RECETA T07");
            cLogicaNegocios ln = new cLogicaNegocios();
            // the same instance loads each list twice: each time afresh, each row once
            for (int vez = 0; vez < 2; vez++)
            {
                // Each list is labelled as "code: name", so one Select finds the seeded row.
                Assert.Single(ln.retornardataset.Tables["tbl_bodegas"].Select("bodega = 'T07: FARMACIA T07'"));
                Assert.Single(ln.retorna_Tipodoc.Tables["tbl_TipoDoc"].Select("tipodoc = 'T07: RECETA T07'"));
                Assert.Single(ln.retorna_sede.Tables["tbl_Oficina"].Select("oficina = 'T07: FARMACIA T07'"));
            }
        }

        [Fact]
        public void Esquemas_CrearModificarYBorrar()
        {
            Clientes();
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_esquema_pago WHERE numero_idcliente=@p0", Independiente);
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_formapago WHERE forma_pago=71");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_formapago (forma_pago, descripcion) VALUES (71,'CREDITO T07')");
            cLogicaNegocios ln = new cLogicaNegocios();
            Assert.Equal("1", ln.creaEsquema("CEDULA", Independiente, "30", "71", 5.5, "F"));
            // The scheme id is assigned on insert and read back for the later calls.
            string id = Fila("SELECT id_esquema FROM tbl_esquema_pago WHERE numero_idcliente=@p0", Independiente)[0].ToString();
            Assert.Equal("1", ln.updateEsquema(id, "C", Independiente, "45", "71", 7.25, "F"));
            // Column names with spaces are bracketed in the Select filter.
            DataRow esquema = ln.retornaEsquemas.Tables["tbl_esquemas"].Select("[Esq No] = " + id)[0];
            Assert.Equal(45, Convert.ToInt32(esquema["Dias"]));
            Assert.Equal(7.25m, Convert.ToDecimal(esquema["Porcentaje"]));
            Assert.Equal("CREDITO T07", esquema["Forma de Pago"].ToString().Trim());

            Assert.Equal("1", ln.BorraEsq(id));
            Assert.Empty(ln.retornaEsquemas.Tables["tbl_esquemas"].Select("[Esq No] = " + id));
        }

        [Fact]
        public void Bonos_AcreditarHastaCancelarYReversar()
        {
            // Deleted in order: kardex, then detail, then header.
            BaseDatos.Ejecutar(Easy, "DELETE FROM bon_kardex_bono WHERE cod_bono_cab='T07'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM bon_detalle WHERE cod_bono_cab='T07'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM bon_cabecera WHERE cod_bono_cab='T07'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO bon_cabecera (cod_bono_cab, descripcion) VALUES ('T07','BONOS NAVIDAD')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO bon_detalle (cod_bono_cab, cod_bono, valor_bono, saldo_bono, estado) VALUES ('T07','B1',100,100,'ACTIVO')");
            cLogicaNegocios ln = new cLogicaNegocios();
            Assert.Equal("BONOS NAVIDAD", ln.sacarbono("T07", "B1").Rows[0]["descripcion"]);

            // Crediting 100 from a 100 balance leaves 0 and marks the voucher CANCELADO.
            Assert.Equal("OK", ln.acreditarbonos(Bono(100), "usr07", "002", "T07", "T07", "T07", "002-T07-1").Rows[0]["respuesta"]);
            DataRow bono = Fila("SELECT saldo_bono, estado FROM bon_detalle WHERE cod_bono_cab='T07' AND cod_bono='B1'");
            Assert.Equal(0m, Convert.ToDecimal(bono["saldo_bono"]));
            Assert.Equal("CANCELADO", bono["estado"].ToString().Trim());
            // Once the balance is 0, even 1 more is refused.
            Assert.StartsWith("Error: El saldo", ln.acreditarbonos(Bono(1), "usr07", "002", "T07", "T07", "T07", "002-T07-2").Rows[0]["respuesta"].ToString());

            // Reversing 30 restores 30 to the balance.
            Assert.Equal("OK", ln.reversarbonos(Bono(30), "usr07", "002", "T07", "T07", "T07", "002-T07-1").Rows[0]["respuesta"]);
            Assert.Equal(30m, Convert.ToDecimal(Fila("SELECT saldo_bono FROM bon_detalle WHERE cod_bono_cab='T07' AND cod_bono='B1'")[0]));
            DataTable kardex = BaseDatos.Consultar(Easy, "SELECT cod_movimiento, estado FROM bon_kardex_bono WHERE cod_bono_cab='T07' ORDER BY cod_movimiento");
            Assert.Equal(2, kardex.Rows.Count);
            // Movements are numbered in sequence, and the reversal is number 2.
            Assert.Equal(2L, Convert.ToInt64(kardex.Rows[1]["cod_movimiento"]));
            Assert.Equal("REVERSO", kardex.Rows[1]["estado"].ToString().Trim());
            // 100 credited - 30 reversed leaves 70 that can be reversed, so 71 is refused.
            Assert.StartsWith("Error: El Monto a Reversar", ln.reversarbonos(Bono(71), "usr07", "002", "T07", "T07", "T07", "002-T07-1").Rows[0]["respuesta"].ToString());
        }

        static DataTable Bono(decimal monto)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("cod_bono");
            dt.Columns.Add("cod_bono_cab");
            // monto is typed decimal, unlike the string columns in Cupo; respuesta starts empty,
            // and the returned table carries the outcome in that column.
            dt.Columns.Add("monto", typeof(decimal));
            dt.Columns.Add("respuesta");
            dt.Rows.Add("B1", "T07", monto, "");
            return dt;
        }
    }
}

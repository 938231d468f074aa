/*
 * Exercises the marketing-plan business classes against the PlanMercadeo database, and in one test
 * also against EasyGestionEmpresarial. Each test first deletes or reinserts the rows it owns,
 * keyed by its own abbreviation, provider id or company, so a rerun starts from the same state.
 * Tables come empty from the class under test and are filled through Fila with column/value pairs.
 * They are handed back to that class's save method, and the outcome is read back through the same
 * class's query methods. The Collection attribute groups these tests with the other database tests
 * so xUnit never runs them in parallel.
 */
using System;
using System.Data;
using LogicaNegocios;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>028: marketing plans, plan types, laboratories' budgets and ledger, payment-account users, catalogs, sales averages.</summary>
    [Collection("BaseDatos")]
    public class PlanMercadeoTests
    {
        /// <summary>
        /// Database name handed to BaseDatos for every direct SQL statement in this class.
        /// </summary>
        const string Pm = "PlanMercadeo";

        /// <summary>
        /// Takes alternating column names and values, so Fila(dt, "a", 1, "b", 2) sets a to 1 and b
        /// to 2 on one new row. Names must be strings and the count must be even, otherwise the
        /// cast or the i + 1 index throws. The row is already added to dt when it is returned, so
        /// callers keep the return value only when they change it further.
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
        public void PlanMercadeo_GuardaElPlanYAlModificarloReemplazaSusOficinas()
        {
            // Removes earlier PTA rows from the plan, its budget and its office split, so the next
            // plan code is 1 again.
            foreach (string tabla in new[] { "Plan_Mercadeo", "Plan_Mercadeo_Presupuesto", "Plan_Mercadeo_Dist_Ofic" })
                BaseDatos.Ejecutar(Pm, "DELETE FROM " + tabla + " WHERE abreviatura='PTA'");
            ADMPlanMercadeo adm = new ADMPlanMercadeo();
            // With no PTA plan left for company 002 the next code is 1; after one save it becomes
            // 2, as checked further down.
            long id = adm.SacarCodPlanMercadeo("002", "PTA");
            Assert.Equal(1L, id);

            // Used here only for its columns; the plan row itself is added by Fila.
            DataTable plan = adm.SacarEstrPlanMercadeo("PTA", "1");
            Fila(plan, "compania", "002", "abreviatura", "PTA", "id_plan", id, "descripcion", "Vitaminas de invierno", "fecha_inicio", new DateTime(2024, 6, 1),
                "fecha_fin", new DateTime(2024, 8, 31), "estado", "A", "usuario", "prueba");
            DataTable presupuesto = adm.SacarEstrPre();
            // Two budget accounts: 5101 spent 30 of 100 and 5102 spent all of its 50, which drives
            // the totals checked after saving.
            Fila(presupuesto, "abreviatura", "PTA", "id_plan", id, "cuenta", "5101", "monto_presupuestado", 100m, "monto_ejecutado", 30m);
            Fila(presupuesto, "abreviatura", "PTA", "id_plan", id, "cuenta", "5102", "monto_presupuestado", 50m, "monto_ejecutado", 50m);
            DataTable oficinas = adm.sacarEstrOficinas();
            // The office split adds up to 100 percent between offices 115 and 118.
            Fila(oficinas, "abreviatura", "PTA", "id_plan", id, "oficina", "115", "porcentaje", 60m);
            Fila(oficinas, "abreviatura", "PTA", "id_plan", id, "oficina", "118", "porcentaje", 40m);
            // Only the plan, budget and office tables are passed; every other slot gets null, and
            // both flags are false for a first save.
            Assert.True(adm.guardar(plan, null, null, presupuesto, null, oficinas, null, null, null, null, null, null, null, null, false, false));

            Assert.Equal(2, adm.SacarCodPlanMercadeo("002", "PTA"));
            // Totals over both accounts: presupuestado is 100 + 50 = 150, and diferencia is (100 -
            // 30) + (50 - 50) = 70.
            DataRow total = adm.TotalCtasPres("PTA", "1").Rows[0];
            Assert.Equal(150m, Convert.ToDecimal(total["presupuestado"]));
            Assert.Equal(70m, Convert.ToDecimal(total["diferencia"]));
            Assert.Equal(2, adm.SacarOffice("PTA", "1").Rows.Count);

            // A modification replaces the offices and can finish the plan, which the search then leaves out.
            DataTable guardado = adm.SacarEstrPlanMercadeo("PTA", "1");
            // Changing estado from A to T is the change that finishes the plan.
            guardado.Rows[0]["estado"] = "T";
            DataTable otraOficina = adm.sacarEstrOficinas();
            Fila(otraOficina, "abreviatura", "PTA", "id_plan", id, "oficina", "120", "porcentaje", 100m);
            // Same call with the last flag true and no budget table. Afterwards only office 120
            // remains, so 115 and 118 were replaced rather than added to.
            Assert.True(adm.guardar(guardado, null, null, null, null, otraOficina, null, null, null, null, null, null, null, null, false, true));
            DataTable oficinasAhora = adm.SacarOffice("PTA", "1");
            Assert.Single(oficinasAhora.Rows);
            Assert.Equal("120", oficinasAhora.Rows[0]["oficina"]);
            // Description, date range and user match in both searches; with N the finished PTA
            // plan is left out, and with S it is returned.
            Assert.Empty(adm.BuscarPlanM("descripcion", "invierno", "2024/05/01", "2024/09/30", "prueba", "N").Select("abreviatura='PTA'"));
            Assert.Single(adm.BuscarPlanM("descripcion", "invierno", "2024/05/01", "2024/09/30", "prueba", "S").Select("abreviatura='PTA'"));
        }

        [Fact]
        public void TipoPlan_GuardaLaPlantillaConSusSucursalesYCuentas()
        {
            // Clears the TPA type, its branches, its accounts and company 902's catalog, so only
            // the two accounts inserted next exist.
            BaseDatos.Ejecutar(Pm, "DELETE FROM Tipo_Plan_M WHERE abreviatura='TPA'");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Sucursal_X_Tipo WHERE abreviatura='TPA'");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Ctas_Tipo_Plan WHERE abreviatura='TPA'");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Cuentas_Contables WHERE compania='902'");
            BaseDatos.Ejecutar(Pm, "INSERT INTO Cuentas_Contables (id_empresa, compania, cuenta, descripcion, estado) VALUES (902, '902', '5101', 'Publicidad', 'A'), (902, '902', '5102', 'Impulso', 'A')");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM Oficina WHERE Compania='902'");
            // Three offices: 951 active and 952 inactive under branch 901, and 953 active under
            // branch 909. Only branch 901 is assigned to the type below.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado) VALUES ('902', '901', '951', 'Centro', 'A'), ('902', '901', '952', 'Norte', 'I'), ('902', '909', '953', 'Sur', 'A')");

            ADMTipoPlan adm = new ADMTipoPlan();
            DataTable tipo = adm.EstrTipoPlan();
            Fila(tipo, "abreviatura", "TPA", "descripcion", "Exhibicion", "monto", 500m, "estado", "A");
            DataTable sucursales = adm.EstrSucursales();
            Fila(sucursales, "abreviatura", "TPA", "compania", "902", "sucursal", "901");
            // Supplies the account table for type TPA, filled here with account 5101 at 500.
            DataTable cuentas = adm.SacarCtasContTbl("TPA");
            Fila(cuentas, "abreviatura", "TPA", "compania", "902", "cuenta", "5101", "descripcion", "Publicidad", "monto", 500m);
            Assert.True(adm.guardar(tipo, sucursales, cuentas));

            // Only 951 comes back: 952 is inactive, and 953 belongs to branch 909, which the type
            // does not have.
            DataTable oficinas = adm.SacarOficinasPlanM("TPA");
            Assert.Single(oficinas.Rows);
            Assert.Equal("951", oficinas.Rows[0]["Oficina"]);
            // The additional accounts are company 902's accounts not yet on the type, so 5102 is
            // what is left once 5101 is assigned.
            DataTable adicionales = adm.SacarCtasContAd("TPA", "902");
            Assert.Single(adicionales.Rows);
            Assert.Equal("5102", adicionales.Rows[0]["cuenta"]);
            // The second argument is a SQL fragment added to the account query; account 5101, with
            // monto 500, passes monto > 100.
            Assert.Single(adm.SacarCtasCont("TPA", "AND monto > 100", "902").Rows);
        }

        [Fact]
        public void LabEstrategicos_GuardaElPresupuestoYAjustaLosSaldosDelKardex()
        {
            // Deletes everything for provider 1790000001 in the budget, the per-type amounts and
            // the ledger.
            BaseDatos.Ejecutar(Pm, "DELETE FROM Lab_Estrategicos WHERE num_idproveedor='1790000001'");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Monto_Tipo_Plan WHERE num_idproveedor='1790000001'");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Kardex_Lab WHERE num_idproveedor='1790000001'");
            ADMLabEstrategicos adm = new ADMLabEstrategicos();
            ADMKardexLab kardex = new ADMKardexLab();

            DataTable lab = adm.SacarLabEstra("1790000001", "2024");
            Fila(lab, "num_idproveedor", "1790000001", "anio_vigencia", "2024", "monto_presupuesto", 1000m, "estado", "A");
            // Of the 1000 budget for 2024, 600 is assigned to type PTA with nothing used yet.
            DataTable monto = adm.SacarMontoLabEstra("1790000001", "2024");
            Fila(monto, "num_idproveedor", "1790000001", "anio_vigencia", "2024", "abreviatura", "PTA", "monto_asignado", 600m, "monto_utilizado", 0m);
            DataTable movimientos = kardex.sacarKardexPlan("PTA", "0");
            // SacarCodKardex gives the next ledger id. The second line takes id + 1 because
            // nothing is saved before both lines are numbered.
            long id = kardex.SacarCodKardex();
            // An income (I) of 600 and an expense (E) of 250 against PTA, both with id_plan 0.
            Fila(movimientos, "id_kardex", id, "num_idproveedor", "1790000001", "anio_vigencia", "2024", "abreviatura", "PTA", "id_plan", 0L,
                "fecha", new DateTime(2024, 1, 2), "tipo", "I", "monto", 600m);
            Fila(movimientos, "id_kardex", id + 1, "num_idproveedor", "1790000001", "anio_vigencia", "2024", "abreviatura", "PTA", "id_plan", 0L,
                "fecha", new DateTime(2024, 3, 5), "tipo", "E", "monto", 250m);
            Assert.True(adm.guardarLabEstr(lab, monto, movimientos, null));

            // The provider list goes in as a quoted SQL list, so a single provider is passed as
            // '1790000001' with its quotes.
            Assert.True(kardex.AjustarSaldosK("PTA", "'1790000001'"));
            DataTable egresos = kardex.sacarEstrKardex("1790000001", "2024", "E");
            // After the adjustment the expense line carries the running balance 600 - 250 = 350.
            Assert.Equal(350m, Convert.ToDecimal(egresos.Rows[0]["saldo"]));
            // Both amount queries report a saldo of 600 for PTA, the assigned amount, while the
            // ledger saldo above is 350.
            Assert.Equal(600m, Convert.ToDecimal(adm.SacarINMontoTP("1790000001", "2024", "PTA").Rows[0]["saldo"]));
            Assert.Equal(600m, Convert.ToDecimal(adm.sacarMontoTPlan("1790000001", "PTA", "2024").Rows[0]["saldo"]));
        }

        [Fact]
        public void CtaCDP_GuardaElUsuarioConSusFacturasYDaSusCorreos()
        {
            // Removes the provider's payment-account users and invoices so the new user id is
            // free.
            BaseDatos.Ejecutar(Pm, "DELETE FROM Usuario_CDP WHERE numero_idproveedor='1790000002'");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Facturas_CDP WHERE numero_idproveedor='1790000002'");
            ADMCtaCDP adm = new ADMCtaCDP();
            // SacarCodUserCDP returns the next free user id; after the save it must be one higher.
            long usuario = adm.SacarCodUserCDP();
            DataTable usuarios = adm.SacarUsuario("lab.cdp");
            Fila(usuarios, "id_usuario_cdp", usuario, "usuario", "lab.cdp", "numero_idproveedor", "1790000002", "nombre", "Ana", "correo", "ana@lab.example", "estado", "A");
            DataTable facturas = adm.SacarEstrFacturas();
            Fila(facturas, "id_usuario_cdp", usuario, "numero_idproveedor", "1790000002", "numero_factura", "001-001-7", "valor", 80m, "estado", "A");
            // The ledger argument is only the structure returned by SacarEstrKardex, with no rows
            // added here.
            Assert.True(adm.GuardarDatosCDP(usuarios, facturas, adm.SacarEstrKardex()));

            Assert.Equal(usuario + 1, adm.SacarCodUserCDP());
            // The provider's mail list holds the single address of the user just saved.
            DataTable correos = adm.SacarCorreos("1790000002");
            Assert.Single(correos.Rows);
            Assert.Equal("ana@lab.example", correos.Rows[0]["correo"]);
        }

        [Fact]
        public void Catalogo_CuentasPorCentroDeCostoYSeleccionadas()
        {
            // Resets company 903's accounts and their cost-center links.
            BaseDatos.Ejecutar(Pm, "DELETE FROM Cuentas_Contables WHERE id_empresa=903");
            BaseDatos.Ejecutar(Pm, "DELETE FROM Centros_Costo_Cuenta WHERE id_empresa=903");
            BaseDatos.Ejecutar(Pm, "INSERT INTO Cuentas_Contables (id_empresa, compania, cuenta, descripcion, estado) VALUES (903, '903', '5101', 'Publicidad', 'A'), (903, '903', '5102', 'Impulso', 'A'), (903, '903', '6101', 'Sueldos', 'A')");
            // CC1 groups 5101 and 6101; CC2 holds only 5102.
            BaseDatos.Ejecutar(Pm, "INSERT INTO Centros_Costo_Cuenta (id_empresa, cuenta, ctcosto) VALUES (903, '5101', 'CC1'), (903, '6101', 'CC1'), (903, '5102', 'CC2')");
            ADMCatalogo adm = new ADMCatalogo();

            DataTable cuentas = adm.ObtenerCuentasPorCentroCosto(903, "CC1").Tables[0];
            // Both CC1 accounts come back, 5101 before 6101.
            Assert.Equal(new[] { "5101", "6101" }, new[] { cuentas.Rows[0]["cuenta"], cuentas.Rows[1]["cuenta"] });
            // Two of company 903's three accounts begin with 51, and two rows are expected.
            Assert.Equal(2, adm.ObtenerCatalogoGastos(903, "51").Tables[0].Rows.Count);
            // The chosen accounts go in as a quoted SQL list; both 5102 and 6101 are found.
            Assert.Equal(2, adm.ObtenerCuentasSeleccionadas("903", "'5102','6101'").Rows.Count);
        }

        [Fact]
        public void VentasPromedio_PromediaLasVentasDeLaClasePorBodega()
        {
            BaseDatos.Ejecutar(Pm, "DELETE FROM TBL_VENTAS_CLASE WHERE clase='CP'");
            // Warehouse 051 has sales in 202401 to 202404; warehouses 052 and 053 have one period
            // each.
            BaseDatos.Ejecutar(Pm, "INSERT INTO TBL_VENTAS_CLASE (periodo, idbodega, clase, cantidad, venta) VALUES " +
                "('202401', '051', 'CP', 10, 100), ('202402', '051', 'CP', 20, 200), ('202403', '051', 'CP', 30, 300), ('202404', '051', 'CP', 99, 999), ('202402', '052', 'CP', 6, 60), ('202402', '053', 'CP', 5, 50)");
            // Periods 202401 through 202403, warehouses 051 and 052, divisor 3, so the 202404 row
            // and warehouse 053 fall outside.
            DataTable ventas = new ADMVENTASPROMEDIO().SacarTBL_VENTAS_CLASE("202401", "202403", "'051','052'", 3, "CP");
            Assert.Equal(2, ventas.Rows.Count);
            // Warehouse 051 sums 100 + 200 + 300 = 600 and averages 600 / 3 = 200. Warehouse 052
            // has only 60, and 60 / 3 = 20, because the divisor is the given 3 and not the number
            // of periods that had sales.
            Assert.Equal(600m, Convert.ToDecimal(ventas.Rows[0]["venta"]));
            Assert.Equal(200m, Convert.ToDecimal(ventas.Rows[0]["venta_promedio"]));
            Assert.Equal(20m, Convert.ToDecimal(ventas.Rows[1]["venta_promedio"]));
        }
    }
}

/*
 * Checks ClsCajas' queries and saves for cash boxes, movements, shift sales, offices and
 * custodians. Each test inserts its own rows through BaseDatos, mostly into the vault database,
 * and also into the business and security databases where needed. It then builds a ClsCajas for
 * the endpoint name and compares what the object returns. Filtro builds the GeneralMovimiento that
 * every query takes: sucursal 003, user cajera14, and a one-day window from Dia to the next day.
 * Tests then narrow it with a box state, an advance state or a serie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LogicaNegociosCaja.Proxy;
using LogicaNegociosCaja.Proxy.wcfCajas;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 031's ClsCajas, as the pharmacy's programs use it ("FARMACIA": the endpoint of the settings), against the cash-vault
    /// service's replacement (stubs/WcfBoxVault) on the vault's database, on rows of offices of their own (T14, T16, T17).
    /// </summary>
    [Collection("BaseDatos")]
    public class CajasTests
    {
        /// <summary>
        /// Database holding BC_Cajas, the movement headers and the custodian tables.
        /// </summary>
        const string Boveda = "MovimientosBovedaCaja";
        /// <summary>
        /// A fixed day keeps the date filters reproducible; every inserted time is an offset from
        /// it.
        /// </summary>
        static readonly DateTime Dia = new DateTime(2024, 5, 2);

        /// <summary>
        /// The opening/closing pair and the filter pair both span Dia to Dia + 1, the window the
        /// queries read.
        /// </summary>
        static GeneralMovimiento Filtro(string oficina)
        {
            return new GeneralMovimiento { Oficina = oficina, Sucursal = "003", Usuario = "cajera14", FechaApertura = Dia, FechaCierre = Dia.AddDays(1),
                filFechaInicio = Dia, filFechaFin = Dia.AddDays(1) };
        }

        static void Caja(string oficina, string serie, string usuario, string estado, DateTime apertura)
        {
            BaseDatos.Ejecutar(Boveda, "INSERT INTO BC_Cajas (cja_secuencia, cja_sucursal, cja_oficina, cja_id_caja, cja_usuario, cja_fecha_hora_apertura, cja_estado_cierre) "
                + "VALUES (@p0, '003', @p4, '001', @p1, @p2, @p3)", serie, usuario, apertura, estado, oficina);
        }

        static void Movimiento(string serie, int numero, string estado, DateTime fecha, decimal cantidad)
        {
            BaseDatos.Ejecutar(Boveda, "INSERT INTO BC_MovimientosCaja_Cab (movc_serie_movimiento, movc_numero_movimiento, movc_sucursal, movc_oficina, movc_usuario, "
                + "movc_fecha_movimiento, movc_estado, movc_cantidad, movc_cantidad_efectivo) VALUES (@p0, @p1, '003', 'T14', 'cajera14', @p2, @p3, @p4, @p4)",
                serie, numero, fecha, estado, cantidad);
        }

        [Fact]
        public void MovimientosDeLaCaja_AperturaAvancesYReporte()
        {
            // Two boxes at T14: an open one this morning and a closed one from the previous day,
            // which lies outside the window.
            Caja("T14", "T14-001-AP1", "cajera14", "ABIERTA", Dia.AddHours(8));
            Caja("T14", "T14-001-AP0", "cajera14", "CERRADA", Dia.AddDays(-1).AddHours(8));
            // One movement per serie: the opening of each box, one pending advance and one
            // accepted advance; the AP0 opening is a day early.
            Movimiento("T14-001-AP1", 1, "ACTIVO", Dia.AddHours(8), 100m);
            Movimiento("T14-001-AE1", 1, "PENDIENTE", Dia.AddHours(11), 40.5m);
            Movimiento("T14-001-AE2", 1, "ACEPTADO", Dia.AddHours(12), 20m);
            Movimiento("T14-001-AP0", 1, "ACTIVO", Dia.AddDays(-1).AddHours(8), 80m);
            ClsCajas cajas = new ClsCajas("FARMACIA");
            GeneralMovimiento filtro = Filtro("T14");
            // The open-box query takes EstadoCaja, the pending-advance query takes EstadoAvance,
            // and the by-serie lookup takes SerieMovimiento.
            filtro.EstadoCaja = "ABIERTA";
            filtro.EstadoAvance = "PENDIENTE";
            filtro.SerieMovimiento = "T14-001-AE2";

            // Only AP1: AP0 is both CERRADA and opened before the window.
            Assert.Equal(new[] { "T14-001-AP1" }, cajas.CajasAbiertasFechas(filtro).Select(c => c.cja_secuencia));
            // Only the AP1 opening, 100, is returned; AP0's opening on the previous day falls
            // outside the window.
            BC_MovimientosCaja_Cab apertura = Assert.Single(cajas.ObtenerMovimientosApertura(filtro));
            Assert.Equal(100m, apertura.movc_cantidad);
            // AE1 is the only PENDIENTE movement; AE2 is ACEPTADO and is left out.
            BC_MovimientosCaja_Cab avance = Assert.Single(cajas.ObtenerAvancesPendientes(filtro));
            Assert.Equal("T14-001-AE1", avance.movc_serie_movimiento);
            Assert.Equal(40.5m, avance.movc_cantidad_efectivo);
            Assert.Equal("ACEPTADO", Assert.Single(cajas.ObtenerMovimientoPorSerie(filtro)).movc_estado);
            // The report lists every movement of the day in time order (8h, 11h, 12h), whatever
            // its state. It leaves out the previous day's opening.
            Assert.Equal(new[] { "T14-001-AP1", "T14-001-AE1", "T14-001-AE2" }, cajas.ObtenerMovimientosCajaReporte(filtro).Select(m => m.movc_serie_movimiento));
        }

        [Fact]
        public void GuardarCajas_CierraLaAbiertaYAgregaLaNueva()
        {
            // The open box that the saved list closes.
            Caja("T16", "T16-002-AP1", "cajero15", "ABIERTA", Dia.AddHours(7));
            ClsCajas cajas = new ClsCajas("FARMACIA");
            // The first item reuses the existing serie, so that row is changed; the second has a
            // new serie, so it is added.
            List<BC_Cajas> lista = new List<BC_Cajas>
            {
                new BC_Cajas { cja_secuencia = "T16-002-AP1", cja_sucursal = "003", cja_oficina = "T16", cja_usuario = "cajero15", cja_estado_cierre = "CERRADA",
                    cja_fecha_hora_apertura = Dia.AddHours(7), cja_fecha_hora_cierre = Dia.AddHours(15), cja_monto_descuadre = -1.25m },
                new BC_Cajas { cja_secuencia = "T16-002-AP2", cja_sucursal = "003", cja_oficina = "T16", cja_usuario = "cajero16", cja_estado_cierre = "ABIERTA",
                    cja_fecha_hora_apertura = Dia.AddHours(15) }
            };

            // Both boxes are saved in one call; Result is 'OK' on success.
            Response respuesta = cajas.GuardarListCaja(lista);

            Assert.Equal("OK", respuesta.Result);
            GeneralMovimiento filtro = Filtro("T16");
            filtro.EstadoCaja = "CERRADA";
            // The closed box is still found because its opening lies in the window; its closing
            // time and the -1.25 shortfall were written.
            BC_Cajas cerrada = Assert.Single(cajas.CajasAbiertasFechas(filtro));
            Assert.Equal(Dia.AddHours(15), cerrada.cja_fecha_hora_cierre);
            Assert.Equal(-1.25m, cerrada.cja_monto_descuadre);
            filtro.EstadoCaja = "ABIERTA";
            // The new box belongs to cajero16 while the filter says cajera14, so this query does
            // not filter by user.
            Assert.Equal("cajero16", Assert.Single(cajas.CajasAbiertasFechas(filtro)).cja_usuario);
        }

        [Fact]
        public void CierreDeCaja_LoQueCobraronLasFacturasDelTurnoEnLaFormaDePago()
        {
            const string Db = "EasyGestionEmpresarial";
            // Payment-method codes are read by abbreviation instead of being written into the
            // test.
            string efectivo = BaseDatos.Consultar(Db, "SELECT forma_pago FROM tbl_formapago WHERE abreviatura = 'EFE'").Rows[0][0].ToString();
            string cheque = BaseDatos.Consultar(Db, "SELECT forma_pago FROM tbl_formapago WHERE abreviatura = 'CHQ'").Rows[0][0].ToString();
            // Three invoices at T17: F1 by cajera17 at 9h, F2 by another cashier at 10h, and F3 by
            // cajera17 two days later, outside the shift.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (Serie_Factura, tipo_documento, Sucursal, Oficina, fecha_factura, UserId) VALUES "
                + "('T17F1', 'F', '003', 'T17', @p0, 'cajera17'), ('T17F2', 'F', '003', 'T17', @p1, 'cajero18'), ('T17F3', 'F', '003', 'T17', @p2, 'cajera17')",
                Dia.AddHours(9), Dia.AddHours(10), Dia.AddDays(2));
            // F1 was paid 10.25 in cash and 5 by cheque, F2 7 in cash, and F3 100 in cash.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_desglosecanc (Serie_Factura, tipo_documento, forma_pago, Valor) VALUES ('T17F1', 'F', @p0, 10.25), "
                + "('T17F1', 'F', @p1, 5), ('T17F2', 'F', @p0, 7), ('T17F3', 'F', @p0, 100)", efectivo, cheque);
            ClsCajas cajas = new ClsCajas("FARMACIA");
            GeneralMovimiento turno = Filtro("T17");
            turno.Usuario = "cajera17";

            // Only cajera17's cash within the shift counts: 10.25 from F1. The cheque and F3 are
            // left out.
            Assert.Equal(10.25m, cajas.ObtenerVentasCierreCaja(turno, "EFE"));
            // The general total ignores the user: 10.25 + 7 = 17.25 in cash. F3 is still excluded
            // by the window.
            Assert.Equal(17.25m, cajas.ObtenerVentasCierreCajaGeneral(turno, "EFE"));
        }

        [Fact]
        public void OficinasUsuariosYCustodios()
        {
            // Only cajera14 has Oficina_Banco T14; the other user belongs to T15.
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Usuarios (NombreCorto, Nombre, Apellido, Oficina_Banco) VALUES ('cajera14', 'ANA', 'PAZ', 'T14'), ('otro14', 'LUIS', 'MORA', 'T15')");
            // Three custodians, one of them inactive. Each has a period, and every period is
            // linked to office T14.
            BaseDatos.Ejecutar(Boveda, "INSERT INTO BC_PAR_Custodios (cus_usuario_custodio, cus_nombres, cus_sucursal, cus_estado) VALUES ('custodio14', 'PEDRO ROSA', '003', 'ACTIVO'), "
                + "('custodio15', 'JUAN LOPEZ', '003', 'ACTIVO'), ('custodio16', 'RAUL PAEZ', '003', 'INACTIVO')");
            BaseDatos.Ejecutar(Boveda, "INSERT INTO BC_PAR_CustodiosPeriodo (cusp_id, cus_usuario_custodio, cusp_estado) VALUES (1401, 'custodio14', 'ACTIVO'), "
                + "(1402, 'custodio15', 'CERRADO'), (1403, 'custodio16', 'ACTIVO')");
            BaseDatos.Ejecutar(Boveda, "INSERT INTO BC_PAR_CustodiosOficina (cusp_id, co_oficina, co_estado) VALUES (1401, 'T14', 'ACTIVO'), (1402, 'T14', 'ACTIVO'), (1403, 'T14', 'ACTIVO')");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre) VALUES ('002', '003', 'T14', 'FARMACIA T14')");
            ClsCajas cajas = new ClsCajas("FARMACIA");

            // ObtenerOficinas takes no filter, so the test picks T14 out of the list by Oficina1.
            Assert.Equal("FARMACIA T14", cajas.ObtenerOficinas().Single(o => o.Oficina1 == "T14").Nombre);
            Usuario usuario = Assert.Single(cajas.ObtenerUsuarioOficina("T14"));
            Assert.Equal("cajera14", usuario.NombreCorto);
            Assert.Equal("PAZ", usuario.Apellido);
            // Only custodio14 qualifies: custodio15's period is CERRADO and custodio16 is
            // INACTIVO, although all three periods link to T14.
            BC_PAR_Custodios custodio = Assert.Single(cajas.obtenerCustodioOficina(new GeneralParametrizacion { Sucursal = "003", Oficina = "T14" }));
            Assert.Equal("PEDRO ROSA", custodio.cus_nombres);
        }
    }
}

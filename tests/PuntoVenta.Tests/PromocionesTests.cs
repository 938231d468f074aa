using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FormasPago;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 016's promotion libraries as the payment screens drive them: PromocionesMethodos (who takes part in a promotion, which of
    /// the sale's lines receive it) and clsDistribuirDescuentosPromociones (a promotion's discount over the invoice grid, by its
    /// global policy), on a promotions DataSet built here as the screens hand theirs in, and on the sale DialogosFormasPagoTests
    /// builds. Both classes are internal to 016, so they are made and called by reflection.
    /// </summary>
    [Collection("BaseDatos")]
    public class PromocionesTests
    {
        const string Persona = DialogosFormasPagoTests.Persona, Cliente = DialogosFormasPagoTests.Cliente;

        public PromocionesTests()
        {
            DialogosFormasPagoTests.DatosDeLaVenta();
        }

        [Fact]
        public void VerificarClientePromociones_SocioDelClubOClienteDeLaPromocion_YQuienNoLoEs()
        {
            // Promotion 4 is for club 3, whose member is Persona by its ID; 7 for Persona alone. Neither is open to all customers.
            DataSet promociones = Promociones(
                Tabla("PV_PROMOCION_CLIENTE", "IDPROMOCIONES,Numero_idCliente", 7, Persona),
                Tabla("PV_PAR_PromocionesClubes", "idpromociones,pcl_codigo_club", 4, 3),
                Tabla("PV_ClubesClientes", "pcl_codigo_club,pcc_tipo_cliente,pcc_codigo_cliente,pcc_ruc_cliente", 3, "C", Persona, ""));
            DataTable cumplidas;

            Assert.True(Verificar(promociones, 4, "C", Persona, out cumplidas));
            Assert.Equal(4, Assert.Single(cumplidas.Select())["IDPROMOCIONES"]);
            Assert.False(Verificar(promociones, 4, "C", Cliente, out cumplidas));

            Assert.True(Verificar(promociones, 7, "N", Persona, out cumplidas));
            Assert.Equal(7, Assert.Single(cumplidas.Select())["IDPROMOCIONES"]);
            Assert.False(Verificar(promociones, 7, "N", Cliente, out cumplidas));
        }

        [Fact]
        public void VerificarClientePromociones_PromocionDeVariosClientes_YDeClubConOtraDeCliente()
        {
            // Promotion 7 lists Persona and Cliente: each of them takes part.
            DataSet promociones = Promociones(Tabla("PV_PROMOCION_CLIENTE", "IDPROMOCIONES,Numero_idCliente", 7, Persona, 7, Cliente));
            DataTable cumplidas;
            Assert.True(Verificar(promociones, 7, "N", Persona, out cumplidas));
            Assert.Equal(7, Assert.Single(cumplidas.Select())["IDPROMOCIONES"]);
            Assert.True(Verificar(promociones, 7, "N", Cliente, out cumplidas));
            Assert.Equal(7, Assert.Single(cumplidas.Select())["IDPROMOCIONES"]);

            // Club promotion 4 and Persona's promotion 7 met in the same sale: Persona keeps both, with their prizes.
            promociones = Promociones(
                Tabla("PV_PROMOCION_CLIENTE", "IDPROMOCIONES,Numero_idCliente", 7, Persona),
                Tabla("PV_PAR_PromocionesClubes", "idpromociones,pcl_codigo_club", 4, 3),
                Tabla("PV_ClubesClientes", "pcl_codigo_club,pcc_tipo_cliente,pcc_codigo_cliente,pcc_ruc_cliente", 3, "C", Persona, ""));
            object metodos = Activator.CreateInstance(Tipo("FormasPago.Clases.PromocionesMethodos"), "LOCAL", null, promociones);
            DataSet premios = new DataSet();
            premios.Tables.Add("PROMOCION_4");
            premios.Tables.Add("PROMOCION_7");
            Poner(metodos, "DsPremios", premios);
            Poner(metodos, "DtPromocionesCumplidas", Tabla("PROMOCIONES", "IDPROMOCIONES,TODOS_CLIENTES,pro_valida_campo_bdd,pro_valida_codigo_barra",
                4, "N", "N", "C", 7, "N", "N", "N"));
            Poner(metodos, "esTarjetaDescuento", true);
            Assert.True((bool)Llamar(metodos, "verificarClientePromociones", Persona));
            cumplidas = (DataTable)Leer(metodos, "DtPromocionesCumplidas");
            Assert.Equal(new[] { 4, 7 }, cumplidas.Select().Select(f => (int)f["IDPROMOCIONES"]).OrderBy(id => id));
            DataSet premiosCliente = (DataSet)Leer(metodos, "DsPremios");
            Assert.True(premiosCliente.Tables.Contains("PROMOCION_4") && premiosCliente.Tables.Contains("PROMOCION_7"));
        }

        [Fact]
        public void ObtenerArticulosAplicarDescuento_LosArticulosDeLaPromocionQueSeVenden()
        {
            // Promotion 5, by article (P), lists DL02 and an article not sold; DL01 is another promotion's. The sale has both.
            DataSet promociones = Promociones(Tabla("PV_PROMOCIONES_ARTICULOS", "Idpromociones,Codigo", 5, "DL02", 5, "DL99", 6, "DL01"));
            DataTable promocion = Tabla("PV_PROMOCIONES", "idpromociones,Todos_Productos,TIPOREGISTROPRODUCTO", 5, "N", "P");
            DataGridView detalle;
            using (DialogosFormasPagoTests.Pago(out detalle))
            {
                object metodos = Activator.CreateInstance(Tipo("FormasPago.Clases.PromocionesMethodos"), "LOCAL", null, promociones);
                DataTable articulos = (DataTable)Llamar(metodos, "obtenerArticulosAplicarDescuento", promocion.Rows[0], detalle);

                DataRow articulo = Assert.Single(articulos.Select());
                Assert.Equal("DL02", articulo["codigo"]);
                Assert.Equal("DL", articulo["clase"]);
            }
        }

        [Fact]
        public void DistDescuentosPromociones_PoliticaU_DescuentaLasLineasParticipantes()
        {
            // Promotion 8, on the promotional PVP, with policy U in the database: 10% off DL02; DL01 does not take part.
            BaseDatos.FilaEn("EasyGestionEmpresarial", "PV_PROMOCIONES", "IDPROMOCIONES", 8, "Politica_Global", "U");
            DataTable participantes = Tabla("PV_PROMOCIONES_ARTICULOS", "CODIGO,par_cantidad_descuento,par_porcentaje_asume,par_asume_total",
                "DL02", 10m, 0, "N");
            DataGridView detalle;
            using (DialogosFormasPagoTests.Pago(out detalle))
            {
                object distribucion = Activator.CreateInstance(Tipo("FormasPago.clsDistribuirDescuentosPromociones"));
                Poner(distribucion, "LogicaNegocios", "LOCAL");
                Poner(distribucion, "dsTablasPromociones", Promociones());
                Llamar(distribucion, "distDescuentosPromociones", detalle, 10m, true, "8", "P", participantes, 0m, new DataTable(), 12m, false);

                Assert.True((bool)Leer(distribucion, "es_PromocionalPVP"));
                DataRow descuento = Assert.Single(((DataTable)Leer(distribucion, "dtArticulosDescuentos")).Select());
                Assert.Equal("DL02", descuento["CodigoArticulo"]);
                Assert.Equal(2m, Convert.ToDecimal(descuento["Cantidad"]));
                // DL02: 20.00 less 2.00; DL01 keeps its 15.00.
                Assert.Equal(18m, Convert.ToDecimal(detalle.Rows[0].Cells["vDescuento"].Value));
                Assert.Equal(2m, Convert.ToDecimal(detalle.Rows[0].Cells["vdescProm"].Value));
                Assert.Equal("S", detalle.Rows[0].Cells["tieneProm"].Value);
                Assert.Equal(15m, Convert.ToDecimal(detalle.Rows[1].Cells["vDescuento"].Value));
                Assert.Equal("N", detalle.Rows[1].Cells["tieneProm"].Value);
            }
        }

        [Fact]
        public void DistDescuentosPromociones_PoliticaU_LineasSinSaldo_ElTotalPromocionalEsLaSumaDeLasLineas()
        {
            // Promotion 8 on the promotional PVP: 10% off DL02 (22.40 with its VAT) and DL01 (15.00).
            BaseDatos.FilaEn("EasyGestionEmpresarial", "PV_PROMOCIONES", "IDPROMOCIONES", 8, "Politica_Global", "U");
            DataTable participantes = Tabla("PV_PROMOCIONES_ARTICULOS", "CODIGO,par_cantidad_descuento,par_porcentaje_asume,par_asume_total",
                "DL02", 10m, 0, "N", "DL01", 10m, 0, "N");
            DataGridView detalle;
            using (DialogosFormasPagoTests.Pago(out detalle))
            {
                // Lines with no balance yet: the discount is taken from their value at PVP.
                foreach (DataGridViewRow linea in detalle.Rows)
                    linea.Cells["vDescuento"].Value = null;
                // The distribution that policy U runs, on the promotional PVP.
                object distribucion = Activator.CreateInstance(Tipo("FormasPago.Clases.clsDistrDescuentos"));
                Poner(distribucion, "LogicaNegocios", "LOCAL");
                Poner(distribucion, "dsTablasPromociones", Promociones());
                distribucion.GetType().GetMethod("distDescuentosPromociones", new[] { typeof(DataGridView).MakeByRefType(), typeof(decimal), typeof(bool), typeof(string),
                    typeof(string), typeof(DataTable), typeof(decimal), typeof(DataTable), typeof(decimal), typeof(bool) })
                    .Invoke(distribucion, new object[] { detalle, 10m, true, "8", "P", participantes, 0m, new DataTable(), 12m, true });

                // 2.24 and 1.50, each recorded with its discount.
                Assert.Equal(3.74m, (decimal)Leer(distribucion, "tDescProm"));
                DataTable promocional = (DataTable)Leer(distribucion, "dtPV_PromocionesDescuentoPromocional");
                Assert.Equal(new[] { 1.5m, 2.24m }, promocional.Select().Select(f => Convert.ToDecimal(f["valor_Descuento"])).OrderBy(v => v));
            }
        }

        /// <summary>The screens' call: the promotion met and its prizes, with the discount card (club promotions count only with it).</summary>
        static bool Verificar(DataSet promociones, int promocion, string validaCodigoBarra, string cedula, out DataTable cumplidas)
        {
            object metodos = Activator.CreateInstance(Tipo("FormasPago.Clases.PromocionesMethodos"), "LOCAL", null, promociones);
            DataSet premios = new DataSet();
            premios.Tables.Add("PROMOCION_" + promocion);
            Poner(metodos, "DsPremios", premios);
            Poner(metodos, "DtPromocionesCumplidas", Tabla("PROMOCIONES", "IDPROMOCIONES,TODOS_CLIENTES,pro_valida_campo_bdd,pro_valida_codigo_barra",
                promocion, "N", "N", validaCodigoBarra));
            Poner(metodos, "esTarjetaDescuento", true);
            bool participa = (bool)Llamar(metodos, "verificarClientePromociones", cedula);
            cumplidas = (DataTable)Leer(metodos, "DtPromocionesCumplidas");
            return participa;
        }

        /// <summary>The promotions DataSet: PV_PROMOCIONES first (8 on the promotional PVP), then the given tables.</summary>
        static DataSet Promociones(params DataTable[] tablas)
        {
            DataSet promociones = new DataSet();
            promociones.Tables.Add(Tabla("PV_PROMOCIONES", "IDPROMOCIONES,pro_es_promocional", 4, "N", 7, "N", 8, "S"));
            promociones.Tables.AddRange(tablas);
            return promociones;
        }

        /// <summary>A table of the given columns (typed as the first row's values) and rows, their values one after another.</summary>
        static DataTable Tabla(string nombre, string columnas, params object[] valores)
        {
            DataTable tabla = new DataTable(nombre);
            string[] nombres = columnas.Split(',');
            for (int c = 0; c < nombres.Length; c++)
                tabla.Columns.Add(nombres[c], valores[c].GetType());
            for (int i = 0; i < valores.Length; i += nombres.Length)
                tabla.Rows.Add(valores.Skip(i).Take(nombres.Length).ToArray());
            return tabla;
        }

        static Type Tipo(string nombre)
        {
            return typeof(frmFormasPago).Assembly.GetType(nombre, true);
        }

        static object Llamar(object objeto, string metodo, params object[] argumentos)
        {
            return objeto.GetType().GetMethod(metodo).Invoke(objeto, argumentos);
        }

        static void Poner(object objeto, string miembro, object valor)
        {
            if (objeto.GetType().GetProperty(miembro) != null)
                objeto.GetType().GetProperty(miembro).SetValue(objeto, valor);
            else
                objeto.GetType().GetField(miembro).SetValue(objeto, valor);
        }

        static object Leer(object objeto, string miembro)
        {
            return objeto.GetType().GetProperty(miembro) != null ? objeto.GetType().GetProperty(miembro).GetValue(objeto) : objeto.GetType().GetField(miembro).GetValue(objeto);
        }
    }
}

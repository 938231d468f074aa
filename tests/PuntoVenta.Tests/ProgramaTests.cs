using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FormasPago;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// The start itself (PuntoVenta/src/Program.cs), as its Main shows a screen (Program.Mostrar, through Ventana.DesdeElInicio):
    /// what it gives the screens besides the screen's own work, and what it writes of what a screen hands back.
    /// </summary>
    [Collection("BaseDatos")]
    public class ProgramaTests
    {
        const string Bdd = "EasyGestionEmpresarial";

        /// <summary>What the start writes while accion runs.</summary>
        internal static string Escrito(Action accion)
        {
            TextWriter salida = Console.Out;
            StringWriter escrito = new StringWriter();
            Console.SetOut(escrito);
            try
            {
                accion();
            }
            finally
            {
                Console.SetOut(salida);
            }
            return escrito.ToString();
        }

        /// <summary>A key as the keyboard gives it: its character (WM_CHAR), or the key pressed (WM_KEYDOWN), posted to the
        /// control's window, for the message loop to handle.</summary>
        internal static void Pulsar(Control control, char tecla)
        {
            Publicar(control, 0x0102, tecla);
        }

        internal static void Pulsar(Control control, Keys tecla)
        {
            Publicar(control, 0x0100, (int)tecla);
        }

        static void Publicar(Control control, int mensaje, int tecla)
        {
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, mensaje), (IntPtr)tecla, IntPtr.Zero });
        }

        [Fact]
        public void UnErrorEnUnManejador_ElDialogoDeExcepcionYLaPantallaSigue()
        {
            Ventana<frmClientesFacturacion>.DesdeElInicio(null, v =>
            {
                // A handler of the screen that fails on the key the cashier presses.
                Control cedula = v.Control<Control>("txtcedula");
                cedula.KeyPress += (s, e) => { throw new InvalidOperationException("Falla de prueba"); };
                Pulsar(cedula, '1');
                v.Esperar();

                Assert.Contains("ThreadExceptionDialog", v.Dialogos);
                Assert.True(v.Form.Visible);
            }, "ClientesFacturacion");
        }

        [Fact]
        public void FormasPagoConTarjeta_EscribeElCupoEnEfectivoCargado()
        {
            // A customer with the discount card (50.00 of cash quota, 20.00 used), an article of 10.00 and the bank of his cheque.
            const string cliente = "1790055555001";
            BaseDatos.FilaEn(Bdd, "tbl_clientes", "numero_idcliente", cliente, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial, id_cliente",
                "002", "R", "CLIENTE CON TARJETA PG", 1, "", "N", 9951);
            BaseDatos.FilaEn(Bdd, "tbl_clientes_cupos_totales", "id_cliente", 9951, "cct_monto_autorizado_efectivo, cct_monto_utilizado_efectivo", 50m, 20m);
            BaseDatos.FilaEn(Bdd, "tbl_unidadmedida", "idunidadmedida", "PGU", "unidadmedida, abreviatura", "UNIDAD", "UN");
            BaseDatos.FilaEn(Bdd, "tbl_clases", "clase", "PG", "descripcion", "PROGRAMA");
            BaseDatos.FilaEn(Bdd, "tbl_articulos", "codigo", "PG01", "descripcion, clase, linea, UNIDAD_POS, valor_POS, iva, es_psicotropico, compania",
                "JARABE PG 120ML", "PG", 91, "PGU", 1, "N", "N", "002");
            BaseDatos.FilaEn(Bdd, "TBL_PRECIOS_SUCURSALES", "COD_ARTICULO", "PG01", "COMPANIA, SUCURSAL, PRECIO_ACT, PRECIO_FACTOR, DSC_APLICADO, ENVIO_POS",
                "002", "003", 10m, 1, 0, "S");
            BaseDatos.FilaEn(Bdd, "BCO_BANCO", "banco", "PG9", "descripcion", "BANCO PG");
            BaseDatos.FilaEn("EasyContabilidad", "bco_banco", "banco", "PG9", "descripcion", "BANCO PG");
            BaseDatos.FilaEn(Bdd, "VTC_Frecuencia_Pago", "Banco_Emisor", "PG9", "Financiadora, Codigo_MediaNet, codigo_Financiadora, Inicio, Limite, Peridocidad, Estado",
                "PGV", "00", "PGV", 0, 0, 0, "A");

            frmFormasPago pago = null;
            string escrito = Ventana<frmFormasPago>.DesdeElInicio(null, p =>
            {
                pago = p.Form;
                // 4.00 by cheque, the rest in cash, charged to the quota.
                p.Tecla(Keys.F4);
                p.Control<ComboBox>("cboBancoChq").SelectedValue = "PG9";
                p.Escribir("txtValorChq", "4");
                p.Escribir("txtNoChq", "000955");
                p.Escribir("txtcuentaChq", "2200955955");
                p.Escribir("txtTelefonoChq", "022555955");
                p.Escribir("txtAutorizacionChq", "PG-1");
                p.Control<ComboBox>("cboTipoDoc").SelectedIndex = 1;
                p.Control<ComboBox>("cboGenerocheque").SelectedIndex = 0;
                p.Tecla(Keys.F9);
                p.Tecla(Keys.F5);
            }, "FormasPago", "tarjeta", cliente, "PG01", "1");

            Assert.True(pago.bancerrar);
            Assert.Equal(6m, Convert.ToDecimal(pago.dtFacturasCupoEfectivo.Rows[0]["fce_valor_cupo"]));
            Assert.Matches("dtFacturasCupoEfectivo\t.*" + cliente, escrito);
        }
    }
}

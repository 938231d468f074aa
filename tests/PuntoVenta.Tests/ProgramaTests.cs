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

        /// <summary>A key as the keyboard gives it: its character posted to the control's window, for the message loop to handle.</summary>
        static void Pulsar(Control control, char tecla)
        {
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x0102), (IntPtr)tecla, IntPtr.Zero });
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
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using InvInicialPDA;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// Drives the modal windows that a screen opens, from a timer on the UI thread (it ticks inside
    /// their modal loops): each message box is answered, "ACEPTAR" unless Respuestas holds
    /// "CANCELAR", and its text kept in Mensajes; each step of Cuando runs once a window of its type
    /// is on top.
    /// </summary>
    sealed class Dialogos : IDisposable
    {
        public readonly List<string> Mensajes = new List<string>();
        public readonly Queue<string> Respuestas = new Queue<string>();
        readonly Queue<KeyValuePair<string, Action<Form>>> pasos = new Queue<KeyValuePair<string, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 50 };

        public Dialogos()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        public void Cuando<T>(Action<T> paso) where T : Form
        {
            Cuando(typeof(T).Name, f => paso((T)f));
        }

        /// <summary>A step for a window known by its class name only (e.g. Mono's file dialog, "DialogForm").</summary>
        public void Cuando(string clase, Action<Form> paso)
        {
            pasos.Enqueue(new KeyValuePair<string, Action<Form>>(clase, paso));
        }

        static object Campo(object objeto, string nombre)
        {
            return objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
        }

        void Tick(object sender, EventArgs e)
        {
            List<Form> abiertas = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            Form caja = abiertas.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (caja != null)
            {
                Mensajes.Add((string)Campo(caja, "msgbox_text"));
                bool cancelar = Respuestas.Count > 0 && Respuestas.Dequeue() == "CANCELAR";
                ((Button[])Campo(caja, "buttons"))[cancelar ? 1 : 0].PerformClick();
                return;
            }
            if (pasos.Count == 0)
                return;
            // Only the window on top: the one under it waits until its turn comes back. The step runs
            // after this tick, as the timer does not tick again while its handler runs.
            Form ventana = abiertas.LastOrDefault();
            if (ventana != null && ventana.GetType().Name == pasos.Peek().Key)
            {
                Action<Form> paso = pasos.Dequeue().Value;
                ventana.BeginInvoke((MethodInvoker)(() => paso(ventana)));
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>The control of that name on the form (or control), at any depth.</summary>
        public static T Buscar<T>(Control raiz, string nombre) where T : Control
        {
            return (T)raiz.Controls.Find(nombre, true)[0];
        }
    }

    /// <summary>018: the handheld count of a request, by zone and box, from the start's zone screen.</summary>
    [Collection("BaseDatos")]
    public class InvInicialPDATests
    {
        const string Bdd = "InventarioPDA";

        [Fact]
        public void Conteo_CreaLaCajaCuentaSusArticulosLaCierraYCierraLaSesion()
        {
            BaseDatos.Ejecutar(Bdd, "INSERT INTO usuarios_solicitud (solicitud, usuario, login) VALUES (9101, 'usuario_demo', 'S')");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO zonas (solicitud, cod_zona, descripcion) VALUES (9101, 3, 'PASILLO 3')");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO solicitud_categoria (solicitud, cod_zona, division, categoria, subcategoria) VALUES (9101, 3, 'FARMA', 'ANALGESICOS', 'A1')");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO solicitud_categoria (solicitud, cod_zona, division, categoria, subcategoria) VALUES (9101, 3, 'NO COMERCIAL', 'BOLSAS', 'B1')");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Program.CrearPantalla("InvInicialPDA", new[] { "9101" }))
            {
                pantalla.Show();
                Application.DoEvents();
                // One zone, with the commercial category only, not yet marked.
                ctr_zonasel zona = Dialogos.Buscar<Panel>(pantalla, "pZonas").Controls.OfType<ctr_zonasel>().Single();
                Assert.Equal(1, zona.info.Rows.Count);
                Assert.Equal("O", Dialogos.Buscar<Button>(zona, "btnSel").Text);

                // The zone's boxes (box 0 is made on the first count): a new box, which opens for counting.
                dialogos.Cuando<frm_cajaszonas>(cajas => Dialogos.Buscar<Button>(cajas, "btnNuevaCaja").PerformClick());
                dialogos.Cuando<frm_ingresoProdCaja>(ingreso =>
                {
                    Dialogos.Buscar<TextBox>(ingreso, "txtCodigo").Text = "A100";
                    Dialogos.Buscar<TextBox>(ingreso, "txtCantidad").Text = "diez";
                    Dialogos.Buscar<Button>(ingreso, "btnGrabar").PerformClick();
                    Dialogos.Buscar<TextBox>(ingreso, "txtCantidad").Text = "10";
                    Dialogos.Buscar<Button>(ingreso, "btnGrabar").PerformClick();
                    Dialogos.Buscar<Button>(ingreso, "btnCerrarCaja").PerformClick();
                });
                dialogos.Cuando<frm_cajaszonas>(cajas => Dialogos.Buscar<Button>(cajas, "btnAceptar").PerformClick());
                Dialogos.Buscar<Button>(zona, "btnSel").PerformClick();

                Assert.Equal(new[] { "DESEA CREAR UNA NUEVA CAJA A ESTA ZONA.", "Se creó correctamente la caja Nro: 1", "Ingrese el código y una cantidad válida" }, dialogos.Mensajes);
                DataTable cajasZona = BaseDatos.Consultar(Bdd, "SELECT caja, estado, usuario FROM cajas_zonas WHERE solicitud = 9101 AND cod_zona = 3 ORDER BY caja");
                Assert.Equal(2, cajasZona.Rows.Count);
                Assert.Equal("Abierta", cajasZona.Rows[0]["estado"]);
                Assert.Equal("Cerrada", cajasZona.Rows[1]["estado"]);
                DataTable contado = BaseDatos.Consultar(Bdd, "SELECT codigo, cantidad, contado, conteo, usuario FROM solicitud_articulo_usuario WHERE solicitud = 9101 AND caja = 1");
                Assert.Equal(1, contado.Rows.Count);
                Assert.Equal("A100", contado.Rows[0]["codigo"]);
                Assert.Equal(10, Convert.ToInt32(contado.Rows[0]["cantidad"]));
                Assert.Equal("S", contado.Rows[0]["contado"]);
                Assert.Equal("usuario_demo", contado.Rows[0]["usuario"]);

                // Logging out marks the user's session on the request.
                Dialogos.Buscar<Button>(pantalla, "btnAceptar").PerformClick();
                Assert.Equal("N", BaseDatos.Consultar(Bdd, "SELECT login FROM usuarios_solicitud WHERE solicitud = 9101").Rows[0][0]);
            }
        }
    }
}

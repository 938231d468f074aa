using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

// The screens' tests share the program's open forms, and each answers the dialogs it sees: no two test classes run at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PuntoVenta.Tests
{
    /// <summary>
    /// A screen or dialog as the start builds it (Program.CrearPantalla), shown, with its message boxes answered (Yes, or
    /// OK) and kept in Mensajes; the other dialogs it opens are noted by name (in Dialogos and Mensajes) and handed to
    /// Dialogo (closed when there is none); keys go to it as the cashier presses them (KeyPreview), and its controls are
    /// read by name.
    /// </summary>
    class Ventana<T> : IDisposable where T : Form
    {
        public T Form;
        public readonly List<string> Mensajes = new List<string>();
        public readonly List<string> Dialogos = new List<string>();
        public Action<Form> Dialogo;
        readonly System.Windows.Forms.Timer respondedor = new System.Windows.Forms.Timer { Interval = 50 };
        readonly List<Form> anteriores;
        // Mono's mark of a form whose Load has run: a screen is visible while its Load opens dialogs of its own.
        static readonly PropertyInfo cargada = typeof(Form).GetProperty("IsLoaded", BindingFlags.NonPublic | BindingFlags.Instance);

        public Ventana(string pantalla, params string[] argumentos) : this(null, pantalla, argumentos) { }

        /// <summary>With the dialogs' handler already there for those the screen opens while it loads.</summary>
        public Ventana(Action<Form> dialogo, string pantalla, params string[] argumentos)
        {
            Dialogo = dialogo;
            // Forms that other tests left open are not this screen's.
            anteriores = Abiertos();
            Form = (T)Program.CrearPantalla(pantalla, argumentos);
            respondedor.Tick += Responder;
            respondedor.Start();
            Form.Show();
            Esperar();
        }

        /// <summary>The screen that the start is about to show, once it shows (DesdeElInicio).</summary>
        Ventana(Action<Form> dialogo, List<Form> anteriores)
        {
            Dialogo = dialogo;
            this.anteriores = anteriores;
            respondedor.Tick += Responder;
            respondedor.Start();
        }

        /// <summary>
        /// The screen as the start's Main shows it (Program.Mostrar: modally where its callers open it so, in the pharmacy's
        /// culture, with the host's exception dialog), its dialogs answered from the start, driven by pasos once it has
        /// shown and no dialog is open, and closed after them if it is still open; returns what the start wrote.
        /// </summary>
        public static string DesdeElInicio(Action<Form> dialogo, Action<Ventana<T>> pasos, string pantalla, params string[] argumentos)
        {
            Ventana<T> ventana = new Ventana<T>(dialogo, Abiertos());
            Exception error = null;
            System.Windows.Forms.Timer arranque = new System.Windows.Forms.Timer { Interval = 100 };
            arranque.Tick += (s, e) =>
            {
                List<Form> nuevos = Abiertos().FindAll(f => f.Visible && !ventana.anteriores.Contains(f));
                if (nuevos.Count != 1 || !(nuevos[0] is T) || !(bool)cargada.GetValue(nuevos[0]))
                    return;
                arranque.Stop();
                ventana.Form = (T)nuevos[0];
                try
                {
                    pasos(ventana);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                ventana.respondedor.Stop();
                if (ventana.Form.Visible)
                    ventana.Form.Close();
            };
            arranque.Start();
            string escrito;
            try
            {
                escrito = ProgramaTests.Escrito(() => Program.Mostrar(pantalla, argumentos));
            }
            finally
            {
                arranque.Stop();
                ventana.respondedor.Stop();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return escrito;
        }

        static List<Form> Abiertos()
        {
            List<Form> abiertos = new List<Form>();
            foreach (Form abierto in Application.OpenForms)
                abiertos.Add(abierto);
            return abiertos;
        }

        void Responder(object sender, EventArgs e)
        {
            foreach (Form abierto in Abiertos())
            {
                if (!abierto.Visible || abierto == Form || Form == null && abierto is T || abierto.Tag != null || anteriores.Contains(abierto))
                    continue;
                FieldInfo texto = abierto.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (texto == null)
                {
                    Dialogos.Add(abierto.GetType().Name);
                    Mensajes.Add(abierto.GetType().Name);
                    abierto.Tag = "visto";
                    if (Dialogo != null)
                        Dialogo(abierto);
                    if (!abierto.IsDisposed && abierto.Visible)
                        abierto.Close();
                    continue;
                }
                Mensajes.Add((string)texto.GetValue(abierto));
                MessageBoxButtons botones = (MessageBoxButtons)abierto.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(abierto);
                abierto.DialogResult = botones == MessageBoxButtons.YesNo || botones == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            }
        }

        public TControl Control<TControl>(string nombre)
        {
            return (TControl)Form.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public string Texto(string nombre)
        {
            return Control<Control>(nombre).Text;
        }

        public void Escribir(string nombre, string texto)
        {
            Control<Control>(nombre).Text = texto;
            Esperar();
        }

        public void Enter(string nombre)
        {
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control<Control>(nombre), new object[] { new KeyPressEventArgs('\r') });
            Esperar();
        }

        public void Tecla(Keys tecla)
        {
            Tecla(Form, tecla);
            Esperar();
        }

        public static void Tecla(Control control, Keys tecla)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(tecla) });
        }

        public void Esperar()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            respondedor.Stop();
            if (!Form.IsDisposed)
                Form.Close();
            Esperar();
            Form.Dispose();
        }
    }
}

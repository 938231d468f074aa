using System;
using System.Collections.Generic;
using System.Reflection;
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
        public readonly T Form;
        public readonly List<string> Mensajes = new List<string>();
        public readonly List<string> Dialogos = new List<string>();
        public Action<Form> Dialogo;
        readonly System.Windows.Forms.Timer respondedor = new System.Windows.Forms.Timer { Interval = 50 };
        readonly List<Form> anteriores = new List<Form>();

        public Ventana(string pantalla, params string[] argumentos) : this(null, pantalla, argumentos) { }

        /// <summary>With the dialogs' handler already there for those the screen opens while it loads.</summary>
        public Ventana(Action<Form> dialogo, string pantalla, params string[] argumentos)
        {
            Dialogo = dialogo;
            // Forms that other tests left open are not this screen's.
            foreach (Form abierto in Application.OpenForms)
                anteriores.Add(abierto);
            Form = (T)Program.CrearPantalla(pantalla, argumentos);
            respondedor.Tick += Responder;
            respondedor.Start();
            Form.Show();
            Esperar();
        }

        void Responder(object sender, EventArgs e)
        {
            List<Form> abiertos = new List<Form>();
            foreach (Form abierto in Application.OpenForms)
                abiertos.Add(abierto);
            foreach (Form abierto in abiertos)
            {
                if (!abierto.Visible || abierto == Form || abierto.Tag != null || anteriores.Contains(abierto))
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

        public static void Tecla(Form form, Keys tecla)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(tecla) });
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

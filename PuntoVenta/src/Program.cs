using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace PuntoVenta
{
    /// <summary>
    /// The start of the program: opens the screen named by the first argument, with the real classes,
    /// as the host screen of the point of sale would. The screens register themselves in the partial
    /// class Pantallas (one file per part); with no argument the list is printed.
    /// </summary>
    public static partial class Program
    {
        /// <summary>Screens by name: each builds its form from the arguments that follow the name.</summary>
        static readonly SortedDictionary<string, Func<string[], Form>> pantallas = new SortedDictionary<string, Func<string[], Form>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The screens that their callers open modally (ShowDialog).</summary>
        static readonly HashSet<string> dialogos = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A screen, and whether its callers open it modally (a dialog: the call returns when it closes).</summary>
        internal static object Registrar(string nombre, Func<string[], Form> crear, bool dialogo = false)
        {
            pantallas[nombre] = crear;
            if (dialogo)
                dialogos.Add(nombre);
            return nombre;
        }

        /// <summary>A setting of App.config (appSettings), or the default when it is not there.</summary>
        public static string Parametro(string clave, string porDefecto)
        {
            string valor = ConfigurationManager.AppSettings[clave];
            return string.IsNullOrEmpty(valor) ? porDefecto : valor;
        }

        /// <summary>Builds the named screen, or returns null when no screen has that name.</summary>
        public static Form CrearPantalla(string nombre, string[] argumentos)
        {
            Pantallas.Cargar();
            // Without WinForms' synchronization context on the screens' thread: under Mono, a web service call made from that
            // thread whose answer takes more than a moment posts its completion to the thread that is waiting for it, and
            // waits out its whole timeout. The screens do no asynchronous work that needs the context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
                SynchronizationContext.SetSynchronizationContext(null);
            Func<string[], Form> crear;
            return pantallas.TryGetValue(nombre, out crear) ? crear(argumentos ?? new string[0]) : null;
        }

        [STAThread]
        static int Main(string[] args)
        {
            Pantallas.Cargar();
            if (args.Length == 0 || !pantallas.ContainsKey(args[0]))
            {
                if (args.Length > 0)
                    Console.Error.WriteLine("No hay una pantalla llamada " + args[0]);
                Console.WriteLine("Uso: PuntoVenta <pantalla> [argumentos]");
                Console.WriteLine("Pantallas:");
                foreach (string nombre in pantallas.Keys)
                    Console.WriteLine("  " + nombre);
                return args.Length == 0 ? 0 : 1;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string[] resto = new string[args.Length - 1];
            Array.Copy(args, 1, resto, 0, resto.Length);
            Mostrar(args[0], resto);
            return 0;
        }

        /// <summary>
        /// Opens the named screen as its callers open it (a dialog modally, the others as the program's main form) and
        /// returns when it closes: in the pharmacy's culture (Cultura), and with what .NET's host gives a
        /// screen by default, the exception dialog for an error in one of its handlers, after which the cashier goes on.
        /// </summary>
        public static void Mostrar(string nombre, string[] argumentos)
        {
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture, culturaUI = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = Cultura();
            Application.ThreadException += MostrarError;
            try
            {
                Form pantalla = CrearPantalla(nombre, argumentos);
                if (dialogos.Contains(nombre))
                    using (pantalla)
                        pantalla.ShowDialog();
                else
                    Application.Run(pantalla);
            }
            finally
            {
                Application.ThreadException -= MostrarError;
                Thread.CurrentThread.CurrentCulture = cultura;
                Thread.CurrentThread.CurrentUICulture = culturaUI;
            }
        }

        /// <summary>
        /// The pharmacy's culture, as its machines ran it: the setting Cultura (es-EC: its dates and names) with the point for
        /// decimals and the comma for grouping, which the screens type and read amounts with.
        /// </summary>
        public static CultureInfo Cultura()
        {
            CultureInfo cultura = new CultureInfo(Parametro("Cultura", "es-EC"));
            NumberFormatInfo numeros = cultura.NumberFormat;
            numeros.NumberDecimalSeparator = numeros.CurrencyDecimalSeparator = numeros.PercentDecimalSeparator = ".";
            numeros.NumberGroupSeparator = numeros.CurrencyGroupSeparator = numeros.PercentGroupSeparator = ",";
            return cultura;
        }

        /// <summary>The host's exception dialog: Abort ends the program, anything else goes on.</summary>
        static void MostrarError(object sender, ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialogo = new ThreadExceptionDialog(e.Exception))
                if (dialogo.ShowDialog() == DialogResult.Abort)
                    Environment.Exit(1);
        }
    }

    /// <summary>
    /// The screens. Each part's file adds static fields initialised with Program.Registrar(...);
    /// Cargar runs those initialisers.
    /// </summary>
    static partial class Pantallas
    {
        // The explicit static constructor makes the first call to Cargar run every field initialiser.
        static Pantallas() { }

        internal static void Cargar() { }
    }
}

using System;
using InvInicialPDA;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 018's zone screen of the handheld count, as the handheld's login leaves it: the user and the
        /// inventory database from the settings, the request, its count number (1) and type ("INV FAR")
        /// from the arguments: PuntoVenta InvInicialPDA solicitud [conteo] [tipo].
        /// </summary>
        static readonly object InvInicialPDA = Program.Registrar("InvInicialPDA", args =>
        {
            if (args.Length == 0)
                throw new ArgumentException("Uso: PuntoVenta InvInicialPDA <solicitud> [conteo] [tipo]");
            parametros.usuariosis = Program.Parametro("InvInicialPDA.Usuario", "");
            parametros.IpServer = Program.Parametro("InvInicialPDA.IpServer", "127.0.0.1,1433");
            parametros.Bdd = Program.Parametro("InvInicialPDA.Bdd", "InventarioPDA");
            parametros.User = Program.Parametro("InvInicialPDA.User", "sa");
            parametros.Pass = Program.Parametro("InvInicialPDA.Pass", "");
            parametros.solicitud = int.Parse(args[0]);
            parametros.conteo = args.Length > 1 ? int.Parse(args[1]) : 1;
            parametros.tipo = args.Length > 2 ? args[2] : "INV FAR";
            return new frm_zona(parametros.solicitud, parametros.IpServer);
        });

        /// <summary>018's read-only observation dialog, with the text of its arguments: PuntoVenta Observacion texto.</summary>
        static readonly object Observacion = Program.Registrar("Observacion", args => new frmobservacion(string.Join(" ", args)));
    }
}

using System;
using System.Data;
using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's doctor and prescription dialog, as the payment screen opens it for the sale it is handed:
        /// PuntoVenta Medico [psicotropico] cliente articulo cantidad[+fraccion] ... (the sale as FormasPago builds it).
        /// With "psicotropico" it asks for a controlled-drug prescription and goes on to its balances (frmSaldosRecetas);
        /// else for a generic doctor. The database server, user and password of its own connection are the settings
        /// ServidorFarmacia, UsuarioBdd and ClaveBdd. On accept it writes the prescription and its lines.
        /// </summary>
        static readonly object Medico = Program.Registrar("Medico", argumentos =>
        {
            bool psicotropico = argumentos.Length > 0 && argumentos[0] == "psicotropico";
            string[] args = psicotropico ? Array.FindAll(argumentos, a => a != "psicotropico") : argumentos;
            if (args.Length < 3 || args.Length % 2 == 0)
                throw new ArgumentException("Uso: PuntoVenta Medico [psicotropico] <cliente> <articulo> <cantidad[+fraccion]> ...");
            Venta venta = new Venta(args, false);
            frmMedico medico = new frmMedico(venta.asignados, venta.detalle, venta.clientes, null, null, venta.ubicacion, null,
                Program.Parametro("UbicacionSistema", "FARMACIA"), Program.Parametro("Usuario", "usuario_demo"), venta.oficina, venta.sucursal,
                Program.Parametro("NombreOficina", ""), Program.Parametro("NombreSucursal", ""), Program.Parametro("Compania", "002"),
                Program.Parametro("IdBodega", "001"), Program.Parametro("CentroCosto", ""), Program.Parametro("Caja", "1"),
                Program.Parametro("Usuario", "usuario_demo"), Program.Parametro("UsuarioBdd", "sa"), Program.Parametro("ClaveBdd", ""),
                venta.sucursal, Program.Parametro("Moneda", "USD"), Program.Parametro("ServidorFarmacia", "127.0.0.1"));
            medico.TipoMedico = psicotropico ? "PSICOTROPICO" : "GENERICO";
            medico.FormClosed += (s, e) =>
            {
                if (!medico.Aceptar)
                    return;
                Console.WriteLine(medico.EstadoCierre);
                EscribirFilas(medico.DtResultado);
                EscribirFilas(medico.DtDetallesReceta);
            };
            return medico;
        }, true);

        /// <summary>The rows of a table that a dialog hands back, one a line, their values apart by tabs.</summary>
        static void EscribirFilas(DataTable tabla)
        {
            EscribirFilas(null, tabla);
        }

        /// <summary>The same, each line headed by the name the table has on the screen.</summary>
        static void EscribirFilas(string nombre, DataTable tabla)
        {
            if (tabla != null)
                foreach (DataRow fila in tabla.Rows)
                    if (fila.RowState != DataRowState.Deleted)
                        Console.WriteLine((nombre == null ? "" : nombre + "\t") + string.Join("\t", Array.ConvertAll(fila.ItemArray, Convert.ToString)));
        }
    }
}

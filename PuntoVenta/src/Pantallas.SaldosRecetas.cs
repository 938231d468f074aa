using System;
using System.Data;
using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's prescription balances of controlled drugs, as the doctor dialog opens it once a new prescription is
        /// taken: PuntoVenta SaldosRecetas serie cliente articulo cantidad[+fraccion] ... (the sale as FormasPago builds it;
        /// its controlled articles are the ones the prescription covers). On accept it writes its closing state, the
        /// prescription's lines and what is left over.
        /// </summary>
        static readonly object SaldosRecetas = Program.Registrar("SaldosRecetas", argumentos =>
        {
            if (argumentos.Length < 4 || argumentos.Length % 2 != 0)
                throw new ArgumentException("Uso: PuntoVenta SaldosRecetas <serie> <cliente> <articulo> <cantidad[+fraccion]> ...");
            string serie = argumentos[0];
            string[] args = new string[argumentos.Length - 1];
            Array.Copy(argumentos, 1, args, 0, args.Length);
            Venta venta = new Venta(args, false);
            venta.asignados.DefaultView.RowFilter = "es_psicotropico='S'";

            // The prescription's head, as the doctor dialog keeps it (one row a series).
            DataTable cabecera = new DataTable("dtResultado");
            foreach (string columna in new[] { "SERIE_RECETA", "NOMBRE_MEDICO", "DIRECCION_MEDICO", "TELEFONO_MEDICO", "FECHA_RECETA", "NUMERO_INH",
                "CODIGO_MEDICO", "ESPECIALIDAD", "TIPOMEDICO", "ESTADO" })
                cabecera.Columns.Add(columna);
            cabecera.PrimaryKey = new DataColumn[] { cabecera.Columns["SERIE_RECETA"] };
            cabecera.Rows.Add(serie, "", "", "", DateTime.Today, "", "", "", "PSICOTROPICO", "INGRESO");

            frmSaldosRecetas saldos = new frmSaldosRecetas(venta.asignados.DefaultView.ToTable(), serie, null, venta.ubicacion, null,
                Program.Parametro("Usuario", "usuario_demo"), venta.oficina, venta.sucursal, Program.Parametro("NombreOficina", ""),
                Program.Parametro("NombreSucursal", ""), Program.Parametro("Compania", "002"), Program.Parametro("IdBodega", "001"),
                Program.Parametro("CentroCosto", ""), Program.Parametro("Caja", "1"), Program.Parametro("Usuario", "usuario_demo"),
                Program.Parametro("UsuarioBdd", "sa"), Program.Parametro("ClaveBdd", ""), venta.sucursal, Program.Parametro("Moneda", "USD"),
                Program.Parametro("ServidorFarmacia", "127.0.0.1"));
            saldos.DtCabRecetas = cabecera;
            saldos.DtDetRecetas = new DataTable("dtDetallesReceta");
            saldos.NumCedula = args[0];
            saldos.Estado = "INGRESO";
            saldos.FormClosed += (s, e) =>
            {
                Console.WriteLine(saldos.MsgRecetas);
                EscribirFilas(saldos.DtDetRecetas);
                EscribirFilas(saldos.DtArtSobrante);
            };
            return saldos;
        }, true);
    }
}

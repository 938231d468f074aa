using System;
using System.Data;
using System.IO;
using EasySoft.LogicaDatos;
using RecepcionTraspasos;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        // 043: the transfer screens. The warehouse's (GenerarTraspasos) as its menu opens it: the user, the
        // address of the consumption-order service that its searches call, the folder of the remission
        // guide's templates (beside the program) and the user's emission point for guides ("M") of the head
        // office, from the settings.
        static readonly object GenerarTraspasos = Program.Registrar("GenerarTraspasos", args =>
        {
            DataTable puntosEmision = new DataTable("PuntoEmisionUsuario");
            puntosEmision.Columns.Add("oficina");
            puntosEmision.Columns.Add("documento");
            puntosEmision.Columns.Add("puntoEmision");
            puntosEmision.Rows.Add("001", "M", Program.Parametro("PuntoEmisionGuias", "006"));
            return new frm_generartraspasos
            {
                url_WS = Program.Parametro("UrlWsOrdenConsumo", "http://127.0.0.1/ws_ordenconsumo/wsordenconsumo.asmx"),
                USUARIO = Program.Parametro("Usuario", "usuario_demo"),
                DirGuiasRemision = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program.Parametro("DirGuiasRemision", "GuiaRemision")),
                dtPuntoEmisionUsuario = puntosEmision
            };
        });

        // The pharmacy's screens (receive a transfer, verify the packages of the pending ones): its office and
        // warehouse (the settings OficinaFarmacia and IdBodegaFarmacia, or the arguments [oficina idbodega]; the
        // screens look for the transfers whose destination warehouse is that warehouse), company, branch, user
        // and currency from the settings.
        static readonly object RecepcionTraspaso = Program.Registrar("RecepcionTraspaso", args => new frm_RecepcionTraspaso
        {
            USUARIO = Program.Parametro("Usuario", "usuario_demo"),
            OFICINA = args.Length > 0 ? args[0] : Program.Parametro("OficinaFarmacia", "115"),
            IDBODEGA = args.Length > 1 ? args[1] : Program.Parametro("IdBodegaFarmacia", "115"),
            COMPANIA = Program.Parametro("Compania", "002"),
            SUCURSAL = Program.Parametro("Sucursal", "003"),
            MONEDA = Program.Parametro("Moneda", "USD")
        });

        static readonly object VerificMercaderia = Program.Registrar("VerificMercaderia", args => new frmVerificMercaderia
        {
            USUARIO = Program.Parametro("Usuario", "usuario_demo"),
            OFICINA = args.Length > 0 ? args[0] : Program.Parametro("OficinaFarmacia", "115"),
            IDBODEGA = args.Length > 1 ? args[1] : Program.Parametro("IdBodegaFarmacia", "115")
        });

        // The check of one transfer's packages: its boxes, bales and bags from its header (VIRT_TRASPASOCAB),
        // PuntoVenta VerificarMercaderia <tipo de movimiento> <folio>; on closing it writes the verification's state and
        // the packages scanned.
        static readonly object VerificarMercaderia = Program.Registrar("VerificarMercaderia", args =>
        {
            if (args.Length < 2)
                throw new ArgumentException("Uso: PuntoVenta VerificarMercaderia <tipo de movimiento> <folio>");
            DataTable cabecera = ADParametros.Consultar(new ADGenerico("PLBODEGA", "CONEXIONBDDREC"), "VIRT_TRASPASOCAB",
                "SELECT TR_CAJA, TR_PACA, TR_FUNDA FROM VIRT_TRASPASOCAB WHERE TR_TIPOMOV = @p0 AND TR_FOL = @p1", args[0], int.Parse(args[1]));
            if (cabecera == null || cabecera.Rows.Count == 0)
                throw new ArgumentException("No existe el traspaso " + args[0] + " " + args[1]);
            DataRow fila = cabecera.Rows[0];
            frmVerificarMercaderia verificar = new frmVerificarMercaderia(Convert.ToInt32(fila["TR_CAJA"]), Convert.ToInt32(fila["TR_PACA"]),
                Convert.ToInt32(fila["TR_FUNDA"]), args[0], args[1], Program.Parametro("Usuario", "usuario_demo"));
            // When it closes: the verification's state and the packages scanned.
            verificar.FormClosed += (s, e) =>
            {
                Console.WriteLine(verificar.estadoVerificacion);
                EscribirFilas(verificar.dtMercaderia);
            };
            return verificar;
        });
    }
}

using System;
using System.Windows.Forms;
using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's customer withholding receipt, as the cash payment screen opens it when the cashier ticks "retención":
        /// PuntoVenta Retencion cliente articulo cantidad[+fraccion] ... (the sale as FormasPago builds it). The SRI
        /// establishment and emission point are the settings EstablecimientoSRI and PuntoEmision. On accept it writes
        /// the receipt's number and total and its rows (PV_DatosRetencion's).
        /// </summary>
        static readonly object Retencion = Program.Registrar("Retencion", args =>
        {
            if (args.Length < 3 || args.Length % 2 == 0)
                throw new ArgumentException("Uso: PuntoVenta Retencion <cliente> <articulo> <cantidad[+fraccion]> ...");
            Venta venta = new Venta(args, false);
            DataGridView detalle = venta.detalle;
            frm_retencion retencion = new frm_retencion(ref detalle, venta.ubicacion, null,
                string.Format("{0,3}", Program.Parametro("EstablecimientoSRI", "001")), string.Format("{0,3}", Program.Parametro("PuntoEmision", "001")));
            retencion.calcularretencion(venta.subtotalIva + venta.subtotalNoIva);
            retencion.txtNomRet.Text = venta.clientes.Rows[0]["nombre_razon"].ToString();
            retencion.txtRucRet.Text = args[0];
            retencion.dtArticulosVirtualesRecargas = venta.virtuales.Copy();
            retencion.dtClientes = venta.clientes.Copy();
            retencion.IVA = venta.iva;
            retencion.FormClosed += (s, e) =>
            {
                if (!retencion.bien)
                    return;
                Console.WriteLine(retencion.numRetencion + "\t" + retencion.valorTotalRetencion);
                EscribirFilas(retencion.dtDatosRetencion);
            };
            return retencion;
        }, true);
    }
}

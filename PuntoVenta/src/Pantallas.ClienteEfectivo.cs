using System;
using System.Data;
using System.Windows.Forms;
using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's cash-payment dialog, as the invoice screen opens it once the lines are entered:
        /// PuntoVenta ClienteEfectivo [proforma[=porcentaje]] cliente articulo cantidad[+fraccion] [...].
        /// The sale is built as for FormasPago (Venta: the customer and the articles through the facade, office, till, user
        /// and the like from the settings), with the consumer-final bases in force; the cashier identifies the buyer and
        /// takes the cash. On accept the tables that the dialog hands back are written to the output. With "proforma"
        /// it is opened as the quotation screen opens it, with the quotation's initial discount, and the lines' prices
        /// are written out.
        /// </summary>
        static readonly object ClienteEfectivo = Program.Registrar("ClienteEfectivo", argumentos =>
        {
            // proforma=porcentaje: the quotation's initial discount.
            bool proforma = argumentos.Length > 0 && argumentos[0].StartsWith("proforma");
            decimal porcentajeProforma = proforma && argumentos[0].StartsWith("proforma=")
                ? decimal.Parse(argumentos[0].Substring(9), System.Globalization.CultureInfo.InvariantCulture) : 0;
            string[] args = new string[argumentos.Length - (proforma ? 1 : 0)];
            Array.Copy(argumentos, proforma ? 1 : 0, args, 0, args.Length);
            if (args.Length < 3 || args.Length % 2 == 0)
                throw new ArgumentException("Uso: PuntoVenta ClienteEfectivo [proforma[=porcentaje]] <cliente> <articulo> <cantidad[+fraccion]> [<articulo> <cantidad[+fraccion]> ...]");
            Venta venta = new Venta(args, proforma);
            DataGridView detalle = venta.detalle;
            // The invoice screen's grid has, besides, the top-up mark, the article's VAT as loaded, and its cost and discount;
            // the sale's articles are not restricted from discounts (aplicaDsctos "N"), so the dialog's own (a discount
            // barcode, the cash-discount card, the quotation's) reach them.
            foreach (string columna in new[] { "recarga", "ivaAux", "PORCENTAJE_DESCUENTO", "COSTO", "PU_EDITAR" })
                detalle.Columns.Add(columna, columna);
            foreach (DataGridViewRow linea in detalle.Rows)
            {
                linea.Cells["recarga"].Value = "N|";
                linea.Cells["aplicaDsctos"].Value = "N";
                linea.Cells["ivaAux"].Value = linea.Cells["iva"].Value;
                linea.Cells["PORCENTAJE_DESCUENTO"].Value = "0";
                linea.Cells["COSTO"].Value = "0";
            }
            decimal total = venta.subtotalIva + venta.subtotalNoIva + venta.valorIva;
            TextBox txtpvp = new TextBox { Text = Math.Round(venta.totalPVP, 2).ToString() }, txttotal = new TextBox { Text = total.ToString() },
                txtDescProm = new TextBox { Text = "0" }, txtDescuento = new TextBox { Text = "0" },
                txtsubtotalnoiva = new TextBox { Text = venta.subtotalNoIva.ToString() }, txtsubtotaliva = new TextBox { Text = venta.subtotalIva.ToString() },
                txtiva = new TextBox { Text = venta.valorIva.ToString() };
            DataSet dsPromocionNovartis = new DataSet(), dsVentaNovartis = new DataSet(), dsVentasPfizer = new DataSet();
            DataTable dtMFNovartis = new DataTable(), dtMFPfizer = new DataTable(), dtMFPfizerDevBon = new DataTable();

            frmClienteEfectivo efectivo = new frmClienteEfectivo(venta.ubicacion, null, Program.Parametro("Usuario", "usuario_demo"), venta.oficina,
                venta.sucursal, Program.Parametro("Compania", "002"), Program.Parametro("IdBodega", "001"), total, venta.clientes, venta.asignados,
                ref detalle, args[0], false, decimal.Parse(Program.Parametro("ValorFacturacion", "200"), System.Globalization.CultureInfo.InvariantCulture),
                Program.Parametro("Caja", "1"), venta.iva, ref txtpvp, ref txttotal, ref txtDescProm, ref txtDescuento, ref txtsubtotalnoiva,
                ref txtsubtotaliva, ref txtiva, ref dsPromocionNovartis, ref dsVentaNovartis, ref dtMFNovartis, ref dsVentasPfizer, ref dtMFPfizer,
                ref dtMFPfizerDevBon, false, "", Program.Parametro("NombreOficina", ""), Program.Parametro("NombreSucursal", ""),
                Program.Parametro("CentroCosto", ""), 0, Program.Parametro("Usuario", "usuario_demo"), "", "", Program.Parametro("Moneda", "USD"));
            // The consumer-final bases in force, the sale's facts for the promotion engine (no promotion is loaded here),
            // its articles and virtual ones, and the kind of document.
            efectivo.dtBaseConsFinal = venta.facturaPV.EjecutarConsulta("select * from PV_BaseConsumidorFinal where bcf_estado = 'A'");
            efectivo.dtDatosPromociones = new DataTable("dtDatosPromociones");
            foreach (string columna in new[] { "CODIGO", "CODARTICULO", "VALOR", "Valor_pos", "PVP", "PCADENA", "VTOTAL", "IVA", "TIPO", "CLASE", "LINEA" })
                efectivo.dtDatosPromociones.Columns.Add(columna);
            efectivo.dtArticulosFacturacion = venta.asignados;
            efectivo.dtArticulosVirtualesRecargas = venta.virtuales;
            efectivo.ValorFacturaPVP = Math.Round(venta.totalPVP, 2).ToString();
            efectivo.tipoDocumento = proforma ? "P" : "F";
            efectivo.EstablecimientoSRI = Program.Parametro("EstablecimientoSRI", "001");
            efectivo.StrSucursalPrecios = venta.sucursal;
            efectivo.StrlistaPreciosCargada = venta.sucursal;
            efectivo.IniciarProformas = proforma;
            efectivo.EsProforma = proforma;
            efectivo.PorcentajeInicialProforma = porcentajeProforma;
            efectivo.SerieFact = venta.serieFactura;
            efectivo.NumeroFactura = venta.numeroFactura;
            efectivo.FormClosed += (s, e) =>
            {
                if (efectivo.Aceptado)
                {
                    // The payment, and what a frequent medication's redemption hands back.
                    foreach (DataTable tabla in new[] { efectivo.dtFormasPago, efectivo.dtDatosFP, efectivo.dtConvenioFact, efectivo.dtFacturasCupoEfectivo, efectivo.dtFactConsFinal,
                        efectivo.dtarticuloscanje, efectivo.dtcuponesMedF, efectivo.dtFacturasCruce })
                        foreach (DataRow fila in tabla.Rows)
                            Console.WriteLine(tabla.TableName + "\t" + string.Join("\t", Array.ConvertAll(fila.ItemArray, Convert.ToString)));
                    if (efectivo.EsFacturaCanjeMF)
                        Console.WriteLine("EsFacturaCanjeMF");
                }
                if (proforma && efectivo.bancerrarCE)
                    foreach (DataGridViewRow linea in detalle.Rows)
                        Console.WriteLine(linea.Cells["codarticulo"].Value + "\t" + linea.Cells["pvf"].Value + "\t" + linea.Cells["vt"].Value);
            };
            return efectivo;
        }, true);
    }
}

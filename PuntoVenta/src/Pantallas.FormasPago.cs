using System;
using System.Data;
using System.Windows.Forms;
using FormasPago;
using LogicaNegociosPV.Proxy;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's payment screen, as the invoice screen opens it once the lines are entered:
        /// PuntoVenta FormasPago [proforma|tarjeta] cliente articulo cantidad[+fraccion] [articulo cantidad[+fraccion] ...].
        /// The customer and the articles are looked up, and the articles priced, through the facade (in the mode of
        /// the setting UbicacionLogicaNegocio); office, till, user and the like come from the settings. On accept the
        /// payment rows that the screen hands back are written to the output. With "proforma" it is opened as the
        /// quotation screen opens it, to price the quotation for the form of payment chosen, which is written out
        /// with the lines' prices (the list's, and the form of payment's). With "tarjeta" the customer came with the
        /// discount card, whose cash quota the cash paid is charged to.
        /// </summary>
        static readonly object FormasPago = Program.Registrar("FormasPago", argumentos =>
        {
            bool proforma = argumentos.Length > 0 && argumentos[0] == "proforma";
            bool tarjeta = argumentos.Length > 0 && argumentos[0] == "tarjeta";
            string[] args = argumentos;
            if (proforma || tarjeta)
            {
                args = new string[argumentos.Length - 1];
                Array.Copy(argumentos, 1, args, 0, args.Length);
            }
            if (args.Length < 3 || args.Length % 2 == 0)
                throw new ArgumentException("Uso: PuntoVenta FormasPago [proforma|tarjeta] <cliente> <articulo> <cantidad[+fraccion]> [<articulo> <cantidad[+fraccion]> ...]");
            Venta venta = new Venta(args, proforma);
            string ubicacion = venta.ubicacion, oficina = venta.oficina, sucursal = venta.sucursal;
            decimal iva = venta.iva, subtotalIva = venta.subtotalIva, subtotalNoIva = venta.subtotalNoIva, valorIva = venta.valorIva;
            DataTable clientes = venta.clientes;
            DataGridView detalle = venta.detalle;

            // The sale's facts for the promotion engine, and the promotions in force: none are loaded here.
            DataTable datosFacturacion = new DataTable("dtDatosPromociones");
            foreach (string columna in new[] { "CODIGO", "CODARTICULO", "VALOR", "Valor_pos", "PVP", "PCADENA", "VTOTAL", "IVA", "TIPO", "CLASE", "LINEA" })
                datosFacturacion.Columns.Add(columna);

            frmFormasPago pago = new frmFormasPago(ubicacion, null, subtotalIva + subtotalNoIva + valorIva, valorIva, subtotalIva, subtotalNoIva,
                ref detalle, venta.asignados, clientes, iva, new DataSet(), datosFacturacion, args[0], oficina, Program.Parametro("IdBodega", "001"),
                Program.Parametro("Caja", "1"), Program.Parametro("Usuario", "usuario_demo"), sucursal, Program.Parametro("Compania", "002"),
                false, Program.Parametro("TipoDocumento", "1"), false, "", tarjeta, Program.Parametro("UbicacionSistema", "FARMACIA"),
                Program.Parametro("UsuarioCheque", ""), Program.Parametro("NombreOficina", ""), Program.Parametro("NombreSucursal", ""),
                Program.Parametro("CentroCosto", ""), 0, Program.Parametro("ClaveCheque", ""), Program.Parametro("Moneda", "USD"),
                Program.Parametro("Usuario", "usuario_demo"));
            pago.DtClientes = clientes;
            pago.Tipo_IdCliente = clientes.Rows[0]["tipo_idcliente"].ToString();
            pago.dtArticulosVirtualesRecargas = venta.virtuales;
            // The sale is priced with the branch's list, which the card and cheque prices start from.
            pago.StrSucursalPrecios = sucursal;
            pago.StrlistaPreciosCargada = sucursal;
            pago.ValorFacturaPVP = Math.Round(venta.totalPVP, 2).ToString();
            pago.IniciarProformas = proforma;
            pago.SerieFact = venta.serieFactura;
            pago.NumeroFactura = venta.numeroFactura;
            // Written once the screen has returned: its accept closes it first and then redeems the frequent medication.
            pago.Disposed += (s, e) =>
            {
                if (pago.bancerrar)
                {
                    foreach (DataRow fila in pago.dtFormasPago.Rows)
                        Console.WriteLine(string.Join("\t", Array.ConvertAll(fila.ItemArray, Convert.ToString)));
                    // The cash quota charged (tarjeta), and what a redemption hands back.
                    EscribirFilas("dtFacturasCupoEfectivo", pago.dtFacturasCupoEfectivo);
                    EscribirFilas("dtarticuloscanje", pago.dtarticuloscanje);
                    EscribirFilas("dtcuponesMedF", pago.dtcuponesMedF);
                    EscribirFilas("dtFacturasCruce", pago.dtFacturasCruce);
                    if (pago.EsFacturaCanjeMF)
                        Console.WriteLine("EsFacturaCanjeMF");
                }
                if (proforma && pago.bancerrarFP)
                {
                    Console.WriteLine(pago.FormaPagoProforma);
                    foreach (DataGridViewRow linea in detalle.Rows)
                        Console.WriteLine(linea.Cells["codarticulo"].Value + "\t" + linea.Cells["pvf"].Value + "\t" + linea.Cells["pvfAux"].Value);
                }
            };
            return pago;
        }, true);

        /// <summary>
        /// The sale that the invoice screen hands to 016's dialogs, from the command line: the customer and the articles
        /// with their quantities (cantidad[+fraccion]), looked up and priced through the facade (in the mode of the setting
        /// UbicacionLogicaNegocio), with office, branch and VAT rate from the settings: the invoice grid in the columns
        /// the dialogs read, the articles assigned to the sale, the virtual ones (services) and the totals.
        /// </summary>
        sealed class Venta
        {
            public string ubicacion, oficina, sucursal, numeroFactura, serieFactura;
            public decimal iva, subtotalIva, subtotalNoIva, valorIva, totalPVP;
            public FacturacionPV facturaPV;
            public DataTable clientes, asignados, virtuales;
            public DataGridView detalle;

            public Venta(string[] args, bool proforma)
            {
                ubicacion = Program.Parametro("UbicacionLogicaNegocio", "LOCAL");
                oficina = Program.Parametro("Oficina", "001");
                sucursal = Program.Parametro("Sucursal", "003");
                iva = decimal.Parse(Program.Parametro("IVA", "12"), System.Globalization.CultureInfo.InvariantCulture);
                facturaPV = new FacturacionPV(ubicacion, null);

                clientes = facturaPV.ObtenerCliente("", args[0], "");
                if (clientes == null || clientes.Rows.Count == 0 || !clientes.Columns.Contains("numero_idcliente"))
                    throw new ArgumentException("No hay un cliente " + args[0]);
                clientes.DefaultView.RowFilter = "numero_idcliente = '" + args[0].Replace("'", "''") + "'";
                clientes = clientes.DefaultView.ToTable();

                // The invoice screen's grid, in the columns the payment screen reads (it reads pvf and vtotalI also as
                // columns 6 and 11; the quotation screen's grid has the article's discount before them, at 6, so 7 and 12),
                // and the articles assigned to the sale (with their description, stock and fractions a box: the invoice's
                // articles, as the cash dialog reads them).
                string[] columnas = { "codarticulo", "Nombre", "cantidad", "fraccion", "valor_pos", "iva", "pvf", "vu", "vt", "vDescuento",
                    "vtotalPVP", "vtotalI", "pvfAux", "PrecioMadre", "vdescProm", "vdescCab", "descAcumulado", "tieneProm", "idProm", "aplicaDsctos",
                    "idClase", "idLinea", "cod_nivel", "descArticulo" };
                detalle = new DataGridView { AllowUserToAddRows = false };
                foreach (string columna in columnas)
                    detalle.Columns.Add(columna, columna);
                if (proforma)
                {
                    detalle.Columns.Remove("descArticulo");
                    detalle.Columns.Insert(6, new DataGridViewTextBoxColumn { Name = "descArticulo" });
                }
                asignados = new DataTable("dtProductosAsignados");
                // The sale's virtual articles (services: top-ups and the like), which the withholding takes apart from goods.
                virtuales = new DataTable("dtArticulosVirtualesRecargas");
                virtuales.Columns.Add("codigo");
                foreach (string columna in new[] { "codigo", "es_mf", "codigonovartis", "estadoMF_anterior", "es_psicotropico", "entero", "fraccion", "clase",
                    "descripcion", "existenciak", "valor_pos" })
                    asignados.Columns.Add(columna);

                
                for (int i = 1; i < args.Length; i += 2)
                {
                    DataTable articulos = facturaPV.ObtenerArticulo(args[i], "", "", oficina, "", sucursal);
                    DataRow articulo = articulos == null || !articulos.Columns.Contains("codigo") ? null
                        : Array.Find(articulos.Select(), a => a["codigo"].ToString() == args[i]);
                    if (articulo == null)
                        throw new ArgumentException("No hay un artículo " + args[i]);
                    string[] cantidades = args[i + 1].Split('+');
                    int cantidad = int.Parse(cantidades[0]), fraccion = cantidades.Length > 1 ? int.Parse(cantidades[1]) : 0;
                    int valorPos = Math.Max(1, Convert.ToInt32(articulo["valor_pos"]));
                    string conIva = articulo["iva"].ToString() == "S" || articulo["iva"].ToString() == "1" ? "S" : "N";
                    decimal unidades = cantidad * valorPos + fraccion;
                    // The branch's price (PRECIO_ACT) comes as pvf, after the article's own columns: where those hold a pvf
                    // too, the branch's is the second (pvf1).
                    decimal pvf = Math.Round(Convert.ToDecimal(articulo[articulos.Columns.Contains("pvf1") ? "pvf1" : "pvf"]) / valorPos, 4);
                    decimal pvp = articulos.Columns.Contains("pvp") && articulo["pvp"] != DBNull.Value ? Math.Round(Convert.ToDecimal(articulo["pvp"]) / valorPos, 4) : pvf;
                    decimal vt = Math.Round(unidades * pvf, 4), vtPVP = Math.Round(unidades * pvp, 4);
                    decimal factorIva = conIva == "S" ? 1 + iva / 100 : 1;
                    DataGridViewRow linea = detalle.Rows[detalle.Rows.Add()];
                    object[] valores = { articulo["codigo"], articulo["descripcion"], cantidad, fraccion, valorPos, conIva, pvf, pvf, vt, vt,
                        Math.Round(vtPVP * factorIva, 4), Math.Round(vt * factorIva, 4), pvf, "0", null, null, 0, "", "", "S",
                        articulo["clase"], articulo["linea"], articulos.Columns.Contains("cod_nivel") ? articulo["cod_nivel"] : "", 0 };
                    for (int c = 0; c < columnas.Length; c++)
                        linea.Cells[columnas[c]].Value = valores[c];
                    asignados.Rows.Add(articulo["codigo"], articulos.Columns.Contains("es_mf") ? articulo["es_mf"] : "N", "", 0,
                        articulos.Columns.Contains("es_psicotropico") ? articulo["es_psicotropico"] : "N", cantidad, fraccion, articulo["clase"],
                        articulo["descripcion"], articulo["existenciak"], valorPos);
                    if (articulos.Columns.Contains("es_virtual") && articulo["es_virtual"].ToString() == "S")
                        virtuales.Rows.Add(articulo["codigo"]);
                    if (conIva == "S")
                        subtotalIva += vt;
                    else
                        subtotalNoIva += vt;
                    totalPVP += Math.Round(vtPVP * factorIva, 4);
                }
                subtotalIva = Math.Round(subtotalIva, 2);
                subtotalNoIva = Math.Round(subtotalNoIva, 2);
                valorIva = Math.Round(subtotalIva * iva / 100, 2);

                // The new invoice's number, the next of the till's invoice sequence (1 with none in force), and its series as the
                // payment screens compose it: company, document type, SRI establishment, till and number.
                string compania = Program.Parametro("Compania", "002"), caja = Program.Parametro("Caja", "1").PadLeft(3, '0');
                DataTable secuencia = facturaPV.ObtenerSecuencialFarm(compania, sucursal, oficina, caja, DateTime.Today.ToString("yyyyMMdd"), "F");
                numeroFactura = (secuencia == null || secuencia.Rows.Count == 0 || secuencia.Rows[0]["numero_doc"] == DBNull.Value ? 1
                    : Convert.ToInt64(secuencia.Rows[0]["numero_doc"]) + 1).ToString().PadLeft(7, '0');
                serieFactura = compania + "F" + Program.Parametro("EstablecimientoSRI", "001") + caja + numeroFactura;
            }
        }
    }
}

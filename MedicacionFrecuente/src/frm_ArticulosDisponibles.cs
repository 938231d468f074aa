using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CALRIRO.LogicaNegocios.Proxy;

namespace MedicacionFrecuente
{
    /// <summary>
    /// Frequent medication (MF): the products that a customer has bought enough of to redeem a promotion, looked up
    /// through 041's LN_MF (ws_pventa's MF_* operations: the head office's data, or the pharmacy's when the head office
    /// is out of reach). The cashier marks in the grid the prizes to redeem; on accept the dialog hands back the
    /// articles to invoice free (Productos_Facturar, in the columns the payment screens build for a redemption), the
    /// coupons to print (Promocion_Imprimir: one for each promotion of an article sold, and one for each prize redeemed,
    /// titled "CANJE MEDICACIÓN FRECUENTE") and the customer's invoices that the redemption uses up (Facturas_Modificar:
    /// rows of tbl_maestrofact_auxiliar marked PROCESADA, that the invoice's save writes to the head office).
    /// </summary>
    public class frm_ArticulosDisponibles : Form
    {
        public bool EsFacturaCanjeMF { get; set; }
        public bool EsFacturaCompraMF { get; set; }
        public bool ConsultaMF { get; set; }
        // A laboratory's consent: nothing here works it out (the screens do, in ConsentimientoNovartis); the values stay
        // as they are.
        public bool aplicaConsentimiento;
        public int ValorConsentimiento;
        public bool productosNovartis;
        public bool esClienteNuevo;

        private readonly LN_MF mf = new LN_MF();
        private readonly DataGridView dgProductos = new DataGridView();
        private readonly Button btnAceptar = new Button();
        private readonly Button btnCancelar = new Button();
        // The grid: a row for each prize of each promotion that the customer has reached.
        private readonly DataTable dtDisponibles = new DataTable("dtDisponibles");
        private readonly Dictionary<string, DataTable> facturasProducto = new Dictionary<string, DataTable>();
        private DataTable dtCupones;
        private DataTable dtArticulosCanje;
        private DataTable dtFacturas;
        private string bodega = "", documento = "", usuario = "";

        public frm_ArticulosDisponibles()
        {
            Text = "Medicación Frecuente: artículos disponibles para canje";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(760, 320);
            dtDisponibles.Columns.Add("MARCADO", typeof(bool));
            foreach (string columna in new[] { "CODIGO", "DESCRIPCION", "PROMOCION", "PREMIO", "DESCRIPCION_PREMIO", "CANTIDAD", "ID_ARTICULOS_PROMOCION", "SALDO" })
                dtDisponibles.Columns.Add(columna);
            dgProductos.Dock = DockStyle.Fill;
            dgProductos.AllowUserToAddRows = false;
            dgProductos.DataSource = dtDisponibles;
            btnAceptar.Text = "Aceptar";
            btnAceptar.Dock = DockStyle.Right;
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar.Text = "Cancelar";
            btnCancelar.Dock = DockStyle.Right;
            btnCancelar.Click += (s, e) => Close();
            Panel botones = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            botones.Controls.Add(btnAceptar);
            botones.Controls.Add(btnCancelar);
            Controls.Add(dgProductos);
            Controls.Add(botones);
            CancelButton = btnCancelar;
            Limpiar();
        }

        /// <summary>A home-delivery order's: the MF operations go to the pharmacy server that takes the order.</summary>
        public frm_ArticulosDisponibles(bool esPedido, string ipServidor)
            : this()
        {
            mf.Sd_esPedido = esPedido;
            mf.Sd_ipServidor = ipServidor;
        }

        /// <summary>
        /// With the head office out of reach: "IMPRIMIR" when an article sold (CODIGO, CANTIDAD) has a promotion of the
        /// pharmacy's own, so that its coupon is printed; else "NO"; "ERROR" when the pharmacy cannot be asked either.
        /// </summary>
        public string TienePromocionesImprimir(DataTable articulos)
        {
            try
            {
                foreach (DataRow articulo in articulos.Rows)
                {
                    DataTable promociones = mf.Saca_PromocionesFarmacias(articulo["CODIGO"].ToString(), Cantidad(articulo["CANTIDAD"]));
                    if (promociones != null && promociones.Rows.Count > 0)
                        return "IMPRIMIR";
                }
                return "NO";
            }
            catch
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// "SI" when the customer, with the articles of this sale (CODIGO, CANTIDAD), reaches a promotion at the head
        /// office; "NO" when not; "ERROR" when the head office cannot be asked. The warehouse is kept for Mostrar_Productos.
        /// </summary>
        public string PuedeCanjear(DataTable articulos, string tipoId, string numeroId, string bodega)
        {
            this.bodega = bodega;
            try
            {
                Buscar(tipoId, numeroId, articulos, true, "MATRIZ");
                return dtDisponibles.Rows.Count > 0 ? "SI" : "NO";
            }
            catch
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// How many times the MF coupons are printed again: nothing in the tree says how many (no setting or table holds
        /// it), so none.
        /// </summary>
        public int SacarNroReimpresiones(DataTable articulos)
        {
            return 0;
        }

        /// <summary>
        /// Looks up the customer's MF products (those of the articles sold, or with none all the customer's coupons) at the
        /// head office, or at the pharmacy when conexionMF says the head office is out of reach ("ERROR", "IMPRIMIR"),
        /// makes the coupons of the articles sold, and with esCanje "SI" shows the prizes reached for the cashier to mark;
        /// documento is the invoice the redemption goes on. Without a warehouse from PuedeCanjear the office of the
        /// redemption (oficinaCanje) stands for it.
        /// </summary>
        public void Mostrar_Productos(string oficina, string oficinaCanje, string tipoId, string numeroId, string documento, DataTable articulos, string esCanje, string usuario, string conexionMF)
        {
            this.documento = documento;
            this.usuario = usuario;
            if (bodega == "")
                bodega = oficinaCanje;
            bool matriz = conexionMF != "ERROR" && conexionMF != "IMPRIMIR";
            try
            {
                Buscar(tipoId, numeroId, articulos, esCanje == "SI" && matriz, matriz ? "MATRIZ" : "FARMACIA");
            }
            catch (Exception ex)
            {
                Limpiar();
                MessageBox.Show("No se pudo consultar la Medicación Frecuente\n" + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (dtDisponibles.Rows.Count > 0)
                ShowDialog();
        }

        public DataTable Promocion_Imprimir()
        {
            return dtCupones;
        }

        public DataTable Productos_Facturar()
        {
            return dtArticulosCanje;
        }

        /// <summary>
        /// The invoices the redemption uses up, for the invoice's save to write (021). usuario, the cashier, is not
        /// written: the table has no column for who redeemed (USUARIO_INGRESO is who entered the invoice).
        /// </summary>
        public DataTable Facturas_Modificar(string usuario)
        {
            return dtFacturas;
        }

        private void Limpiar()
        {
            dtDisponibles.Rows.Clear();
            facturasProducto.Clear();
            dtCupones = new DataTable("CUPONES_MEDF");
            foreach (string columna in new[] { "titulo", "codigo", "descripcion", "promocion", "cantidad", "faltante" })
                dtCupones.Columns.Add(columna);
            dtFacturas = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
            dtArticulosCanje = new DataTable("ARTICULOS_CANJE");
            foreach (string columna in new[] { "codigo", "cantidad", "estado", "saldo", "actualizar", "devolucion", "fecha_canje", "numero_factura_canje",
                "id_articulos_promocion", "id_premio", "auxiliar", "forma_pago", "codigo_original" })
                dtArticulosCanje.Columns.Add(columna);
        }

        /// <summary>
        /// Buscar_Producto gives each MF product of the customer with its promotion and what the customer has bought of it
        /// (cantidad_comprada; a promotion that does not accumulate counts this sale's only). With this sale's quantity
        /// added: a coupon for each promotion of an article sold (when this is an MF purchase), and, with canje, for each
        /// product the invoices counted (Factura_Cliente_Producto; this sale is one more, a virtual one), the promotions
        /// reached (Saca_Promociones_Codigo, in the warehouses of those invoices) and their prizes (Saca_Promocion_Premios;
        /// a promotion without prizes gives the product itself) as the grid's rows.
        /// </summary>
        private void Buscar(string tipoId, string numeroId, DataTable articulos, bool canje, string ubicacion)
        {
            Limpiar();
            string codigos = null;
            if (articulos != null)
            {
                codigos = "";
                foreach (DataRow articulo in articulos.Rows)
                    codigos += (codigos == "" ? "" : ",") + "'" + articulo["CODIGO"].ToString().Replace("'", "''") + "'";
                if (codigos == "")
                    return;
            }
            DataTable productos = mf.Buscar_Producto(tipoId, numeroId, codigos, ubicacion);
            if (productos == null)
                throw new Exception("La Medicación Frecuente no respondió");
            foreach (DataRow producto in productos.Rows)
            {
                string codigo = producto["codigo_producto"].ToString();
                if (Cantidad(producto["ID_ARTICULOS_PROMOCION"]) == 0)
                    continue;
                int vendido = 0;
                if (articulos != null)
                    foreach (DataRow articulo in articulos.Select("CODIGO = '" + codigo.Replace("'", "''") + "'"))
                        vendido += Cantidad(articulo["CANTIDAD"]);
                string acumulable = producto["ES_ACUMULABLE"].ToString();
                int total = (acumulable == "N" ? 0 : Cantidad(producto["cantidad_comprada"])) + vendido;
                if (vendido > 0 && EsFacturaCompraMF)
                    dtCupones.Rows.Add("MEDICACIÓN FRECUENTE", codigo, producto["descripcion"], producto["promocion"], total,
                        Math.Max(0, Cantidad(producto["CANTIDAD"]) - total));
                if (!canje || facturasProducto.ContainsKey(codigo))
                    continue;
                DataTable facturas = mf.Factura_Cliente_Producto(numeroId, codigo, bodega, vendido > 0 ? 1 : 0);
                facturasProducto[codigo] = facturas;
                string bodegas = "";
                foreach (DataRow factura in facturas.Rows)
                    if (!bodegas.Contains("'" + factura["CODIGO_BODEGA"].ToString().Replace("'", "''") + "'"))
                        bodegas += (bodegas == "" ? "" : ",") + "'" + factura["CODIGO_BODEGA"].ToString().Replace("'", "''") + "'";
                DataTable promociones = mf.Saca_Promociones_Codigo(codigo, total, bodega, acumulable, bodegas == "" ? "''" : bodegas, facturas.Rows.Count);
                if (promociones == null)
                    continue;
                foreach (DataRow promocion in promociones.Rows)
                {
                    string id = promocion["ID_ARTICULOS_PROMOCION"].ToString();
                    string saldo = (total - Cantidad(promocion["CANTIDAD"])).ToString();
                    DataTable premios = mf.Saca_Promocion_Premios(id, "");
                    if (premios == null || premios.Rows.Count == 0)
                        dtDisponibles.Rows.Add(false, codigo, producto["descripcion"], promocion["promocion"], codigo, producto["descripcion"], promocion["BONIFICACION"], id, saldo);
                    else
                        foreach (DataRow premio in premios.Rows)
                            dtDisponibles.Rows.Add(false, codigo, producto["descripcion"], promocion["promocion"], premio["CODIGO"], premio["DESCRIPCION"], promocion["BONIFICACION"], id, saldo);
                }
            }
        }

        /// <summary>
        /// The marked prizes: each an article to invoice free (paid with the MF coupon, CPMF) and a coupon; the invoices
        /// of their products are marked as redeemed on this invoice. A consultation (ConsultaMF) redeems nothing.
        /// </summary>
        private void Aceptar()
        {
            dgProductos.EndEdit();
            if (!ConsultaMF)
            {
                List<string> canjeados = new List<string>();
                foreach (DataRow fila in dtDisponibles.Rows)
                {
                    if (!(fila["MARCADO"] is bool) || !(bool)fila["MARCADO"])
                        continue;
                    string codigo = fila["CODIGO"].ToString();
                    dtArticulosCanje.Rows.Add(fila["PREMIO"], fila["CANTIDAD"], "PROCESADA", fila["SALDO"], "SI", "", DateTime.Now, documento,
                        fila["ID_ARTICULOS_PROMOCION"], fila["PREMIO"].ToString() == codigo ? "0" : fila["PREMIO"], usuario, "CPMF", codigo);
                    dtCupones.Rows.Add("CANJE MEDICACIÓN FRECUENTE", fila["PREMIO"], fila["DESCRIPCION_PREMIO"], fila["PROMOCION"], fila["CANTIDAD"], 0);
                    if (canjeados.Contains(codigo))
                        continue;
                    canjeados.Add(codigo);
                    DataTable facturas = facturasProducto[codigo];
                    if (dtFacturas.Columns.Count == 0)
                    {
                        dtFacturas = facturas.Clone();
                        dtFacturas.TableName = "EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar";
                        dtFacturas.PrimaryKey = new[] { dtFacturas.Columns["COMPANIA"], dtFacturas.Columns["SUCURSAL"], dtFacturas.Columns["OFICINA"],
                            dtFacturas.Columns["NUMERO_FACTURA"], dtFacturas.Columns["CODIGO_ARTICULO"] };
                    }
                    foreach (DataRow factura in facturas.Rows)
                    {
                        dtFacturas.ImportRow(factura);
                        DataRow marcada = dtFacturas.Rows[dtFacturas.Rows.Count - 1];
                        marcada["ESTADO"] = "PROCESADA";
                        marcada["FECHA_CANGE"] = DateTime.Now;
                        marcada["NUMERO_FACTURA_CANJE"] = documento;
                    }
                }
            }
            Close();
        }

        private static int Cantidad(object valor)
        {
            return valor == null || valor == DBNull.Value || valor.ToString() == "" ? 0 : (int)Convert.ToDecimal(valor);
        }
    }
}

/*
 * Builds one stock transfer from an origin warehouse to a destination, saves it and prints its
 * package labels. The two pickers fill IDBODEGAORG, IDBODEGADES and the pipe-joined centre
 * strings. Product lookups against the origin's stock put the chosen product into dtFilaActual,
 * and Enter in a quantity field runs validarStockIngresado before PasarItem merges the row into
 * tblDatosGrid, which backs dgDetalles. btnAceptar_Click turns that table into real and virtual
 * header and detail tables plus totals for a single save call. On success, ImprimirEtiquetas
 * drives ImprimirEDT, imprimirT and printerD_PrintPage to print one Code39 label per package, and
 * limpiarpantalla then resets the shared state. Load must run first, because it sets fechaActual,
 * tblDatosGrid and dtSecuencia.
 */
using MessageBoxWPF;
using EaseSoftBarcode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RecepcionTraspasos
{
    /// <summary>
    /// Screen that builds one stock transfer. Products are looked up against the origin warehouse's
    /// stock and kept in tblDatosGrid. On save it writes a header and detail set, plus a "virtual"
    /// header and detail set, in one GrabarTraspasoFarmacia call. Then it prints one Code39 label
    /// per box, bag and bale.
    /// </summary>
    public class frm_generartraspasos : Form
    {
        #region VARIABLE
        /// <summary>
        /// Passed to each of the four search dialogs this form opens (origin, destination, product
        /// by code and product by description). It is public, so the opener can replace it before
        /// the form is shown.
        /// </summary>
        public string url_WS = "http://203.0.113.6/ws_ordenconsumo/wsordenconsumo.asmx";
        /// <summary>
        /// Shown in txtusuario at Load, written into TR_USUD and TR_USUA of both headers, and
        /// printed on every label. The opener must set it before Load for a different user to
        /// appear.
        /// </summary>
        public string USUARIO = "SISTEMAS";
        /// <summary>
        /// Kept in yyyy/MM/dd form and used as TR_FECEM and TR_FECDES in both the real and the
        /// virtual header.
        /// </summary>
        public string FECHA = DateTime.Now.ToString("yyyy/MM/dd");
        /// <summary>
        /// Set by the pickers. The DatosCentroGestion strings have the form
        /// compania|sucursal|oficina|idbodega. An empty IDBODEGAORG means no origin is chosen, and
        /// each of the three lookup handlers refuses to search in that case.
        /// </summary>
        string DatosCentroGestionORG = "", IDBODEGAORG = "", IDBODEGADES = "";
        string DatosCentroGestionDES = "";
        /// <summary>
        /// The product currently being entered, held as a table whose row 0 carries enteros,
        /// fracciones and valor_pos. It stays null until the first lookup, so Enter in a quantity
        /// field before any lookup throws inside the handler and is swallowed by its empty catch.
        /// </summary>
        DataTable dtFilaActual = null;
        /// <summary>
        /// The transfer's item list, bound to dgDetalles once the first item is added. schemaGrid
        /// rebuilds it, and PasarItem keeps one row per codigo by adding new rows or merging into
        /// an existing one.
        /// </summary>
        DataTable tblDatosGrid = null;
        /// <summary>
        /// Server date taken at Load. It also goes to the save call and supplies both the date and
        /// the time printed on the labels.
        /// </summary>
        DateTime fechaActual = new DateTime();

        /// <summary>
        /// CODCAJAREGISTRADOR is overwritten at save time from dtPuntoEmisionUsuario.
        /// </summary>
        public string OFICINA = "115", IDBODEGA = "115", CODCAJAREGISTRADOR = "006", CENTRO_COSTO = "610";
        public string MONEDA = "USD", SUCURSAL = "003", COMPANIA = "002";
        /// <summary>
        /// The address part of the destination's getCiudad reply. It is set during the save and
        /// copied to DirBodDes when labels are printed.
        /// </summary>
        string DireccionBodegaDestino = "";
        /// <summary>
        /// Folder handed to the save call as its last argument. The opener sets it before Load, and
        /// an empty value is replaced there.
        /// </summary>
        public string DirGuiasRemision = "";
        public DataTable dtPuntoEmisionUsuario = null;
        /// <summary>
        /// Holds the active 'M' sequences of office 001, loaded once at Load. The save only checks
        /// that a row for office 001 exists and reads digitos_secuencia_SRI from it.
        /// </summary>
        DataTable dtSecuencia = null;
        string DigitosSRI = "";
        /// <summary>
        /// Sum of boxes, bags and bales, printed on every label.
        /// </summary>
        int TotalCFP = 0;

        /// <summary>
        /// Only its TextToEncode is read back, by the print handler, as the barcode text of the
        /// label being printed.
        /// </summary>
        EaseWinControl easeWinControl1 = new EaseWinControl();
        /// <summary>
        /// Holds the text of the label being printed. Each label's text replaces the previous one.
        /// </summary>
        RichTextBox datos = new RichTextBox();

        /// <summary>
        /// Hidden box that receives each rendered barcode image in the print handler before the
        /// image is drawn on the page.
        /// </summary>
        PictureBox pBox = new PictureBox();
        /// <summary>
        /// Movement number from the save, used in the barcode and the label text.
        /// </summary>
        string noFol = "";
        #endregion
        /// <summary>
        /// Only builds the controls. Data setup waits for Load so that public fields set by the
        /// opener are already in place.
        /// </summary>
        public frm_generartraspasos()
        {
            InitializeComponent();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once when the form opens. It fixes the transfer date, prepares the item table and
        /// caches the sequence table that btnAceptar_Click depends on.
        /// </summary>
        private void frm_generartraspasos_Load(object sender, EventArgs e)
        {
            // Uses the server's date rather than the local clock. FECHA's initial value only lasts
            // until Load.
            fechaActual = new Bodega.LogicaNegocios.LN_GENERAL().FechaServer();
            txtusuario.Text = USUARIO;
            FECHA = fechaActual.ToString("yyyy/MM/dd");
            txtfecha.Text = FECHA;
            // Must run before any item is entered, because PasarItem and validarStockIngresado
            // both work on tblDatosGrid.
            schemaGrid();
            // The label shows the path as the opener passed it, before the empty-path default is
            // applied.
            lblRuta.Text = DirGuiasRemision;
            if (DirGuiasRemision.Equals(""))
                DirGuiasRemision = @"C:\EasyCashManagement\GuiaRemision";
            // LEER TODAS LAS SECUENCIAS DE LA OFICINA 001
            string sqlSecuencia = "SELECT * FROM dbo.Secuencia WITH(NOLOCK) WHERE estado_autorizacion = 'Activa' AND estado_secuencia = 'Activa' AND tipo_doc = 'M' AND Oficina = '001'";
            // Loaded once here and reused when saving. The save filters it again for office '001',
            // the same office the origin search is given.
            dtSecuencia = new Bodega.LogicaNegocios.LN_EASY().EjecutarSQL(sqlSecuencia);
        }

        private void btnbuscarorigen_Click(object sender, EventArgs e)
        {
            string resp = "";
            App_WinDevProv.frm_buscaroficina frm = new App_WinDevProv.frm_buscaroficina();
            frm.url_WS = url_WS;
            // "001" is the filter passed to the picker for origins. The destination picker
            // receives "-001" instead.
            frm.OFICINA = "001";
            frm.ShowDialog();
            // Items already listed were checked against the current origin's stock. Picking a
            // different origin therefore needs confirmation and empties the list.
            if (dgDetalles.RowCount > 0 && frm.dtSelect != null && frm.dtSelect.Rows.Count > 0 && !IDBODEGAORG.Equals(frm.dtSelect.Rows[0]["idbodega"].ToString()))
            {
                resp = MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Desea cambiar la oficina origen..? Perdera la información de los productos seleccionados...", "ATENCION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTARCANCELAR);
                if (resp.Equals("CANCELAR"))
                    return;
                // The grid is first bound to an empty table and then unbound, the same two steps
                // that limpiarpantalla uses.
                dgDetalles.DataSource = new DataTable("Vacio");
                // Leaving the grid unbound makes the next PasarItem take its first-item path.
                dgDetalles.DataSource = null; 
                // Clearing keeps the same tblDatosGrid object, so its columns and the codigo key
                // that PasarItem set on it stay in place.
                tblDatosGrid.Rows.Clear();
            }
            // Closing the picker without a choice leaves the previous origin and its data
            // unchanged.
            if (frm.dtSelect != null && frm.dtSelect.Rows.Count > 0)
            {
                txtorigen.Text = frm.dtSelect.Rows[0]["idbodega"].ToString() + " - " + frm.dtSelect.Rows[0]["nombrebodega"];
                txtorigen.Tag = txtorigen.Text;
                // For example, compania 002, sucursal 003, oficina 115 and idbodega 115 give
                // "002|003|115|115". The save reads part 2 for the city and also receives the
                // whole string.
                DatosCentroGestionORG = frm.dtSelect.Rows[0]["compania"] + "|" + frm.dtSelect.Rows[0]["sucursal"] + "|" + frm.dtSelect.Rows[0]["oficina"] + "|" + frm.dtSelect.Rows[0]["idbodega"];
                IDBODEGAORG = frm.dtSelect.Rows[0]["idbodega"].ToString();
            }
        }

        /// <summary>
        /// Unlike the origin, changing the destination keeps the listed items, since stock is only
        /// checked against the origin.
        /// </summary>
        private void btnbuscardestino_Click(object sender, EventArgs e)
        {            
            App_WinDevProv.frm_buscaroficina frm = new App_WinDevProv.frm_buscaroficina();
            frm.url_WS = url_WS;
            frm.OFICINA = "-001";
            frm.ShowDialog();            
            if (frm.dtSelect != null && frm.dtSelect.Rows.Count > 0)
            {
                txtdestino.Text = frm.dtSelect.Rows[0]["idbodega"].ToString() + " - " + frm.dtSelect.Rows[0]["nombrebodega"];
                txtdestino.Tag = txtdestino.Text;
                DatosCentroGestionDES = frm.dtSelect.Rows[0]["compania"] + "|" + frm.dtSelect.Rows[0]["sucursal"] + "|" + frm.dtSelect.Rows[0]["oficina"] + "|" + frm.dtSelect.Rows[0]["idbodega"];
                // IDBODEGADES goes into ID_BODEGA of both headers and is used for the zone lookup
                // at save time.
                IDBODEGADES = frm.dtSelect.Rows[0]["idbodega"].ToString();

            }
        }

        /// <summary>
        /// Two pairs of quantity columns. "entero"/"fraccion" hold what is being sent and are what
        /// the grid shows. "enteros"/"fracciones" hold the origin's stock from the lookup row. They
        /// are kept so that a row moved back for editing can still be checked against stock.
        /// </summary>
        private void schemaGrid()
        {
            tblDatosGrid = new DataTable("tblDatos");
            tblDatosGrid.Columns.Add("codigo", typeof(string));
            tblDatosGrid.Columns.Add("codigo_barra", typeof(string));
            tblDatosGrid.Columns.Add("descripcion", typeof(string));           
            // The quantities being sent are stored as text. They are converted with
            // Convert.ToInt32 or Convert.ToDecimal whenever they are summed or checked.
            tblDatosGrid.Columns.Add("entero", typeof(string));
            tblDatosGrid.Columns.Add("fraccion", typeof(string));
            tblDatosGrid.Columns.Add("valor_pos", typeof(string));
            tblDatosGrid.Columns.Add("ppp", typeof(string));
            tblDatosGrid.Columns.Add("pvf", typeof(string));
            tblDatosGrid.Columns.Add("pvp", typeof(string));
            tblDatosGrid.Columns.Add("unidadmedida", typeof(string));
            tblDatosGrid.Columns.Add("iva", typeof(string));
            // Typed as int because they hold the stock counts copied from the lookup row. They are
            // never shown in the grid.
            tblDatosGrid.Columns.Add("enteros", typeof(int));
            tblDatosGrid.Columns.Add("fracciones", typeof(int));
        }

        /// <summary>
        /// Adds the product in drArticulo with the quantities typed in txtentero and txtfraccion,
        /// or adds those quantities to the product's existing row. It then rebinds the grid and
        /// clears the entry fields for the next product. Callers run the stock check first.
        /// </summary>
        private void PasarItem(DataRow drArticulo)
        {
            // dtw is null until tblDatosGrid is first bound, which happens at the end of this
            // method.
            DataTable dtw = (DataTable)dgDetalles.DataSource;
            // valor_pos is the number of fractions per whole. If it is 0 and a fraction is typed,
            // the integer division below throws, and the calling handler's empty catch swallows
            // it.
            int cVenta = System.Convert.ToInt32(drArticulo["valor_pos"]);
            // Normalises the typed quantity before storing it. Only a fraction strictly above
            // valor_pos is carried into wholes. With valor_pos 10, entero 2 and fraccion 25: cEnt
            // is 2, entero becomes 4 and fraccion 5.
            if (System.Convert.ToInt32(txtfraccion.Text.Equals("") ? "0" : txtfraccion.Text) > cVenta)
            {
                int cEnt = System.Convert.ToInt32(txtfraccion.Text) / cVenta;
                txtentero.Text = (System.Convert.ToInt32(txtentero.Text) + cEnt).ToString();
                txtfraccion.Text = (System.Convert.ToInt32(txtfraccion.Text) - (cEnt * cVenta)).ToString();
            }
            // The grid is unbound for the first item and after the grid is cleared, so the row
            // goes straight into tblDatosGrid.
            if (dtw == null)
            {
                // NewRow gives the row tblDatosGrid's columns. Every field is copied from the
                // lookup row except the two typed quantities, and empty text is stored as "0".
                DataRow drNuevo = tblDatosGrid.NewRow();
                drNuevo["codigo"] = drArticulo["codigo"];
                drNuevo["codigo_barra"] = drArticulo["codigo_barra"];
                drNuevo["descripcion"] = drArticulo["descripcion"]; 
                drNuevo["entero"] = txtentero.Text == "" ? "0" : txtentero.Text;
                drNuevo["fraccion"] = txtfraccion.Text == "" ? "0" : txtfraccion.Text;
                drNuevo["valor_pos"] = drArticulo["valor_pos"];
                drNuevo["pvp"] = drArticulo["pvp"];
                drNuevo["pvf"] = drArticulo["pvf"];
                drNuevo["ppp"] = drArticulo["ppp"];
                drNuevo["unidadmedida"] = drArticulo["unidadmedida"];
                drNuevo["iva"] = drArticulo["iva"];
                drNuevo["enteros"] = drArticulo["enteros"];
                drNuevo["fracciones"] = drArticulo["fracciones"];
                tblDatosGrid.Rows.Add(drNuevo);
            }
            else
            {
                // The key on codigo is set on every call so that Rows.Find can detect a product
                // that is already listed.
                dtw.PrimaryKey = new DataColumn[] { dtw.Columns["codigo"] };
                DataRow drencontrado = dtw.Rows.Find(drArticulo["codigo"]);
                if (drencontrado == null)
                {
                    // The same copy as the first-item branch, used for a product that is not yet
                    // listed.
                    DataRow drNuevo = tblDatosGrid.NewRow();
                    drNuevo["codigo"] = drArticulo["codigo"];
                    drNuevo["codigo_barra"] = drArticulo["codigo_barra"];
                    drNuevo["descripcion"] = drArticulo["descripcion"]; 
                    drNuevo["entero"] = txtentero.Text == "" ? "0" : txtentero.Text;
                    drNuevo["fraccion"] = txtfraccion.Text == "" ? "0" : txtfraccion.Text;
                    drNuevo["valor_pos"] = drArticulo["valor_pos"];
                    drNuevo["pvp"] = drArticulo["pvp"];
                    drNuevo["pvf"] = drArticulo["pvf"];
                    drNuevo["ppp"] = drArticulo["ppp"];
                    drNuevo["unidadmedida"] = drArticulo["unidadmedida"];
                    drNuevo["iva"] = drArticulo["iva"];
                    drNuevo["enteros"] = drArticulo["enteros"];
                    drNuevo["fracciones"] = drArticulo["fracciones"];
                    tblDatosGrid.Rows.Add(drNuevo);
                }
                else
                {
                    // A repeat entry of the same product adds its whole and fraction counts to the
                    // existing row separately instead of adding a second row.
                    drencontrado["entero"] = Convert.ToDecimal(txtentero.Text) + Convert.ToDecimal(drencontrado["entero"]);
                    // The sums are stored back as text and no carry into wholes happens here. With
                    // valor_pos 10, an existing 8 fractions plus 5 typed gives 13 fractions,
                    // because only the typed amount was normalised above.
                    drencontrado["fraccion"] = Convert.ToDecimal(txtfraccion.Text) + Convert.ToDecimal(drencontrado["fraccion"]);
                }
            }
            // With AutoGenerateColumns off, only the five designer columns appear, so the enteros,
            // fracciones, price and iva columns stay hidden.
            dgDetalles.AutoGenerateColumns = false;
            dgDetalles.DataSource = tblDatosGrid;

            // Clearing the fields leaves dtFilaActual pointing at the last product, so a later
            // Enter in a quantity field still refers to it.
            txtcodigo.Clear();
            txtcodbarra.Clear();
            txtdescripcion.Clear();
            txtentero.Clear();
            txtfraccion.Clear();
            txtcodigo.Focus();
        }

        /// <summary>
        /// Shows a looked-up product in the entry fields and moves focus to the whole quantity.
        /// Nothing is added to the list until a quantity is confirmed.
        /// </summary>
        private void ColocarDatos(DataRow drArticulo)
        {
            txtcodigo.Text = drArticulo["codigo"].ToString();
            txtdescripcion.Text = drArticulo["descripcion"].ToString();
            txtcodbarra.Text = drArticulo["codigo_barra"].ToString();
            // The fraction field is usable only when a product has more than one unit per whole.
            if (Convert.ToDecimal(drArticulo["valor_pos"]) > 1)
                txtfraccion.Enabled = true;
            else
                txtfraccion.Enabled = false;
            txtentero.Focus();
        }

        /// <summary>
        /// Enter in the code field searches the origin's stock by code. An empty code moves focus
        /// to the barcode field instead.
        /// </summary>
        private void txtcodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!IDBODEGAORG.Equals(""))
                {
                    if (!txtcodigo.Text.Trim().Equals(""))
                    {
                        // Only the first argument is filled, so the search is by code within the
                        // origin warehouse IDBODEGAORG.
                        DataTable dtwArt = clsConsultas.getArticulos(txtcodigo.Text, "", "", "", IDBODEGAORG);
                        // Several matches open the picker. Exactly one is taken directly, and none
                        // shows a message.
                        if (dtwArt.Rows.Count > 1)
                        {
                            App_WinDevProv.frm_BuscarArticulos frm = new App_WinDevProv.frm_BuscarArticulos();
                            frm.IDBODEGA = IDBODEGAORG;
                            frm.url_WS = url_WS;
                            frm.TIPO = "CODIGO";
                            frm.VALORBUSQUEDA = txtcodigo.Text;
                            frm.ShowDialog();
                            if (frm.dtSelectArt != null && frm.dtSelectArt.Rows.Count > 0)
                            {
                                // The copy keeps the selection after the picker closes. Only row 0
                                // is used afterwards.
                                dtFilaActual = frm.dtSelectArt.Copy();
                                ColocarDatos(frm.dtSelectArt.Rows[0]);
                            }
                        }
                        else
                        {
                            if (dtwArt.Rows.Count == 1)
                            {
                                // Taking a copy keeps dtFilaActual independent of the query result
                                // table.
                                dtFilaActual = dtwArt.Copy();
                                ColocarDatos(dtwArt.Rows[0]);
                            }
                            else
                                MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No ha existe información para este código, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                        }
                    }
                    else
                        txtcodbarra.Focus();
                }
                else
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No ha seleccionado ninguna oficina origen, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// Same flow as the code field, but the search is by barcode, and an empty barcode moves
        /// focus on to the description field.
        /// </summary>
        private void txtcodbarra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!IDBODEGAORG.Equals(""))
                {
                    if (!txtcodbarra.Text.Trim().Equals(""))
                    {
                        // Only the barcode argument is filled, and the search is still limited to
                        // the origin warehouse.
                        DataTable dtwArt = clsConsultas.getArticulos("", txtcodbarra.Text, "", "", IDBODEGAORG);
                        // When several products share a barcode, the first one is taken.
                        if (dtwArt.Rows.Count > 0)
                        {
                            dtFilaActual = dtwArt.Copy();
                            ColocarDatos(dtwArt.Rows[0]);
                        }
                        else
                            MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No ha existe información para este código de barras, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    }
                    else
                        txtdescripcion.Focus();
                }
                else
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No ha seleccionado ninguna oficina origen, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// Searches by description. Unlike the other two fields, an empty description shows a
        /// message instead of moving focus.
        /// </summary>
        private void txtdescripcion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!IDBODEGAORG.Equals(""))
                {
                    if (!txtdescripcion.Text.Trim().Equals(""))
                    {
                        // The description goes in the third argument. Matches are then chosen in
                        // the picker with TIPO "DESCRIPCION".
                        DataTable dtwArt = clsConsultas.getArticulos("", "", txtdescripcion.Text, "", IDBODEGAORG);
                        // Any match opens the picker, even a single one.
                        if (dtwArt.Rows.Count > 0)
                        {
                            App_WinDevProv.frm_BuscarArticulos frm = new App_WinDevProv.frm_BuscarArticulos();
                            frm.IDBODEGA = IDBODEGAORG;
                            frm.url_WS = url_WS;
                            frm.TIPO = "DESCRIPCION";
                            frm.VALORBUSQUEDA = txtdescripcion.Text;
                            frm.ShowDialog();
                            if (frm.dtSelectArt != null && frm.dtSelectArt.Rows.Count > 0)
                            {
                                dtFilaActual = frm.dtSelectArt.Copy();
                                ColocarDatos(frm.dtSelectArt.Rows[0]);
                            }
                        }
                        else
                        {
                            if (dtwArt.Rows.Count == 1)
                            {
                                dtFilaActual = dtwArt.Copy();
                                ColocarDatos(dtwArt.Rows[0]);
                            }
                            else
                                MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No ha existe información para este código, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                        }
                    }
                    else
                        MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Se esperaba un valor en en el código, código de barras o descripción del artículo, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                }
                else
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No ha seleccionado ninguna oficina origen, verifique e intente nuevamente...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);                  
                
                }
            }
        }

        /// <summary>
        /// Enter in the whole-quantity field checks stock, then either moves on to the fraction
        /// field or adds the item directly.
        /// </summary>
        private void txtentero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Because of the empty catch, a non-numeric quantity, or Enter before any product was
            // looked up, does nothing visible.
            try
            {
                if (e.KeyChar == '\r')
                {
                    // sender is passed so that the check can clear and refocus this same box when
                    // stock is exceeded.
                    if (validarStockIngresado(dtFilaActual.Rows[0],sender))
                    {
                        // With fractions enabled, a zero whole count is allowed so that only
                        // fractions can be entered. Without them, at least one whole is required
                        // before adding.
                        if (txtfraccion.Enabled == true && Convert.ToDecimal(txtentero.Text) >= 0)
                            txtfraccion.Focus();
                        else if (txtfraccion.Enabled == false && Convert.ToDecimal(txtentero.Text) > 0)
                            PasarItem(dtFilaActual.Rows[0]);
                    }                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares everything in the smallest unit, valor_pos fractions per whole. With stock
        /// enteros 3, fracciones 4 and valor_pos 10, stock is 34. Entering 2 whole and 15 fractions
        /// gives 35, which is rejected. Empty fields count as 0. On rejection the field that raised
        /// the check is cleared and refocused.
        /// </summary>
        private bool validarStockIngresado(DataRow rowStock,object controltxt)
        {
            int stockTotal = System.Convert.ToInt32(rowStock["enteros"]) * System.Convert.ToInt32(rowStock["valor_pos"]) + System.Convert.ToInt32(rowStock["fracciones"]);
            
            int ingEnt = System.Convert.ToInt32(txtentero.Text == "" ? "0" : txtentero.Text) * System.Convert.ToInt32(rowStock["valor_pos"]);
            int ingFra = System.Convert.ToInt32(txtfraccion.Text == "" ? "0" : txtfraccion.Text);
            // Quotes in the code are doubled so the filter expression stays valid. A match means
            // the product is already listed, and its quantity counts against stock too. With stock
            // 34, 1 whole and 5 fractions already listed (15) and the same typed again, the total
            // is 30 and is accepted.
            DataRow[] yaIngresado = tblDatosGrid.Select("codigo = '" + rowStock["codigo"].ToString().Replace("'", "''") + "'");
            if (yaIngresado.Length > 0)
                ingFra = ingFra + System.Convert.ToInt32(yaIngresado[0]["entero"]) * System.Convert.ToInt32(rowStock["valor_pos"]) + System.Convert.ToInt32(yaIngresado[0]["fraccion"]);

            int ingTotal = ingEnt + ingFra;
            // A total equal to the stock passes. Only a total strictly above it is refused.
            if (ingTotal > stockTotal)
            {
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox("La cantidad ingresada supera el stock disponible...." + "\n" + "[ ENT = " + rowStock["enteros"] + " ]" + " [ FRAC = " + rowStock["fracciones"] + " ]", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                (controltxt as TextBox).Clear();
                (controltxt as TextBox).Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Enter in the fraction field checks the combined whole and fraction quantity against
        /// stock, then adds the item.
        /// </summary>
        private void txtfraccion_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    // The fraction box passes itself as sender, so only the fraction is cleared
                    // when the check fails.
                    if (validarStockIngresado(dtFilaActual.Rows[0], sender))
                    {
                        // At least one whole or one fraction must be entered before the item is
                        // added.
                        if (Convert.ToDecimal(txtentero.Text) + Convert.ToDecimal(txtfraccion.Text) > 0)
                            PasarItem(dtFilaActual.Rows[0]);
                    }
                    
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Double-clicking a listed item moves it back into the entry fields so its quantity can be
        /// changed.
        /// </summary>
        private void dgDetalles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgDetalles.SelectedRows.Count > 0)
                {
                    // The designer column cgv_codigo is bound to codigo, so this reads the
                    // selected row's product code.
                    string codigo = dgDetalles.SelectedRows[0].Cells["cgv_codigo"].Value.ToString();
                    DataTable dtw = (DataTable)dgDetalles.DataSource;
                    // Sets the same key as PasarItem so that Find can locate the row by code.
                    dtw.PrimaryKey = new DataColumn[] { dtw.Columns["codigo"] };
                    DataRow drencontrado = dtw.Rows.Find(codigo);
                    dtFilaActual.Clear();
                    // dtFilaActual becomes a one-row copy with the grid's schema. The enteros,
                    // fracciones and valor_pos columns carried there let validarStockIngresado
                    // recheck the edited quantity.
                    dtFilaActual = ((DataTable)dgDetalles.DataSource).Copy();
                    dtFilaActual.Clear();
                    // ItemArray copies every column, including the stock counts, into the single
                    // row of dtFilaActual.
                    dtFilaActual.Rows.Add(drencontrado.ItemArray);
                    txtcodigo.Text = drencontrado["codigo"].ToString();
                    txtcodbarra.Text = drencontrado["codigo_barra"].ToString();
                    txtdescripcion.Text = drencontrado["descripcion"].ToString(); 
                    // The current quantities are loaded back into the fields. Because the row is
                    // deleted below, Select in validarStockIngresado no longer sees it, so the
                    // re-entered amount is not counted twice.
                    txtentero.Text = drencontrado["entero"].ToString();
                    txtfraccion.Text = drencontrado["fraccion"].ToString();

                    if (Convert.ToDecimal(drencontrado["valor_pos"]) > 1)
                        txtfraccion.Enabled = true;
                    else
                        txtfraccion.Enabled = false;

                    // The row is taken off the list while it is being edited. Pressing Enter again
                    // re-adds it through PasarItem.
                    drencontrado.Delete();
                    // The grid's view leaves out deleted rows, so the grid stays bound to the list
                    // table and shows only the remaining items.
                    dgDetalles.DataSource = dtw;
                    txtentero.Focus();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the package counts, the item list and the sequence data, then builds the tables
        /// and totals for GrabarTraspasoFarmacia. Any exception in these steps is shown by the
        /// final catch.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                #region VALIDACIONES
                // A non-numeric package count throws here, and the outer catch reports it.
                int cajas = Convert.ToInt32(txtcajas.Text == "" ? "0" : txtcajas.Text);
                int fundas = Convert.ToInt32(txtfundas.Text == "" ? "0" : txtfundas.Text);
                int pacas = Convert.ToInt32(txtpacas.Text == "" ? "0" : txtpacas.Text);

                // Empty package fields count as 0. At least one package of any type is required.
                if (cajas + fundas + pacas <= 0)
                {
                    // The destination name is the text after the first dash. If no destination is
                    // chosen, the split yields one part, the index throws, and the outer catch
                    // shows that error.
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Por favor ingrese el número de Cajas, Fundas y Pacas que se enviaran a " + txtdestino.Text.Split('-')[1].TrimStart(' ') + "....", "CONFIRMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.PREGUNTA, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    return;
                }

                // The confirmation lists the three counts. Only a "CANCELAR" reply stops the save;
                // any other reply continues.
                string resp = MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Esta seguro que son:" + "\n" + "CAJAS = " + cajas.ToString() + "\n" + "FUNDAS = " + fundas.ToString() + "\n" + "PACAS = " + pacas.ToString(), "CONFIRMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.PREGUNTA, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTARCANCELAR);
                if (resp.Equals("CANCELAR"))
                    return;             

                // The grid's source is tblDatosGrid, or null after a reset.
                DataTable dtDetalles = (DataTable)dgDetalles.DataSource;
                if (dtDetalles == null || dtDetalles.Rows.Count == 0)
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No se han ingresado artículos al traspaso actual verifique e intente nuevamente....", "CONFIRMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.PREGUNTA, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    return;                
                }

                DataRow rowDatosSecuencia = null;
                DataRow[] filasSecuencia = null;
                // Both an empty sequence table and the lack of an office 001 sequence stop the
                // save with a message.
                if (dtSecuencia.Rows.Count > 0)
                {
                    filasSecuencia = dtSecuencia.Select("oficina = '001'");
                    if (filasSecuencia.Length > 0)
                    {
                        // rowDatosSecuencia is reused. It first holds the sequence row for its SRI
                        // digits and then the user's emission-point row.
                        rowDatosSecuencia = dtSecuencia.Select("oficina = '001'")[0];
                        DigitosSRI = rowDatosSecuencia["digitos_secuencia_SRI"].ToString();
                        // dtPuntoEmisionUsuario is public and is filled by whoever opens this
                        // form. It must hold a row for oficina '001' with documento 'M'. Otherwise
                        // indexing fails and the outer catch shows the error.
                        rowDatosSecuencia = dtPuntoEmisionUsuario.Select("oficina = '001' and documento = 'M'")[0];
                        // Replaces the CODCAJAREGISTRADOR default with the user's emission point,
                        // and that value is what the save receives.
                        CODCAJAREGISTRADOR = rowDatosSecuencia["puntoEmision"].ToString();
                    }
                    else
                    {
                        MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No existe una secuencia para la oficina [" + IDBODEGADES + "]...", "CONFIRMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.PREGUNTA, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                        return;                
                    }
                }
                else
                {
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No existen datos en la tabla de secuencias...", "CONFIRMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.PREGUNTA, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    return;                
                }

                #endregion                
                
                // "top 0" returns empty tables that carry the target schemas, so rows can be built
                // with the right columns.
                DataTable dtCabecera = clsConsultas.getTraspasocab("top 0", "");
                DataTable dtDetalle = clsConsultas.getTraspasodet("top 0", "");

                DataRow dr = null;
                string codigos = "";

                foreach (DataRow rowd in dtDetalles.Rows)
                {
                    // Builds a quoted list for an SQL IN clause, with embedded quotes doubled.
                    // Codes A1 and B'2 give 'A1','B''2'. The list is never empty here because an
                    // empty grid already returned above.
                    codigos = codigos + "'" + rowd["codigo"].ToString().Replace("'", "''") + "',";
                }

                // Drops the trailing comma.
                codigos = codigos.Substring(0, codigos.Length - 1);

                // The zone comes from the destination warehouse. Its id goes into ID_ZONA of both
                // headers, and its name appears on the labels.
                string idZona = clsConsultas.getIdZona(IDBODEGADES);
                // DatosCentroGestion is "compania|sucursal|oficina|idbodega", so index 2 is the
                // office, e.g. "002|003|115|115" gives "115".
                string CiudadBd = clsConsultas.getCiudad(DatosCentroGestionDES.Split('|')[2]);
                // The origin's reply supplies only TR_DIRBODD.
                string CiudadBO = clsConsultas.getCiudad(DatosCentroGestionORG.Split('|')[2]);

                // getCiudad's reply is split on '|'. Part 0 goes to TR_CIUDAD and the label's city
                // line, and part 1 goes to the address fields.
                DireccionBodegaDestino = CiudadBd.Split('|')[1].Trim();
                // ciudadC and nombreZona are set here and read later by the label printing. They
                // must be assigned before ImprimirEtiquetas runs.
                ciudadC = CiudadBd.Split('|')[0];
                nombreZona = clsConsultas.getNombreZona(idZona);

                // Only one header row is built. Its package counts repeat the values already
                // validated above.
                dr = dtCabecera.NewRow();
                // TR_FOL is -1 in every header and detail row. The movement number shown
                // afterwards comes from the save reply.
                dr["TR_FOL"] = -1;
                dr["TR_USUD"] = USUARIO;
                dr["TR_USUA"] = USUARIO;
                dr["TR_FECEM"] = FECHA;
                // The text box holds "idbodega - nombrebodega". Only the part between the first
                // and second dash is kept, e.g. "115 - CENTRO" gives "CENTRO".
                dr["TR_NOMBODD"] = txtorigen.Text.Split('-')[1].TrimStart(' ');
                dr["TR_DIRBODD"] = CiudadBO.Split('|')[1].Trim();
                dr["TR_NOMBODH"] = txtdestino.Text.Split('-')[1].TrimStart(' ');
                dr["TR_DIRBODH"] = CiudadBd.Split('|')[1].Trim();
                dr["TR_OBS"] = txtobservacion.Text;
                dr["TR_FECDES"] = FECHA;
                dr["ID_ZONA"] = idZona;
                // TR_ESTADO "C", TR_ESTCONF "D" and TR_TIPOMOV "TF" are fixed values, repeated in
                // the virtual header and in every detail row.
                dr["TR_ESTADO"] = "C";
                dr["TR_ESTCONF"] = "D";
                dr["TR_FOLRE"] = -1;
                dr["TR_CIUDAD"] = CiudadBd.Split('|')[0];
                dr["TR_CAJA"] = Convert.ToInt32(txtcajas.Text == "" ? "0" : txtcajas.Text);
                dr["TR_FUNDA"] = Convert.ToInt32(txtfundas.Text == "" ? "0" : txtfundas.Text);
                dr["TR_PACA"] = Convert.ToInt32(txtpacas.Text == "" ? "0" : txtpacas.Text);
                // ID_BODEGA holds the destination and ID_BODEGA_ORG holds the origin.
                dr["ID_BODEGA"] = IDBODEGADES;
                dr["TR_TIPOMOV"] = "TF";
                dr["ID_BODEGA_ORG"] = IDBODEGAORG;
                dtCabecera.Rows.Add(dr);

                // One query fetches locations for all listed codes. Each detail row then filters
                // the result by pr_cod.
                DataTable dtUbicaciones = clsConsultas.getUbicaciones(codigos);
                DataRow[] drFiltrado = null;
                decimal totalSiIVA = 0, totalNoIVA = 0, Total12 = 0, iva12 = 0;
                foreach (DataRow rowd in dtDetalles.Rows)
                {
                    drFiltrado = dtUbicaciones.Select("pr_cod = '" + rowd["codigo"] + "'");
                    dr = dtDetalle.NewRow();
                    // Line numbers run 1..n, taken from the row count before each add.
                    dr["TRD_CODL"] = dtDetalle.Rows.Count + 1;
                    // TRD_COD receives the fraction count, the same value that goes into TRD_CANDF
                    // and TRD_CANFF.
                    dr["TRD_COD"] = rowd["fraccion"];
                    dr["TR_FOL"] = -1;
                    dr["PR_COD"] = rowd["codigo"];
                    dr["PR_CODB"] = rowd["codigo_barra"];
                    // Uses the first location listed for the product, or 1 when none is found.
                    dr["UB_ID"] = drFiltrado.Length > 0 ? drFiltrado[0]["ub_id"] : 1;
                    // The same whole count goes into TRD_CAND and TRD_CANF, and the same fraction
                    // into TRD_CANDF and TRD_CANFF.
                    dr["TRD_CAND"] = rowd["entero"];
                    dr["TRD_UME"] = rowd["unidadmedida"];
                    dr["TRD_EST"] = "S";
                    dr["TRD_CANF"] = rowd["entero"];
                    dr["TRD_MOV"] = "D";
                    dr["TR_TIPOMOV"] = "TF";
                    dr["PVP"] = rowd["pvp"];
                    dr["PVF"] = rowd["pvf"];
                    // iva is stored as text in the list and becomes an integer flag here. The
                    // totals below treat 1 as taxed and any other value as untaxed.
                    dr["IVA"] = Convert.ToInt32(rowd["iva"]);
                    dr["TRD_CANDF"] = rowd["fraccion"];
                    dr["TRD_CANFF"] = rowd["fraccion"];
                    dtDetalle.Rows.Add(dr);
                    // Each line's value is entero × pvf plus fraccion × pvf / valor_pos. With pvf
                    // 10, valor_pos 10, 2 wholes and 5 fractions, that is 20 + 5 = 25.
                    if (Convert.ToInt32(rowd["iva"]) == 1)
                        Total12 = Total12 + (Convert.ToDecimal(rowd["entero"]) * Convert.ToDecimal(rowd["pvf"]) + (Convert.ToDecimal(rowd["fraccion"]) * (Convert.ToDecimal(rowd["pvf"]) / Convert.ToDecimal(rowd["valor_pos"]))));
                    else
                        totalNoIVA = totalNoIVA + (Convert.ToDecimal(rowd["entero"]) * Convert.ToDecimal(rowd["pvf"]) + (Convert.ToDecimal(rowd["fraccion"]) * (Convert.ToDecimal(rowd["pvf"]) / Convert.ToDecimal(rowd["valor_pos"]))));
                }

                // Tax is 12% of the taxed total, rounded to 4 places. A taxed 25 gives 3.0000, so
                // totalSiIVA is 28 plus the untaxed total.
                iva12 = Math.Round(Total12 * Convert.ToDecimal(0.12), 4);
                // The taxed total is rounded only after the tax is taken, so iva12 is computed
                // from the unrounded total.
                Total12 = Math.Round(Total12, 4);
                totalNoIVA = Math.Round(totalNoIVA, 4);

                totalSiIVA = Total12 + totalNoIVA + iva12;

                // Article data for every listed code, passed to the save together with the tables.
                DataTable dtArticulos = new Bodega.LogicaNegocios.LN_EASY().ObtenerArticulos("", "codigo in (" + codigos + ")");

                #region VIRTUALES

                // The virtual pair is built the same way as the real one, starting from empty "top
                // 0" tables that carry the virtual schemas.
                DataTable dtVirtCabecera = clsConsultas.get_VirtTraspasoCab("top 0", "");
                DataTable dtVirtDetalle = clsConsultas.get_VirtTraspasoDet("top 0", "");                

                // Every field matches the real header row built above.
                dr = dtVirtCabecera.NewRow();
                dr["TR_FOL"] = -1;
                dr["TR_USUD"] = USUARIO;
                dr["TR_USUA"] = USUARIO;
                dr["TR_FECEM"] = FECHA;
                dr["TR_NOMBODD"] = txtorigen.Text.Split('-')[1].TrimStart(' ');
                dr["TR_DIRBODD"] = CiudadBO.Split('|')[1].Trim();
                dr["TR_NOMBODH"] = txtdestino.Text.Split('-')[1].TrimStart(' ');
                dr["TR_DIRBODH"] = CiudadBd.Split('|')[1].Trim();
                dr["TR_OBS"] = txtobservacion.Text;
                dr["TR_FECDES"] = FECHA;
                dr["ID_ZONA"] = idZona;
                dr["TR_ESTADO"] = "C";
                dr["TR_ESTCONF"] = "D";
                dr["TR_FOLRE"] = -1;
                dr["TR_CIUDAD"] = CiudadBd.Split('|')[0];
                dr["TR_CAJA"] = Convert.ToInt32(txtcajas.Text == "" ? "0" : txtcajas.Text);
                dr["TR_FUNDA"] = Convert.ToInt32(txtfundas.Text == "" ? "0" : txtfundas.Text);
                dr["TR_PACA"] = Convert.ToInt32(txtpacas.Text == "" ? "0" : txtpacas.Text);
                dr["ID_BODEGA"] = IDBODEGADES;
                dr["TR_TIPOMOV"] = "TF";
                dr["ID_BODEGA_ORG"] = IDBODEGAORG;
                dtVirtCabecera.Rows.Add(dr);

                // Carries the same fields as the real detail rows, plus ID_BODEGA_ORG.
                foreach (DataRow rowd in dtDetalles.Rows)
                {
                    drFiltrado = dtUbicaciones.Select("pr_cod = '" + rowd["codigo"] + "'");
                    dr = dtVirtDetalle.NewRow();
                    dr["TRD_CODL"] = dtVirtDetalle.Rows.Count + 1; // nro linea
                    dr["TRD_COD"] = rowd["fraccion"];
                    dr["TR_FOL"] = -1;
                    dr["PR_COD"] = rowd["codigo"];
                    dr["PR_CODB"] = rowd["codigo_barra"];
                    dr["UB_ID"] = drFiltrado.Length > 0 ? drFiltrado[0]["ub_id"] : 1;
                    dr["TRD_CAND"] = rowd["entero"];
                    dr["TRD_UME"] = rowd["unidadmedida"];
                    dr["TRD_EST"] = "S";
                    dr["TRD_CANF"] = rowd["entero"];
                    dr["TRD_MOV"] = "D";
                    dr["TR_TIPOMOV"] = "TF";
                    dr["PVP"] = rowd["pvp"];
                    dr["PVF"] = rowd["pvf"];
                    dr["IVA"] = Convert.ToInt32(rowd["iva"]);
                    dr["ID_BODEGA_ORG"] = IDBODEGAORG;
                    dr["TRD_CANDF"] = rowd["fraccion"];
                    dr["TRD_CANFF"] = rowd["fraccion"];
                    dtVirtDetalle.Rows.Add(dr);
                }
                #endregion

                // Keys are set after the rows are added. All rows share TR_FOL -1 and TR_TIPOMOV
                // "TF", so TRD_CODL alone keeps detail keys unique. "tr_fol" finds TR_FOL because
                // column lookup falls back to ignoring case.
                dtCabecera.PrimaryKey = new DataColumn[] { dtCabecera.Columns["tr_fol"], dtCabecera.Columns["TR_TIPOMOV"] };
                dtDetalle.PrimaryKey = new DataColumn[] { dtDetalle.Columns["TRD_CODL"], dtDetalle.Columns["tr_fol"], dtDetalle.Columns["TR_TIPOMOV"] };
                // The virtual tables also include ID_BODEGA_ORG in their keys, and only the
                // virtual detail rows set that column.
                dtVirtCabecera.PrimaryKey = new DataColumn[] { dtVirtCabecera.Columns["tr_fol"], dtVirtCabecera.Columns["TR_TIPOMOV"], dtVirtCabecera.Columns["ID_BODEGA_ORG"] };
                dtVirtDetalle.PrimaryKey = new DataColumn[] { dtVirtDetalle.Columns["TRD_CODL"], dtVirtDetalle.Columns["tr_fol"], dtVirtDetalle.Columns["TR_TIPOMOV"], dtVirtDetalle.Columns["ID_BODEGA_ORG"] };

                // Only the virtual tables are renamed here.
                dtVirtCabecera.TableName = "VIRT_TRASPASOCAB";
                dtVirtDetalle.TableName = "VIRT_TRASPASODET";

                // DigitosSRI is handed over through a static field of clsConsultas, set just
                // before the save call.
                clsConsultas.DigitosSRI = DigitosSRI;

                // The virtual tables come first in the argument list, then the real ones. The
                // returned string is the only result that is checked.
                string GrabarOK = clsConsultas.GrabarTraspasoFarmacia(dtVirtCabecera, dtVirtDetalle, dtCabecera, dtDetalle, DatosCentroGestionORG, DatosCentroGestionDES, fechaActual, dtArticulos, totalSiIVA, CODCAJAREGISTRADOR, DirGuiasRemision);

                // Success is any reply containing "OK|". The text after the first '|' is the
                // movement number, e.g. "OK|1234" gives "1234".
                if (GrabarOK.IndexOf("OK|") > -1)
                {
                    // Split('|')[1] is the movement number, which is also passed to the label
                    // printing.
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("El traspaso se ha generado correctamente, el número del movimiento es [" + GrabarOK.Split('|')[1] + "]...", "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                    // If label printing throws, the rethrow reaches the outer catch. That catch
                    // reports it, and limpiarpantalla is skipped even though the transfer is
                    // already saved.
                    try
                    {
                        // Must run before limpiarpantalla. ImprimirEtiquetas reads the destination
                        // and package counts from the text boxes.
                        ImprimirEtiquetas(GrabarOK.Split('|')[1]);
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept when rethrowing, so the outer catch shows the
                        // printing error text.
                        throw new Exception(ex.Message);
                    }
                    // Reached only when ImprimirEtiquetas returns normally, including when it
                    // handled an error itself.
                    limpiarpantalla();
                }
                else
                {
                    // A reply without "OK|" is shown as it is, and the screen keeps its data so
                    // the save can be tried again.
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("ERROR: " + GrabarOK, "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                }                
            }
            catch (Exception ex)
            {
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox("ERROR: " + ex.Message, "INFORMACION!!!", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// Resets the screen and the origin and destination state for a new transfer. dtFilaActual
        /// and the label fields keep their last values.
        /// </summary>
        private void limpiarpantalla()
        {
            dgDetalles.DataSource = new DataTable("Vacio");            
            dgDetalles.DataSource = null;
            txtobservacion.Clear();
            txtorigen.Clear();
            txtdestino.Clear();
            txtcajas.Clear();
            txtfundas.Clear();
            txtpacas.Clear();
            DatosCentroGestionDES = "";
            DatosCentroGestionORG = "";
            IDBODEGA = "";
            IDBODEGADES = "";
            // With IDBODEGAORG empty, every product lookup is refused until a new origin is
            // picked.
            IDBODEGAORG = "";
            // A fresh tblDatosGrid ensures the next transfer starts without rows from the previous
            // one.
            schemaGrid();
        }

        /// <summary>
        /// Label fields. btnAceptar_Click and ImprimirEtiquetas fill them, and ImprimirEDT reads
        /// them for every label.
        /// </summary>
        string nomBod;
        string DirBodDes;
        string CodigoBarras;
        string FechaH;
        string ciudadC;
        string nombreZona;
        string HTieme;

        /// <summary>
        /// Prints all labels for a saved transfer. ImprimirEDT runs once for each package type
        /// whose count is above zero, in the order boxes, bags, bales.
        /// </summary>
        public void ImprimirEtiquetas(string noTraspaso)
        {
            Symbology sym = Symbology.Code39; // Tipo de codigo de Barra	
            easeWinControl1.SymbologyID = sym;

            nomBod = txtdestino.Text.Split('-')[1].Trim().TrimStart(' ');
            // Both values come from the fechaActual set at Load, so HTieme is that value's time
            // part, not the time of printing.
            FechaH = fechaActual.ToString("yyyy/MM/dd");
            HTieme = fechaActual.ToString("HH:mm:ss");
            noFol = noTraspaso;
            DirBodDes = DireccionBodegaDestino;
            CodigoBarras = "";
            // pBox is reconfigured on every call and kept hidden. It only holds the barcode image
            // during printing.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_generartraspasos));
            pBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("pBox.InitialImage")));
            this.pBox.Location = new System.Drawing.Point(617, 281);
            this.pBox.Name = "pBox";
            this.pBox.Size = new System.Drawing.Size(132, 90);
            this.pBox.TabIndex = 35;
            this.pBox.TabStop = false;
            this.pBox.Visible = false;
            // Every label prints the total of boxes, bags and bales together.
            TotalCFP = System.Convert.ToInt32(txtcajas.Text == "" ? "0" : txtcajas.Text) + System.Convert.ToInt32(txtfundas.Text == "" ? "0" : txtfundas.Text) + System.Convert.ToInt32(txtpacas.Text == "" ? "0" : txtpacas.Text);

            // Any exception from the label loop ends here with the same message, not only number
            // parsing errors.
            try
            {
                if (System.Convert.ToInt32(txtcajas.Text == "" ? "0" : txtcajas.Text) > 0)
                {
                    // Barcode is "TF", the movement number and C, F or P, with ImprimirEDT adding
                    // the 1-based package index. Movement 1234 with 3 boxes gives TF1234C1 to
                    // TF1234C3.
                    CodigoBarras = "TF" + noFol + "C";
                    CodigoBarras = CodigoBarras.Trim();
                    ImprimirEDT(System.Convert.ToInt32(txtcajas.Text), "CAJA");
                }

                if (System.Convert.ToInt32(txtfundas.Text == "" ? "0" : txtfundas.Text) > 0)
                {
                    CodigoBarras = "TF" + noFol + "F";
                    CodigoBarras = CodigoBarras.Trim();
                    ImprimirEDT(System.Convert.ToInt32(txtfundas.Text), "FUNDA");
                }

                if (System.Convert.ToInt32(txtpacas.Text == "" ? "0" : txtpacas.Text) > 0)
                {
                    CodigoBarras = "TF" + noFol + "P";
                    CodigoBarras = CodigoBarras.Trim();
                    ImprimirEDT(System.Convert.ToInt32(txtpacas.Text), "PACA");
                }
            }
            catch
            {
                MessageBox.Show("Debe ingresar unicamente números....", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Prints NoImpr labels of one type, rebuilding the label text in datos and the barcode
        /// text before each print. imprimirT prints synchronously, so each label is finished before
        /// the next one's text replaces it.
        /// </summary>
        private void ImprimirEDT(int NoImpr, string Tipo)
        {
            int numre = 0;

            while (numre < NoImpr)
            {
                // datos is shared, so it still holds the previous label until it is cleared.
                datos.Clear();
                datos.AppendText("EMPRESA MODELO S.A. " + "\n\n");
                datos.AppendText("Movimiento:\t" + noFol + "\n");
                datos.AppendText("Folio:\t\t" + noFol + "\n\n\n\n");
                datos.AppendText(nomBod + "\n");
                string nuevaLinea1 = "";
                string nuevaLinea2 = "";
                // Newlines are removed because each label line is drawn as a single row.
                DirBodDes = DirBodDes.Replace("\n", "");
                if (DirBodDes.Length  >=  38)
                {
                    nuevaLinea1 = DirBodDes.Substring(0, 33).Trim();
                    nuevaLinea2 = "";
                    try
                    {
                        int n = DirBodDes.Length - 38 ;
                        nuevaLinea2 = DirBodDes.Substring(38, n ).Trim();

                        datos.AppendText(nuevaLinea1 + "\n");
                        datos.AppendText(nuevaLinea2 + "\n");
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show(x.Message + "Error al imprimir");
                    }
                }
                else
                {
                    datos.AppendText(DirBodDes + "\n");
                }
                // ciudadC is cleaned in place, so later labels reuse the already trimmed value.
                ciudadC = ciudadC.Replace("\n", "").Trim();
                datos.AppendText(ciudadC + "\t\t" + nombreZona + "\n\n");
                datos.AppendText(FechaH + "\t\t              " + USUARIO + "\n");
                datos.AppendText(HTieme + "\n");
                datos.AppendText("\t\t                          " + Tipo + "\n");
                // Shows the package's position in its own type, e.g. "2 DE 3" for the second of
                // three boxes.
                datos.AppendText("TOTAL CFP: " + TotalCFP + "\t\t          " + (numre + 1) + " DE " + NoImpr);
                int nCodigo = numre + 1;
                // Appends the 1-based index, e.g. TF1234F2 for the second bag.
                easeWinControl1.TextToEncode = CodigoBarras + nCodigo;
                // Prints now. The handler reads datos and TextToEncode exactly as they are at this
                // moment.
                imprimirT();
                numre++;
            }
        }
        /// <summary>
        /// Draws one label page: the barcode near the top and every line of datos as a column of
        /// text down the left.
        /// </summary>
        private void printerD_PrintPage(object sender, PrintPageEventArgs e)
        {
            // One text row is drawn per line of datos, so the line count decides how far down the
            // page the label reaches.
            int i = datos.Lines.Length;
            int indice = 0;
            float posicionY = 0;


            // Draws whatever ImprimirEDT last put in TextToEncode and datos. Both fields must be
            // set before imprimirT is called.
            pBox.Image = this.ImagenCB(easeWinControl1.TextToEncode);
            // The 750 × 468 bitmap is scaled into a 240 × 125 box at x 220.
            e.Graphics.DrawImage(this.pBox.Image, 220, 0, 240, 125);
            Font myFont = new Font("Draft", 12, FontStyle.Bold);


            // HasMorePages is never set, so each PrintDocument prints exactly one page.
            while (i > 0)
            {
                // Text lines are placed 17 units apart, starting at 17, below and beside the
                // barcode drawn at x 220.
                posicionY = posicionY + 17;
                e.Graphics.DrawString(this.datos.Lines[indice], myFont, Brushes.Black, new PointF(0, posicionY));
                i--;
                indice++;
            }

        }
        /// <summary>
        /// Renders strCB as a Code39 barcode and returns a cropped, stretched bitmap, or null if
        /// anything fails.
        /// </summary>
        private Bitmap ImagenCB(string strCB)
        {
            try
            {
                Bitmap imagen = new Bitmap(750, 468);
                PictureBox pb = new PictureBox();
                // A local control renders the image. The field of the same name only carries
                // TextToEncode between ImprimirEDT and the print handler.
                EaseWinControl easeWinControl1 = new EaseWinControl();
                easeWinControl1.SymbologyID = Symbology.Code39;
                Graphics graph = null;

                easeWinControl1.TextToEncode = strCB;
                // Picture is the control's rendered barcode, and its size sets the source
                // rectangle below.
                pb.Image = easeWinControl1.Picture;
                graph = Graphics.FromImage(imagen);
                // Skips the top 40 and bottom 50 pixels of the rendered barcode and stretches the
                // rest into a 750 × 468 bitmap.
                graph.DrawImage(pb.Image, new Rectangle(0, 0, 750, 468), new Rectangle(0, 40, pb.Image.Width, pb.Image.Height - 90), GraphicsUnit.Pixel);
                // Under Mono a Graphics left to the finalizer after its bitmap is gone ends the program.
                graph.Dispose();
                pb.Image = imagen;
                return imagen;
            }
            catch
            {

            }
            // A null result reaches DrawImage in the print handler, which then throws. imprimirT
            // catches that and shows the message.
            return null;
        }
        /// <summary>
        /// The dialog is never shown. Assigning Document makes the dialog share the document's
        /// PrinterSettings, so Copies applies to the document, which prints on the default printer.
        /// Each call prints one label.
        /// </summary>
        private void imprimirT()
        {
            try
            {
                PrintDialog printerD = new PrintDialog();
                Font myFont = new Font("Draft", 12, FontStyle.Bold);
                PrintDocument myDocument = new PrintDocument();
                printerD.Document = myDocument;
                printerD.PrinterSettings.Copies = 1;
                // A new document and handler are created per call, so handlers never pile up
                // across labels.
                myDocument.PrintPage += new PrintPageEventHandler(printerD_PrintPage);
                // Print runs the PrintPage handler once before it returns.
                myDocument.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Información!!!",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Discards the current list and choices without saving.
        /// </summary>
        private void btnNuevo_Click(object sender, EventArgs e)
        {
            limpiarpantalla();
        }

        /// <summary>
        /// Loads a whole item list from a table by replaying the code and quantity keystrokes for
        /// each row. The designer starts this button hidden.
        /// </summary>
        private void txtEspecial_Click(object sender, EventArgs e)
        {
            // Integer division splits TOTAL into wholes and the remainder into fractions. TOTAL 25
            // with FACTOR 10 gives 2 and 5.
            string sql = "SELECT *,CONVERT(INT, TOTAL/FACTOR) AS enteros, TOTAL - (CONVERT(INT, TOTAL/FACTOR)*FACTOR) AS fracciones FROM dbo.BorrarCargainicialNuevaFarmacia (nolock)";
            // The query has to supply codigo and factor alongside the computed enteros and
            // fracciones.
            DataTable dtCargarArt = new Bodega.LogicaNegocios.LN_EASY().EjecutarSQL(sql);
            string codProucto = ""; int valorPos = 0; string enteroN = "", fraccionN = "";
            foreach (DataRow rw in dtCargarArt.Rows)
            {
                // Quantities go through the same stock check. A row over stock gets its field
                // cleared and is not added, but the loop moves on to the next row.
                codProucto = rw["codigo"].ToString();
                enteroN = rw["enteros"].ToString();
                fraccionN = rw["fracciones"].ToString();
                // valorPos comes from the table's factor, not the product's valor_pos, and decides
                // which field receives Enter.
                valorPos = System.Convert.ToInt32(rw["factor"]);
                txtcodigo.Text = codProucto;
                // Replays the keyboard flow for each row; (char)Keys.Enter is '\r', the key every
                // handler tests for.
                txtcodigo_KeyPress(txtcodigo, new KeyPressEventArgs((char)Keys.Enter));
                // PasarItem clears the description after each item, so an empty description here
                // means the lookup for this code found nothing. Loading stops at that row.
                if (txtdescripcion.Text.Equals(""))
                {
                    MessageBox.Show("Error al obtener los datos en el artículo [" + codProucto + "],\nverifique e intente nuevamente...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                // Mirrors ColocarDatos: the fraction is entered only for products with more than
                // one unit per whole.
                if (valorPos > 1)
                {
                    txtentero.Text = enteroN;
                    txtfraccion.Text = fraccionN;
                    txtfraccion_KeyPress(txtfraccion, new KeyPressEventArgs((char)Keys.Enter));
                }
                else
                {
                    txtentero.Text = enteroN;
                    txtentero_KeyPress(txtentero, new KeyPressEventArgs((char)Keys.Enter));
                }
            }
        }

        #region DISEÑO
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtusuario;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtdestino;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtfecha;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtorigen;
        private System.Windows.Forms.Button btnbuscarorigen;
        private System.Windows.Forms.Button btnbuscardestino;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtobservacion;
        private System.Windows.Forms.DataGridView dgDetalles;
        private System.Windows.Forms.TextBox txtcodigo;
        private System.Windows.Forms.TextBox txtcodbarra;
        private System.Windows.Forms.TextBox txtdescripcion;
        private System.Windows.Forms.TextBox txtentero;
        private System.Windows.Forms.TextBox txtfraccion;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgv_codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgv_codbarra;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgv_descripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgv_enteros;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgv_fracciones;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtpacas;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtfundas;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtcajas;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button txtEspecial;
        private System.Windows.Forms.Label lblRuta;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid's five columns are bound to codigo, codigo_barra, descripcion,
        /// entero and fraccion, and the "Por Tabla" button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_generartraspasos));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.txtpacas = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtfundas = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtcajas = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtobservacion = new System.Windows.Forms.TextBox();
            this.btnbuscardestino = new System.Windows.Forms.Button();
            this.btnbuscarorigen = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtdestino = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtfecha = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtorigen = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtusuario = new System.Windows.Forms.TextBox();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.dgDetalles = new System.Windows.Forms.DataGridView();
            this.cgv_codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgv_codbarra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgv_descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgv_enteros = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgv_fracciones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtcodigo = new System.Windows.Forms.TextBox();
            this.txtcodbarra = new System.Windows.Forms.TextBox();
            this.txtdescripcion = new System.Windows.Forms.TextBox();
            this.txtentero = new System.Windows.Forms.TextBox();
            this.txtfraccion = new System.Windows.Forms.TextBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.txtEspecial = new System.Windows.Forms.Button();
            this.lblRuta = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetalles)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightBlue;
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtpacas);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtfundas);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtcajas);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtobservacion);
            this.panel1.Controls.Add(this.btnbuscardestino);
            this.panel1.Controls.Add(this.btnbuscarorigen);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtdestino);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtfecha);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtorigen);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtusuario);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(694, 118);
            this.panel1.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(466, 94);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 11);
            this.label8.TabIndex = 41;
            this.label8.Text = "PACAS:";
            // 
            // txtpacas
            // 
            this.txtpacas.BackColor = System.Drawing.Color.White;
            this.txtpacas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtpacas.Location = new System.Drawing.Point(508, 90);
            this.txtpacas.Name = "txtpacas";
            this.txtpacas.Size = new System.Drawing.Size(75, 20);
            this.txtpacas.TabIndex = 40;
            this.txtpacas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(314, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 11);
            this.label7.TabIndex = 39;
            this.label7.Text = "FUNDAS:";
            // 
            // txtfundas
            // 
            this.txtfundas.BackColor = System.Drawing.Color.White;
            this.txtfundas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtfundas.Location = new System.Drawing.Point(366, 89);
            this.txtfundas.Name = "txtfundas";
            this.txtfundas.Size = new System.Drawing.Size(75, 20);
            this.txtfundas.TabIndex = 38;
            this.txtfundas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(177, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 11);
            this.label6.TabIndex = 37;
            this.label6.Text = "CAJAS:";
            // 
            // txtcajas
            // 
            this.txtcajas.BackColor = System.Drawing.Color.White;
            this.txtcajas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcajas.Location = new System.Drawing.Point(219, 89);
            this.txtcajas.Name = "txtcajas";
            this.txtcajas.Size = new System.Drawing.Size(75, 20);
            this.txtcajas.TabIndex = 36;
            this.txtcajas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(49, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 11);
            this.label5.TabIndex = 35;
            this.label5.Text = "OBSERVACION:";
            // 
            // txtobservacion
            // 
            this.txtobservacion.BackColor = System.Drawing.Color.White;
            this.txtobservacion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtobservacion.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtobservacion.Location = new System.Drawing.Point(130, 63);
            this.txtobservacion.Name = "txtobservacion";
            this.txtobservacion.Size = new System.Drawing.Size(513, 20);
            this.txtobservacion.TabIndex = 34;
            // 
            // btnbuscardestino
            // 
            this.btnbuscardestino.BackColor = System.Drawing.Color.MintCream;
            this.btnbuscardestino.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnbuscardestino.Location = new System.Drawing.Point(614, 36);
            this.btnbuscardestino.Name = "btnbuscardestino";
            this.btnbuscardestino.Size = new System.Drawing.Size(29, 23);
            this.btnbuscardestino.TabIndex = 33;
            this.btnbuscardestino.Text = "----";
            this.btnbuscardestino.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnbuscardestino.UseVisualStyleBackColor = false;
            this.btnbuscardestino.Click += new System.EventHandler(this.btnbuscardestino_Click);
            // 
            // btnbuscarorigen
            // 
            this.btnbuscarorigen.BackColor = System.Drawing.Color.MintCream;
            this.btnbuscarorigen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnbuscarorigen.Location = new System.Drawing.Point(614, 10);
            this.btnbuscarorigen.Name = "btnbuscarorigen";
            this.btnbuscarorigen.Size = new System.Drawing.Size(29, 23);
            this.btnbuscarorigen.TabIndex = 32;
            this.btnbuscarorigen.Text = "----";
            this.btnbuscarorigen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnbuscarorigen.UseVisualStyleBackColor = false;
            this.btnbuscarorigen.Click += new System.EventHandler(this.btnbuscarorigen_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(289, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 11);
            this.label4.TabIndex = 31;
            this.label4.Text = "OFI. DESTINO:";
            // 
            // txtdestino
            // 
            this.txtdestino.BackColor = System.Drawing.Color.White;
            this.txtdestino.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdestino.Location = new System.Drawing.Point(366, 38);
            this.txtdestino.Name = "txtdestino";
            this.txtdestino.ReadOnly = true;
            this.txtdestino.Size = new System.Drawing.Size(244, 20);
            this.txtdestino.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(85, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 11);
            this.label3.TabIndex = 29;
            this.label3.Text = "FECHA:";
            // 
            // txtfecha
            // 
            this.txtfecha.BackColor = System.Drawing.Color.White;
            this.txtfecha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtfecha.Location = new System.Drawing.Point(130, 37);
            this.txtfecha.Name = "txtfecha";
            this.txtfecha.ReadOnly = true;
            this.txtfecha.Size = new System.Drawing.Size(139, 20);
            this.txtfecha.TabIndex = 28;
            this.txtfecha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(293, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 11);
            this.label1.TabIndex = 27;
            this.label1.Text = "OFI. ORIGEN:";
            // 
            // txtorigen
            // 
            this.txtorigen.BackColor = System.Drawing.Color.White;
            this.txtorigen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtorigen.Location = new System.Drawing.Point(366, 12);
            this.txtorigen.Name = "txtorigen";
            this.txtorigen.ReadOnly = true;
            this.txtorigen.Size = new System.Drawing.Size(244, 20);
            this.txtorigen.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(74, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 11);
            this.label2.TabIndex = 3;
            this.label2.Text = "USUARIO:";
            // 
            // txtusuario
            // 
            this.txtusuario.BackColor = System.Drawing.Color.White;
            this.txtusuario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtusuario.Location = new System.Drawing.Point(130, 11);
            this.txtusuario.Name = "txtusuario";
            this.txtusuario.ReadOnly = true;
            this.txtusuario.Size = new System.Drawing.Size(139, 20);
            this.txtusuario.TabIndex = 2;
            this.txtusuario.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnCerrar
            // 
            this.btnCerrar.BackColor = System.Drawing.SystemColors.Control;
            this.btnCerrar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCerrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnCerrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnCerrar.Image = ((System.Drawing.Image)(resources.GetObject("btnCerrar.Image")));
            this.btnCerrar.Location = new System.Drawing.Point(12, 491);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(89, 44);
            this.btnCerrar.TabIndex = 25;
            this.btnCerrar.Text = "Salir";
            this.btnCerrar.UseVisualStyleBackColor = false;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // dgDetalles
            // 
            this.dgDetalles.AllowUserToAddRows = false;
            this.dgDetalles.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgDetalles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgDetalles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDetalles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cgv_codigo,
            this.cgv_codbarra,
            this.cgv_descripcion,
            this.cgv_enteros,
            this.cgv_fracciones});
            this.dgDetalles.Location = new System.Drawing.Point(12, 156);
            this.dgDetalles.MultiSelect = false;
            this.dgDetalles.Name = "dgDetalles";
            this.dgDetalles.RowHeadersVisible = false;
            this.dgDetalles.RowTemplate.ReadOnly = true;
            this.dgDetalles.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgDetalles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDetalles.Size = new System.Drawing.Size(694, 329);
            this.dgDetalles.TabIndex = 1;
            this.dgDetalles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDetalles_CellDoubleClick);
            // 
            // cgv_codigo
            // 
            this.cgv_codigo.DataPropertyName = "codigo";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cgv_codigo.DefaultCellStyle = dataGridViewCellStyle2;
            this.cgv_codigo.HeaderText = "CODIGO";
            this.cgv_codigo.Name = "cgv_codigo";
            this.cgv_codigo.ReadOnly = true;
            this.cgv_codigo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cgv_codigo.Width = 90;
            // 
            // cgv_codbarra
            // 
            this.cgv_codbarra.DataPropertyName = "codigo_barra";
            this.cgv_codbarra.HeaderText = "COD. BARRA";
            this.cgv_codbarra.Name = "cgv_codbarra";
            this.cgv_codbarra.ReadOnly = true;
            this.cgv_codbarra.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // cgv_descripcion
            // 
            this.cgv_descripcion.DataPropertyName = "descripcion";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cgv_descripcion.DefaultCellStyle = dataGridViewCellStyle3;
            this.cgv_descripcion.HeaderText = "NOMBRE ARTICULO";
            this.cgv_descripcion.Name = "cgv_descripcion";
            this.cgv_descripcion.ReadOnly = true;
            this.cgv_descripcion.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cgv_descripcion.Width = 300;
            // 
            // cgv_enteros
            // 
            this.cgv_enteros.DataPropertyName = "entero";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Honeydew;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Honeydew;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.cgv_enteros.DefaultCellStyle = dataGridViewCellStyle4;
            this.cgv_enteros.HeaderText = "ENTERO";
            this.cgv_enteros.Name = "cgv_enteros";
            this.cgv_enteros.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cgv_enteros.Width = 90;
            // 
            // cgv_fracciones
            // 
            this.cgv_fracciones.DataPropertyName = "fraccion";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Snow;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Snow;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.cgv_fracciones.DefaultCellStyle = dataGridViewCellStyle5;
            this.cgv_fracciones.HeaderText = "FRACC.";
            this.cgv_fracciones.Name = "cgv_fracciones";
            this.cgv_fracciones.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cgv_fracciones.Width = 90;
            // 
            // txtcodigo
            // 
            this.txtcodigo.BackColor = System.Drawing.Color.White;
            this.txtcodigo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcodigo.Location = new System.Drawing.Point(12, 136);
            this.txtcodigo.Name = "txtcodigo";
            this.txtcodigo.Size = new System.Drawing.Size(93, 20);
            this.txtcodigo.TabIndex = 3;
            this.txtcodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcodigo_KeyPress);
            // 
            // txtcodbarra
            // 
            this.txtcodbarra.BackColor = System.Drawing.Color.White;
            this.txtcodbarra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcodbarra.Location = new System.Drawing.Point(104, 136);
            this.txtcodbarra.Name = "txtcodbarra";
            this.txtcodbarra.Size = new System.Drawing.Size(101, 20);
            this.txtcodbarra.TabIndex = 4;
            this.txtcodbarra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcodbarra_KeyPress);
            // 
            // txtdescripcion
            // 
            this.txtdescripcion.BackColor = System.Drawing.Color.White;
            this.txtdescripcion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdescripcion.Location = new System.Drawing.Point(204, 136);
            this.txtdescripcion.Name = "txtdescripcion";
            this.txtdescripcion.Size = new System.Drawing.Size(300, 20);
            this.txtdescripcion.TabIndex = 5;
            this.txtdescripcion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtdescripcion_KeyPress);
            // 
            // txtentero
            // 
            this.txtentero.BackColor = System.Drawing.Color.Honeydew;
            this.txtentero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtentero.Location = new System.Drawing.Point(503, 136);
            this.txtentero.Name = "txtentero";
            this.txtentero.Size = new System.Drawing.Size(90, 20);
            this.txtentero.TabIndex = 7;
            this.txtentero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtentero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtentero_KeyPress);
            // 
            // txtfraccion
            // 
            this.txtfraccion.BackColor = System.Drawing.Color.Snow;
            this.txtfraccion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtfraccion.Location = new System.Drawing.Point(592, 136);
            this.txtfraccion.Name = "txtfraccion";
            this.txtfraccion.Size = new System.Drawing.Size(91, 20);
            this.txtfraccion.TabIndex = 8;
            this.txtfraccion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtfraccion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtfraccion_KeyPress);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.SystemColors.Control;
            this.btnAceptar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.Location = new System.Drawing.Point(107, 491);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(89, 44);
            this.btnAceptar.TabIndex = 26;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.BackColor = System.Drawing.SystemColors.Control;
            this.btnNuevo.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnNuevo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnNuevo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNuevo.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevo.Image")));
            this.btnNuevo.Location = new System.Drawing.Point(202, 491);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(89, 44);
            this.btnNuevo.TabIndex = 27;
            this.btnNuevo.Text = "Nuevo";
            this.btnNuevo.UseVisualStyleBackColor = false;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // txtEspecial
            // 
            this.txtEspecial.BackColor = System.Drawing.SystemColors.Control;
            this.txtEspecial.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.txtEspecial.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.txtEspecial.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.txtEspecial.Image = ((System.Drawing.Image)(resources.GetObject("txtEspecial.Image")));
            this.txtEspecial.Location = new System.Drawing.Point(617, 491);
            this.txtEspecial.Name = "txtEspecial";
            this.txtEspecial.Size = new System.Drawing.Size(89, 44);
            this.txtEspecial.TabIndex = 28;
            this.txtEspecial.Text = "Por Tabla";
            this.txtEspecial.UseVisualStyleBackColor = false;
            this.txtEspecial.Visible = false;
            this.txtEspecial.Click += new System.EventHandler(this.txtEspecial_Click);
            // 
            // lblRuta
            // 
            this.lblRuta.AutoSize = true;
            this.lblRuta.Location = new System.Drawing.Point(356, 507);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(35, 13);
            this.lblRuta.TabIndex = 29;
            this.lblRuta.Text = "label9";
            // 
            // frm_generartraspasos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 540);
            this.Controls.Add(this.lblRuta);
            this.Controls.Add(this.txtEspecial);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.txtfraccion);
            this.Controls.Add(this.txtentero);
            this.Controls.Add(this.txtdescripcion);
            this.Controls.Add(this.txtcodbarra);
            this.Controls.Add(this.txtcodigo);
            this.Controls.Add(this.dgDetalles);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCerrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frm_generartraspasos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GENERAR TRASPASOS";
            this.Load += new System.EventHandler(this.frm_generartraspasos_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetalles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

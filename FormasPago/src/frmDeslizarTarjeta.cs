/*
 * A Windows Forms dialog for a card payment. It asks the business layer for banks, cards, credit
 * types and term ranges, and turns the chosen rows into public result fields. The constructor
 * picks one of two modes: fixed-issuer mode when a financing code is given, or free-choice mode
 * with cascading combo boxes. The selection handlers reload in order: bank reloads cards and
 * credit types, card reloads credit types and terms, and credit type reloads terms. dtCredito is
 * the shared state: it is filled by the constructor or by CargarTipoCredito and read by
 * CargarPlazos. F5 commits the choice, Escape or F12 cancels, and Enter in the text box records
 * two typed lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using modControles;

namespace FormasPago
{
    /// <summary>
    /// Dialog that picks bank, card, deferred-credit type and term for a card payment, and can
    /// capture two track lines. The caller reads the public fields after it closes and should trust
    /// them only when procesocorrecto is true.
    /// </summary>
    public class frmDeslizarTarjeta : Form
    {
        /// <summary>
        /// Filled in order by textBox1_KeyPress: the first non-empty Enter fills trackI and the
        /// second fills trackII.
        /// </summary>
        public string trackI;
        public string trackII;
        /// <summary>
        /// An empty string selects free-choice mode. Any other value is passed to
        /// ObtenerTipoCredito to find the single issuer.
        /// </summary>
        public string codigofinanciadora;

        /// <summary>
        /// Set only by F5, from the Codigo_MediaNet column of the selected credit-type row.
        /// </summary>
        public string tipo_creditoswitch;
        public string tipo_creditovtc;
        /// <summary>
        /// CargarPlazos also writes this field ("0" for a row with a zero bound or step), but F5
        /// overwrites it with the chosen term text.
        /// </summary>
        public string plazoCredito;
        /// <summary>
        /// In fixed-issuer mode the constructor fills this with Banco_Emisor. Otherwise it stays
        /// null until F5.
        /// </summary>
        public string banco;
        /// <summary>
        /// The constructor sets this from Financiadora in fixed-issuer mode, and F5 always replaces
        /// it from the selected row.
        /// </summary>
        public string tarjeta;
        public string nombretarjeta;
        public string nombrediferido;

        /// <summary>
        /// Built in the constructor. LlenarTarjetas creates its own FacturacionPV for its query
        /// instead of using this one.
        /// </summary>
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;
        clsGeneral consultasGenerales;
        /// <summary>
        /// Holds every credit row, one row per term range. The constructor or CargarTipoCredito
        /// replaces it, and CargarPlazos returns early while it is null.
        /// </summary>
        DataTable dtCredito;

        /// <summary>
        /// Passed unchanged to every FacturacionPV and clsGeneral instance the form creates.
        /// </summary>
        object objConexion;

        private string strUbicacionLogicaNegocios = "";
        /// <summary>
        /// The bank list bound to cboBancoTar. Its "banco" column becomes the combo's
        /// SelectedValue.
        /// </summary>
        private DataTable dtBancosTarjetas;
        /// <summary>
        /// The raw result of the two-argument credit-type query. dtCredito is a copy of it.
        /// </summary>
        private DataTable dtTipoCredito;

        /// <summary>
        /// Set to true only by F5 with a term chosen. Every cancel or error path leaves it false.
        /// </summary>
        public bool procesocorrecto = false;

        /// <summary>
        /// Owns the two ctrButtonI instances, which are disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboBancoTar;
        private System.Windows.Forms.Label lblFinanciadora;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.ComboBox cboTarjeta;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboplazo;
        private System.Windows.Forms.ComboBox cbotipocredito;
        private System.Windows.Forms.TextBox textBox1;
        private modControles.ctrButtonI ctrButtonI1;
        private modControles.ctrButtonI ctrButtonI2;

        public frmDeslizarTarjeta(string codigofinanciadora, string UbicacionLogicaNegocios, object Conexion)
        {
            // This must run first, because both branches below write to the controls it creates.
            InitializeComponent();
            strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            objConexion = Conexion;
            facturaPV = new FacturacionPV(strUbicacionLogicaNegocios, objConexion);
            // Both business objects must exist before any query in the branches below.
            consultasGenerales = new clsGeneral(strUbicacionLogicaNegocios, objConexion);

            this.codigofinanciadora = codigofinanciadora;
            // A non-empty financing code means fixed-issuer mode. The distinct bank/card pairs
            // must be exactly one row. Zero or several rows show a message and close the form as
            // soon as it loads.
            if (codigofinanciadora != "")
            {
                dtCredito = consultasGenerales.ObtenerTipoCredito(codigofinanciadora);
                // The view work is done on a copy, so dtCredito's own DefaultView stays unfiltered
                // for CargarPlazos.
                DataTable tmp = dtCredito.Copy();
                // ToTable with distinct=true collapses the per-term rows to one row per bank/card
                // combination.
                DataTable dt = tmp.DefaultView.ToTable(true, "banco", "tarjeta", "Banco_Emisor", "Financiadora");
                if (dt.Rows.Count == 1)
                {
                    // The label shows the card name, then the bank name. It replaces the hidden
                    // combos in this mode.
                    lblFinanciadora.Text = dt.Rows[0]["tarjeta"].ToString() + " " + dt.Rows[0]["banco"].ToString();
                    banco = dt.Rows[0]["Banco_Emisor"].ToString();
                    tarjeta = dt.Rows[0]["Financiadora"].ToString();
                    // Distinct credit types for the single issuer. Their order is the index order
                    // that F5 relies on.
                    DataTable dtTiposCredito = tmp.DefaultView.ToTable(true, "tipocredito", "Codigo_MediaNet", "Financiadora", "tipo_creditovtc","tarjeta");
                    // Binding the DataSource before ValueMember is set raises SelectedIndexChanged
                    // with a row view as the value. The handler skips that case.
                    cbotipocredito.DataSource = dtTiposCredito;
                    cbotipocredito.DisplayMember = "tipocredito";
                    cbotipocredito.ValueMember = "Codigo_MediaNet";
                    // Index 0 is valid here because the single bank/card row came from at least
                    // one credit row.
                    cbotipocredito.SelectedIndex = 0;
                    // This relies on dtCredito and the credit-type selection both being set just
                    // above.
                    CargarPlazos();

                    groupBox1.Text = "";
                    cboTarjeta.Visible = cboBancoTar.Visible = false;
                }
                else if (dt.Rows.Count == 0)
                {
                    procesocorrecto = false;
                    MessageBox.Show("No tiene asignado tipos de crédito para esta tarjeta");
                    // The close is tied to Load, so it runs once the caller shows the form.
                    // procesocorrecto stays false.
                    this.Load += delegate { this.Close(); };
                }
                else
                {
                    procesocorrecto = false;
                    MessageBox.Show("Error diferente Banco para la misma tarjeta");
                    this.Load += delegate { this.Close(); };
                }
            }
            else
            {
                // In free-choice mode the loads run in dependency order: banks, then cards for the
                // selected bank, then credit types for bank and card, then terms for the credit
                // type.
                cboTarjeta.Visible = cboBancoTar.Visible = true;
                lblFinanciadora.Visible = false;

                cargarBancosTar();
                LlenarTarjetas();
                CargarTipoCredito();
                CargarPlazos();
            }
            
        }

        /// <summary>
        /// Runs after the constructor's loads, so it resets the track fields for each showing.
        /// </summary>
        private void frmDeslizarTarjeta_Load(object sender, EventArgs e)
        {
            // Focus goes to the text box so that typed lines and Enter reach textBox1_KeyPress.
            textBox1.Focus();
            // Empty strings, not null, mark a track as still missing. textBox1_KeyPress calls
            // Equals on these fields.
            trackI = trackII = "";
        }

        private void frmDeslizarTarjeta_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees F5, Escape and F12 even while a combo box has
            // focus.
            if (e.KeyData == Keys.F5)
            {
                // Under DropDownList style the text stays empty until a term is selected or
                // preselected by CargarPlazos.
                if (cboplazo.Text != "")
                {
                    DataTable dt = (DataTable)cbotipocredito.DataSource;
                    // The row is found by SelectedIndex, so the combo's list must stay in the same
                    // order as its DataTable.
                    tipo_creditoswitch = dt.Rows[cbotipocredito.SelectedIndex]["Codigo_MediaNet"].ToString();
                    tipo_creditovtc = dt.Rows[cbotipocredito.SelectedIndex]["tipo_creditovtc"].ToString();
                    nombretarjeta = dt.Rows[cbotipocredito.SelectedIndex]["tarjeta"].ToString();
                    
                    procesocorrecto = true;
                    nombrediferido = dt.Rows[cbotipocredito.SelectedIndex]["tipocredito"].ToString();
                    // In fixed-issuer mode the constructor already set banco. Only free-choice
                    // mode takes it from the chosen row.
                    if(banco == null)
                        banco = dt.Rows[cbotipocredito.SelectedIndex]["Banco_Emisor"].ToString();
                    // The column name is written in lower case here. DataRow lookup matches it to
                    // Financiadora.
                    tarjeta = dt.Rows[cbotipocredito.SelectedIndex]["financiadora"].ToString();
                    plazoCredito = cboplazo.Text;
                    // procesocorrecto is already true, so the caller sees a completed choice.
                    Close();
                }
                else
                {
                    MessageBox.Show("Escoja el Plazo");
                    procesocorrecto = false;
                }
            }
            else if (e.KeyData == Keys.Escape || e.KeyData == Keys.F12)
            {
                // Both cancel keys leave the result fields as they were. The caller must check
                // procesocorrecto.
                procesocorrecto = false;
                Close();
            }
        }

        private void cboBancoTar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboBancoTar.SelectedValue != null)
            {
                // While DataSource is bound before ValueMember is set, SelectedValue is the row
                // view itself. Reloading at that moment would use that text as a key.
                if (cboBancoTar.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    LlenarTarjetas();
                    CargarTipoCredito();
                }
            }
        }

        /// <summary>
        /// Convert.ToString turns a null SelectedValue into "". That passes the check, and
        /// CargarTipoCredito then clears the credit-type list.
        /// </summary>
        private void cboTarjeta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Convert.ToString(cboTarjeta.SelectedValue) != "System.Data.DataRowView")
            {
                CargarTipoCredito();
                CargarPlazos();
            }
        }

        /// <summary>
        /// Only the term list depends on the credit type, so nothing else reloads.
        /// </summary>
        private void cbotipocredito_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Convert.ToString(cbotipocredito.SelectedValue) != "System.Data.DataRowView")
            {
                CargarPlazos();
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. An empty text box is ignored, so a blank Enter does not use
            // up a track.
            if (e.KeyChar == 13)
            {
                if (textBox1.Text != "")
                {
                    // Equals requires the empty strings set in Load. Enter after both tracks are
                    // set only clears the box. Track capture alone never sets procesocorrecto.
                    if (trackI.Equals(""))
                        trackI = textBox1.Text;
                    else if (trackII.Equals(""))
                    {
                        trackII = textBox1.Text;
                        Close();
                    }
                    textBox1.Text = "";
                }
            }
        }

        /// <summary>
        /// If the query returns no rows, the combo keeps its designer item and only a notice is
        /// shown.
        /// </summary>
        private void cargarBancosTar()
        {
            dtBancosTarjetas = consultasGenerales.ObtenerBancosTar();
            if (dtBancosTarjetas.Rows.Count > 0)
            {
                cboBancoTar.DataSource = dtBancosTarjetas;
                cboBancoTar.DisplayMember = "descripcion";
                cboBancoTar.ValueMember = "banco";
            }
            else
                MessageBox.Show(this, "No existen datos de Bancos...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Lists the active cards that have frequency rows for the selected bank. It needs a
        /// selected bank, because SelectedValue is read without a null check.
        /// </summary>
        private void LlenarTarjetas() {
            FacturacionPV facPv = new FacturacionPV(strUbicacionLogicaNegocios, objConexion);

            System.Data.DataTable dt = null;
            // Single quotes are doubled so the bank code stays inside the SQL string literal.
            string strSQL = "select distinct t.*,banco_emisor from tbl_tarjetas t (nolock) inner join vtc_Frecuencia_Pago fp (nolock) on t.tarjeta=fp.Financiadora " + 
                         " where Banco_Emisor='"+ cboBancoTar.SelectedValue.ToString().Replace("'", "''") +"' and Estado='A' ";

               dt = facPv.EjecutarConsulta(strSQL);
                // Each rebind replaces the card list. The "tarjeta" value is the key that
                // CargarTipoCredito passes on.
                cboTarjeta.DataSource = dt;
                cboTarjeta.DisplayMember = "nombre";
                cboTarjeta.ValueMember = "tarjeta";

           
        }

        /// <summary>
        /// Builds the term combo from the start, limit and step of each credit row that matches the
        /// selected credit type.
        /// </summary>
        private void CargarPlazos()
        {
            // A copy is filtered so the RowFilter never changes the view of dtCredito.
            if (dtCredito == null) return;
            DataTable tmp = dtCredito.Copy();
            // A null selection concatenates as empty text, so the filter then keeps only rows with
            // an empty code.
            tmp.DefaultView.RowFilter = " Codigo_MediaNet='" + cbotipocredito.SelectedValue + "'";
            tmp = tmp.DefaultView.ToTable();
            // The terms go into Items rather than a DataSource, so the chosen term is read back
            // through cboplazo.Text.
            if (cboplazo != null)
            {
                // Cleared once before the loop, so several rows for one credit type add their
                // terms to the same list.
                cboplazo.Items.Clear();
                int inicio; int limite; int period;
                foreach (DataRow item in tmp.Rows)
                {
                    // The values are parsed through ToString, so a non-numeric or empty cell
                    // throws a FormatException here.
                    inicio = Convert.ToInt32(item["Inicio"].ToString());
                    limite = Convert.ToInt32(item["Limite"].ToString());
                    period = Convert.ToInt32(item["Peridocidad"].ToString());
                    // A zero in start, limit or step yields no terms for that row. For example,
                    // start 3, limit 12, step 3 gives 3, 6, 9, 12.
                    if (inicio != 0 && limite != 0 && period != 0)
                    {
                        for (int i = inicio; (i <= limite); i += period)
                            cboplazo.Items.Add(i);
                        // plazoCredito ends up holding the value from the last matching row.
                        plazoCredito = cboplazo.Text;
                    }
                    else
                        plazoCredito = "0";
                }

                // Only credit type "00" gets a term preselected. For any other type the cashier
                // must pick one, or F5 refuses.
                if (cbotipocredito.SelectedValue != null)
                    if (cbotipocredito.SelectedValue.Equals("00") && cboplazo.Items.Count > 0) { cboplazo.SelectedIndex = 0; }
            }
        }

        /// <summary>
        /// Reloads credit types for the selected bank and card and replaces dtCredito, which the
        /// next CargarPlazos call reads.
        /// </summary>
        private void CargarTipoCredito()
        {
            if (cboTarjeta.SelectedValue != null && cboBancoTar.SelectedValue != null)
            {
                dtTipoCredito = consultasGenerales.ObtenerTipoCredito(cboBancoTar.SelectedValue.ToString(),
                    cboTarjeta.SelectedValue.ToString());
                dtCredito = dtTipoCredito.Copy();
                // Distinct over these columns collapses the per-term rows to one entry per credit
                // type.
                DataTable dt = dtCredito.DefaultView.ToTable(true, "Banco_Emisor", "Financiadora", "Codigo_MediaNet", 
                    "codigo_Financiadora", "banco", "tarjeta","tipocredito","tipo_creditovtc");
                cbotipocredito.DataSource = dt;
                cbotipocredito.DisplayMember = "tipocredito";
                cbotipocredito.ValueMember = "codigo_medianet";
                // The notice appears after binding, so the credit-type list is already empty when
                // the cashier sees it.
                if (dtTipoCredito.Rows.Count == 0)
                    MessageBox.Show("No existen tipos de crédito para la tarjeta seleccionada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // A null data source empties the credit-type list when bank or card is unselected.
                dtTipoCredito = null;
                cbotipocredito.DataSource = dtTipoCredito;
                cbotipocredito.DisplayMember = "descripcion";
                cbotipocredito.ValueMember = "codigo_medianet";
            }
        }

        /// <summary>
        /// Releases the designer container, then lets the base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets KeyPreview, which frmDeslizarTarjeta_KeyDown needs, and wires the Load, KeyDown,
        /// KeyPress and SelectedIndexChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeslizarTarjeta));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cboBancoTar = new System.Windows.Forms.ComboBox();
            this.lblFinanciadora = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.cboTarjeta = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboplazo = new System.Windows.Forms.ComboBox();
            this.cbotipocredito = new System.Windows.Forms.ComboBox();
            this.ctrButtonI1 = new modControles.ctrButtonI(this.components);
            this.ctrButtonI2 = new modControles.ctrButtonI(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.cboBancoTar);
            this.groupBox1.Controls.Add(this.lblFinanciadora);
            this.groupBox1.Controls.Add(this.label66);
            this.groupBox1.Controls.Add(this.cboTarjeta);
            this.groupBox1.Location = new System.Drawing.Point(6, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(486, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(172, 151);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(317, 20);
            this.textBox1.TabIndex = 1047;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // cboBancoTar
            // 
            this.cboBancoTar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBancoTar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBancoTar.FormattingEnabled = true;
            this.cboBancoTar.Items.AddRange(new object[] {
            "TAR CREDITO"});
            this.cboBancoTar.Location = new System.Drawing.Point(78, 13);
            this.cboBancoTar.Name = "cboBancoTar";
            this.cboBancoTar.Size = new System.Drawing.Size(209, 22);
            this.cboBancoTar.TabIndex = 0;
            this.cboBancoTar.SelectedIndexChanged += new System.EventHandler(this.cboBancoTar_SelectedIndexChanged);
            // 
            // lblFinanciadora
            // 
            this.lblFinanciadora.AutoSize = true;
            this.lblFinanciadora.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinanciadora.Location = new System.Drawing.Point(168, 17);
            this.lblFinanciadora.Name = "lblFinanciadora";
            this.lblFinanciadora.Size = new System.Drawing.Size(0, 14);
            this.lblFinanciadora.TabIndex = 1037;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label66.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(153)))));
            this.label66.Location = new System.Drawing.Point(2, 16);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(43, 14);
            this.label66.TabIndex = 1037;
            this.label66.Text = "Banco:";
            // 
            // cboTarjeta
            // 
            this.cboTarjeta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTarjeta.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTarjeta.FormattingEnabled = true;
            this.cboTarjeta.Location = new System.Drawing.Point(294, 14);
            this.cboTarjeta.Name = "cboTarjeta";
            this.cboTarjeta.Size = new System.Drawing.Size(185, 22);
            this.cboTarjeta.TabIndex = 1;
            this.cboTarjeta.SelectedIndexChanged += new System.EventHandler(this.cboTarjeta_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(153)))));
            this.label1.Location = new System.Drawing.Point(5, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 14);
            this.label1.TabIndex = 1044;
            this.label1.Text = "Tipo Crédito:";
            // 
            // cboplazo
            // 
            this.cboplazo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboplazo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboplazo.FormattingEnabled = true;
            this.cboplazo.Location = new System.Drawing.Point(300, 65);
            this.cboplazo.Name = "cboplazo";
            this.cboplazo.Size = new System.Drawing.Size(59, 22);
            this.cboplazo.TabIndex = 2;
            // 
            // cbotipocredito
            // 
            this.cbotipocredito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbotipocredito.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbotipocredito.FormattingEnabled = true;
            this.cbotipocredito.Location = new System.Drawing.Point(84, 65);
            this.cbotipocredito.Name = "cbotipocredito";
            this.cbotipocredito.Size = new System.Drawing.Size(209, 22);
            this.cbotipocredito.TabIndex = 1;
            this.cbotipocredito.SelectedIndexChanged += new System.EventHandler(this.cbotipocredito_SelectedIndexChanged);
            // 
            // ctrButtonI1
            // 
            this.ctrButtonI1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ctrButtonI1.FlatAppearance.BorderSize = 0;
            this.ctrButtonI1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrButtonI1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrButtonI1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrButtonI1.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI1.Image")));
            this.ctrButtonI1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ctrButtonI1.Location = new System.Drawing.Point(12, 110);
            this.ctrButtonI1.Name = "ctrButtonI1";
            this.ctrButtonI1.Size = new System.Drawing.Size(75, 50);
            this.ctrButtonI1.TabIndex = 1047;
            this.ctrButtonI1.TabStop = false;
            this.ctrButtonI1.Text = "PROCESAR";
            this.ctrButtonI1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrButtonI1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ctrButtonI1.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(5));
            this.ctrButtonI1.UseVisualStyleBackColor = true;
            // 
            // ctrButtonI2
            // 
            this.ctrButtonI2.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ctrButtonI2.FlatAppearance.BorderSize = 0;
            this.ctrButtonI2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrButtonI2.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrButtonI2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrButtonI2.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI2.Image")));
            this.ctrButtonI2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ctrButtonI2.Location = new System.Drawing.Point(92, 110);
            this.ctrButtonI2.Name = "ctrButtonI2";
            this.ctrButtonI2.Size = new System.Drawing.Size(75, 50);
            this.ctrButtonI2.TabIndex = 1048;
            this.ctrButtonI2.TabStop = false;
            this.ctrButtonI2.Text = "SALIR";
            this.ctrButtonI2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrButtonI2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ctrButtonI2.TIPOIMAGEN = ((modControles.ctrButtonI.TipoImagen)(12));
            this.ctrButtonI2.UseVisualStyleBackColor = true;
            // 
            // frmDeslizarTarjeta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(496, 166);
            this.ControlBox = false;
            this.Controls.Add(this.ctrButtonI2);
            this.Controls.Add(this.ctrButtonI1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboplazo);
            this.Controls.Add(this.cbotipocredito);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmDeslizarTarjeta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ESCOGER EL DIFERIDO";
            this.Load += new System.EventHandler(this.frmDeslizarTarjeta_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDeslizarTarjeta_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

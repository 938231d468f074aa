/*
 * Collects the details of a withholding receipt for the current invoice's client and builds one
 * pending withholding row per applicable parameter from the invoice grid. The second constructor
 * creates the FacturacionPV proxy and loads the withholding parameter table. Load reads the
 * client's exporter and special-taxpayer flags, sums the grid lines into four bases, and adds a
 * row to dtDatosRetencion for each matching parameter whose value is positive. The physical and
 * electronic checkboxes set strTipoComprobante, which decides the checks FunGuardar runs before it
 * stamps the receipt data onto every pending row and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace FormasPago
{
    public partial class frm_retencion : Form
    {
        /// <summary>
        /// Created only by the second constructor; Load calls it directly, so a form built with the
        /// parameterless constructor fails on load.
        /// </summary>
        FacturacionPV facturaPV;
        /// <summary>
        /// Starts as an empty result from ObtenerDatosRetencion in Load, so its columns give the
        /// row shape; Load adds the computed rows and FunGuardar writes the receipt fields into
        /// them.
        /// </summary>
        public DataTable dtDatosRetencion { get; set; }
        /// <summary>
        /// Load reads only row 0, so the caller must fill this with at least one row, carrying
        /// numero_idcliente, tipo_idcliente and contribuyente_especial, before the form loads.
        /// </summary>
        public DataTable dtClientes { get; set; }
        private DataTable dtClientesExportador { get; set; }
        public string valorRetencion;
        public DataTable dtRet=null;
        public string numRetencion;
        public DataTable dtDatosFP = new DataTable("dtDatosFP");
        /// <summary>
        /// Captured when the form is built, so FunGuardar compares the validity date with the
        /// construction day, not the save moment.
        /// </summary>
        private DateTime dtFechaActual = System.DateTime.Now;
        public DataTable dtFormasPago = new DataTable("dtFormasPago");
        public decimal IVA { get; set; }
        public int porcentRetencion=1;
        public DataTable dtArticulosVirtualesRecargas = new DataTable();
        private DataGridView dgDetalle = new DataGridView();
        /// <summary>
        /// Holds the withholding parameter rows; Load filters its DefaultView by the client's two
        /// flags to choose which parameters apply.
        /// </summary>
        private DataTable dtGE_PAR_ComprobantesRetencion = new  DataTable("GE_PAR_ComprobantesRetencion");
        /// <summary>
        /// Both flags are set in Load and turned into the text of the parameter filter.
        /// </summary>
        bool ClienteExportador;
        bool ClienteContrinuyenteEspecial;
        /// <summary>
        /// Set to "F" or "E" by the checkboxes and null until one is checked; FunGuardar branches
        /// on it.
        /// </summary>
        string strTipoComprobante;
        string strEstablecimientoSRI;
        string strPuntoEmision;
        /// <summary>
        /// Reset to false at the start of every save attempt and set to true only once the pending
        /// rows have been stamped.
        /// </summary>
        public bool bien = false;
        /// <summary>
        /// Running sum of every computed row value in Load, including values not above zero that
        /// are left out of dtDatosRetencion; the value box shows it rounded to 2 places.
        /// </summary>
        public decimal valorTotalRetencion{ get; set; }
        /// <summary>
        /// Builds only the controls, leaving facturaPV, the parameter table and the detail grid
        /// unset.
        /// </summary>
        public frm_retencion()
        {
            InitializeComponent();
            txtNomRet.Focus();
        }
        /// <summary>
        /// dgDetalle is pointed at the caller's grid, so Load reads the live invoice lines. The
        /// parameter table is fetched here with the condition string pcr_aplica_pos='S'.
        /// </summary>
        public frm_retencion(ref DataGridView dgDetalleFacturacion, string UbicacionLogicaNegocios, object Conexion, string establecimientoSRI, string strPuntoEmision)
        {
            InitializeComponent();
            facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
            txtNomRet.Focus();
            dgDetalle = dgDetalleFacturacion;
            this.strEstablecimientoSRI = establecimientoSRI;
            this.strPuntoEmision = strPuntoEmision;
            this.dtGE_PAR_ComprobantesRetencion = facturaPV.Obtener_PARComprobantesRetencion(" pcr_aplica_pos='S'","");
        }

        /// <summary>
        /// Returns a new, empty table with six text columns; FunGuardar assigns it to dtRet on each
        /// attempt but adds no rows.
        /// </summary>
        private DataTable schemaRETENCION()
        {
            DataTable r = new DataTable("RETENCION");
            r.Columns.Add("valor");
            r.Columns.Add("noretencion");
            r.Columns.Add("validez");
            r.Columns.Add("ruc");
            r.Columns.Add("nombrerazon");
            r.Columns.Add("tiporetencion");
            return r;
        }

        /// <summary>
        /// Clears the value box, selects the first type item (FUENTE), and returns zero rounded to
        /// 2 places for any total.
        /// </summary>
        public decimal calcularretencion(decimal total)
        {
            txtValorRet.Text = "0";
            cboTipoRet.SelectedIndex = 0;
            decimal aux = total;
            aux = 0;
            return Math.Round(aux,2);
        }


        /// <summary>
        /// KeyPreview is on, so these keys work from any focused control: F5 runs the save and F12
        /// or Escape closes without saving.
        /// </summary>
        private void frm_retencion_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F5)
            {
                FunGuardar();
            }
            if (e.KeyCode == Keys.F12 || e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Checks run in a fixed order: positive total, then the receipt type, then the
        /// type-specific fields. Each failure shows a message and returns, with bien left false.
        /// </summary>
        void FunGuardar()
        {
            // Taken from the box before any check, so a failed attempt still leaves numRetencion
            // holding the raw text.
            numRetencion = txtNoRet.Text;
            try
            {
                bien = false;
                decimal totalRetencion = new decimal(0);

                dtRet = schemaRETENCION();
                // A blank box counts as 0, which fails the greater-than-zero check below; text
                // that is not a number throws and is reported by the outer catch.
                totalRetencion = Convert.ToDecimal(txtValorRet.Text.Trim().Equals("") ? "0" : txtValorRet.Text);
                if (totalRetencion > 0)
                {
                    if (strTipoComprobante != null || strTipoComprobante == "")
                    {
                        // Physical receipts need a number, the picker date, a 15-character receipt
                        // number and a 10-character authorization.
                        if (strTipoComprobante.Equals("F"))
                        {
                            if (!numRetencion.Equals(""))
                            {
                                try
                                {
                                    // For a 15-character number only the last 9 characters are
                                    // checked. With "001002000000123", the checked part is
                                    // "000000123".
                                    if(txtNoRet.Text.Length == 15)
                                       numRetencion = txtNoRet.Text.Substring(6, 9);
                                    // A FormatException from non-digits and an OverflowException
                                    // from values above int.MaxValue both reach the catch below,
                                    // which shows the same message.
                                    Convert.ToInt32(numRetencion);

                                }
                                catch
                                {
                                    MessageBox.Show("Los últimos 9 dígitos no debe ser mayor a " + int.MaxValue.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                // When no type is selected, or when RUC or name is blank, the code
                                // skips every message and ends at the label focus below with bien
                                // still false.
                                if (cboTipoRet.SelectedIndex != -1)
                                {
                                    if (!txtRucRet.Text.Equals("") && !txtNomRet.Text.Equals(""))
                                    {
                                        // Comparing the ticks of the Date parts ignores the time
                                        // of day, so a validity date equal to dtFechaActual's day
                                        // passes.
                                        if (dtValidezRet.Value.Date.Ticks >= dtFechaActual.Date.Ticks)
                                        {
                                            if (txtNoRet.Text.Length == 15)
                                            {
                                                // The designer caps this box at 10 characters, so
                                                // this check rejects only shorter input.
                                                if (txtautorizacionret.Text.Length == 10)
                                                {
                                                    bien = true;
                                                    // Every pending row gets the same receipt data, so
                                                    // one receipt covers all the withholding lines Load
                                                    // produced.
                                                    foreach (DataRow fila in dtDatosRetencion.Rows)
                                                    {
                                                        fila["dr_tipo_comprobante"] = strTipoComprobante;
                                                        // Splits the 15 characters as 6 and 9 with a dash.
                                                        // "001002000000123" is stored as "001002-000000123".
                                                        fila["dr_numero_retencion"] = txtNoRet.Text.Substring(0, 6) + "-" + txtNoRet.Text.Substring(6, 9);
                                                        fila["dr_anio_fiscal"] = dtAnioRet.Value.Year.ToString();
                                                        fila["dr_numero_autorizacion"] = txtautorizacionret.Text;
                                                        fila["dr_validez_retencion"] = dtValidezRet.Value;
                                                    }
                                                    // Keeps only the 9-digit sequence, e.g. "000000123",
                                                    // replacing the full text stored at the top.
                                                    numRetencion = txtNoRet.Text.Substring(6, 9);
                                                    this.Close();
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Ingrese el Nro. Correcto de Autorización...\nMáximo 10 dígitos.", "INFORMACION!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    txtautorizacionret.Focus();
                                                    return;
                                                }

                                            }
                                            else
                                            {
                                                MessageBox.Show("Ingrese el Nro. Correcto de Retención...\nMáximo 15 dígitos.", "INFORMACION!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                txtautorizacionret.Focus();
                                                return;
                                            }


                                        }
                                        else
                                        {
                                            MessageBox.Show("La fecha de validez debe ser mayor o igual a la fecha actual...", "INFORMACION!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                MessageBox.Show("Ingrese el Nro. de retención...", "INFORMACION!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtNoRet.Focus();
                                return;
                            }
                        }
                        else if (strTipoComprobante.Equals("E"))
                        {
                            // Electronic receipts skip the number, date and authorization checks,
                            // because the electronic checkbox disables those inputs; the rows
                            // still get whatever text those controls hold.
                            if (!txtRucRet.Text.Equals("") && !txtNomRet.Text.Equals(""))
                            {
                                bien = true;
                                foreach (DataRow fila in dtDatosRetencion.Rows)
                                {
                                    fila["dr_tipo_comprobante"] = strTipoComprobante;
                                    fila["dr_numero_retencion"] = txtNoRet.Text;
                                    fila["dr_anio_fiscal"] = dtAnioRet.Value.Year.ToString();
                                    fila["dr_numero_autorizacion"] = txtautorizacionret.Text;
                                    fila["dr_validez_retencion"] = dtValidezRet.Value;

                                }
                                numRetencion = txtNoRet.Text;
                            }
                            // Runs whether or not the rows were stamped, so a blank RUC or name
                            // closes the form with bien false.
                            this.Close();
                        }

                    }
                    else
                    {
                        // Reached when strTipoComprobante is null, meaning neither checkbox has
                        // been checked yet.
                        MessageBox.Show("Debe seleccionar el tipo de Retención", "INFORMACION!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("El valor a cancelar debe ser mayor que cero...", "INFORMACION!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only when no return was hit, such as after Close, a silent fall-through or a
            // caught exception.
            ctrLabel8.Focus();
        }



        /// <summary>
        /// Enter on the save button runs the same path as F5.
        /// </summary>
        private void btnNuevo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                FunGuardar();
            }
        }

        /// <summary>
        /// Enter on the exit button disposes the form first and then calls Close.
        /// </summary>
        private void btnSalir_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Dispose();
                this.Close();
            }
        }

        /// <summary>
        /// Enter or Right moves on to the validity date. The typed number is also recorded, but
        /// FunGuardar reads the box again anyway.
        /// </summary>
        private void txtNoRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Right)
            {
                dtValidezRet.Focus();
                numRetencion = txtNoRet.Text;
            }
        }

        /// <summary>
        /// Enter moves forward to the authorization box and Up moves back to the receipt number.
        /// </summary>
        private void dtValidezRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtautorizacionret.Focus();
            
            if (e.KeyCode == Keys.Up)
                txtNoRet.Focus();

        }

        /// <summary>
        /// Up goes back to the validity date; Right, Enter or Down goes on to the save button.
        /// </summary>
        private void txtautorizacionret_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                dtValidezRet.Focus();
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
                btnNuevo.Focus();
        }

        /// <summary>
        /// The designer keeps this combo hidden and disabled, so the focus moves here apply only if
        /// other code enables it.
        /// </summary>
        private void cboTipoRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
                txtautorizacionret.Focus();
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
                dtAnioRet.Focus();
            
        }

        /// <summary>
        /// Checking one box unchecks the other, so they act as a pair. The other box's handler then
        /// runs with Checked false and does nothing. Unchecking a box leaves strTipoComprobante at
        /// its last value.
        /// </summary>
        private void chxElectronica_CheckedChanged(object sender, EventArgs e)
        {
            if (chxElectronica.Checked)
            {
                chxFisica.Checked = false;
                strTipoComprobante = "E";
                txtNoRet.Enabled = false;
                dtValidezRet.Enabled = false;
                txtautorizacionret.Enabled = false;
            }
        }

        /// <summary>
        /// Physical receipts need all three inputs, so they are enabled again after the electronic
        /// box turned them off.
        /// </summary>
        private void chxFisica_CheckedChanged(object sender, EventArgs e)
        {
            if (chxFisica.Checked)
            {
                chxElectronica.Checked = false;
                strTipoComprobante = "F";
                txtNoRet.Enabled = true;
                dtValidezRet.Enabled = true;
                txtautorizacionret.Enabled = true;
            }
            
        }

        /// <summary>
        /// Needs facturaPV, a populated dtClientes, the IVA percentage and a grid with codarticulo,
        /// vdescProm, vdesccab, iva and vt columns.
        /// </summary>
        private void frm_retencion_Load(object sender, EventArgs e)
        {
            decimal facturaPositiva = new decimal(0);
            decimal facturaNegativa = new decimal(0);
            decimal ivaFacturaPositiva = new decimal(0);
            decimal ivaFacturaNegativa = new decimal(0);
            decimal ivaGrabadoFacturaPositiva = new decimal(0);
            decimal ivaGrabadoFacturaNegativa = new decimal(0);
            // Rows.Find below needs a primary key. Grid lines are split by whether their
            // codarticulo is found in this table.
            dtArticulosVirtualesRecargas.PrimaryKey = new DataColumn[] { dtArticulosVirtualesRecargas.Columns["codigo"] };
            // Passes "top 0" and keeps the returned table as the container for new rows and the
            // source of its columns.
            dtDatosRetencion = facturaPV.ObtenerDatosRetencion("", "top 0");
            ClienteContrinuyenteEspecial = dtClientes.Rows[0]["contribuyente_especial"].ToString() == "1"?true:false;
            dtClientesExportador = facturaPV.ObtenerClienteExportador(dtClientes.Rows[0]["numero_idcliente"].ToString(),dtClientes.Rows[0]["tipo_idcliente"].ToString());
            // A client with no exporter record counts as a non-exporter. When a record exists,
            // cda_exportador is unboxed to a bool.
            if(dtClientesExportador.Rows.Count>0)
            {
                ClienteExportador = (bool)dtClientesExportador.Rows[0]["cda_exportador"];
            }else
            ClienteExportador= false;
            if(ClienteExportador)
            {
                chxExportador.Checked = true;
                chxNoExportador.Checked = false;
            }else
            {
                chxExportador.Checked = false;
                chxNoExportador.Checked = true;
            }
            // The local iva holds the vdescProm cell, and descProducto holds vdesccab; both are
            // subtracted from vt to get each line's net. Blank or null cells count as 0.
            decimal iva = 0;
            decimal descProducto = 0;
            foreach(DataGridViewRow row in dgDetalle.Rows)
            {
                descProducto =0;
                iva = 0;
                DataRow dr = dtArticulosVirtualesRecargas.Rows.Find(row.Cells["codarticulo"].Value);
                if (row.Cells["vdescProm"].Value != null) if (row.Cells["vdescProm"].Value.ToString()!="") iva =Convert.ToDecimal(row.Cells["vdescProm"].Value.ToString());
                if (row.Cells["vdesccab"].Value != null) if (row.Cells["vdesccab"].Value.ToString() != "") descProducto = Convert.ToDecimal(row.Cells["vdesccab"].Value.ToString());
                // Lines found in the table add their net to facturaPositiva (taxed) or
                // facturaNegativa (untaxed); taxed lines also add net × IVA / 100 to
                // ivaFacturaPositiva.
                if(dr!=null)
                {
                    if (row.Cells["iva"].Value.ToString().Equals("S"))
                    {
                        facturaPositiva +=Convert.ToDecimal(row.Cells["vt"].Value.ToString()) - descProducto-iva;
                        ivaFacturaPositiva += (Convert.ToDecimal(row.Cells["vt"].Value.ToString()) - descProducto - iva) * this.IVA/100;
                    }
                    else
                        facturaNegativa +=Convert.ToDecimal(row.Cells["vt"].Value.ToString()) - descProducto-iva;
                }
                else
                {
                    // Lines not found add their net to ivaFacturaNegativa (taxed) or
                    // ivaGrabadoFacturaPositiva (untaxed). Taxed lines also add net × IVA / 100 to
                    // ivaGrabadoFacturaNegativa. Example: vt 112, vdesccab 2, IVA 12 gives net 110
                    // and tax 13.2.
                    if (row.Cells["iva"].Value.ToString().Equals("S"))
                    {
                        ivaFacturaNegativa +=Convert.ToDecimal(row.Cells["vt"].Value.ToString()) - descProducto-iva;
                        ivaGrabadoFacturaNegativa += (Convert.ToDecimal(row.Cells["vt"].Value.ToString()) - descProducto - iva) * this.IVA/100;
                    }
                    else
                        ivaGrabadoFacturaPositiva +=Convert.ToDecimal(row.Cells["vt"].Value.ToString()) - descProducto-iva;
                }
            }
            // bool.ToString gives "True" or "False", which the filter reads as literals, e.g.
            // "pcr_exportador=False and pcr_contribuyente_especial=True".
            dtGE_PAR_ComprobantesRetencion.DefaultView.RowFilter = "pcr_exportador=" + ClienteExportador.ToString()+" and pcr_contribuyente_especial="+ ClienteContrinuyenteEspecial.ToString();
            DataTable dtPorcentajesRetencion = dtGE_PAR_ComprobantesRetencion.DefaultView.ToTable();
            // An empty match shows the message below and closes the form, so no row is added and
            // the value box keeps "0".
            if(dtPorcentajesRetencion.Rows.Count>0)
            {
                foreach (DataRow row in dtPorcentajesRetencion.Rows)
                {
                    // Builds one candidate row per matching parameter, starting with the PENDIENTE
                    // state, which FunGuardar fills in later.
                    DataRow r = dtDatosRetencion.NewRow();
                    r["pcr_codigo"] = row["pcr_codigo"];
                    r["numero_idcliente"] = dtClientes.Rows[0]["numero_idcliente"].ToString();
                    r["dr_comprobante_contable"] = row["pcr_cuenta_contable"];
                    r["dr_porcentaje_retencion"] = row["pcr_porcentaje"];
                    r["dr_tipo"] = row["pcr_tipo"];
                    r["dr_estado"] = "PENDIENTE";
                    r["pcr_impuesto"] = row["pcr_impuesto"];
                    decimal valor = new decimal(0);
                    
                        if (row["pcr_tipo"].ToString().Equals("Bien"))
                        {
                        if (row["pcr_impuesto"].ToString().Equals("Fuente"))
                        {
                            lblCodFuenteBien.Text = row["pcr_codigo"].ToString();
                            // Appends the percentage to the designer text, e.g. "Fuente " becomes
                            // "Fuente 1%".
                            lblfuenteBien.Text += row["pcr_porcentaje"].ToString() + "%";
                            // Bien with Fuente uses the net of all unfound lines. With the 110 net
                            // from the example above and 1%, the value is 1.1.
                            r["dr_base_imponible"] = ivaGrabadoFacturaPositiva + ivaFacturaNegativa;
                            r["dr_porcentaje_retencion"] = row["pcr_porcentaje"].ToString();
                            // The percentage is read as a decimal, so a fractional one such as
                            // "1.5" is accepted. Example: base 200 at 2 gives 4.
                            valor = (ivaGrabadoFacturaPositiva + ivaFacturaNegativa) * Convert.ToDecimal(row["pcr_porcentaje"].ToString()) / 100;
                            r["dr_valor_retencion"] = valor;
                            txtFuenteBien.Text = Math.Round(valor,4).ToString();
                            valorTotalRetencion += valor;
                        }else
                        {
                            lblCodIvaBien.Text = row["pcr_codigo"].ToString();
                            lblivaBien.Text += row["pcr_porcentaje"].ToString() + "%";
                            // Bien without Fuente uses the tax amount on unfound taxed lines. With
                            // 13.2 at 30%, the value is 3.96.
                            r["dr_base_imponible"] = ivaGrabadoFacturaNegativa;
                            r["dr_porcentaje_retencion"] = row["pcr_porcentaje"].ToString();
                            valor = ivaGrabadoFacturaNegativa * Convert.ToDecimal(row["pcr_porcentaje"].ToString()) / 100;
                            r["dr_valor_retencion"] = valor;
                            txtIvaBien.Text = Math.Round(valor, 4).ToString();
                                valorTotalRetencion += valor;
                            }
                        }else//SERVICIOS
                        {
                            if (row["pcr_impuesto"].ToString().Equals("Fuente"))
                            {
                                lblCodFuenteServicio.Text = row["pcr_codigo"].ToString();
                                lblfuenteServicio.Text += row["pcr_porcentaje"].ToString() + "%";
                                // Servicio with Fuente uses the net of all found lines, taxed or
                                // untaxed.
                                r["dr_base_imponible"] = facturaNegativa + facturaPositiva;
                                r["dr_porcentaje_retencion"] = row["pcr_porcentaje"].ToString();
                                valor = (facturaNegativa + facturaPositiva) * Convert.ToDecimal(row["pcr_porcentaje"].ToString()) / 100;
                                r["dr_valor_retencion"] = valor;
                                txtFuenteServicio.Text = Math.Round(valor, 4).ToString();
                                valorTotalRetencion += valor;
                            }else
                            {
                                lblCodIvaServicio.Text = row["pcr_codigo"].ToString();
                                lblivaServicio.Text += row["pcr_porcentaje"].ToString() + "%";
                                // Servicio without Fuente uses the tax amount on found taxed
                                // lines.
                                r["dr_base_imponible"] = ivaFacturaPositiva;
                                r["dr_porcentaje_retencion"] = row["pcr_porcentaje"].ToString();
                                valor = ivaFacturaPositiva * Convert.ToDecimal(row["pcr_porcentaje"].ToString()) / 100;
                                r["dr_valor_retencion"] = valor;
                                txtIvaServicio.Text = Math.Round(valor, 4).ToString();
                                valorTotalRetencion += valor;
                            }
                        }
                        // Rows whose value is zero or below are not added, but their value is
                        // still added to valorTotalRetencion above.
                        if (valor > 0)
                            dtDatosRetencion.Rows.Add(r);
                    
                }
                // The per-line boxes show 4 decimals, but the total shown here, which FunGuardar
                // checks to be above zero, is rounded to 2.
                txtValorRet.Text = Math.Round(valorTotalRetencion,2).ToString();
            }
            else
            {
                // Close from Load ends the form before it is shown, leaving bien false.
                MessageBox.Show("No puede aplicar retención el cliente ingresado, por favor comuníquese con su técnico asignado","Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
        }
    }
}

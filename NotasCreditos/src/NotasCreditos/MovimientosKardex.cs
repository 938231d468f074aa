/*
 * Shows the inventory movements ("kardex") of an office and warehouse over a date range, in a grid
 * with the closing balance in the two red labels below it. The constructor sets the layout from
 * two flags: farmacia and obliga_buscarproducto. It also loads the offices, and selecting an
 * office loads its warehouses through cbOficinas_SelectedValueChanged. visualizar splits the
 * chosen warehouse value on '|', queries ADMRecepcion, drops restricted rows and binds the result.
 * That enables export, which writes the bound table as an HTML grid into an .xls file and opens
 * it. Outside farmacia mode, double-clicking a row opens that movement in MovimientoVer.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PuntoVenta.Controles;
using MessageBoxWPF;
using System.Diagnostics;
using System.Web.UI;
using LogicaNegociosRecepcion;

namespace NotasCreditos
{
    public partial class MovimientosKardex : Form
    {
        /// <summary>
        /// Menu item handed in by the caller; FormClosed sets it Enabled again, and nothing here
        /// disables it.
        /// </summary>
        ToolStripMenuItem menu;
        /// <summary>
        /// Used by the constructor and the loaders; visualizar replaces it with a fresh instance on
        /// every query.
        /// </summary>
        private ADMRecepcion logica = new ADMRecepcion();
        /// <summary>
        /// Set from the constructor; visualizar blanks this and compania whenever cbOficinas is
        /// disabled.
        /// </summary>
        string sucursal;
        string compania;
        /// <summary>
        /// Kept in step with lblArticulo.Tag by btnBuscarArt_Click; the query itself reads the Tag.
        /// </summary>
        string articulo = "";
        /// <summary>
        /// When true: visualizar demands a chosen article, balance columns stay visible, export
        /// adds them, and the movement filter is hidden.
        /// </summary>
        bool obliga_buscarproducto;
        /// <summary>
        /// When true: only the given office is loaded, cost columns stay hidden, export omits them,
        /// and row double-click does nothing.
        /// </summary>
        bool farmacia = false;
        public MovimientosKardex(ToolStripMenuItem menu, string sucursal, string compania, string oficina, bool farmacia, bool obligabuscarproducto)
        {
            InitializeComponent();
            // Pads the month to two digits, so March gives "03" and the parsed string is
            // "<year>/03/01", the first day of the current month.
            string mes = DateTime.Today.Month.ToString().Length == 1 ? "0" + DateTime.Today.Month : DateTime.Today.Month.ToString();
            // Mono's DateTimePicker.Text takes only its own display format, so dates go in through Value.
            dttFechaI.Value = DateTime.Parse(DateTime.Today.Year + "/" + mes + "/01");
            dttFechaF.Value = DateTime.Today;

            this.compania = compania;
            this.sucursal = sucursal;
            this.menu = menu;
            obliga_buscarproducto = obligabuscarproducto;
            this.farmacia = farmacia;
            // Farmacia mode loads just the caller's office and hides the all-offices check box.
            if (farmacia)
            {
                Cargar_Oficinas(oficina);
                chtot.Visible = false;
                MovKardex.Visible = true;
            }                
            else
            {
                // Passes "%" instead of one office code; Cargar_Oficinas then preselects a fixed
                // office for this case.
                Cargar_Oficinas("%");                
                Costo_Inventario.Visible = true;
                Costo_Total.Visible = true;
                Costo_Unitario.Visible = true;
                Costo.Visible = true;
                MovKardex.Visible = true;
            }                        

            // A null or empty result shows an error but the form still opens.
            DataTable movs = logica.sacarMovimientos("");
            if (movs == null || movs.Rows.Count == 0)
                MessageBox_XML.WPF_MessageBox("Error al cargar las Causas", "Error", MessageBox_XML.LOGO.ERROR, MessageBox_XML.BOTONES.ACEPTAR);
            // A null table becomes an empty one with the two expected columns, so the primary key
            // and CodigoNombre below still find them.
            if (movs == null)
            {
                movs = new DataTable();
                movs.Columns.Add("tipo_mov");
                movs.Columns.Add("descripcion");
            }
            // Setting the key throws if tipo_mov holds duplicate values.
            movs.PrimaryKey = new DataColumn[] { movs.Columns["tipo_mov"] };
            cbMovimientos.Datos = movs;
            // visualizar calls Tag.ToString(), so Tag must never be null; "" means no article.
            lblArticulo.Tag = "";
            cbMovimientos.CodigoNombre = new object[] { "tipo_mov", "descripcion" };
            // Indexes column 1 of the dropdown grid, so it runs only after Datos and CodigoNombre
            // are set.
            redimencionarcontrol(cbMovimientos, 150);
            // With the article search group hidden, Tag stays "" and rows can belong to many
            // articles, so the code and description columns are shown and the running balance
            // columns hidden.
            if (!obliga_buscarproducto)
            {
                DescripArt.Visible = true;
                Codigo.Visible = true;
                groupBox4.Visible = false;
                dgKardex.Columns["TotalEntero"].Visible = false;
                dgKardex.Columns["TotalFraccion"].Visible = false;
            }
            else
            {
                // The filter is hidden, but visualizar still builds its movement list from
                // cbMovimientos.DatosSelect.
                lblMovimiento.Visible = false;
                cbMovimientos.Visible = false;
            }
        }

        private void MovimientosKardex_Load(object sender, EventArgs e)
        {         
            txtFechaActual.Text = DateTime.Today.ToString("yyyy/MM/dd");
        }       

        private void MovimientosKardex_FormClosed(object sender, FormClosedEventArgs e)
        {
            menu.Enabled = true;
        }

        /// <summary>
        /// Keeps the end date no earlier than the start date and no later than today; both dates
        /// are read back by parsing the pickers' Text.
        /// </summary>
        private void dttFechaF_ValueChanged(object sender, EventArgs e)
        {
            if (!dttFechaF.Text.Equals(""))
            {
                // Setting Text raises ValueChanged again, re-entering this handler with the
                // corrected value before the today check runs.
                if (DateTime.Parse(dttFechaI.Text) > DateTime.Parse(dttFechaF.Text))
                {
                    dttFechaF.Text = dttFechaI.Text;
                }
                if (DateTime.Parse(dttFechaF.Text) > DateTime.Now)
                {
                    dttFechaF.Value = DateTime.Today;
                }
            }
        }

        /// <summary>
        /// A start date later than the end date is pulled back to the end date, e.g. start 20th and
        /// end 10th makes start the 10th.
        /// </summary>
        private void dttFechaI_ValueChanged(object sender, EventArgs e)
        {
            if (!dttFechaI.Text.Equals("") && !dttFechaF.Text.Equals(""))
            {
                if (DateTime.Parse(dttFechaI.Text) > DateTime.Parse(dttFechaF.Text))
                {
                    dttFechaI.Text = dttFechaF.Text;
                }
            }
        }

        /// <summary>
        /// An empty argument tells visualizar to use the combo's selected movement types instead of
        /// a given list.
        /// </summary>
        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            if (obliga_buscarproducto)
            {    
                if (lblArticulo.Text.Trim() != "")
                    visualizar("");
                else MessageBox_XML.WPF_MessageBox("No Tiene ningún Artículo Seleccionado", "Alerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
            }
            else visualizar(""); 
        }

        /// <summary>
        /// The dialog result is not checked; a fresh dialog left by Cancel has an empty FileName,
        /// which skips the export.
        /// </summary>
        private void btnExportar_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "Archivo de Excel 2003|*.xls";
                save.ShowDialog();
                if (!save.FileName.Equals(""))
                {
                    string file = save.FileName;
                    // exportar swallows its own errors and returns false; this catch covers the
                    // dialog and opening the file.
                    if (exportar(file))
                    {
                        MessageBox_XML.WPF_MessageBox("Se Exportó Correctamente", "Alerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                        abrir(file);
                    }
                    else
                    {
                        MessageBox_XML.WPF_MessageBox("No Se Exportó el Archivo", "Alerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBox_XML.LOGO.ERROR, MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// After the modal search closes, an empty code clears the article, label and Tag, so a
        /// cancelled search also drops any earlier choice.
        /// </summary>
        private void btnBuscarArt_Click(object sender, EventArgs e)
        {   
            BuscarArticulos buscar = new BuscarArticulos(false);
            buscar.ShowDialog();
            if (!buscar.cod.Equals(""))
            {
                articulo = buscar.cod;
                lblArticulo.Text = buscar.descr;
                lblArticulo.Tag = articulo;
            }
            else
            {
                articulo = "";
                lblArticulo.Text = "";
                lblArticulo.Tag = "";
            }
        }

        /// <summary>
        /// Cargar_Oficinas assigns DataSource before ValueMember, so this event first fires with a
        /// DataRowView as the value; that case and null are skipped so warehouses load only for a
        /// real office code.
        /// </summary>
        private void cbOficinas_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cbOficinas.SelectedValue != null && cbOficinas.SelectedValue.ToString().Trim() != "System.Data.DataRowView")
                Cargar_Bodegas();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets the dropdown grid's height to tam and widens column 1 to the combo width minus 40;
        /// the 239-wide combo gives 199.
        /// </summary>
        private void redimencionarcontrol(ctrComboBox cbaux, int tam)
        {
            cbaux.dgDatos.Size = new Size(cbaux.Size.Width, tam);
            cbaux.dgDatos.Columns[1].Width = cbaux.Size.Width - 40;
            cbaux.dgDatos.Columns[1].MinimumWidth = cbaux.Size.Width - 40;
        }

        /// <summary>
        /// movt, when not empty, is used verbatim as the movement list.
        /// </summary>
        public void visualizar(string movt)
        {
            try
            {
                string codMov = "";
                // Builds a quoted comma list from the selected rows, e.g. types A and B give
                // "'A','B'"; no selection leaves "".
                if (movt.Equals(""))
                {
                    foreach (DataRow d in cbMovimientos.DatosSelect.Rows)
                    {
                        if (codMov.Equals(""))
                            codMov = "'" + d["tipo_mov"].ToString().Trim() + "'";
                        else codMov = codMov + ",'" + d["tipo_mov"].ToString().Trim() + "'";
                    }
                }
                else
                {
                    codMov = movt;
                }
                if (!cbOficinas.Enabled)
                {
                    compania = "";
                    sucursal = "";
                }
                // Splits the warehouse value into at least four '|'-separated parts; fewer parts
                // or no selection throw and end in the catch below. The first part is sent as ""
                // when all offices is checked.
                logica = new ADMRecepcion();
                string[] datos = cbBodega.SelectedValue.ToString().Split('|');
                DataTable reporte = logica.SacarMovimentoKardex(chtot.Checked ? "" : datos[0], datos[1], datos[2], datos[3]
                    , codMov, dttFechaI.Value.ToString("yyyy/MM/dd"), dttFechaF.Value.ToString("yyyy/MM/dd"), lblArticulo.Tag.ToString());
                DataView dv = new DataView(reporte);
                // Keeps only rows whose RESTRINGIDO_INVENTARIO is 'N'; ToTable copies them into a
                // new table that becomes the grid source and later the export source.
                dv.RowFilter = "RESTRINGIDO_INVENTARIO='N'";        
                reporte = dv.ToTable();
                if (reporte != null && reporte.Rows.Count != 0)
                {
                    // Without this the grid would add a column for every result field; only
                    // designer columns, matched by DataPropertyName, are shown.
                    dgKardex.AutoGenerateColumns = false;
                    dgKardex.MultiSelect = true;
                    dgKardex.DataSource = reporte;
                    dgKardex.Enabled = true;
                    btnExportar.Enabled = true;
                    // All offices adds the office and overall total columns; otherwise they are
                    // hidden again after an earlier all-offices query.
                    if (chtot.Checked)
                    {
                        oficina.Visible = true;
                        totaltotal.Visible = true;
                        cantidadtotalfra.Visible = true;
                    }
                    else
                    {
                        oficina.Visible = false;
                        totaltotal.Visible = false;
                        cantidadtotalfra.Visible = false;
                    }

                    // The last row's running balance (entero, fraccion) is shown as the closing
                    // balance.
                    lblEntero.Text = reporte.Rows[reporte.Rows.Count-1]["entero"].ToString();
                    lblFraccion.Text = reporte.Rows[reporte.Rows.Count-1]["fraccion"].ToString();
                }
                else
                {
                    // Resets the totals and unbinds the grid so export stays disabled until a
                    // query returns rows.
                    lblEntero.Text = "0";
                    lblFraccion.Text = "0";
                    dgKardex.DataSource = null;
                    dgKardex.Enabled = false;
                    btnExportar.Enabled = false;
                    MessageBox_XML.WPF_MessageBox("No hay datos a mostrar", "Información", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                }
            }
            catch (Exception e)
            {
                MessageBox_XML.WPF_MessageBox(e.Message, "Error", MessageBox_XML.LOGO.ERROR, MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        /// <summary>
        /// Builds a table with a fixed column set, copies matching columns from the grid's table,
        /// then renames them to readable headers; returns false on any error.
        /// </summary>
        private bool exportar(String nameFile)
        {
            try
            {
                DataTable info = new DataTable("MovimientosKardex");
                info.Columns.Add("oficina", typeof(string));
                info.Columns.Add("codigo_producto", typeof(string));
                info.Columns.Add("descripart", typeof(string));
                info.Columns.Add("entero_adquirido", typeof(Int64));
                info.Columns.Add("fraccion_adquirido", typeof(Int64));
                // The balance and cost columns follow the same flags that control their grid
                // columns.
                if (obliga_buscarproducto)
                {
                    info.Columns.Add("entero", typeof(Int64));
                    info.Columns.Add("fraccion", typeof(Int64));
                }
                info.Columns.Add("descripmov", typeof(string));
                info.Columns.Add("descripcau", typeof(string));
                info.Columns.Add("serie_factura", typeof(string));
                info.Columns.Add("fechaingreso", typeof(string));
                if (!farmacia)
                    info.Columns.Add("costo_unitario", typeof(string));
                info.Columns.Add("valor_pos", typeof(Int64));
                if (!farmacia) info.Columns.Add("costo_inv", typeof(string));
                info.Columns.Add("userid", typeof(string));
                // Export is enabled only after a table is bound, so this cast sees the filtered
                // result table.
                DataTable reporte = (DataTable)dgKardex.DataSource;
                // Ignore copies only same-named columns and drops the rest; columns absent from
                // the source stay null in every row.
                info.Merge(reporte, false, MissingSchemaAction.Ignore);
                // Prefixes each value with an apostrophe; a null value becomes the apostrophe
                // alone.
                foreach (DataRow row in info.Rows)
                {
                    row["oficina"] = "'" + row["oficina"];
                    row["codigo_producto"] = "'" + row["codigo_producto"];
                    row["fechaingreso"] = "'" + row["fechaingreso"];
                }

                // Renaming comes after the merge because the merge matches on the original field
                // names.
                info.Columns["oficina"].ColumnName = "Oficina";
                info.Columns["codigo_producto"].ColumnName = "Codigo Producto";
                info.Columns["descripart"].ColumnName = "Nombre Articulo";
                info.Columns["entero_adquirido"].ColumnName = "Entero";
                info.Columns["fraccion_adquirido"].ColumnName = "Unidad";
                if (obliga_buscarproducto)
                {
                    info.Columns["entero"].ColumnName = "Entero Saldo";
                    info.Columns["fraccion"].ColumnName = "Unidad Saldo";
                }
                info.Columns["descripmov"].ColumnName = "Movimiento";
                info.Columns["descripcau"].ColumnName = "Causa";
                info.Columns["fechaingreso"].ColumnName = "Fecha Ingreso";
                if (!farmacia)
                    info.Columns["costo_unitario"].ColumnName = "Costo Unitario";
                info.Columns["valor_pos"].ColumnName = "Valor Pos";
                if (!farmacia) info.Columns["costo_inv"].ColumnName = "Costo Inventario";
                info.Columns["serie_factura"].ColumnName = "Num Movimiento";
                info.Columns["userid"].ColumnName = "Usuario";

                // The file content is the HTML table rendered by this web DataGrid, which Excel
                // opens only under .xls, so the dialog offers no .xlsx.
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();
                dg.DataSource = info;
                dg.DataBind();
                // StreamWriter overwrites any existing file at that path.
                using (StreamWriter sw = new StreamWriter(nameFile))
                {
                    using (HtmlTextWriter htw = new HtmlTextWriter(sw))
                    {
                        dg.RenderControl(htw);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// With the .NET Framework default of shell execution, the file opens in whatever program
        /// is associated with its extension.
        /// </summary>
        private void abrir(string url)
        {
            Process p = new Process();
            p.StartInfo.FileName = url;
            p.Start();
        }

        /// <summary>
        /// Assigning SelectedValue raises SelectedValueChanged, which loads the warehouses for the
        /// selected office.
        /// </summary>
        private void Cargar_Oficinas(string oficina)
        {
            cbOficinas.DataSource = logica.SacarOficinasTOD(oficina);
            cbOficinas.ValueMember = "oficina";
            cbOficinas.DisplayMember = "nombre";
            if (oficina.Equals("%"))
                cbOficinas.SelectedValue = "001";
            else cbOficinas.SelectedValue = oficina;
        }

        /// <summary>
        /// Each warehouse's codigo value is the '|'-joined string that visualizar splits.
        /// </summary>
        private void Cargar_Bodegas()
        {
            cbBodega.DataSource = logica.SacarBodegasTOD(cbOficinas.SelectedValue.ToString().Trim());
            cbBodega.ValueMember = "codigo";
            cbBodega.DisplayMember = "nombre";
        }

        /// <summary>
        /// Header double-clicks give RowIndex -1 and are ignored; hidden columns supply the keys
        /// passed to the modal MovimientoVer.
        /// </summary>
        private void dgKardex_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!farmacia)
            {
                try
                {
                    if (e.RowIndex != -1)
                    {
                        // A null cell value throws here and is reported by the catch below.
                        string codComp = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["comp"].Value.ToString();
                        string codSucu = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["suc"].Value.ToString();
                        string codOfic = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["oficin"].Value.ToString();
                        string idKardex = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["idKardex"].Value.ToString();
                        string tipodoc = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["tipodoc"].Value.ToString();
                        string movKardex = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["MovKardex"].Value.ToString();
                        string causa = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["tipocausa"].Value.ToString();

                        MovimientoVer movimientoVer = new MovimientoVer(codComp, codSucu, codOfic, tipodoc, idKardex, causa, movKardex);
                        movimientoVer.ShowDialog();
                    }                    
                }
                catch (Exception ex)
                {
                    MessageBox_XML.WPF_MessageBox("Error: " + ex.Message, "Error", MessageBox_XML.LOGO.ERROR, MessageBox_XML.BOTONES.ACEPTAR);
                }
            }
        }
    }
}

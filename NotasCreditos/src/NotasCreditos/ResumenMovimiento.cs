/*
 * Shows a summary of inventory movements for a date range and lets the user open one or export the
 * list. The constructor fills the office, provider and movement-type pickers; choosing an office
 * reloads the bodega list. Visualizar builds a SQL query from the filters, runs it through logica
 * and binds the result table to dgKardex, enabling Exportar only when rows come back. Exportar
 * reads that same DataSource back, so it depends on a prior Visualizar. Double-clicking a row
 * passes its hidden key columns to MovimientoVer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data;

namespace NotasCreditos
{
    public partial class ResumenMovimiento : Form
    {
        public ResumenMovimiento(string sucursal, string compania, string oficina,bool farmacia)
        {
            InitializeComponent();
            // Pads single-digit months so the parsed string is always Year/MM/01; month 3 gives
            // "03", and the start date becomes the first day of the current month.
            string month = DateTime.Today.Month.ToString().Length == 1 ? "0" + DateTime.Today.Month : DateTime.Today.Month.ToString();
            // Mono's DateTimePicker.Text takes only its own display format, so dates go in through Value.
            dttFechaI.Value = DateTime.Parse(DateTime.Today.Year + "/" + month + "/01");
            dttFechaF.Value = DateTime.Today;
            this.compania = compania;
            this.sucursal = sucursal;
            // With farmacia the office list holds only the caller's office; otherwise "%" is
            // passed to SacarOficinasTOD instead.
            if (farmacia)Cargar_Oficinas(oficina);
            else Cargar_Oficinas("%");
            Cargar_Proveedores();
            DataTable dts = logica.sacarMovimientos("");
            // The warning covers both a null and an empty result, but only null gets the fallback
            // table below.
            if (dts == null || dts.Rows.Count == 0) MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Error al cargar las Causas", "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            if (dts == null)
            {
                // The fallback has the two columns that PrimaryKey and CodigoNombre name, so the
                // next lines still work with no rows.
                dts = new DataTable();
                dts.Columns.Add("tipo_mov");
                dts.Columns.Add("descripcion");
            }
            dts.PrimaryKey = new DataColumn[] { dts.Columns["tipo_mov"] };
            cbMovimientos.Datos = dts;
            cbMovimientos.CodigoNombre = new object[] { "tipo_mov", "descripcion" };
            // Runs after Datos and CodigoNombre are set, since redimencionarcontrol indexes the
            // second column of dgDatos.
            redimencionarcontrol(cbMovimientos, 90);
            txtFechaActual.Text = DateTime.Now.ToString("yyyy/MM/dd");
        }

        private void cbOficinas_SelectedValueChanged(object sender, EventArgs e)
        {
            // While DataSource is being assigned, before ValueMember is set, SelectedValue can be
            // the whole row, whose text is the type name; loading bodegas is skipped until a real
            // office value is there.
            if (cbOficinas.SelectedValue != null && cbOficinas.SelectedValue.ToString().Trim() != "System.Data.DataRowView")
                Cargar_Bodegas();
        }
        private void Cargar_Oficinas(string oficina)
        {
            cbOficinas.DataSource = logica.SacarOficinasTOD(oficina);
            cbOficinas.ValueMember = "oficina";
            cbOficinas.DisplayMember = "nombre";
            // Selecting this value raises SelectedIndexChanged, which loads the bodegas for it; if
            // no office has this value, nothing is selected.
            cbOficinas.SelectedValue = "001";
        }
        private void Cargar_Proveedores()
        {
            cbProveedor.DataSource = logica.Proveedores();
            cbProveedor.ValueMember = "numero_idproveedor";
            cbProveedor.DisplayMember = "nombre_razon";
        }
        private void Cargar_Bodegas()
        {
            // Each bodega value is later split on '|' into compania, sucursal, oficina and
            // idbodega by btnVisualizar_Click.
            cbBodega.DataSource = logica.SacarBodegasTOD(cbOficinas.SelectedValue.ToString().Trim());
            cbBodega.ValueMember = "codigo";
            cbBodega.DisplayMember = "nombre";
        }

        //cambiar tamaño a las listas desplegables para que despliege todos los registros
        private void redimencionarcontrol(PuntoVenta.Controles.ctrComboBox cbaux, int tam)
        {
            // Sets the drop-down grid to the combo's width and the given height, and widens the
            // second column to the combo width minus 40 pixels; a 266-pixel combo gives a
            // 226-pixel column.
            cbaux.dgDatos.Size = new Size(cbaux.Size.Width, tam);
            cbaux.dgDatos.Columns[1].Width = cbaux.Size.Width - 40;
            cbaux.dgDatos.Columns[1].MinimumWidth = cbaux.Size.Width - 40;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Single quotes are doubled here and in the other filter values because each one
                // is placed inside a quoted SQL literal. SelectedValue is read before chtot is
                // checked, so a null here reaches the catch even when all offices are chosen.
                string bodega = cbBodega.SelectedValue.ToString().Replace("'", "''");
                // The bounds cover whole days, from the start of the first day to the last second
                // of the last day.
                var fechaI = dttFechaI.Value.ToString("yyyy/MM/dd 0:00:00");
                var fechaf = dttFechaF.Value.ToString("yyyy/MM/dd 23:59:59");
                string tipoMov = "";
                // Builds a quoted, comma-separated list for IN; rows A and B give 'A','B'. A null
                // table or no rows leaves tipoMov empty, and no type filter is added.
                DataTable movimientos = cbMovimientos.DatosSelect;
                if (movimientos != null)
                {
                    foreach (DataRow mov in movimientos.Rows)
                    {
                        if (tipoMov.Equals(""))
                        {
                            tipoMov += "'" + mov["tipo_mov"].ToString().Replace("'", "''") + "'";
                        }
                        else
                            tipoMov += ",'" + mov["tipo_mov"].ToString().Replace("'", "''") + "'";
                    }
                }
                string proveedor = cbProveedor.SelectedValue.ToString().Replace("'", "''");
                string numDoc = txtNumDoc.Text.Replace("'", "''");
                // Clearing bodega drops the compania, sucursal, oficina and idbodega conditions
                // entirely.
                if (chtot.Checked == true) bodega = "";
                if (!fechaf.Equals("") && !fechaI.Equals(""))
                {
                    string sql = "SELECT mmv.tipo_mov,tm.descripcion descripcionm,tc.descripcion descripcionc,b.idbodega,cl.nombre_razon,mmv.numero_idcliente,mmv.num_mov,mmv.Serie_Factura,mmv.fecha_mov,mmv.tx_referencia,ltrim(rtrim(mmv.Estado)) as Estado,mmv.monto,mmv.UserId,mmv.Compania,mmv.Sucursal,mmv.Oficina,mmv.tipo_causa " +
                        "FROM dbo.tbl_maestromovinvent mmv WITH(NOLOCK) " +
                        "INNER JOIN dbo.tbl_tipomov tm WITH(NOLOCK) ON mmv.tipo_mov = tm.tipo_mov " +
                        "INNER JOIN dbo.tbl_tipocausa tc WITH(NOLOCK) ON mmv.tipo_causa = tc.tipo_causa " +
                        "INNER JOIN dbo.tbl_bodegas b WITH(NOLOCK) ON mmv.idbodega=b.idbodega AND mmv.Compania=b.Compania AND mmv.Sucursal=b.Sucursal AND mmv.Oficina=b.Oficina " +
                        "LEFT JOIN dbo.tbl_clientes cl WITH(NOLOCK) ON mmv.numero_idcliente=cl.numero_idcliente " +
                        "WHERE mmv.fecha_mov BETWEEN '" + fechaI + "' AND '" + fechaf + "' ";
                    if (!tipoMov.Equals("")) sql += "AND mmv.tipo_mov in(" + tipoMov + ") ";
                    if (!proveedor.Equals("")) sql += "AND mmv.numero_idcliente='" + proveedor + "' ";
                    if (!numDoc.Equals("")) sql += "AND mmv.Serie_Factura='" + numDoc + "' ";
                    // A bodega value "A|B|C|D" adds compania='A', sucursal='B', oficina='C' and
                    // idbodega='D'; a value with fewer than four parts throws and lands in the
                    // catch.
                    if (!bodega.Equals("")) sql += "AND  mmv.compania='" + bodega.Split('|')[0] + "' and mmv.sucursal='" + bodega.Split('|')[1] + "' and mmv.oficina='" + bodega.Split('|')[2] + "' and mmv.idbodega='" + bodega.Split('|')[3] + "' ";
                    sql += "ORDER BY mmv.idbodega,mmv.fecha_mov,mmv.num_mov";
                    DataTable dt = logica.EjecutarSQL(sql, "mov");
                    // Only the designer columns are shown, each matched to the result by its
                    // DataPropertyName; the hidden comp, suc, oficina, tipo_mov and tipo_causa
                    // columns carry the keys used on double-click.
                    dgKardex.AutoGenerateColumns = false;
                    dgKardex.DataSource = dt;
                    if (dt != null && dt.Rows.Count > 0) btnExportar.Enabled = true;
                    else btnExportar.Enabled = false;
                }
                else
                {
                    btnExportar.Enabled = false;
                    MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Por favor seleccione\nFecha Inicio y Fecha Fin", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                }
            }
            catch (Exception ex)
            {
                btnExportar.Enabled = false;
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Error: " + ex.Message, "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        private void dgKardex_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A row index of -1 is the column header, so header double-clicks do nothing.
                if (e.RowIndex != -1)
                {
                    // Values come from the current cell's row, not from e.RowIndex; a null cell
                    // makes ToString throw, which shows the error box instead of opening
                    // MovimientoVer.
                    string compania = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["comp"].Value.ToString();
                    string sucursal = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["suc"].Value.ToString();
                    string oficina = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["oficina"].Value.ToString();
                    string numDoc = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["num_doc"].Value.ToString();
                    string tipoMov = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["tipo_mov"].Value.ToString();
                    string serie = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["Serie"].Value.ToString();
                    string tipoCausa = dgKardex.Rows[dgKardex.CurrentCell.RowIndex].Cells["tipo_causa"].Value.ToString();
                    MovimientoVer ver = new MovimientoVer(compania, sucursal, oficina, tipoMov, numDoc, tipoCausa, serie);
                    // Modal, so this form waits until the detail window closes.
                    ver.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Error: " + ex.Message, "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog guardar = new SaveFileDialog();
                guardar.Filter = "Archivo de Excel 2003|*.xls";
                guardar.ShowDialog();
                // FileName stays empty when the dialog is cancelled, so nothing is written.
                if (!guardar.FileName.Equals(""))
                {
                    string fichero = guardar.FileName;
                    // exportar reports failure by returning false rather than throwing, so both
                    // outcomes get their own message here.
                    if (exportar(fichero))
                    {
                        MessageBoxWPF.MessageBox_XML.WPF_MessageBox("Se Exportó Correctamente", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                        abrir(fichero);
                    }
                    else MessageBoxWPF.MessageBox_XML.WPF_MessageBox("No Se Exportó el Archivo", "Alerta", MessageBoxWPF.MessageBox_XML.LOGO.INFORMACION, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
                }
            }
            catch (Exception ex)
            {
                MessageBoxWPF.MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBoxWPF.MessageBox_XML.LOGO.ERROR, MessageBoxWPF.MessageBox_XML.BOTONES.ACEPTAR);
            }
        }
        private bool exportar(string nameFile)
        {

            try
            {
                DataTable dtsFinal = new DataTable("MovimientosKardex");
                // The grid's DataSource is the table bound by btnVisualizar_Click; without one the
                // cast or Merge fails and the catch returns false.
                DataTable dts = (DataTable)dgKardex.DataSource;
                dtsFinal.Columns.Add("tipo_mov", typeof(System.String));
                dtsFinal.Columns.Add("descripcionm", typeof(System.String));
                dtsFinal.Columns.Add("descripcionc", typeof(System.String));
                dtsFinal.Columns.Add("idbodega", typeof(System.String));
                dtsFinal.Columns.Add("nombre_razon", typeof(System.String));
                dtsFinal.Columns.Add("numero_idcliente", typeof(System.String));
                dtsFinal.Columns.Add("num_mov", typeof(System.Int64));
                dtsFinal.Columns.Add("Serie_Factura", typeof(System.String));
                dtsFinal.Columns.Add("fecha_mov", typeof(System.String));
                dtsFinal.Columns.Add("tx_referencia", typeof(System.String));
                dtsFinal.Columns.Add("Estado", typeof(System.String));
                dtsFinal.Columns.Add("monto", typeof(System.Decimal));
                dtsFinal.Columns.Add("UserId", typeof(System.String));
                dtsFinal.Columns.Add("Compania", typeof(System.String));
                dtsFinal.Columns.Add("Sucursal", typeof(System.String));
                dtsFinal.Columns.Add("Oficina", typeof(System.String));
                dtsFinal.Columns.Add("tipo_causa", typeof(System.String));
                // Ignore copies only columns whose names match this fixed schema, so the export's
                // column set and order stay the same whatever else the query returns.
                dtsFinal.Merge(dts, false, System.Data.MissingSchemaAction.Ignore);
                foreach (DataRow dr in dtsFinal.Rows)
                {
                    // A leading apostrophe is added to every text column; num_mov and monto are
                    // left out because their Int64 and Decimal columns could not hold the prefixed
                    // string.
                    dr["tipo_mov"] = "'" + dr["tipo_mov"];
                    dr["descripcionm"] = "'" + dr["descripcionm"];
                    dr["descripcionc"] = "'" + dr["descripcionc"];
                    dr["idbodega"] = "'" + dr["idbodega"];
                    dr["nombre_razon"] = "'" + dr["nombre_razon"];
                    dr["numero_idcliente"] = "'" + dr["numero_idcliente"];
                    dr["Serie_Factura"] = "'" + dr["Serie_Factura"];
                    dr["fecha_mov"] = "'" + dr["fecha_mov"];
                    dr["tx_referencia"] = "'" + dr["tx_referencia"];
                    dr["Estado"] = "'" + dr["Estado"];
                    dr["UserId"] = "'" + dr["UserId"];
                    dr["Compania"] = "'" + dr["Compania"];
                    dr["Sucursal"] = "'" + dr["Sucursal"];
                    dr["Oficina"] = "'" + dr["Oficina"];
                    dr["tipo_causa"] = "'" + dr["tipo_causa"];
                }
                // Renaming happens after the prefixing loop because that loop looks columns up by
                // their original names.
                dtsFinal.Columns["tipo_mov"].ColumnName = "Tipo Mov";
                dtsFinal.Columns["descripcionm"].ColumnName = "Descripcion Mov";
                dtsFinal.Columns["idbodega"].ColumnName = "Bodega";
                dtsFinal.Columns["nombre_razon"].ColumnName = "Proveedor/Cliente";
                dtsFinal.Columns["numero_idcliente"].ColumnName = "Id Proveedor/Cliente";
                dtsFinal.Columns["num_mov"].ColumnName = "Número Mov";
                dtsFinal.Columns["Serie_Factura"].ColumnName = "Serie Documento";
                dtsFinal.Columns["fecha_mov"].ColumnName = "Fecha Mov";
                dtsFinal.Columns["tx_referencia"].ColumnName = "Tx Referencia";
                dtsFinal.Columns["Estado"].ColumnName = "Estado";
                dtsFinal.Columns["monto"].ColumnName = "Monto";
                dtsFinal.Columns["UserId"].ColumnName = "Usuario";
                dtsFinal.Columns["Compania"].ColumnName = "Compania";
                dtsFinal.Columns["Sucursal"].ColumnName = "Sucursal";
                dtsFinal.Columns["Oficina"].ColumnName = "Oficina";
                dtsFinal.Columns["tipo_causa"].ColumnName = "Tipo Causa";
                dtsFinal.Columns["descripcionc"].ColumnName = "Descripcion Causa";
                // The table is rendered as an HTML table through a web DataGrid and saved under
                // the chosen .xls name.
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();
                dg.DataSource = dtsFinal;
                dg.DataBind();
                using (StreamWriter sw = new StreamWriter(nameFile))
                using (HtmlTextWriter hw = new HtmlTextWriter(sw))
                {
                    dg.RenderControl(hw);
                }
                return true;
            }
            catch
            {
                // Any failure while building or writing the file becomes false; the exception text
                // is not kept.
                return false;
            }
        }
        private void abrir(string url)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            // Starting the saved file by its path opens it with whatever program the system
            // associates with its extension.
            proc.StartInfo.FileName = url;
            proc.Start();
        }
    }
}

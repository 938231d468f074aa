/*
 * Imports an Excel stock sheet for one warehouse and records it as an opening inventory movement
 * of type "I". The constructor fills the office and warehouse combos. The file button runs
 * cargararchivo and abrirArchivo, which read the sheet, keep only the rows for the chosen
 * warehouse, and load the catalogue and warehouse-stock tables. The upload button runs
 * subir_archivo to match rows against the catalogue, then starts grabar on a worker thread while a
 * 10 ms timer polls estado and mensaje to close the wait control and report. The DataTable fields
 * carry data between these steps, so a file must be opened before an upload.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MessageBoxWPF;
using Excel;
using LogicaNegociosRecepcion;
using IngresoKardex;
using ControlEspera;
using System.Web;

namespace NotasCreditos
{
    public partial class CargaInicial : Form
    {
        /// <summary>
        /// Replaced by a fresh instance in limpiar; grabar sets its local flag before saving.
        /// </summary>
        ADMRecepcion logica = new ADMRecepcion();
        Kardex klogica = new Kardex("RECEPCION");
        /// <summary>
        /// Sheet rows for the chosen warehouse, sorted by descripcion. subir_archivo later narrows
        /// it to codes found in dtarticulos, and ingresarjardex builds one detail line per
        /// remaining row.
        /// </summary>
        DataTable dtExcel = null;
        /// <summary>
        /// Stock rows for the selected warehouse, looked up by compania, idbodega and codigo.
        /// ingresarjardex overwrites their existencias and grabar sends a copy.
        /// </summary>
        DataTable dtbodegaproduto=null;
        private ToolStripMenuItem menu;
        /// <summary>
        /// The constructor sets these, but abrirArchivo overwrites compania, sucursal, oficina and
        /// idbodega from the selected warehouse. The saved movement therefore follows the combo
        /// choice, not the caller's values.
        /// </summary>
        private string compania = "", sucursal, oficina, pv = "", idbodega;
        /// <summary>
        /// estado is the completion flag that objTimer_Tick polls. grabar sets it true when it
        /// finishes, whether it succeeded or failed.
        /// </summary>
        private bool estado = false, famacia;
        /// <summary>
        /// Wait control shown while grabar runs; the timer closes it once estado turns true.
        /// </summary>
        ControlEspera.clsControlComponente objCE = null;
        private System.Windows.Forms.Timer objTimer;
        private string usuario = "",ctcosto="",moneda="";
        private string url, file;
        DataTable dtarticulos = null;
        /// <summary>
        /// Reset to false in abrirArchivo and read by objTimer_Tick when mensaje is empty.
        /// </summary>
        private bool error = false;
        /// <summary>
        /// Sheet rows whose code has no catalogue entry; filled by subir_archivo and shown in
        /// DetalleError on request.
        /// </summary>
        private DataTable dterrores = null;
        DataTable dtCabMovInv = null;
        DataTable dtDetMovInv = null;
        /// <summary>
        /// Result text that grabar sets for the timer to show. limpiar resets it to empty.
        /// </summary>
        private string mensaje="";
        /// <summary>
        /// Stores the session values; caja is kept as pv and written as estacionid on every
        /// movement row.
        /// </summary>
        public CargaInicial(ToolStripMenuItem menu,string compania, string idbodega, bool famacia,string sucursal,string oficina,string caja,string usuario,string ctcosto,string moneda)
        {
            InitializeComponent();
            this.compania = compania;
            this.idbodega = idbodega;
            this.oficina = oficina;
            this.famacia = famacia;
            this.sucursal = sucursal;
            pv = caja;
            this.usuario = usuario;
            this.ctcosto = ctcosto;
            this.moneda = moneda;
           
            // Office "001" loads every office (pattern "%") and may change the load date. Any
            // other office sees only itself and keeps the date picker at its initial value.
            if (oficina == "001")
            {
                Cargar_Oficinas("%");
            }
            else
            {
                Cargar_Oficinas(oficina);
                dateTimePicker1.Enabled = false;
            }

            // Runs after Cargar_Oficinas because it reads cbOficinas.SelectedValue.
            Cargar_Bodegas();
        }

        /// <summary>
        /// Binds the office combo with value column oficina and display column nombre. For the "%"
        /// pattern it preselects "001", otherwise the given office.
        /// </summary>
        private void Cargar_Oficinas(string oficina)
        {
            cbOficinas.DataSource = logica.SacarOficinasTOD(oficina);
            cbOficinas.ValueMember = "oficina";
            cbOficinas.DisplayMember = "nombre";
            if (oficina == "%")
                cbOficinas.SelectedValue = "001";
            else
                cbOficinas.SelectedValue = oficina;

        }

        /// <summary>
        /// Binds the warehouses of the selected office. abrirArchivo splits each codigo value on
        /// '|' into compania, sucursal, oficina and idbodega, in that order.
        /// </summary>
        private void Cargar_Bodegas()
        {
            cbBodega.DataSource = logica.SacarBodegasTOD(cbOficinas.SelectedValue.ToString().Trim());
            cbBodega.ValueMember = "codigo";
            cbBodega.DisplayMember = "nombre";
        }

        /// <summary>
        /// A cancelled dialog leaves FileName empty, so nothing is loaded and the current grid
        /// stays as it is.
        /// </summary>
        private void cargararchivo()
        {
            try
            {
                OpenFileDialog file = new OpenFileDialog();

                file.Filter = "Archivos de Excel|*.xls;*.xlsx";
                file.ShowDialog();

                if (!file.FileName.Equals(""))
                {
                    
                    // Cleared while the sheet loads, then set true again after the dialog in
                    // either case.
                    estado = false;
                    url = file.FileName;
                    this.file = file.SafeFileName;
                    txtDireccion.Text = url;
                    txtNombre.Text = this.file;
                    abrirArchivo();
                }
                // Runs whether or not a file was chosen.
                estado = true;
            }
            catch (Exception ex)
            {
                // A failure here clears the path fields and disables upload, so no half-loaded
                // file can be submitted.
                estado = false;
                MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBox_XML.LOGO.ERROR, MessageBox_XML.BOTONES.ACEPTAR);
                txtDireccion.Text = "";
                txtNombre.Text = "";
                btnSubir.Enabled = false;
                dgCargaInicial.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the sheet for the warehouse chosen in cbBodega. Any exception, such as a missing
        /// column or a short combo value, is reported as a wrong-format file and the form is
        /// cleared.
        /// </summary>
        private void abrirArchivo()
        {
            try
            {
                // For a value such as "01|02|003|004", this gives compania "01", sucursal "02",
                // oficina "003" and idbodega "004".
                compania = cbBodega.SelectedValue.ToString().Split('|')[0];
                sucursal = cbBodega.SelectedValue.ToString().Split('|')[1];
                oficina = cbBodega.SelectedValue.ToString().Split('|')[2];
                idbodega= cbBodega.SelectedValue.ToString().Split('|')[3];
                // Takes the cost centre from the first matching row. An empty result throws at
                // Rows[0] and ends in the format message below.
                DataTable dtCentroCosto = logica.EjecutarSQL("SELECT * FROM EasyContabilidad.dbo.CTCOSTO WITH(NOLOCK) WHERE compania='" + compania.Replace("'", "''") + "' AND sucursal='" + sucursal.Replace("'", "''") + "' AND oficina='" + oficina.Replace("'", "''") + "'", "CTCOSTO");
                ctcosto = dtCentroCosto.Rows[0]["ctcosto"].ToString();
                // The sheet must provide codigo, descripcion, existencias and bodega columns,
                // since later code reads each of them. Sorting through DefaultView and ToTable
                // makes a new table in that order.
                dtExcel = Excel.Import.Query(url, "TBL_EXCEL");
                dtExcel.DefaultView.Sort = "descripcion ASC";
                dtExcel = dtExcel.DefaultView.ToTable();
                // Counted before the warehouse filter, so the difference is the number of rows for
                // other warehouses. For example, 120 rows with 90 matching gives 90 to upload and
                // 30 not uploaded.
                long totalArticulos = dtExcel.Rows.Count;
                // Compares the sheet's bodega text with idbodega exactly, so any other text in
                // that cell drops the row.
                dtExcel.DefaultView.RowFilter = "bodega='" + idbodega + "'";
                dtExcel = dtExcel.DefaultView.ToTable();
                // Catalogue for the company and stock for this warehouse; both are used by
                // subir_archivo and ingresarjardex.
                dtarticulos = logica.SacarArticulosB(compania);
                dtbodegaproduto = logica.sacarBodegaProducto(compania, sucursal, oficina, idbodega,"''"); 
                estado = true;
                error = false;
                // No rows left after the filter means the sheet holds nothing for this warehouse.
                if (dtExcel.Rows.Count != 0)
                {
                    dgCargaInicial.AutoGenerateColumns = false;
                    dgCargaInicial.Enabled = true;
                    btnSubir.Enabled = true;
                    dgCargaInicial.DataSource = dtExcel;
                    lblTotalArticulo.Text = "Total Artículos a Subir: " + dtExcel.Rows.Count;
                    lblTotalArticuloNO.Text = "Total Artículos que no se Subirán: " + (totalArticulos - dtExcel.Rows.Count);
                }
                else
                {
                    MessageBox_XML.WPF_MessageBox("Error. El Archivo No Pertence a Esta Farmacia", "ALerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                    limpiar();
                }
                
            }
            catch (Exception dce)
            {
                MessageBox_XML.WPF_MessageBox(dce.Message + "\nEl archivo no tiene el Formato Correcto", "ALerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                limpiar();
               
            }
            
        }
        
        #region Eventos

        private void btnCargar_Click(object sender, EventArgs e)
        {
            cargararchivo(); 
        }

        /// <summary>
        /// Runs every 10 ms on the UI thread and does nothing until grabar sets estado. It then
        /// stops itself, closes the wait control and shows either the result in mensaje or, when
        /// mensaje is empty, the grid state.
        /// </summary>
        private void objTimer_Tick(object sender, EventArgs e)
        {
            if (estado == true)
            {
                objTimer.Enabled = false;
                objCE.CerrarControl();
                if (mensaje.Equals(""))
                {
                    if (error == false)
                    {
                        if (dtExcel.Rows.Count != 0)
                        {
                            dgCargaInicial.AutoGenerateColumns = false;
                            dgCargaInicial.Enabled = true;
                            btnSubir.Enabled = true;
                            dgCargaInicial.DataSource = dtExcel;
                            lblTotalArticulo.Text = "Total Artículos: " + dtExcel.Rows.Count;
                        }
                        else
                        {
                            MessageBox_XML.WPF_MessageBox("Error. El Archivo No Pertence a Esta Farmacia", "ALerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                            limpiar();
                        }
                    }
                    else
                    {
                        MessageBox_XML.WPF_MessageBox("Error. El Archivo No tiene el Formato Correcto", "ALerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                        limpiar();
                    }
                }
                else
                {
                    MessageBox_XML.WPF_MessageBox(mensaje, "ALerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTAR);
                    // Only the exact success text clears the form. After a failure the loaded file
                    // stays so it can be submitted again.
                    if (mensaje.Equals("\nSe Subió Correctamente el Archivo")) limpiar();
                }
               
            }
        }

        /// <summary>
        /// Resets the inputs and recreates logica and klogica, so a later load starts with new
        /// objects and an empty mensaje. The total labels and dtExcel are not touched.
        /// </summary>
        private void limpiar()
        {
            txtDireccion.Text = "";
            txtNombre.Text = "";
            btnSubir.Enabled = false;
            dgCargaInicial.Enabled = false;
            dgCargaInicial.DataSource = null;
            logica = new ADMRecepcion();
            klogica = new Kardex("RECEPCION");
            mensaje = "";
        }
        private void CargaInicial_FormClosed(object sender, FormClosedEventArgs e)
        {
            dgCargaInicial.Enabled = false;
        }
        /// <summary>
        /// The grid reuses its editing TextBox. Giving it a name the first time lets the name check
        /// attach the KeyPress filter only once.
        /// </summary>
        private void dgCargaInicial_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                if ((e.Control as TextBox).Name.Equals(""))
                {
                    (e.Control as TextBox).Name = "txtCantidad";
                    (e.Control as TextBox).KeyPress += new KeyPressEventHandler(txtCantidad_KeyPress);
                }
            }
        }

        /// <summary>
        /// Lets through characters that Char.IsNumber accepts, plus backspace (code 8); every other
        /// key is swallowed.
        /// </summary>
        private void txtCantidad_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                if (e.KeyChar == 8) e.Handled = false;
                else
                {
                    e.Handled = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns true to go ahead with the save. For each sheet row found in the catalogue by
        /// trimmed code and compania, it copies the row and sets the catalogue existencias to the
        /// sheet quantity; other rows go to dterrores. It returns false only if the user declines
        /// the second prompt or an exception occurs.
        /// </summary>
        private bool subir_archivo()
        {
            try
            {
                DataTable newdtExcel = dtExcel.Clone();
                dterrores = new DataTable("articuloserror");
                dterrores.Columns.Add("Codigo");
                dterrores.Columns.Add("Descripcion");
                dterrores.Columns.Add("Existencias");
                dterrores.Columns.Add("Bodega");
                dtCabMovInv = klogica.crearCabeceraK();
                dtDetMovInv = klogica.crearDetalleK();
                // The composite key is required for Rows.Find with the two-value array below.
                dtarticulos.PrimaryKey = new DataColumn[] { dtarticulos.Columns["codigo"], dtarticulos.Columns["compania"] };
                foreach (DataRow dr in dtExcel.Rows)
                {
                    DataRow drArticulo = dtarticulos.Rows.Find(new object[] { dr["codigo"].ToString().Trim(), compania });
                    if (drArticulo != null)
                    {
                        drArticulo["existencias"] = dr["existencias"];
                        newdtExcel.Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                       
                        DataRow drError = dterrores.NewRow();
                        drError["Codigo"] = dr["codigo"];
                        drError["Descripcion"] = dr["descripcion"];
                        drError["Existencias"] = dr["existencias"];
                        drError["Bodega"] = dr["bodega"];
                        dterrores.Rows.Add(drError);
                    }
                }
                // From here on dtExcel holds only catalogue codes, even if the user then cancels.
                // ingresarjardex relies on this, since it reads catalogue fields for every row.
                dtExcel = newdtExcel;
                bool sino = true;
                if (dterrores.Rows.Count != 0)
                {
                    if (MessageBox_XML.WPF_MessageBox("Existe Errores\nDesea ver los Detalles", "Alerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTARCANCELAR).Equals("ACEPTAR"))
                    {
                        DetalleError detalleError = new DetalleError(dterrores);
                        detalleError.ShowDialog();
                    }
                    if (MessageBox_XML.WPF_MessageBox("Existe " + dterrores.Rows.Count + " Artículos que no se Actualizarán", "Alerta", MessageBox_XML.LOGO.INFORMACION, MessageBox_XML.BOTONES.ACEPTARCANCELAR).Equals("ACEPTAR"))
                    {
                            sino = true;


                    }
                    else
                    {
                        
                        sino = false;
                    }
                }
                    return sino;
               
            }
            catch (Exception ex)
            {
                MessageBox_XML.WPF_MessageBox(ex.Message, "Error", MessageBox_XML.LOGO.ERROR, MessageBox_XML.BOTONES.ACEPTAR);
                return false;

            }
        }

        /// <summary>
        /// The timer is enabled and its handler attached before the worker starts. Ticks run on the
        /// UI thread only after this handler returns, so none sees estado before it is reset to
        /// false here.
        /// </summary>
        private void btnSubir_Click(object sender, EventArgs e)
        {
            if (subir_archivo())
            {
                objTimer = new System.Windows.Forms.Timer();
                objTimer.Interval = 10;
                objTimer.Enabled = true;
                estado = false;
                objTimer.Tick += new EventHandler(objTimer_Tick);

                ThreadStart ts = new ThreadStart(grabar);
                Thread th = new Thread(ts);

                objCE = new clsControlComponente("\nCargando Archivo......");
                th.Start();
                objCE.CambiarLogo("\nCargando Archivo......");
                objCE.IniciarControl();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds the movement, sets keys and passes copies to
        /// logica.grabar. Every path, including an exception, ends with estado true and a non-empty
        /// mensaje, which the timer needs in order to stop.
        /// </summary>
        private void grabar()
        {
            try
            {
            ingresarjardex();
            int cont = 3;
            // Warehouse "001" also sends the catalogue table, so master existencias are saved only
            // for that warehouse.
            if(idbodega=="001")cont = 4;
            // Array layout: [0] header, [1] detail, then either catalogue and warehouse stock (for
            // "001") or warehouse stock alone.
            object[] dt = new object[cont];
            logica.local = true;
                DataColumn[] key = new DataColumn[7];
                key[0] = dtCabMovInv.Columns["Compania"];
                key[1] = dtCabMovInv.Columns["sucursal"];
                key[2] = dtCabMovInv.Columns["oficina"];
                key[3] = dtCabMovInv.Columns["tipo_mov"];
                key[4] = dtCabMovInv.Columns["num_mov"];
                key[5] = dtCabMovInv.Columns["serie_factura"];
                key[6] = dtCabMovInv.Columns["tipo_causa"];
                // Keys are set after the rows exist. Duplicate key values would throw here and end
                // in the error message.
                dtCabMovInv.PrimaryKey = key;
                // Detail rows already carry explicit numSec values starting at 0.
                dtDetMovInv.Columns["numerosecuencialmovimiento"].AutoIncrement = true;
                key = new DataColumn[9];
                key[0] = dtDetMovInv.Columns["Compania"];
                key[1] = dtDetMovInv.Columns["sucursal"];
                key[2] = dtDetMovInv.Columns["oficina"];
                key[3] = dtDetMovInv.Columns["tipo_mov"];
                key[4] = dtDetMovInv.Columns["num_mov"];
                key[5] = dtDetMovInv.Columns["codigo_producto"];
                key[6] = dtDetMovInv.Columns["secuencial"];
                key[7] = dtDetMovInv.Columns["serie_factura"];
                key[8] = dtDetMovInv.Columns["tipo_causa"];
                dtDetMovInv.PrimaryKey = key;
            // DataTable.Copy passes independent tables, so grabar does not receive the form's own
            // instances.
            dt[0] = dtCabMovInv.Copy();
            dt[1] = dtDetMovInv.Copy();
            if (idbodega == "001")
            {
                dt[2] = dtarticulos.Copy();
                dt[3] = dtbodegaproduto.Copy();
            }
            else
            {
                dt[2] = dtbodegaproduto.Copy();

            }
            if(logica.grabar(dt))
            {
                estado = true;
                mensaje = "\nSe Subió Correctamente el Archivo";
            }
            else
            {
                estado = true;
                mensaje = "\nError al Subir el Archivo";
            }
            }
            catch (Exception ex)
            {
                mensaje = "\nError al Subir el Archivo\n" + ex.Message;
                estado = true;
            }
                
        }

        /// <summary>
        /// Rebuilds the header and detail tables. It writes one "I" header numbered by
        /// SacarNumMaestroMovInvent and one detail line per dtExcel row, then sets the header monto
        /// to the summed line cost.
        /// </summary>
        private void ingresarjardex()
        {
            dtCabMovInv = klogica.crearCabeceraK();
            dtDetMovInv = klogica.crearDetalleK();
            // The round trip through a formatted string drops fractions of a second from the
            // picker value.
            DateTime fecha = Convert.ToDateTime(dateTimePicker1.Value.ToString("yyyy/MM/dd HH:mm:ss"));
            int secuencial = 0; 
            long num_mov = klogica.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, "I");
            DataRow dr = dtCabMovInv.NewRow();
            dr["compania"] = compania;
            dr["sucursal"] = sucursal;
            dr["oficina"] = oficina;
            dr["tipo_mov"] = "I";
            dr["num_mov"] = num_mov;
            dr["fecha_mov"] = fecha;
            // Header and detail lines share this reference text, so it must match between them.
            dr["tx_referencia"] = "REF. CARGA INI. " + oficina+ " #" + num_mov;
            dr["tipo_idcliente"] = "";
            dr["numero_idcliente"] = "";
            dr["tipo_documento"] = "";
            dr["num_documento"] = num_mov;
            dr["monto"] = 0;
            dr["idbodega"] = idbodega;
            dr["contabilizado"]= null;
            dr["fechacontabilizacion"]= DBNull.Value;
            dr["tipocomprobante"]= null;
            dr["numerocomprobante"]= DBNull.Value;
            dr["estacionid"]= pv;
            dr["userid"]= usuario;
            dr["fecharegistro"]= fecha;
            dr["fecha_ingreso_aduana"]= DBNull.Value;
            dr["dui"]= null;
            dr["orden_compra"]= null;
            dr["factura_exterior"]= null;
            dr["numero_referencia"]= null;
            dr["fecha_vencimiento_pago"]= DBNull.Value;
            dr["fecha_pago"]= DBNull.Value;
            dr["idbodegadestino"]= DBNull.Value;
            dr["tipo_mov_prod"]= null;
            dr["num_mov_prod"]= DBNull.Value;
            dr["excedente"]= DBNull.Value;
            dr["tipo_mov_exc"]= null;
            dr["num_mov_exc"]= DBNull.Value;
            dr["ctcosto"]= ctcosto;
            dr["cuenta_motivo"]= null;
            dr["estado"]= "A";
            dr["seriefactura"]= "";
            dr["noautorizacionsri"]= "";
            dr["tipo_doc_inv"]= "";
            dr["numero_doc_inv"]= "";
            dr["tipo_doc_exterior"]= "";
            // For compania "01", sucursal "02", oficina "003" and num_mov 15, this gives
            // "01I0200315". The value is part of both primary keys and is repeated on every detail
            // line.
            dr["serie_factura"]= compania + "I" + sucursal + oficina + num_mov;
            dr["tipo_causa"]= "I";
            dr["observaciones"] = "Carga Inicial Oficina " + oficina;
            dr["sucursalasiento"] = sucursal;
            dr["oficinaasiento"] = oficina;
            dr["ctcostoasiento"] = ctcosto;
            dtCabMovInv.Rows.Add(dr);

            // Recreated only after num_mov has been obtained with the previous instance.
            klogica = new Kardex("RECEPCION");
            decimal total = 0; long numSec = 0;
            DataRow drArticulo = null, drBodegaProducto = null;
            foreach(DataRow drExcel in dtExcel.Rows)
            {
                // Setting the key on each pass keeps Find valid. The lookup uses compania,
                // idbodega and the trimmed code.
                dtbodegaproduto.PrimaryKey = new DataColumn[] {dtbodegaproduto.Columns["compania"], dtbodegaproduto.Columns["idbodega"], dtbodegaproduto.Columns["codigo"]};
                drBodegaProducto = dtbodegaproduto.Rows.Find(new object[] {compania, idbodega, drExcel["codigo"].ToString().Trim()});
                dtarticulos.PrimaryKey = new DataColumn[] { dtarticulos.Columns["codigo"], dtarticulos.Columns["compania"] };
                // In the next lines, a negative sheet quantity is first written back as 0. Stock,
                // cantidad and costs then all use that clamped value.
                drArticulo = dtarticulos.Rows.Find(new object[] { drExcel["codigo"].ToString().Trim(), compania });
                //Actualizar bodegaproducto
                if (Convert.ToInt64(drExcel["existencias"]) < 0) drExcel["existencias"] = 0;
                // drBodegaProducto is null when the warehouse has no row for the product. Its stock is then
                // left alone, but a movement line is still written.
                if (drBodegaProducto != null) drBodegaProducto["existencias"] = Convert.ToInt64(drExcel["existencias"]);//001
                // Overwrites the catalogue count; grabar sends it only for warehouse "001".
                if (drArticulo != null) drArticulo["existencias"] = Convert.ToInt64(drExcel["existencias"]);//maestro

               // Crear movimiento inventario
               dr = dtDetMovInv.NewRow();
                 dr["compania"] = compania;
                dr["sucursal"] = sucursal;
                dr["oficina"] = oficina;
                dr["tipo_mov"] = "I";
                dr["num_mov"] = num_mov;
                dr["codigo_producto"] = drExcel["codigo"].ToString().Trim() ;
                dr["secuencial"] = secuencial;
                dr["fecha_mov"] = fecha;
                // Like cantidad_total, this is the clamped whole-number quantity; fractional sheet
                // values are rounded by Convert.ToInt64.
                dr["cantidad"] = Convert.ToInt64(drExcel["existencias"]);
                // Unit cost is the catalogue PPP divided by valor_pos, rounded to 4 places. For
                // example, PPP 12.50 with valor_pos 10 gives 1.2500. A valor_pos of zero throws
                // DivideByZeroException. drArticulo is never null here, because subir_archivo already
                // dropped every code missing from dtarticulos.
                dr["precio"] = Math.Round(Convert.ToDecimal(drArticulo["PPP"]) / Convert.ToDecimal(drArticulo["valor_pos"]),4);
                dr["tx_referencia"] = "REF. CARGA INI. " + oficina + " #" + num_mov;
                dr["moneda"] = moneda;
                dr["idbodega"] = idbodega;
                dr["estacionid"] = pv;
                dr["userid"]= usuario;
                dr["fechaingreso"] = fecha;
                dr["fob"]= DBNull.Value;
                dr["flete"]= DBNull.Value;
                dr["otros_costos_importacion"]= DBNull.Value;
                dr["costo_importacion_unitario"]= DBNull.Value;
                dr["idbodegadestino"]= DBNull.Value;
                dr["saldoexistencias"]= DBNull.Value;
                dr["costopromedio"] = 0;
                dr["otros_gastos_nacionalizacion"]= DBNull.Value;
                // Both counters start at 0 and rise by one per line, so the first line is 0, the
                // second 1, and so on.
                dr["numerosecuencialmovimiento"]= numSec;
                dr["iva_unitario"] = 0;
                dr["tbl_movinvent"]= 0;
                dr["cantidad_total"] = Convert.ToInt64(drExcel["existencias"]);
                dr["estado"]= "ACTIVO";
                dr["ice_unitario"] = 0;
                dr["serie_factura"]= compania + "I" + sucursal + oficina + num_mov;
                dr["tipo_causa"]= "I";
                // Splits the quantity into whole valor_pos units and a remainder by integer
                // division. For example, 25 with valor_pos 10 gives entero 2 and fraccion 5.
                dr["entero"] = Convert.ToInt64(drExcel["existencias"])/ Convert.ToInt64(drArticulo["valor_pos"]);
                dr["fraccion"] = Convert.ToInt64(drExcel["existencias"]) - Convert.ToInt64(drExcel["existencias"])/ Convert.ToInt64(drArticulo["valor_pos"]) * Convert.ToInt64(drArticulo["valor_pos"]);
                // Line cost is the quantity times the unit cost rounded to 4 places. For example,
                // 25 × 1.2500 = 31.2500, and the same amount is added to total for the header.
                dr["costo_inv"] = Convert.ToDecimal(drExcel["existencias"])* Math.Round(Convert.ToDecimal(drArticulo["PPP"]) / Convert.ToInt64(drArticulo["valor_pos"]),4);
                total += Convert.ToDecimal(drExcel["existencias"])* Math.Round(Convert.ToDecimal(drArticulo["PPP"])/Convert.ToInt64(drArticulo["valor_pos"]),4);
                dr["costo_total"]= Convert.ToInt64(drExcel["existencias"])*Math.Round(Convert.ToDecimal(drArticulo["PPP"]) /Convert.ToInt64(drArticulo["valor_pos"]),4);
                dr["costo_unitario"] = Math.Round(Convert.ToDecimal(drArticulo["PPP"])/Convert.ToDecimal(drArticulo["valor_pos"]), 4);
                dtDetMovInv.Rows.Add(dr);
                secuencial += 1;
                numSec += 1;
            }
            // Set after the loop, so monto is the sum of every line's costo_inv; it stays 0 for an
            // empty dtExcel.
            dtCabMovInv.Rows[0]["monto"] = total;
        }

        /// <summary>
        /// Each office change rebinds the warehouses, so cbBodega always belongs to the selected
        /// office.
        /// </summary>
        private void cbOficinas_SelectedValueChanged(object sender, EventArgs e)
        {
            Cargar_Bodegas();
        }

        /// <summary>
        /// Shared by both combos: typed characters are uppercased before autocomplete sees them.
        /// </summary>
        private void cbOficinas_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Char.ToUpper(e.KeyChar);
        }
    }
}

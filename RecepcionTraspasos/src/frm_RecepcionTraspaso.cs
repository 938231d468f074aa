/*
 * Lists the transfer notes still waiting to be received at one warehouse, loads a chosen note, and
 * records its receipt into inventory. Choosing a combo item sets TIPOMOV and strSerie. F2 then
 * runs CargarTraspaso on a worker thread, which fills TraspasoCab, TraspasoDet and Articulos and
 * reports through PROCESO, while a UI timer waits on that status and fills the screen through
 * CargarDatosTraspaso. Accepting, by button or F3, first collects barcodes for rental items, then
 * asks the service to mark the note received. It then builds kardex tables in TableKardex and
 * rental tables in AnadirServicios, and sends all of them to GrabarTraspasoVirtual. If a later
 * step fails or throws, the header is sent back with the mark cleared and its observation
 * restored, so the note can be received again.
 */
namespace RecepcionTraspasos
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows.Forms;
    using ControlEspera;
    using LogicaNegociosRecepcionProxy;
    using Microsoft.VisualBasic;
    using Bodega.LogicaNegocios;

    /// <summary>
    /// Pantalla de carga de guias
    /// </summary>
    public class frm_RecepcionTraspaso : System.Windows.Forms.Form
    {
        /// <summary>
        /// Package counts from the loaded header. DatosMercaderia checks them against the
        /// verification rows.
        /// </summary>
        private int nroCajas = 0, nroPacas = 0, nroFundas = 0;
        #region DECLARACION DE VARIABLES
        /// <summary>
        /// Folio of the selected note, taken from the text after the dash in the combo item.
        /// CargarTraspaso filters on it. TableKardex pads it into the kardex series and uses it as
        /// the reference and document number.
        /// </summary>
        private string strSerie = "";

        private System.Windows.Forms.DataGridView dgDetalles;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtboddestino;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtbodorigen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtfecha;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtusuario;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtestado;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txttipotraspaso;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtpacas;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtnofundas;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtnocaja;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txttotal;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtobservacion;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Button btnAceptar;
        /// <summary>
        /// Items have the form "TIPO - FOL". The selection handler, AnadirServicios and
        /// CargarNoGuiaFechaEmision all split this text on '-' and expect the type at index 0 and
        /// the folio at index 1.
        /// </summary>
        private ComboBox cboNoGuia;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private DataGridViewTextBoxColumn gvcodarticulos;
        private DataGridViewTextBoxColumn gvnombre;
        private DataGridViewTextBoxColumn gvcantidadped;
        private DataGridViewTextBoxColumn gvcantidadfac;
        private DataGridViewTextBoxColumn gvpvp;
        private DataGridViewTextBoxColumn gvpvf;
        private Button btnIncosistencias;
        private Label label14;
        private Label label15;
        private TextBox txtFEmisionGuia;
        private TextBox txtNoGuia;

        private System.Data.DataTable TraspasoCab = null; // CABECERA DEL TRASPASO
        private System.Data.DataTable TraspasoDet = null; // DETALLE DEL TRASPASO
        private System.Data.DataTable Articulos = null; // PRODUCTOS ASIGNADOS AL TRASPASO
        /// <summary>
        /// Holds the result of the guide lookup in CargarNoGuiaFechaEmision. Only row 0 is read,
        /// for no_guia and fecha_emision.
        /// </summary>
        private System.Data.DataTable dtCamposGuia = null;

        /// <summary>
        /// Status shared between the loading thread and the timer. "" means still loading, "OK"
        /// means data is ready, and any other text is an error message to show.
        /// </summary>
        private string PROCESO = "";
        /// <summary>
        /// Session values for the receiving user, office, warehouse, register, cost center,
        /// currency, branch and company. They are public so the code that opens the form can assign
        /// them. IDBODEGA filters the pending list, and the others go into TR_USUD, the packed
        /// TR_OBS text, and the kardex and rental rows. CENTRO_COSTO is replaced from clsConsultas
        /// at save time.
        /// </summary>
        public string USUARIO = "usuario_demo", OFICINA = "118", IDBODEGA = "168", CODCAJAREGISTRADOR = "0";
        public string CENTRO_COSTO = "725", MONEDA = "USD", SUCURSAL = "003", COMPANIA = "002";
        /// <summary>
        /// When this is empty at load, the inconsistency button is disabled. Otherwise
        /// btnIncosistencias_Click opens it.
        /// </summary>
        public string urlInconsistencias = "";
        /// <summary>
        /// ProcesoCargaHilo creates a new timer for each load, and its own Tick handler disposes it
        /// once PROCESO is no longer empty.
        /// </summary>
        private System.Windows.Forms.Timer objTimer = null;
        public string IPSERVER = "localhost";
        /// <summary>
        /// Server date taken at load and taken again in TableKardex. It stamps the kardex header
        /// and detail and the rental movement rows.
        /// </summary>
        private DateTime FechaActual = new DateTime();
        /// <summary>
        /// Set by TableKardex from the number the kardex proxy hands out. It is shown only in the
        /// success message of btnAceptar_Click.
        /// </summary>
        private string NumeroMovimiento = "";

        #region CONTANTES
        /// <summary>
        /// Type part of the selected combo item. It feeds the CargarTraspaso filter and is the
        /// first part of the kardex series built in TableKardex.
        /// </summary>
        string TIPOMOV = "";
        /// <summary>
        /// Wait indicator. It is started right after the worker thread starts, and the timer
        /// handler closes it in every outcome, whether data, status message or exception.
        /// </summary>
        private ControlEspera.clsControlComponente objControlP = null;
        /// <summary>
        /// Barcodes collected for rental items, in the four-column shape from CrearTabla.
        /// PedirDatosServicios replaces it with the collected rows, and AnadirServicios turns those
        /// rows into the two rental tables.
        /// </summary>
        private System.Data.DataTable dtservicios = new System.Data.DataTable();
        /// <summary>
        /// One row for each detail line whose product has tipoproducto "S", without barcodes yet.
        /// PedirDatosServicios opens one barcode dialog for each of these rows.
        /// </summary>
        private System.Data.DataTable artdtservicios = new System.Data.DataTable();
        #endregion
        public string ws_bodega = "";
        /// <summary>
        /// When this is not empty, CargarTraspasos lists only the note with this folio instead of
        /// every pending note of the warehouse.
        /// </summary>
        public string guiaACargar = "";
        #region Recepción de mercadería robusta

        private string tipoMov = "";
        private string trFol = "";
        private frmVerificarMercaderia verificar = new frmVerificarMercaderia();
        private frmVerificMercaderia verificMerc = new frmVerificMercaderia();
        /// <summary>
        /// DatosMercaderia compares its row count with the sum of the header package counts.
        /// </summary>
        private System.Data.DataTable dtVerificacionMercaderia = new System.Data.DataTable();

        #endregion
        #endregion

        /// <summary>
        /// Designer container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public frm_RecepcionTraspaso()
        {
            // Builds the controls and attaches the Load, KeyDown, combo and button handlers, so it
            // must run before the form is shown.
            this.InitializeComponent();
        }

        /// <summary>
        /// Metodos que cierra el form
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            // F4 reaches this handler too, through frm_RecepcionTraspaso_KeyDown.
            Close();
        }

        /// <summary>
        /// Metodo para escapar las comillas de los valores usados en consultas
        /// </summary>
        private static string EscaparSql(string valor)
        {
            // Doubles single quotes for SQL literals, so a'b becomes a''b. Null becomes an empty
            // string.
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Metodo para cargar la guia
        /// </summary>
        private void CargarTraspaso()
        {
            try
            {
                // Matches one note by folio, type and warehouse, and only while it is not yet
                // marked received with 'R'. Each value is escaped because it is joined into the
                // filter text sent to the service.
                string where = "tr_fol = '" + EscaparSql(strSerie) + " ' and tr_tipomov = '" + EscaparSql(this.TIPOMOV) + "' and ID_BODEGA = '" + EscaparSql(this.IDBODEGA) + "' and (envio_pos is null or envio_pos <> 'R')";
                // This runs on the worker thread, so this method must not touch any control. It
                // only writes the three tables and PROCESO.
                RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient ws = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();
                // The service returns header, detail and article tables at indexes 0, 1 and 2.
                System.Data.DataTable[] envio = ws.TraspasoVirtual("", where);

                if (envio != null)
                {
                    // These tables are assigned before PROCESO is set. The timer reads them only
                    // after it sees "OK", so it never sees a half-filled set.
                    this.TraspasoCab = envio[0];
                    this.TraspasoDet = envio[1];
                    this.Articulos = envio[2];

                    // PROCESO becomes "OK" only when the header has rows, which is what lets
                    // CargarDatosTraspaso read Rows[0].
                    if (this.TraspasoCab.Rows.Count > 0)
                        PROCESO = "OK";
                    else
                        PROCESO = "No existen datos por mostrar....";
                }
                else
                    PROCESO = "No existen datos por mostrar....";
            }
            catch (Exception ex)
            {
                // The exception text becomes the status and is shown by the timer handler.
                PROCESO = ex.Message;
            }
        }

        /// <summary>
        /// /Metodo para cargar los traspasos
        /// </summary>
        private void CargarTraspasos()
        {
            // Clearing first lets a reload after a receipt drop the note just received, since only
            // notes not marked 'R' are listed.
            this.cboNoGuia.Items.Clear();
            // Lists every note of this warehouse that has not been marked received. This call runs
            // on the UI thread, so the form waits for the service.
            string where = "ID_BODEGA = '" + EscaparSql(this.IDBODEGA) + "' and (envio_pos is null or envio_pos <> 'R')";
            RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient ws = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();
            // This local variable hides the field of the same name, so building the list leaves
            // the loaded note in the field untouched.
            System.Data.DataTable TraspasoCab = ws.TraspasoCabeceraVirtual("", where);
            // A non-empty guiaACargar restricts the list to that single folio.
            if (!this.guiaACargar.Equals(""))
            {
                // RowFilter combined with ToTable produces a new table that holds only the
                // matching rows. The rows come from the service result, not from a second query.
                TraspasoCab.DefaultView.RowFilter = "tr_fol='" + this.guiaACargar + "'";
                TraspasoCab = TraspasoCab.DefaultView.ToTable();
            }
            foreach (System.Data.DataRow row in TraspasoCab.Rows)
            {
                // The text built here, type, " - ", folio, is the format that every Split('-')
                // elsewhere in the form depends on.
                this.cboNoGuia.Items.Add(row["tr_tipomov"].ToString() + " - " + row["tr_fol"]);
            }
        }

        /// <summary>
        /// Metodo para cargar la recepcion del Thread
        /// </summary>
        private void ProcesoCargaHilo()
        {
            // The worker thread only writes fields. The UI-thread timer polls PROCESO every 100 ms
            // and does all control updates, because controls must not be touched from another
            // thread.
            System.Threading.ThreadStart delegado = new System.Threading.ThreadStart(CargarTraspaso);
            System.Threading.Thread hilo = new System.Threading.Thread(delegado);
            this.objTimer = new System.Windows.Forms.Timer();
            // Status is checked every 100 ms on the UI thread until the worker thread sets
            // PROCESO.
            this.objTimer.Interval = 100;
            this.objControlP = new ControlEspera.clsControlComponente("Espere mientras se obtienen los datos...");
            this.objTimer.Enabled = true;
            // The handler is attached to a timer that was just created, so handlers do not pile up
            // across repeated loads.
            this.objTimer.Tick += new EventHandler(objTimer_Tick);
            hilo.Start();
            this.objControlP.IniciarControl();
        }

        /// <summary>
        /// Metodo para el final del Thread 
        /// </summary>
        private void objTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is disposed before binding, so an exception during binding is reported
                // once instead of on every tick.
                if (this.PROCESO.Equals("OK"))
                {
                    this.objTimer.Dispose();
                    // With automatic columns off, only the six designer columns appear. Each one
                    // reads the source column named in its DataPropertyName, such as PR_COD or
                    // TRD_CANF.
                    this.dgDetalles.AutoGenerateColumns = false;

                    // The grid binds to a copy, so the later removal of "descripcion" from
                    // TraspasoDet does not disturb the display.
                    System.Data.DataTable dtbs = this.CargarDatosTraspaso().Copy();

                    this.dgDetalles.DataSource = dtbs;
                    this.objControlP.CerrarControl();
                }
                else
                {
                    // An empty status means the worker thread is still running, so this tick does
                    // nothing and the next one checks again.
                    if (!this.PROCESO.Equals(""))
                    {
                        this.objTimer.Dispose();
                        this.objControlP.CerrarControl();
                        // Covers both an empty result and a service exception that CargarTraspaso
                        // caught and turned into PROCESO.
                        System.Windows.Forms.MessageBox.Show(this, this.PROCESO, "Información!!!", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing product, a zero valor_pos or a non-numeric package count from
                // CargarDatosTraspaso ends here, and the grid keeps its previous data source.
                this.objControlP.CerrarControl();
                System.Windows.Forms.MessageBox.Show(this, ex.Message, "Error!!!", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Metodo para crear la tabla del código de barra.
        /// </summary>
        private void CrearTabla()
        {
            // A new table with four text columns. PedirDatosServicios imports the barcode dialog's
            // rows into a table of this shape, and AnadirServicios later copies it and adds its
            // own columns.
            this.dtservicios = new System.Data.DataTable();
            this.dtservicios.Columns.Add("codigo_producto");
            this.dtservicios.Columns.Add("descripcion");
            this.dtservicios.Columns.Add("cantidad_trans");
            this.dtservicios.Columns.Add("codigo_barra_detalle");
        }

        /// <summary>
        /// Metodo para cargar los datos del Traspaso
        /// </summary>
        private System.Data.DataTable CargarDatosTraspaso()
        {
            // Rebuilding both tables on each load discards barcodes and rental rows from any
            // earlier note.
            this.CrearTabla();
            // Copying the fresh empty table gives artdtservicios the same four columns with no
            // rows, ready for the rental rows added in the loop below.
            this.artdtservicios = this.dtservicios.Copy();

            // Sum of the line values over all detail rows. It is rounded only when shown in
            // txttotal.
            decimal Total = 0;
            System.Data.DataRow dr = null;
            // Rows.Find needs a primary key on the article table.
            Articulos.PrimaryKey = new DataColumn[] { Articulos.Columns["codigo"] };
            // This column exists only for display. It is removed before the tables are sent to the
            // service.
            TraspasoDet.Columns.Add("descripcion");

            // Each detail line must find its product in Articulos, adds its value to Total, and,
            // for rental products, queues a barcode request.
            foreach (System.Data.DataRow row in TraspasoDet.Rows)
            {
                // A detail line whose product is missing from the article table aborts the whole
                // load.
                dr = Articulos.Rows.Find(row["PR_COD"]);
                if (dr == null)
                {
                    throw new Exception("Producto no encontrado " + row["PR_COD"]);
                }
                // Fills the display-only column that the NOMBRE grid column shows.
                row["descripcion"] = dr["descripcion"];
                // Whole units are priced at pvp and each fraction at pvp/valor_pos. For example,
                // canf 2, pvp 12.00, canff 6 and valor_pos 12 give 24 + 6 = 30.00. A zero
                // valor_pos throws, and the message appears through the timer handler.
                Total = Total + Convert.ToDecimal(row["trd_canf"]) * Convert.ToDecimal(row["pvp"]) + Convert.ToDecimal(row["trd_canff"]) * (Convert.ToDecimal(row["pvp"]) / Convert.ToDecimal(dr["valor_pos"]));
                // Products of type "S" need barcode capture, with one row per detail line. Only
                // whole units (trd_canf) are counted.
                if (dr["tipoproducto"].ToString() == "S")
                {
                    // Only codigo_producto, descripcion and cantidad_trans are set.
                    // codigo_barra_detalle stays empty until the dialog rows replace these rows.
                    System.Data.DataRow filaServicio = artdtservicios.NewRow();
                    filaServicio["codigo_producto"] = row["PR_COD"];
                    filaServicio["descripcion"] = dr["descripcion"];
                    filaServicio["cantidad_trans"] = row["trd_canf"];
                    artdtservicios.Rows.Add(filaServicio);
                }
            }

            // Row 0 exists because CargarTraspaso sets PROCESO to "OK" only when the header has
            // rows.
            dr = TraspasoCab.Rows[0];
            // TM is manual and TA is automatic. Every other type shows as tableteado.
            txttipotraspaso.Text = dr["tr_tipomov"].ToString().Equals("TM") ? "TRAS. MANUAL" : //TRANSFERENCIA MANUAL
                                 dr["tr_tipomov"].ToString().Equals("TA") ? "TRAS. AUTOMATICO" : //TRANSFERENCIA AUTOMATICA
                                 "TRAS. TABLETEADO"; // TRASPASO TABLETEADO                

            // The header text fields are copied as they are, with no formatting.
            this.txtboddestino.Text = dr["TR_NOMBODH"].ToString();
            this.txtbodorigen.Text = dr["TR_NOMBODD"].ToString();
            this.txtobservacion.Text = dr["TR_OBS"].ToString();
            this.txtnocaja.Text = dr["TR_CAJA"].ToString();
            this.txtnofundas.Text = dr["TR_FUNDA"].ToString();
            this.txtpacas.Text = dr["TR_PACA"].ToString();
            // D shows CERTIFICADO and N shows SIN CERTIFICAR. Any other value leaves the text as
            // it was, which is empty after LimpiarPantalla.
            this.txtestado.Text = dr["TR_ESTCONF"].ToString().Equals("D") ? "CERTIFICADO" : this.txtestado.Text;
            this.txtestado.Text = dr["TR_ESTCONF"].ToString().Equals("N") ? "SIN CERTIFICAR" : this.txtestado.Text;
            // Math.Round uses banker's rounding by default, so 30.125 displays as 30.12.
            this.txttotal.Text = Math.Round(Total, 2).ToString();
            // These counts come from the header text. An empty or non-numeric value throws
            // FormatException, which the timer handler reports.
            nroCajas = Convert.ToInt32(dr["TR_CAJA"].ToString());
            nroPacas = Convert.ToInt32(dr["TR_PACA"].ToString());
            nroFundas = Convert.ToInt32(dr["TR_FUNDA"].ToString());
            // The header's type and folio are kept in these fields alongside TIPOMOV and strSerie,
            // which came from the combo text.
            tipoMov = dr["tr_tipomov"].ToString();
            trFol = dr["TR_FOL"].ToString();
            // Runs on the UI thread from the timer tick, before the grid is bound. A message box
            // from the guide lookup therefore appears while the grid still shows the previous
            // data.
            this.CargarNoGuiaFechaEmision();
            // Returns the detail table with descripcion filled. The timer handler binds a copy of
            // it.
            return this.TraspasoDet;
        }

        /// <summary>
        /// Metodo para cargar la guia del traspaso
        /// </summary>
        private void txtguia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter takes the type and folio from the combo and starts the same threaded load as
            // F2.
            if (e.KeyChar == '\r')
            {
                this.PROCESO = "";
                this.TIPOMOV = this.cboNoGuia.Text.Split('-')[0].Trim();
                // Reads the folio after the dash and removes the leading space left by the "TIPO -
                // FOL" format.
                this.strSerie = this.cboNoGuia.SelectedValue.ToString().Split('-')[1].TrimStart(' ');
                this.ProcesoCargaHilo();
            }
        }

        private void frm_RecepcionTraspaso_Load(object sender, EventArgs e)
        {
            // The server date is used in preference to the workstation clock. It is converted
            // below and shown as the process date.
            object fechaServidor = new LN_GENERAL().FechaServer();
            this.CODCAJAREGISTRADOR = "0";
            this.FechaActual = Convert.ToDateTime(fechaServidor);
            this.txtusuario.Text = this.USUARIO;
            // In a custom format '/' is the culture's date separator, so this shows 2024/05/03 or
            // 2024-05-03 depending on the culture.
            txtfecha.Text = this.FechaActual.ToString("yyyy/MM/dd");
            // Fills the combo synchronously during Load, before the form first appears.
            this.CargarTraspasos();
            this.panel1.Focus();
            // Focus ends on the combo, so the user can pick a note and press F2 at once.
            this.cboNoGuia.Focus();
            // Without a URL there is nothing to open, so the button stays disabled.
            if (this.urlInconsistencias.Equals(""))
                btnIncosistencias.Enabled = false;
        }

        /// <summary>
        /// Metodo para pedir datos servicios.
        /// </summary>
        public bool PedirDatosServicios()
        {
            try
            {
                // With no rental items, no dialogs appear. dtservicios stays as the empty table
                // from CrearTabla, so AnadirServicios adds nothing.
                if (this.artdtservicios.Rows.Count > 0)
                {
                    // One query loads barcode history for every product, and the result is handed
                    // to each dialog rather than queried once per item.
                    System.Data.DataTable dtHistorial = new LN_EASY().EjecutarSQL("select ar.descripcion,* from PV_SERVICIOS_COD_BARRA as s with (nolock) inner join tbl_articulos as ar with (nolock) on ar.codigo=s.codigo_producto ");
                    System.Data.DataTable dtnuevo = this.artdtservicios.Copy();
                    // dtnuevo keeps the shape of artdtservicios with no rows. It collects the
                    // barcodes from every dialog.
                    dtnuevo.Rows.Clear();

                    // One modal dialog for each rental row, in the order the rows were added in
                    // CargarDatosTraspaso.
                    for (int i = 0; i < this.artdtservicios.Rows.Count; i++)
                    {
                        // A new dialog is created for each row, so dtServicios from one dialog
                        // never carries over to the next.
                        frmServicios mCodigoBarra = new frmServicios();

                        mCodigoBarra.dtCodigoBarraHisstorico = dtHistorial;
                        // The filter affects only DefaultView, so Rows[i] still walks every row in
                        // its original order.
                        this.artdtservicios.DefaultView.RowFilter = "codigo_producto= '" + this.artdtservicios.Rows[i]["codigo_producto"].ToString() + "'";
                        // The dialog receives every rental row of the same product. For example,
                        // two detail lines of one product each open a dialog showing both rows.
                        // artdtservicios comes from CrearTabla with four columns, so this check
                        // passes for the tables built here.
                        if ((this.artdtservicios.Columns.Count > 3)) mCodigoBarra.Articulos = this.artdtservicios.DefaultView.ToTable();
                        // ShowDialog blocks until the user closes the dialog. Its dtServicios is
                        // read only after that.
                        mCodigoBarra.ShowDialog();


                        // Each rental item must receive exactly cantidad_trans barcodes. Any
                        // shortfall or cancellation discards everything collected so far and stops
                        // asking.
                        if (mCodigoBarra.dtServicios != null && mCodigoBarra.dtServicios.Rows.Count == int.Parse(this.artdtservicios.Rows[i]["cantidad_trans"].ToString()))
                        {
                            foreach (System.Data.DataRow row in mCodigoBarra.dtServicios.Rows)
                            {
                                // ImportRow copies the dialog's rows, with their state, into
                                // dtnuevo. The dialog's own table stays with the dialog.
                                dtnuevo.ImportRow(row);
                            }
                        }
                        else
                        {
                            dtnuevo.Rows.Clear();
                            break;
                        }
                    }

                    // Returning false makes btnAceptar_Click skip the save without any further
                    // message.
                    if (dtnuevo != null && dtnuevo.Rows.Count > 0)
                        this.dtservicios = dtnuevo.Copy();
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                // The message also reports errors from the history query and from parsing
                // cantidad_trans.
                MessageBox.Show("Error en la carga de código de barra de los artículos de alquiler " + ex.Message);
                return false;
            }
            // True both when there are no rental items and when every rental item received its
            // full count of barcodes.
            return true;
        }

        /// <summary>
        /// Metodo para ingreso de codigos de barra de cajas, pacas, funadas.
        /// </summary>
        public bool DatosMercaderia()
        {
            try
            {
                // True only when one verification row exists per package. For example, 2 boxes, 1
                // bag and 3 bales need 6 rows.
                if (!(this.dtVerificacionMercaderia == null || !(dtVerificacionMercaderia.Rows.Count == (nroCajas + nroFundas + nroPacas))))
                {
                    return true;
                }
                else
                {
                    // A null verification table also gives false, as does any row count that
                    // differs from the package total.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The message names boxes, bales and bags, the three counts that DatosMercaderia
                // compares.
                MessageBox.Show("Error en la carga de código de barra de cajas, pacas, fundas." + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Metodo para añadir los datos de la recepcion de alquiler.
        /// </summary>
        /// <param name="Kardex"></param>
        public void AnadirServicios(DataSet Kardex)
        {
            // With no collected barcodes nothing is added, and the DataSet keeps only the kardex
            // tables.
            if (this.dtservicios.Rows.Count > 0)
            {
                // Working on a copy leaves dtservicios unchanged, so a retry after a failed save
                // rebuilds the same rental rows.
                System.Data.DataTable dtAlquiler = this.dtservicios.Copy();
                dtAlquiler.Columns.Add("sucursal");
                dtAlquiler.Columns.Add("oficina");
                dtAlquiler.Columns.Add("id_bodega");
                // The extra columns identify where each barcode is held. They also form part of
                // the primary key set below.
                dtAlquiler.Columns.Add("estado");
                LN_EASY ln = new LN_EASY();
                // A query with top(0) returns no rows but gives an empty table with the movement
                // table's column structure, ready for NewRow.
                System.Data.DataTable dtKardexAlquiler = new LN_EASY().EjecutarSQL("select top(0) * from PV_MOVIMIENTOS_ALQUILER with (nolock)");
                // num_mov is removed from the template before any row is built, so no rental
                // movement row carries it.
                dtKardexAlquiler.Columns.Remove("num_mov");
                foreach (System.Data.DataRow row in dtAlquiler.Rows)
                {
                    row["sucursal"] = this.SUCURSAL;
                    row["oficina"] = this.OFICINA;
                    row["id_bodega"] = this.IDBODEGA;
                    // Every received rental barcode is stored with the state "LIBRE".
                    row["estado"] = "LIBRE";


                    // One movement row of type ENTRADA is written for each barcode. For example,
                    // three scanned barcodes give three rows, all stamped with FechaActual and the
                    // combo's document type and number.
                    System.Data.DataRow dr = dtKardexAlquiler.NewRow();
                    dr["Compania"] = "002";
                    dr["Sucursal"] = this.SUCURSAL;
                    dr["Oficina"] = this.OFICINA;
                    dr["tipo_mov"] = "ENTRADA";
                    dr["codigo_producto"] = row["codigo_producto"];
                    dr["codigo_barra"] = row["codigo_barra_detalle"];
                    dr["fecha_movi"] = this.FechaActual;
                    dr["UserId"] = this.USUARIO;
                    dr["unidad_tiempo"] = "";
                    // The document number and type come from the "TIPO - FOL" text of the selected
                    // item.
                    dr["Nro_Documento"] = this.cboNoGuia.Text.Split('-')[1].TrimStart(' ');
                    dr["tipo_documento"] = this.cboNoGuia.Text.Split('-')[0].Trim();
                    // The register code is the one reset to "0" during Load, unless it was changed
                    // afterwards.
                    dr["caja"] = this.CODCAJAREGISTRADOR;
                    dr["causa"] = "Traspaso";
                    dtKardexAlquiler.Rows.Add(dr);
                }

                // The table name is set so that the rental tables are named after the database
                // tables they belong to when they are passed to GrabarTraspasoVirtual.
                dtAlquiler.TableName = "PV_SERVICIOS_COD_BARRA";
                // These display-only columns are dropped so the table carries only the columns of
                // PV_SERVICIOS_COD_BARRA.
                dtAlquiler.Columns.Remove("descripcion");
                dtAlquiler.Columns.Remove("cantidad_trans");
                // Setting a key on rows that already repeat it throws. Scanning the same barcode
                // twice for one product therefore fails here, and the save is undone.
                dtAlquiler.PrimaryKey = new DataColumn[] { dtAlquiler.Columns["codigo_producto"],dtAlquiler.Columns["codigo_barra_detalle"],dtAlquiler.Columns["sucursal"],dtAlquiler.Columns["oficina"],dtAlquiler.Columns["id_bodega"] };

                dtKardexAlquiler.TableName = "PV_MOVIMIENTOS_ALQUILER";
                // Each product and barcode may appear only once per company, branch, office and
                // movement type. A duplicate throws and triggers the undo path.
                dtKardexAlquiler.PrimaryKey = new DataColumn[] { dtKardexAlquiler.Columns["Compania"], dtKardexAlquiler.Columns["Sucursal"], dtKardexAlquiler.Columns["Oficina"], dtKardexAlquiler.Columns["tipo_mov"],
                    dtKardexAlquiler.Columns["codigo_producto"],dtKardexAlquiler.Columns["codigo_barra"] };
                // These two tables are appended after the kardex tables, so they take the last two
                // places in the array built in btnAceptar_Click.
                Kardex.Tables.Add(dtAlquiler);
                Kardex.Tables.Add(dtKardexAlquiler);
            }
        }

        /// <summary>
        /// Metodo para grabar la recepcion del pedido
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The bound grid reflects TraspasoDet. An empty grid means no note is loaded, or the
            // screen was just cleared.
            if (this.dgDetalles.RowCount > 0)
            { 
                // Barcodes are collected before any service call, so cancelling a dialog leaves
                // the note untouched on the server.
                if (PedirDatosServicios())
                {
                    RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient wsTrans = null;
                    object val = null;
                    try
                    {
                        // The cost center is refreshed before it is packed into TR_OBS and written
                        // to the kardex header.
                        this.CENTRO_COSTO = clsConsultas.getCentroCosto(this.COMPANIA, this.SUCURSAL, this.OFICINA);
                        // Records the receiving user on the header before it is accepted and sent.
                        this.TraspasoCab.Rows[0]["TR_USUD"] = this.USUARIO;
                        // Extra context is appended to the observation as pipe-separated fields.
                        // The undo paths keep only the text before the first '|'.
                        this.TraspasoCab.Rows[0]["TR_OBS"] = this.TraspasoCab.Rows[0]["TR_OBS"] + "|" + this.OFICINA + "|" + this.SUCURSAL + "|" + this.COMPANIA + "|" + this.IDBODEGA + "|" + this.CODCAJAREGISTRADOR + "|" + this.CENTRO_COSTO + "|" + this.MONEDA;
                        // The display column must be gone before the first service call. A failed
                        // save adds it back so the next attempt can remove it again.
                        this.TraspasoDet.Columns.Remove("descripcion");
                        // Accepting the header first leaves envio_pos as the row's only pending
                        // change, so the service gets a Modified row. TR_USUD and the packed
                        // TR_OBS are already part of its accepted values.
                        this.TraspasoCab.AcceptChanges();
                        this.TraspasoCab.Rows[0]["envio_pos"] = "R";
                        // The header key is the folio, type and origin warehouse. The same key is
                        // rebuilt on each undo path before the header is sent again.
                        this.TraspasoCab.PrimaryKey = new DataColumn[] { this.TraspasoCab.Columns["tr_fol"], this.TraspasoCab.Columns["tr_tipomov"], this.TraspasoCab.Columns["ID_BODEGA_ORG"] };
                        // Accepting the detail leaves its rows Unchanged, so the marking call
                        // carries only the header's envio_pos change.
                        this.TraspasoDet.AcceptChanges();
                        this.TraspasoDet.PrimaryKey = new DataColumn[] { this.TraspasoDet.Columns["TRD_CODL"], this.TraspasoDet.Columns["tr_fol"], this.TraspasoDet.Columns["tr_tipomov"], this.TraspasoDet.Columns["ID_BODEGA_ORG"] };
                        wsTrans = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();
                        // The note is marked received before any inventory is written. Every later
                        // failure path sends the header again with envio_pos cleared so the note
                        // returns to the pending list.
                        val = wsTrans.ModificarTraspasoVirtual(this.TraspasoCab, this.TraspasoDet);

                        // Only the exact text "OK" counts as success. Any other value is shown as
                        // the error.
                        if (val.ToString().Equals("OK"))
                        {
                            // These AcceptChanges calls turn the 'R' mark into original values,
                            // which SetAdded below requires.
                            this.TraspasoCab.AcceptChanges();
                            this.TraspasoDet.AcceptChanges();

                            // SetAdded works only on Unchanged rows, which is why AcceptChanges
                            // comes first. The rows are then sent to GrabarTraspasoVirtual as new
                            // rows rather than as modifications.
                            this.TraspasoCab.Rows[0].SetAdded();
                            foreach (System.Data.DataRow row in this.TraspasoDet.Rows)
                            {
                                row.SetAdded();
                            }

                            // TableKardex throws for an empty quantity list, blocked articles,
                            // missing catalog entries or a zero valor_POS. The catch below then
                            // undoes the mark.
                            DataSet Kardex = this.TableKardex();
                            if (Kardex != null)
                            {
                                // AÑADIR CODIGOS DE BARRA ALQUILER
                                AnadirServicios(Kardex);
                                // The tables are passed in DataSet order, kardex tables first,
                                // with the two rental tables appended last by AnadirServicios.
                                object[] tablas = new object[Kardex.Tables.Count];
                                int i = 0;
                                foreach (System.Data.DataTable tabla in Kardex.Tables)
                                {
                                    tablas[i] = tabla;
                                    i++;
                                }
                                // Header, detail and every kardex and rental table travel in this
                                // one call to LN_EASY.
                                val = new LN_EASY().GrabarTraspasoVirtual(this.TraspasoCab, this.TraspasoDet, tablas);

                                if (val.ToString().Equals("OK"))
                                {
                                    MessageBox.Show(this, "La recepción de la guía se ha realizado correctamente... No de Movimiento Kardex [" + this.NumeroMovimiento + "]"
                                    , "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    // Reloading the list drops the received note, because it now
                                    // carries 'R'. Clearing the screen then stops a second save of
                                    // the same rows.
                                    this.CargarTraspasos();
                                    this.LimpiarPantalla();
                                }
                                else
                                {
                                    MessageBox.Show(this, "ERROR: " + val.ToString(), "Alerta!!!", MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                                    // After SetAdded the header row is Added. AcceptChanges
                                    // returns it to Unchanged, so the edits below reach the
                                    // service as a modification.
                                    this.TraspasoCab.AcceptChanges();
                                    // Clearing envio_pos makes the note match the pending filter
                                    // again, which is "envio_pos is null or envio_pos <> 'R'".
                                    this.TraspasoCab.Rows[0]["envio_pos"] = null;
                                    // Restores the observation to its text before the first '|',
                                    // which removes the fields appended before the save.
                                    this.TraspasoCab.Rows[0]["TR_OBS"] = this.TraspasoCab.Rows[0]["TR_OBS"].ToString().Split('|')[0];
                                    this.TraspasoCab.PrimaryKey = new DataColumn[] { this.TraspasoCab.Columns["tr_fol"], this.TraspasoCab.Columns["tr_tipomov"], this.TraspasoCab.Columns["ID_BODEGA_ORG"] };
                                    // Same reset for the detail rows, which were also marked Added
                                    // before the failed save.
                                    this.TraspasoDet.AcceptChanges();
                                    this.TraspasoDet.PrimaryKey = new DataColumn[] { this.TraspasoDet.Columns["TRD_CODL"], this.TraspasoDet.Columns["tr_fol"], this.TraspasoDet.Columns["tr_tipomov"], this.TraspasoDet.Columns["ID_BODEGA_ORG"] };
                                    wsTrans = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();
                                    val = wsTrans.ModificarTraspasoVirtual(this.TraspasoCab, this.TraspasoDet);
                                    // The Remove at the start of a save needs this column, so
                                    // every failure path puts it back to allow a retry.
                                    if (!this.TraspasoDet.Columns.Contains("descripcion")) this.TraspasoDet.Columns.Add("descripcion");
                                }
                            }
                            else
                            {
                                // Reached only when TableKardex returns null. The undo below
                                // matches the one used for a failed save.
                                MessageBox.Show(this, "Kardex retorna no tiene datos...", "Alerta!!!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                this.TraspasoCab.AcceptChanges();
                                this.TraspasoCab.Rows[0]["envio_pos"] = null;
                                this.TraspasoCab.Rows[0]["TR_OBS"] = this.TraspasoCab.Rows[0]["TR_OBS"].ToString().Split('|')[0];
                                this.TraspasoCab.PrimaryKey = new DataColumn[] { this.TraspasoCab.Columns["tr_fol"], this.TraspasoCab.Columns["tr_tipomov"], this.TraspasoCab.Columns["ID_BODEGA_ORG"] };
                                this.TraspasoDet.AcceptChanges();
                                this.TraspasoDet.PrimaryKey = new DataColumn[] { this.TraspasoDet.Columns["TRD_CODL"], this.TraspasoDet.Columns["tr_fol"], this.TraspasoDet.Columns["tr_tipomov"], this.TraspasoDet.Columns["ID_BODEGA_ORG"] };
                                wsTrans = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();
                                val = wsTrans.ModificarTraspasoVirtual(this.TraspasoCab, this.TraspasoDet);
                                if (!this.TraspasoDet.Columns.Contains("descripcion")) this.TraspasoDet.Columns.Add("descripcion");
                            }
                        }
                        else
                        {
                            // The marking call itself did not return "OK", so only the display
                            // column is restored here.
                            MessageBox.Show(this, "ERROR: " + val.ToString(), "Alerta!!!", MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                            if (!this.TraspasoDet.Columns.Contains("descripcion")) this.TraspasoDet.Columns.Add("descripcion");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches service faults and every exception from TableKardex or
                        // AnadirServicios, such as a duplicate barcode key.
                        MessageBox.Show(this, "ERROR: " + ex.Message, "Alerta!!!", MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
                        this.TraspasoCab.AcceptChanges();
                        this.TraspasoCab.Rows[0]["envio_pos"] = null;
                        this.TraspasoCab.Rows[0]["TR_OBS"] = this.TraspasoCab.Rows[0]["TR_OBS"].ToString().Split('|')[0];
                        this.TraspasoCab.PrimaryKey = new DataColumn[] { this.TraspasoCab.Columns["tr_fol"], this.TraspasoCab.Columns["tr_tipomov"], this.TraspasoCab.Columns["ID_BODEGA_ORG"] };
                        this.TraspasoDet.AcceptChanges();
                        this.TraspasoDet.PrimaryKey = new DataColumn[] { this.TraspasoDet.Columns["TRD_CODL"], this.TraspasoDet.Columns["tr_fol"], this.TraspasoDet.Columns["tr_tipomov"], this.TraspasoDet.Columns["ID_BODEGA_ORG"] };
                        wsTrans = new RecepcionTraspasos.ws_bodega.ws_bodegaSoapClient();
                        // The undo is itself a service call inside the catch. If it throws, that
                        // exception leaves this handler.
                        val = wsTrans.ModificarTraspasoVirtual(this.TraspasoCab, this.TraspasoDet);
                        if (!this.TraspasoDet.Columns.Contains("descripcion")) this.TraspasoDet.Columns.Add("descripcion");
                    }
                }
            }    
            else
            {
                // Also shown after a successful save if the user presses F3 again, since
                // LimpiarPantalla binds an empty table.
                MessageBox.Show(this, "No existen datos por procesar. Verifique e intente nuevamente...", "INFORMACIÓN!!!", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                }
        }

        /// <summary>
        /// Metodo para crear el datatables Kardex
        /// </summary>
        private DataSet TableKardex()
        {
            // The date is fetched again at save time, so kardex rows carry the server time of the
            // receipt rather than of the form's load.
            this.FechaActual = new LN_GENERAL().FechaServer();
            // The kardex proxy supplies the empty header and detail tables, the movement number
            // and the final DataSet.
            KardexProxy ln_kardex = new KardexProxy("PLBODEGA");
            System.Data.DataTable dtInventCab = ln_kardex.crearCabeceraK();
            System.Data.DataTable dtInventDet = ln_kardex.crearDetalleK();
            // For example, TIPOMOV "TM", OFICINA "118", SUCURSAL "003" and strSerie "452" give
            // "TM1180030000452". A folio longer than 7 characters is kept whole.
            string serie = (this.TIPOMOV + this.OFICINA + this.SUCURSAL + this.strSerie.PadLeft(7, '0'));
            string condicion = "";
            string codigos_articulos = "";
            foreach (System.Data.DataRow drDet in this.TraspasoDet.Rows)
            {
                // Only lines with a positive whole or fraction quantity go into the code list for
                // the catalog lookup.
                if (Convert.ToDecimal(drDet["trd_canf"].ToString()) > 0 || Convert.ToDecimal(drDet["trd_canff"].ToString()) > 0)
                {
                    // Each code is trimmed, escaped and quoted, then followed by a comma. For
                    // example, two lines give 'A1','B2', before the comma is stripped.
                    codigos_articulos += "'" + EscaparSql(drDet["pr_cod"].ToString().Trim()) + "',";
                }
            }
            // This strips the trailing comma. If no row has a positive quantity, the string is
            // empty, Substring throws, and the save is undone by the catch in btnAceptar_Click.
            codigos_articulos = codigos_articulos.Substring(0, codigos_articulos.Length - 1);
            condicion = "codigo in (" + codigos_articulos + ")";
            // Loads the catalog rows for the listed codes. The inventory restriction, valor_POS
            // and PPP are read from these rows.
            System.Data.DataTable existentes = new LN_EASY().ObtenerArticulos(" distinct ", condicion);
            // Both names refer to the same table. The filter set here lives on its DefaultView, so
            // Rows.Find on art below still sees every row.
            System.Data.DataTable art_bloqueados = existentes;
            // A single article under inventory restriction aborts the whole receipt. The exception
            // reaches btnAceptar_Click, which undoes the received mark.
            art_bloqueados.DefaultView.RowFilter = "RESTRINGIDO_INVENTARIO = 'S'";
            art_bloqueados = art_bloqueados.DefaultView.ToTable();
            if (art_bloqueados.Rows.Count > 0)
                throw new Exception("Existen artículos bloqueados por inventario, termine la planificacíon e intentelo luaego....");

            System.Data.DataTable art = existentes;
            // The primary key on codigo lets Rows.Find match each detail line's pr_cod.
            art.PrimaryKey = new DataColumn[] { art.Columns["codigo"] };
            decimal cantidad = 0;
            // The detail sequence starts at 0 and rises by one for each written row.
            int secuencial = 0;
            // The movement number is obtained before the detail is built and is shown to the user
            // after a successful save.
            long NumeroKardex = ln_kardex.SacarNumMaestroMovInvent(this.COMPANIA, this.SUCURSAL, this.OFICINA, this.IDBODEGA, "TRASPASOS");
            this.NumeroMovimiento = NumeroKardex.ToString();
            // The kardex header has exactly one row, which carries the movement number, date,
            // warehouse, user, cost center and series.
            DataRow drCabecera = dtInventCab.NewRow();
            drCabecera["compania"] = this.COMPANIA;
            drCabecera["sucursal"] = this.SUCURSAL;
            drCabecera["oficina"] = this.OFICINA;
            drCabecera["tipo_mov"] = "TRASPASOS";
            drCabecera["num_mov"] = NumeroKardex;
            drCabecera["fecha_mov"] = this.FechaActual;
            drCabecera["tx_referencia"] = "REF. GUIA# " + this.strSerie;
            drCabecera["tipo_idcliente"] = "";
            drCabecera["numero_idcliente"] = "";
            drCabecera["tipo_documento"] = "";
            drCabecera["num_documento"] = this.strSerie;
            // The header amount is written as 0 and no total is computed here.
            drCabecera["monto"] = 0;
            drCabecera["idbodega"] = this.IDBODEGA;
            drCabecera["contabilizado"] = null;
            drCabecera["fechacontabilizacion"] = DBNull.Value;
            drCabecera["tipocomprobante"] = null;
            drCabecera["numerocomprobante"] = DBNull.Value;
            drCabecera["estacionid"] = this.CODCAJAREGISTRADOR;
            drCabecera["userid"] = this.USUARIO;
            drCabecera["fecharegistro"] = this.FechaActual;
            drCabecera["fecha_ingreso_aduana"] = DBNull.Value;
            drCabecera["dui"] = null;
            drCabecera["orden_compra"] = "";
            drCabecera["factura_exterior"] = "";
            drCabecera["numero_referencia"] = null;
            drCabecera["fecha_vencimiento_pago"] = DBNull.Value;
            drCabecera["fecha_pago"] = DBNull.Value;
            drCabecera["idbodegadestino"] = null;
            drCabecera["tipo_mov_prod"] = null;
            drCabecera["num_mov_prod"] = DBNull.Value;
            drCabecera["excedente"] = DBNull.Value;
            drCabecera["tipo_mov_exc"] = null;
            drCabecera["num_mov_exc"] = DBNull.Value;
            // This is the cost center that btnAceptar_Click refreshed before calling this method.
            drCabecera["ctcosto"] = this.CENTRO_COSTO;
            drCabecera["cuenta_motivo"] = null;
            drCabecera["estado"] = "A";
            drCabecera["seriefactura"] = "";
            drCabecera["noautorizacionsri"] = "";
            drCabecera["tipo_doc_inv"] = "";
            drCabecera["numero_doc_inv"] = "";
            drCabecera["tipo_doc_exterior"] = "";
            // Header and detail share the series built above, tying every row to the note.
            drCabecera["serie_factura"] = serie;
            drCabecera["tipo_causa"] = "TRASPASOS";
            dtInventCab.Rows.Add(drCabecera);

            // This runs one ahead of secuencial, so numerosecuencialmovimiento is always
            // secuencial + 1.
            long NumeroKardexSecuencial = 1;

            System.Data.DataRow dr = null;
            // This uses the same condition as the code list above, so every selected row was
            // included in the catalog lookup.
            System.Data.DataRow[] det = this.TraspasoDet.Select("(trd_canf + trd_canff) > 0");
            for(int i = 0; i < det.Length; i++)
            {
                DataRow row = det[i];
                // A line whose product is missing from the catalog result stops the whole kardex
                // build through the throw below.
                dr = art.Rows.Find(row["pr_cod"]);
                if (dr != null)
                {
                    // This quantity is in fraction units, whole units times valor_POS plus loose
                    // fractions. For example, canf 3, valor_POS 12 and canff 5 give 3*12 + 5 = 41.
                    cantidad = Convert.ToDecimal(row["trd_canf"]) * Convert.ToDecimal(dr["valor_POS"]) + Convert.ToDecimal(row["trd_canff"]);

                    DataRow dRow = dtInventDet.NewRow();
                    dRow["compania"] = this.COMPANIA;
                    dRow["sucursal"] = this.SUCURSAL;
                    dRow["oficina"] = this.OFICINA;
                    dRow["tipo_mov"] = "TRASPASOS";
                    dRow["num_mov"] = NumeroKardex;
                    dRow["codigo_producto"] = row["pr_cod"];
                    // Each row takes the current secuencial and NumeroKardexSecuencial, and both
                    // rise together after Rows.Add.
                    dRow["secuencial"] = secuencial;
                    dRow["fecha_mov"] = this.FechaActual;
                    dRow["cantidad"] = cantidad;
                    // This is the unit price per fraction, rounded to 4 places. For example, PPP
                    // 6.00 with valor_POS 12 gives 0.5000. A zero valor_POS throws
                    // DivideByZeroException.
                    dRow["precio"] = Math.Round(Convert.ToDecimal(dr["PPP"]) / Convert.ToDecimal(dr["valor_POS"]), 4);
                    dRow["tx_referencia"] = "REF. GUIA# " + this.strSerie;
                    dRow["moneda"] = this.MONEDA;
                    dRow["idbodega"] = this.IDBODEGA;
                    dRow["estacionid"] = this.CODCAJAREGISTRADOR;
                    dRow["userid"] = this.USUARIO;
                    dRow["fechaingreso"] = this.FechaActual;
                    dRow["fob"] = DBNull.Value;
                    dRow["flete"] = DBNull.Value;
                    dRow["otros_costos_importacion"] = DBNull.Value;
                    dRow["costo_importacion_unitario"] = DBNull.Value;
                    dRow["idbodegadestino"] = null;
                    dRow["saldoexistencias"] = DBNull.Value;
                    // The cost fields other than costo_inv are written as 0 or as DBNull.
                    dRow["costopromedio"] = 0;
                    dRow["otros_gastos_nacionalizacion"] = DBNull.Value;
                    dRow["numerosecuencialmovimiento"] = NumeroKardexSecuencial;
                    dRow["iva_unitario"] = 0;
                    dRow["tbl_movinvent"] = 0;
                    dRow["cantidad_total"] = 0;
                    dRow["estado"] = "ACTIVO";
                    dRow["ice_unitario"] = 0;
                    dRow["serie_factura"] = serie;
                    dRow["tipo_causa"] = "TRASPASOS";
                    dRow["entero"] = 0;
                    dRow["fraccion"] = 0;
                    // Inventory cost is the fraction quantity times the rounded fraction price.
                    // For example, 41 × 0.5000 = 20.5000.
                    dRow["costo_inv"] = cantidad * Convert.ToDecimal(dRow["precio"]); ;
                    dRow["costo_total"] = 0;
                    dRow["costo_unitario"] = 0;
                    dtInventDet.Rows.Add(dRow);
                    NumeroKardexSecuencial = NumeroKardexSecuencial + 1;
                    secuencial = secuencial + 1;
                }
                else
                {
                    // Caught in btnAceptar_Click, which clears the received mark and restores the
                    // observation.
                    throw new Exception("No existen algunos artículos en el catálogo, verifique e intente nuevamente...");
                }
            }
            if (dtInventCab != null)
            {
                if (dtInventCab.Rows.Count > 0)
                {
                    // The returned DataSet becomes the kardex part of the save. AnadirServicios
                    // may append the rental tables to it.
                    return ln_kardex.TablasKardex(dtInventCab, dtInventDet, false, this.OFICINA, this.IDBODEGA,
                        this.COMPANIA, this.SUCURSAL, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Metodo para limpiar la pantalla
        /// </summary>
        private void LimpiarPantalla()
        {
            // The grid is bound to an empty table rather than null so it keeps its columns.
            this.dgDetalles.DataSource = new System.Data.DataTable();
            // txttipotraspaso, txtNoGuia and txtFEmisionGuia are not cleared here, so they keep
            // their text until the next load.
            this.txtboddestino.Clear();
            this.txtbodorigen.Clear();
            this.txtestado.Clear();
            this.txtnocaja.Clear();
            this.txtnofundas.Clear();
            this.txtpacas.Clear();
            this.txttotal.Clear();
            this.txtobservacion.Clear();
            try
            {
                // Both tables are null before the first load, and the empty catch absorbs that.
                this.TraspasoCab.Clear();
                this.TraspasoDet.Clear();
            }
            catch
            {
            }
            // Focus returns to the combo, ready for the next selection.
            this.cboNoGuia.Focus();
        }

        private void cboNoGuia_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Items are built as "TIPO - FOL". The catch absorbs text without a dash.
                this.TIPOMOV = this.cboNoGuia.Text.Split('-')[0].Trim();
                // Keeps the folio text after the dash without its leading space. This value
                // becomes strSerie for the next load and the kardex series.
                this.strSerie = this.cboNoGuia.Text.Split('-')[1].TrimStart(' ');
                // Saving with the button waits for F2 to load the newly selected note.
                this.btnAceptar.Enabled = false;
                // Clears the previous note's screen data and table rows, so a stale note cannot be
                // saved under the new selection.
                this.LimpiarPantalla();
            }
            catch
            {
            }
        }

        private void frm_RecepcionTraspaso_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so the form sees F2, F3 and F4 before the focused
            // control does.
            if (e.KeyData == Keys.F2)
            {
                try
                {
                    // Resetting the status makes the new timer wait for this load's result instead
                    // of reacting to the last one.
                    this.PROCESO = "";
                    this.ProcesoCargaHilo();
                    if (dgDetalles.Rows.Count > 0)
                        btnAceptar.Enabled = true;
                    else
                        btnAceptar.Enabled = false;
                }
                catch { }
            }
            else if (e.KeyData == Keys.F3)
            {
                // F3 calls the handler directly, so it runs even while the button is disabled. The
                // row count check inside it is the only gate.
                btnAceptar_Click(btnAceptar, new EventArgs());
            }
            else if (e.KeyData == Keys.F4)
            {
                // F4 closes the form through the same handler as the exit button.
                btnCerrar_Click(btnCerrar, new EventArgs());
            }
        }

        private void btnIncosistencias_Click(object sender, EventArgs e)
        {
            // Opens the configured URL by passing it as the browser's argument. This button is
            // disabled during Load when the URL is empty.
            System.Diagnostics.Process.Start("IExplore.exe", urlInconsistencias);
        }

        private void CargarNoGuiaFechaEmision()
        {
            // The inner query travels as a string literal inside OPENQUERY, so its quotes are
            // doubled once for the inner literal and again for the outer one. For example, a'b
            // becomes a''''b in the outer text, the outer literal reads that as a''b, and the
            // inner query reads it as a'b.
            string consulta = @" select * from openquery(MATRIZ, 'select no_guia,fecha_emision from EasyGestionEmpresarial.dbo.tbl_maestroguiaremision mg inner join " +
                $"EasyGestionEmpresarial.dbo.VIRT_TRASPASOCAB vt on mg.num_mov=vt.tr_fol and mg.motivo=vt.tr_tipomov  where vt.tr_tipomov =''{EscaparSql(EscaparSql(cboNoGuia.SelectedItem.ToString().Split('-')[0].Trim()))}'' " +
                $"and vt.tr_fol={EscaparSql(EscaparSql(cboNoGuia.SelectedItem.ToString().Split('-')[1].Trim()))}')";
            try
            {
                // The query runs through LN_EASY, and an empty result produces the message below.
                this.dtCamposGuia = new LN_EASY().EjecutarSQL(consulta);
                if (dtCamposGuia.Rows.Count > 0)
                {
                    this.txtNoGuia.Text = this.dtCamposGuia.Rows[0]["no_guia"].ToString();
                    // The date is shown in the current culture's short date format.
                    this.txtFEmisionGuia.Text = Convert.ToDateTime(this.dtCamposGuia.Rows[0]["fecha_emision"].ToString()).ToShortDateString();
                }
                else
                {
                    // Only a message is shown. The load continues and the grid is still bound
                    // afterwards.
                    MessageBox.Show("No existe información de la guía para el traspaso: " + this.cboNoGuia.Text);
                }
            }
            catch (Exception ex)
            {
                // Conversion errors on fecha_emision and query errors both end here, without
                // stopping the load.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing is true, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_RecepcionTraspaso));
            this.dgDetalles = new System.Windows.Forms.DataGridView();
            this.gvcodarticulos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvnombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvcantidadped = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvcantidadfac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvpvp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvpvf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.txtFEmisionGuia = new System.Windows.Forms.TextBox();
            this.txtNoGuia = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cboNoGuia = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtobservacion = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txttipotraspaso = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtpacas = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtnofundas = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtnocaja = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtestado = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtboddestino = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtbodorigen = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtfecha = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtusuario = new System.Windows.Forms.TextBox();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txttotal = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnIncosistencias = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetalles)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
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
            this.gvcodarticulos,
            this.gvnombre,
            this.gvcantidadped,
            this.gvcantidadfac,
            this.gvpvp,
            this.gvpvf});
            this.dgDetalles.Location = new System.Drawing.Point(12, 210);
            this.dgDetalles.MultiSelect = false;
            this.dgDetalles.Name = "dgDetalles";
            this.dgDetalles.RowHeadersVisible = false;
            this.dgDetalles.RowTemplate.ReadOnly = true;
            this.dgDetalles.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgDetalles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDetalles.Size = new System.Drawing.Size(776, 277);
            this.dgDetalles.TabIndex = 0;
            // 
            // gvcodarticulos
            // 
            this.gvcodarticulos.DataPropertyName = "PR_COD";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.gvcodarticulos.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvcodarticulos.HeaderText = "CODIGO";
            this.gvcodarticulos.Name = "gvcodarticulos";
            this.gvcodarticulos.Width = 90;
            // 
            // gvnombre
            // 
            this.gvnombre.DataPropertyName = "DESCRIPCION";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.gvnombre.DefaultCellStyle = dataGridViewCellStyle3;
            this.gvnombre.HeaderText = "NOMBRE";
            this.gvnombre.Name = "gvnombre";
            this.gvnombre.Width = 300;
            // 
            // gvcantidadped
            // 
            this.gvcantidadped.DataPropertyName = "TRD_CANF";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gvcantidadped.DefaultCellStyle = dataGridViewCellStyle4;
            this.gvcantidadped.HeaderText = "ENTERO";
            this.gvcantidadped.Name = "gvcantidadped";
            this.gvcantidadped.Width = 90;
            // 
            // gvcantidadfac
            // 
            this.gvcantidadfac.DataPropertyName = "TRD_CANFF";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gvcantidadfac.DefaultCellStyle = dataGridViewCellStyle5;
            this.gvcantidadfac.HeaderText = "FRACCIÓN";
            this.gvcantidadfac.Name = "gvcantidadfac";
            this.gvcantidadfac.Width = 90;
            // 
            // gvpvp
            // 
            this.gvpvp.DataPropertyName = "PVP";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gvpvp.DefaultCellStyle = dataGridViewCellStyle6;
            this.gvpvp.HeaderText = "PVP";
            this.gvpvp.Name = "gvpvp";
            this.gvpvp.Width = 90;
            // 
            // gvpvf
            // 
            this.gvpvf.DataPropertyName = "PVF";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gvpvf.DefaultCellStyle = dataGridViewCellStyle7;
            this.gvpvf.HeaderText = "PVF";
            this.gvpvf.Name = "gvpvf";
            this.gvpvf.Width = 90;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.txtFEmisionGuia);
            this.panel1.Controls.Add(this.txtNoGuia);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.cboNoGuia);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.txtobservacion);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.txttipotraspaso);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txtpacas);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtnofundas);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtnocaja);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtestado);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtboddestino);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtbodorigen);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtfecha);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtusuario);
            this.panel1.Location = new System.Drawing.Point(12, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(776, 160);
            this.panel1.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(407, 133);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(121, 14);
            this.label15.TabIndex = 25;
            this.label15.Text = "FECHA EMISIÓN GUIA:";
            // 
            // txtFEmisionGuia
            // 
            this.txtFEmisionGuia.BackColor = System.Drawing.Color.White;
            this.txtFEmisionGuia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFEmisionGuia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFEmisionGuia.Location = new System.Drawing.Point(534, 131);
            this.txtFEmisionGuia.Name = "txtFEmisionGuia";
            this.txtFEmisionGuia.ReadOnly = true;
            this.txtFEmisionGuia.Size = new System.Drawing.Size(147, 20);
            this.txtFEmisionGuia.TabIndex = 24;
            this.txtFEmisionGuia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtNoGuia
            // 
            this.txtNoGuia.BackColor = System.Drawing.Color.White;
            this.txtNoGuia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoGuia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoGuia.Location = new System.Drawing.Point(148, 129);
            this.txtNoGuia.Name = "txtNoGuia";
            this.txtNoGuia.ReadOnly = true;
            this.txtNoGuia.Size = new System.Drawing.Size(190, 20);
            this.txtNoGuia.TabIndex = 23;
            this.txtNoGuia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(88, 131);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 14);
            this.label14.TabIndex = 22;
            this.label14.Text = "NO. GUIA:";
            // 
            // cboNoGuia
            // 
            this.cboNoGuia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNoGuia.FormattingEnabled = true;
            this.cboNoGuia.Location = new System.Drawing.Point(148, 8);
            this.cboNoGuia.Name = "cboNoGuia";
            this.cboNoGuia.Size = new System.Drawing.Size(139, 21);
            this.cboNoGuia.TabIndex = 14;
            this.cboNoGuia.SelectedIndexChanged += new System.EventHandler(this.cboNoGuia_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(58, 107);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(87, 14);
            this.label13.TabIndex = 21;
            this.label13.Text = "OBSERVACIÓN:";
            // 
            // txtobservacion
            // 
            this.txtobservacion.BackColor = System.Drawing.Color.White;
            this.txtobservacion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtobservacion.Location = new System.Drawing.Point(148, 105);
            this.txtobservacion.Name = "txtobservacion";
            this.txtobservacion.ReadOnly = true;
            this.txtobservacion.Size = new System.Drawing.Size(533, 20);
            this.txtobservacion.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(299, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(85, 15);
            this.label11.TabIndex = 19;
            this.label11.Text = "TIPO TRASPASO:";
            // 
            // txttipotraspaso
            // 
            this.txttipotraspaso.BackColor = System.Drawing.Color.White;
            this.txttipotraspaso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttipotraspaso.Location = new System.Drawing.Point(386, 33);
            this.txttipotraspaso.Name = "txttipotraspaso";
            this.txttipotraspaso.ReadOnly = true;
            this.txttipotraspaso.Size = new System.Drawing.Size(128, 20);
            this.txttipotraspaso.TabIndex = 3;
            this.txttipotraspaso.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(538, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 15);
            this.label10.TabIndex = 17;
            this.label10.Text = "NO PACAS:";
            // 
            // txtpacas
            // 
            this.txtpacas.BackColor = System.Drawing.Color.White;
            this.txtpacas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtpacas.Location = new System.Drawing.Point(600, 57);
            this.txtpacas.Name = "txtpacas";
            this.txtpacas.ReadOnly = true;
            this.txtpacas.Size = new System.Drawing.Size(81, 20);
            this.txtpacas.TabIndex = 8;
            this.txtpacas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(531, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 15);
            this.label9.TabIndex = 15;
            this.label9.Text = "NO FUNDAS:";
            // 
            // txtnofundas
            // 
            this.txtnofundas.BackColor = System.Drawing.Color.White;
            this.txtnofundas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtnofundas.Location = new System.Drawing.Point(600, 33);
            this.txtnofundas.Name = "txtnofundas";
            this.txtnofundas.ReadOnly = true;
            this.txtnofundas.Size = new System.Drawing.Size(81, 20);
            this.txtnofundas.TabIndex = 7;
            this.txtnofundas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(539, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 15);
            this.label8.TabIndex = 13;
            this.label8.Text = "NO CAJAS:";
            // 
            // txtnocaja
            // 
            this.txtnocaja.BackColor = System.Drawing.Color.White;
            this.txtnocaja.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtnocaja.Location = new System.Drawing.Point(600, 9);
            this.txtnocaja.Name = "txtnocaja";
            this.txtnocaja.ReadOnly = true;
            this.txtnocaja.Size = new System.Drawing.Size(81, 20);
            this.txtnocaja.TabIndex = 6;
            this.txtnocaja.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(550, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "ESTADO:";
            // 
            // txtestado
            // 
            this.txtestado.BackColor = System.Drawing.Color.White;
            this.txtestado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtestado.Location = new System.Drawing.Point(600, 81);
            this.txtestado.Name = "txtestado";
            this.txtestado.ReadOnly = true;
            this.txtestado.Size = new System.Drawing.Size(81, 20);
            this.txtestado.TabIndex = 9;
            this.txtestado.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(91, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 14);
            this.label6.TabIndex = 9;
            this.label6.Text = "NO GUIA:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(44, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 14);
            this.label5.TabIndex = 7;
            this.label5.Text = "BODEGA DESTINO:";
            // 
            // txtboddestino
            // 
            this.txtboddestino.BackColor = System.Drawing.Color.White;
            this.txtboddestino.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtboddestino.Location = new System.Drawing.Point(148, 81);
            this.txtboddestino.Name = "txtboddestino";
            this.txtboddestino.ReadOnly = true;
            this.txtboddestino.Size = new System.Drawing.Size(366, 20);
            this.txtboddestino.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(49, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 14);
            this.label4.TabIndex = 5;
            this.label4.Text = "BODEGA ORIGEN:";
            // 
            // txtbodorigen
            // 
            this.txtbodorigen.BackColor = System.Drawing.Color.White;
            this.txtbodorigen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtbodorigen.Location = new System.Drawing.Point(148, 57);
            this.txtbodorigen.Name = "txtbodorigen";
            this.txtbodorigen.ReadOnly = true;
            this.txtbodorigen.Size = new System.Drawing.Size(366, 20);
            this.txtbodorigen.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(291, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "FECHA PROCESO:";
            // 
            // txtfecha
            // 
            this.txtfecha.BackColor = System.Drawing.Color.White;
            this.txtfecha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtfecha.Location = new System.Drawing.Point(386, 9);
            this.txtfecha.Name = "txtfecha";
            this.txtfecha.ReadOnly = true;
            this.txtfecha.Size = new System.Drawing.Size(128, 20);
            this.txtfecha.TabIndex = 2;
            this.txtfecha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(89, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "USUARIO:";
            // 
            // txtusuario
            // 
            this.txtusuario.BackColor = System.Drawing.Color.White;
            this.txtusuario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtusuario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusuario.Location = new System.Drawing.Point(148, 33);
            this.txtusuario.Name = "txtusuario";
            this.txtusuario.ReadOnly = true;
            this.txtusuario.Size = new System.Drawing.Size(139, 20);
            this.txtusuario.TabIndex = 1;
            this.txtusuario.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnCerrar
            // 
            this.btnCerrar.BackColor = System.Drawing.SystemColors.Control;
            this.btnCerrar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCerrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnCerrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnCerrar.Image = ((System.Drawing.Image)(resources.GetObject("btnCerrar.Image")));
            this.btnCerrar.Location = new System.Drawing.Point(699, 525);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(89, 44);
            this.btnCerrar.TabIndex = 24;
            this.btnCerrar.Text = "Salir";
            this.btnCerrar.UseVisualStyleBackColor = false;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.SystemColors.Control;
            this.btnAceptar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.Location = new System.Drawing.Point(604, 525);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(89, 44);
            this.btnAceptar.TabIndex = 22;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(240, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(314, 33);
            this.label1.TabIndex = 2;
            this.label1.Text = "RECEPCIÓN DE TRASPASOS";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(629, 496);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 15);
            this.label12.TabIndex = 13;
            this.label12.Text = "TOTAL:";
            // 
            // txttotal
            // 
            this.txttotal.BackColor = System.Drawing.Color.White;
            this.txttotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttotal.Location = new System.Drawing.Point(672, 493);
            this.txttotal.Name = "txttotal";
            this.txttotal.ReadOnly = true;
            this.txttotal.Size = new System.Drawing.Size(116, 20);
            this.txttotal.TabIndex = 12;
            this.txttotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 575);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(801, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(240, 22);
            this.toolStripLabel1.Text = "F2 = CARGAR | F3 = ACEPTAR | F4 = SALIR";
            // 
            // btnIncosistencias
            // 
            this.btnIncosistencias.BackColor = System.Drawing.SystemColors.Control;
            this.btnIncosistencias.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnIncosistencias.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnIncosistencias.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnIncosistencias.Image = ((System.Drawing.Image)(resources.GetObject("btnIncosistencias.Image")));
            this.btnIncosistencias.Location = new System.Drawing.Point(12, 525);
            this.btnIncosistencias.Name = "btnIncosistencias";
            this.btnIncosistencias.Size = new System.Drawing.Size(106, 44);
            this.btnIncosistencias.TabIndex = 25;
            this.btnIncosistencias.Text = "Reportar Inconsistencias";
            this.btnIncosistencias.UseVisualStyleBackColor = false;
            this.btnIncosistencias.Click += new System.EventHandler(this.btnIncosistencias_Click);
            // 
            // frm_RecepcionTraspaso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 600);
            this.ControlBox = false;
            this.Controls.Add(this.btnIncosistencias);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.txttotal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgDetalles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_RecepcionTraspaso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RECEPCIÓN DE TRASPASOS";
            this.Load += new System.EventHandler(this.frm_RecepcionTraspaso_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_RecepcionTraspaso_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetalles)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }
    }
}

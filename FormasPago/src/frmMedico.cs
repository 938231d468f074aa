/*
 * A modal dialog that records the prescribing doctor and, when TipoMedico is PSICOTROPICO, the
 * prescription data, before a sale goes on. The caller reads the results after the dialog closes,
 * through Aceptar, EstadoCierre, DtResultado, DtDetallesReceta, DtArtSobrante and
 * sd_ingresa_todos_los_psico. The constructor stores the session values, bounds the recipe date,
 * takes the articles flagged es_psicotropico='S' with their grid quantities, and prefills fields
 * from an order row. The user finds a doctor through txtCod and Enter, F6 or the search button,
 * may load a stored recipe by number, and confirms with F5 or Enter on the accept button.
 * FunAceptar checks the number against stored balances and headers, writes one row per recipe
 * number into dtResultado and, for PSICOTROPICO, runs frmSaldosRecetas with the shared tables
 * before closing. Load and FunAceptar read TipoMedico and sd_espedido, so the caller sets them
 * before showing the form; an empty TipoMedico takes the other-doctor path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using modControles;
using System.Data.SqlClient;
using System.Data;
using Generales;


namespace FormasPago
{
    public partial class frmMedico : Form
    {
        /// <summary>
        /// Passed into frmSaldosRecetas, and replaced by that dialog's table when it closes, so the
        /// caller reads what that dialog returned.
        /// </summary>
        public DataTable DtArtSobrante
        {
            get { return dtArtSobrante; }
            set { dtArtSobrante = value; }
        }
        /// <summary>
        /// Starts as INGRESO and becomes MODIFICAR once a stored recipe header is loaded; the value
        /// goes into each result row and to frmSaldosRecetas.
        /// </summary>
        public string Estado { get => estado; set => estado = value; }
        public string NumCedula { get => numCedula; set => numCedula = value; }
        /// <summary>
        /// Set to CANCELAR on each cancel path (Escape, F12, exit button) and to frmSaldosRecetas'
        /// message after a PSICOTROPICO accept; stays empty when another doctor type is accepted.
        /// </summary>
        public string EstadoCierre { get => estadoCierre; set => estadoCierre = value; }
        public DataTable DtDetallesReceta { get => dtDetallesReceta; set => dtDetallesReceta = value; }
        public string TipoMedico { get => tipoMedico; set => tipoMedico = value; }
        /// <summary>
        /// True only after FunAceptar finishes one of its accept paths; each cancel path sets it to
        /// false.
        /// </summary>
        public bool Aceptar { get => aceptar; set => aceptar = value; }
        /// <summary>
        /// Holds one row per recipe number, built by FunAceptar; crearTablaResultado creates its
        /// columns and key on first use.
        /// </summary>
        public DataTable DtResultado { get => dtResultado; set => dtResultado = value; }
        /// <summary>
        /// Result of the last doctor lookup, from ObtenerMedicos or from frmBuscarMedico, which
        /// also receives it as its starting list.
        /// </summary>
        public DataTable DtMedico { get => dtMedico; set => dtMedico = value; }

        /// <summary>
        /// Set by the caller. When true, FunAceptar refuses a recipe number already found in
        /// PV_CABECERA_SALDOS for this client, Load keeps the recipe search button disabled, and
        /// the flag is passed on to frmSaldosRecetas.
        /// </summary>
        public bool sd_espedido;
        /// <summary>
        /// Copied back from frmSaldosRecetas after that dialog closes; false until then.
        /// </summary>
        public bool sd_ingresa_todos_los_psico = false;
        DataTable dtMedico = new DataTable("dtMedico");
        DataTable dtResultado = new DataTable("dtResultado");

        /// <summary>
        /// Header rows of a stored recipe, refilled by each ObtenerCabReceta call for the current
        /// recipe number and client id.
        /// </summary>
        DataTable dtCabReceta = new DataTable("dtCabReceta");
        DataTable dtDetReceta = new DataTable("dtDetReceta");
        string numCedula = "";
        /// <summary>
        /// INGRESO marks a recipe typed here; MODIFICAR marks one loaded from a stored header.
        /// </summary>
        string estado = "INGRESO";
        DataTable dtDetallesReceta = new DataTable("dtDetallesReceta");
        string estadoCierre = "";
        string tipoMedico = "";
        bool aceptar = false;
        /// <summary>
        /// The article rows flagged es_psicotropico='S', with entero and fraccion overwritten from
        /// the detail grid by the constructor; handed to frmSaldosRecetas.
        /// </summary>
        DataTable dtProdsPsicotropicos = new DataTable("Psicotropicos");
        private DataTable dtArtSobrante;

        //Variables de Conexion
        //Parte de Conexion de la Logica de Negocios
        private string UbicacionLogicaNegocios;
        private string strUbicacionSistema;
        private string strUsuario;
        private string strOficina;
        private string strSucursal;
        private string strNombreOficina;
        private string strNombreSucursal;
        private string strCompania;
        private string strIdBodega;
        private string strCentroCosto;
        private string strCaja;
        private string strNombreUsuario;
        private string strListaPrecios;
        private string strMoneda; 
        private string ipServer;
        /// <summary>
        /// Opaque connection object passed unchanged to FacturacionPV and to the search and balance
        /// dialogs.
        /// </summary>
        private object Conexion = null;    

        //variables del formulario

        private FacturacionPV facturaPV;
        DataTable dtClientes;
        private Type[] formularios;
        /// <summary>
        /// Order tables from the caller: dtpedmed prefills the doctor and recipe fields, and
        /// dtpedrec is only passed on to frmSaldosRecetas.
        /// </summary>
        DataTable dtpedmed = null, dtpedrec = null;
        /// <summary>
        /// Set when the recipe number has open balances for the client, found either by the balance
        /// query in FunAceptar or by the F3 search. It sends FunAceptar down the stored-recipe path
        /// without field checks, and nothing in this form sets it back to false.
        /// </summary>
        bool banderaSaldos = false;
        
        /// <summary>
        /// Takes the article table and detail grid used to work out psychotropic quantities, the
        /// client table, the order tables, and session values that are kept only to pass on to
        /// later dialogs and queries.
        /// </summary>
        public frmMedico(DataTable dtArticulos, DataGridView dgDetalles, DataTable dtCliente, 
            DataTable dtpedmedp, DataTable dtpedrecp,
            string UbicacionLogicaNegocios, object Conexion,string strUbicacionSistema, 
            string strUsuario, string strOficina, string strSucursal, string strNombreOficina, 
            string strNombreSucursal, string strCompania, string strIdBodega, string strCentroCosto,
             string strCaja, string strNombreUsuario
            , string usuariobdd, string clavebdd, string strListaPrecios, String strMoneda, string ipServer)
        {
            
            // Must run first, because the lines below set bounds and text on the controls it
            // creates.
            InitializeComponent();
            this.formularios = formularios;
            this.dtpedmed = dtpedmedp;            
            this.dtpedrec = dtpedrecp;
            //con esta instruccion fun inicia los parametros de la conexion de la logica de negocios
            this.UbicacionLogicaNegocios = UbicacionLogicaNegocios;
            this.Conexion = Conexion;
            this.strUbicacionSistema = strUbicacionSistema;

            this.strUsuario = strUsuario;
            this.strOficina = strOficina;
            this.strCentroCosto = strCentroCosto;
            this.strCompania = strCompania;
            this.strIdBodega = strIdBodega;
            this.strNombreOficina = strNombreOficina;
            this.strNombreSucursal = strNombreSucursal;
            this.strSucursal = strSucursal;
            this.strCaja = strCaja;   
            this.strListaPrecios = strListaPrecios;
            this.strMoneda = strMoneda;
            this.ipServer = ipServer;
            this.strNombreUsuario = strNombreUsuario;
            // The database credentials go into static settings, so every reader of
            // ConfiguracionGeneral sees them; FunAceptar and frmSaldosRecetas use them later.
            ConfiguracionGeneral.Usu = usuariobdd;
            ConfiguracionGeneral.Clave = clavebdd;
            
            // The business-logic proxy made here also serves ObtenerMedicos, and FunAceptar and
            // txtNumReceta_KeyPress replace it with a new instance before their recipe queries.
            // ObtenerFecha supplies the reference date used for every date bound.
            facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
            DateTime dtFechaInicio = facturaPV.ObtenerFecha();           
            // The recipe date is limited to the last three days counted from the facturaPV date.
            // If that date is the 10th, the picker allows the 8th at 00:00 through the 10th at
            // 23:59:59. The bounds are rebuilt from formatted strings to set the time of day. A
            // prefilled order's older recipe date lowers the lower bound to that date below.
            dtpFechaReceta.MinDate = Convert.ToDateTime(dtFechaInicio.AddDays(-2).ToString("yyyy/MM/dd 00:00:00"));
            dtpFechaReceta.MaxDate = Convert.ToDateTime(dtFechaInicio.ToString("yyyy/MM/dd 23:59:59"));
            //verifica datos del cliente
            dtClientes = dtCliente;
            // Only a table with exactly one client fills the hidden id and name; otherwise the
            // designer texts stay, the 13-nines id and CONSUMIDOR FINAL. That id is the client key
            // in every recipe query below.
            if (dtClientes != null && dtClientes.Rows.Count == 1)
            {
                txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                txtNombreClientes.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
            }
            
            if (dtArticulos.Rows.Count > 0)
            {
                // The filter is set on the caller's DefaultView, so it is still in place on
                // dtArticulos after the constructor returns.
                dtArticulos.DefaultView.RowFilter = "es_psicotropico='S'";
                dtProdsPsicotropicos = dtArticulos.DefaultView.ToTable();

                //pongo cantidades de los productos para caluclo de saldos
                for(int i=0;i<dgDetalles.RowCount;i++)
                {
                    // Matches each grid row to the psychotropic rows by codarticulo equal to
                    // codigo and copies the grid's cantidad and fraccion. If one code appears in
                    // several grid rows, the last one wins: grid rows A x2 then A x5 leave entero
                    // 5 for A.
                    for(int j = 0; j < dtProdsPsicotropicos.Rows.Count; j++)
                    { 
                        if (dgDetalles.Rows[i].Cells["codarticulo"].Value.ToString().Equals(dtProdsPsicotropicos.Rows[j]["codigo"].ToString()))
                        {
                            dtProdsPsicotropicos.Rows[j]["entero"] = dgDetalles.Rows[i].Cells["cantidad"].Value;
                            dtProdsPsicotropicos.Rows[j]["fraccion"] = dgDetalles.Rows[i].Cells["fraccion"].Value;
                        }
                    }
                }
            }

            // An order row prefills code, name and specialty for any doctor type; address, phone,
            // INH, date and recipe number are filled only when TIPO_MEDICO is PSICOTROPICO.
            if (dtpedmed != null && dtpedmed.Rows.Count != 0)
            {
                txtCod.Text = dtpedmed.Rows[0]["codigo_medico"].ToString();
                txtNombres.Text = dtpedmed.Rows[0]["nombre_medico"].ToString();
                txtEspecialidad.Text = dtpedmed.Rows[0]["especialidad"].ToString();
                if (dtpedmed.Rows[0]["TIPO_MEDICO"].ToString().Equals("PSICOTROPICO"))
                {
                    txtDireccion.Text = dtpedmed.Rows[0]["direccion_medico"].ToString();
                    txtTelefono.Text = dtpedmed.Rows[0]["telefono_medico"].ToString();
                    txtInh.Text = dtpedmed.Rows[0]["numero_inh"].ToString();
                    DateTime fechaReceta = Convert.ToDateTime(dtpedmed.Rows[0]["fecha_receta"].ToString());
                    // A stored date can be older than the three-day window, so the minimum is
                    // lowered first; setting Value below MinDate would throw
                    // ArgumentOutOfRangeException.
                    if (fechaReceta < dtpFechaReceta.MinDate)
                        dtpFechaReceta.MinDate = fechaReceta;
                    dtpFechaReceta.Value = fechaReceta;
                    txtNumReceta.Text = dtpedmed.Rows[0]["serie_receta"].ToString();
                }
                // With prefilled data the user can confirm directly; Load sets the same focus
                // again once the form loads.
                cmdAceptar.Focus();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string. Example: O'NEIL becomes O''NEIL.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Adds columns only while the table has none, so repeated calls keep the rows already
        /// added.
        /// </summary>
        private void crearTablaResultado()
        {
            if (dtResultado.Columns.Count == 0)
            {
                dtResultado.Columns.Add("SERIE_RECETA");
                dtResultado.Columns.Add("NOMBRE_MEDICO");
                dtResultado.Columns.Add("DIRECCION_MEDICO");
                dtResultado.Columns.Add("TELEFONO_MEDICO");
                dtResultado.Columns.Add("FECHA_RECETA");
                dtResultado.Columns.Add("NUMERO_INH");
                dtResultado.Columns.Add("CODIGO_MEDICO");
                dtResultado.Columns.Add("ESPECIALIDAD");
                dtResultado.Columns.Add("TIPOMEDICO");
                dtResultado.Columns.Add("ESTADO");
            }
            // The key on SERIE_RECETA lets Rows.Find look a row up by recipe number, and makes the
            // table reject a second row with the same number.
            dtResultado.PrimaryKey = new DataColumn[] { dtResultado.Columns["SERIE_RECETA"] };
        }
        /// <summary>
        /// Returns true when any required field is empty, the opposite of each ErrorVacio result.
        /// All checks run instead of stopping at the first empty one, so each field reaches
        /// ErrorVacio with the shared error provider. Name and code are always required;
        /// PSICOTROPICO also requires recipe number, phone, address and INH.
        /// </summary>
        public bool validarVacios()
        {
            bool resultado = false;
            bool valido;
            if (TipoMedico.Equals("PSICOTROPICO"))
            {
                valido = clsControlValidator.ErrorVacio(ref txtNumReceta, ref error);
                if (!valido)
                {
                    resultado = true;
                }
                valido = clsControlValidator.ErrorVacio(ref txtTelefono, ref error);
                if (!valido)
                {
                    resultado = true;
                }
                valido = clsControlValidator.ErrorVacio(ref txtDireccion, ref error);
                if (!valido)
                {
                    resultado = true;
                }
                valido = clsControlValidator.ErrorVacio(ref txtInh, ref error);
                if (!valido)
                {
                    resultado = true;
                }
            }

            valido = clsControlValidator.ErrorVacio(ref txtNombres, ref error);
            if (!valido)
            {
                resultado = true;
            }
            valido = clsControlValidator.ErrorVacio(ref txtCod, ref error);
            if (!valido)
            {
                resultado = true;
            }
            return resultado;
        }

        /// <summary>
        /// When ConfiguracionGeneral.Pedido_SD is SI, the dialog runs on its own before it is
        /// shown: it puts -1 in the code box, fakes Enter to run the doctor lookup, then calls
        /// FunAceptar. After that, the recipe panel is enabled only for PSICOTROPICO.
        /// </summary>
        private void frmMedico_Load(object sender, EventArgs e)
        {
            if (ConfiguracionGeneral.Pedido_SD == "SI")
            {
                //transicion fun pedidos HH
                txtCod.Text = "-1";
                // Character 13 is Enter, so the check at the start of txtCod_KeyPress passes.
                KeyPressEventArgs enter = new KeyPressEventArgs((char)13);
                enter.KeyChar = (char)13;
                this.txtCod_KeyPress(sender, enter);
                FunAceptar();
            }
            txtCod.Focus();
            // The designer leaves pnlDireccion disabled, so for other doctor types INH, address,
            // phone, date and recipe number stay unavailable; the focus logic checks
            // pnlDireccion.Enabled or txtInh.Enabled to skip them.
            if (TipoMedico.Equals("PSICOTROPICO"))
            {
                pnlDireccion.Enabled = true;
                txtInh.Enabled = true;
                txtNumReceta.Enabled = true;
                btnBuscarR.Enabled = true;
                // For order-driven sales the recipe search button stays off, but F3 still opens
                // the same search through frmMedico_KeyDown.
                if(sd_espedido)
                {
                    btnBuscarR.Enabled = false;
                }
            }
            else
                txtNumReceta.Enabled = false;
            btnSalir.Visible = true;
            if (dtpedmed != null && dtpedmed.Rows.Count != 0)
            {
                cmdAceptar.Focus();
            }
        }
        private void dtpFechaReceta_ValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Parses with NumberStyles.Any and the invariant culture, so signs, group separators, a
        /// decimal point, exponents and surrounding white space are all accepted: 1,234.5 and -1
        /// are numbers, ABC is not. Null becomes an empty string, which fails.
        /// </summary>
        public bool EsNumero(Object Expression)
        {
            bool esNum;
            double aux;
            esNum = Double.TryParse(Convert.ToString(Expression),
            System.Globalization.NumberStyles.Any,
            System.Globalization.NumberFormatInfo.InvariantInfo,
            out aux);
            return esNum;
        }

        /// <summary>
        /// On Enter with text present, a numeric entry is matched as the start of an id number or
        /// code, and any other entry as part of the name. One match fills code, name and specialty;
        /// any other count opens frmBuscarMedico with the matches and uses the first row it
        /// returns. Either way INH, address and phone are cleared, and focus goes to INH when the
        /// recipe panel is enabled, or to accept.
        /// </summary>
        private void txtCod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter && !txtCod.Text.Trim().Equals(""))
            {
                if (EsNumero(txtCod.Text.Trim()))
                {
                    dtMedico = ObtenerMedicos("", txtCod.Text.Trim(), "");
                    // ObtenerMedicos returns a two-column error table on failure, so this count
                    // skips the whole fill when the query failed.
                    if (dtMedico.Columns.Count > 2)
                        if (dtMedico != null && dtMedico.Rows.Count == 1)
                        {
                            txtCod.Text = dtMedico.Rows[0]["med_codigo"].ToString();
                            txtNombres.Text = dtMedico.Rows[0]["med_nombres"].ToString();
                            txtEspecialidad.Text = dtMedico.Rows[0]["mesp_codigo"].ToString();
                            txtInh.Clear();
                            txtDireccion.Clear();
                            txtTelefono.Clear();
                            if (pnlDireccion.Enabled)
                                txtInh.Focus();
                            else
                                cmdAceptar.Focus();
                        }
                        else
                        {
                            // frmBuscarMedico receives the current matches and returns the chosen
                            // doctor in its dtResultado.
                            frmBuscarMedico buscarMedico = new frmBuscarMedico(UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina, dtMedico);
                            buscarMedico.ShowDialog();
                            dtMedico = buscarMedico.dtResultado;
                            txtCod.Text = dtMedico.Rows[0]["med_codigo"].ToString();
                            txtNombres.Text = dtMedico.Rows[0]["med_nombres"].ToString();
                            txtEspecialidad.Text = dtMedico.Rows[0]["mesp_codigo"].ToString();
                            txtInh.Clear();
                            txtDireccion.Clear();
                            txtTelefono.Clear();
                            if (pnlDireccion.Enabled)
                                txtInh.Focus();
                            else
                                cmdAceptar.Focus();
                        }
                }
                else
                {
                    dtMedico = ObtenerMedicos("", "", txtCod.Text.Trim());
                    // For a name search, a single row whose first column is -1 is not taken as a
                    // match and goes to the picker instead.
                    if (dtMedico.Columns.Count > 2)
                        if (dtMedico != null && dtMedico.Rows.Count == 1 && dtMedico.Rows[0][0].ToString()!="-1")
                        {
                            txtCod.Text = dtMedico.Rows[0]["med_codigo"].ToString();
                            txtNombres.Text = dtMedico.Rows[0]["med_nombres"].ToString();
                            txtEspecialidad.Text = dtMedico.Rows[0]["mesp_codigo"].ToString();
                            txtInh.Clear();
                            txtDireccion.Clear();
                            txtTelefono.Clear();
                            if (pnlDireccion.Enabled)
                                txtInh.Focus();
                            else
                                cmdAceptar.Focus();
                        }
                        else
                        {
                            // If the picker returns no usable row, the exception ends up here: the
                            // code is reported as wrong and the whole dialog closes with Aceptar
                            // unchanged.
                            try
                            {
                                frmBuscarMedico buscarMedico = new frmBuscarMedico(UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina, dtMedico);
                                buscarMedico.ShowDialog();
                                dtMedico = buscarMedico.dtResultado;
                                txtCod.Text = dtMedico.Rows[0]["med_codigo"].ToString();
                                txtNombres.Text = dtMedico.Rows[0]["med_nombres"].ToString();
                                txtEspecialidad.Text = dtMedico.Rows[0]["mesp_codigo"].ToString();
                                txtInh.Clear();
                                txtDireccion.Clear();
                                txtTelefono.Clear();
                                if (pnlDireccion.Enabled)
                                    txtInh.Focus();
                                else
                                    cmdAceptar.Focus();
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("EL CODIGO DEL MEDICO ES INCORRECTO", "AVISO", MessageBoxButtons.OK);
                                Close();
                            }
                        }
                }
            }
        }
        /// <summary>
        /// KeyPreview is on, so the form sees Escape from any child control and cancels the dialog
        /// as the KeyDown handler does.
        /// </summary>
        private void frmMedico_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                EstadoCierre = "CANCELAR";
                aceptar = false;
                Close();
            }
        }
        /// <summary>
        /// Function keys work from any control because KeyPreview is on: F3 loads a stored recipe
        /// for PSICOTROPICO, F6 opens the doctor search, F5 accepts, and F12 or Escape cancels.
        /// </summary>
        private void frmMedico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                if (TipoMedico.Equals("PSICOTROPICO"))
                {
                    try
                    {
                        // Lists the recipes for the client id held in txtcedula. One chosen row is
                        // accepted at once when the dialog's BandSaldos is false: banderaSaldos is
                        // set, so FunAceptar skips field validation and takes the stored-recipe
                        // path.
                        frmBuscarClientesRecetas buscarRec = new frmBuscarClientesRecetas(txtcedula.Text, UbicacionLogicaNegocios, Conexion);
                        buscarRec.ShowDialog();
                        DataTable dt = buscarRec.DtSelect;
                        if (dt.Rows.Count == 1)
                        {
                            if (!buscarRec.BandSaldos)
                            {
                                txtNumReceta.Text = dt.Rows[0]["SERIE_RECETA"].ToString();
                                banderaSaldos = true;
                                FunAceptar();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Error: " + ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            if (e.KeyCode == Keys.F6)
            {
                BuscarM();
            }
            if (e.KeyCode == Keys.F5 )
            {
               FunAceptar();
            }
            if (e.KeyCode == Keys.F12 || e.KeyCode == Keys.Escape)
            {
                EstadoCierre = "CANCELAR";
                aceptar = false;
                Close();
            }

        }
        /// <summary>
        /// Without banderaSaldos, it validates the fields and reads the recipe's stored balances.
        /// With no balance rows it records the typed data as a new row and finishes. With open
        /// balances for the client it sets banderaSaldos and falls through to the stored-recipe
        /// path, which reloads the header, checks the dates and records the row as MODIFICAR. Any
        /// exception is shown and the form stays open.
        /// </summary>
        private void FunAceptar()
        {
            try
            {
                // This check opens its own clsConexion on ipServer with the static credentials
                // instead of going through facturaPV, and stops before any other work when the
                // number is already in PV_CABECERA_SALDOS for this client.
                if (sd_espedido)
                {
                    clsConexion conexion2 = new clsConexion(ipServer, "EasyGestionEmpresarial", ConfiguracionGeneral.Usu, ConfiguracionGeneral.Clave);
                    DataTable dt = conexion2.EjecutarConsulta("select * from PV_CABECERA_SALDOS where SERIE_RECETA='"+EscaparSql(txtNumReceta.Text)+"' and numero_idcliente='"+EscaparSql(txtcedula.Text.Trim())+"'");
                    if(dt.Rows.Count>0)
                    {
                        MessageBox.Show("El número de receta ya fue utilizado!!!", "Productos Psicotrópicos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                if (!banderaSaldos)
                {
                    // validarVacios returns true on missing data, so the negation means every
                    // required field is filled.
                    if (!validarVacios())
                    {
                        facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
                        // The header lookup uses the typed recipe number for PSICOTROPICO and the
                        // literal -1 for other doctor types.
                        if (TipoMedico.Equals("PSICOTROPICO"))
                        {
                            dtCabReceta = facturaPV.ObtenerCabReceta("SERIE_RECETA='" + EscaparSql(txtNumReceta.Text) + "' and numero_idcliente='"+EscaparSql(txtcedula.Text.Trim())+"'");
                        }
                        else
                        {
                            dtCabReceta = facturaPV.ObtenerCabReceta("SERIE_RECETA='-1' and numero_idcliente='" + EscaparSql(txtcedula.Text.Trim()) + "'" );
                        }
                        crearTablaResultado();
                        // Balances are read by recipe number alone. The first row's client then
                        // replaces the hidden id, and the view keeps only that client's rows with
                        // a nonzero whole or fractional balance. Example: if every row has
                        // ENTEROS_SALDOS 0 and FRACCION_SALDOS 0, the view is empty and the recipe
                        // counts as used up.
                        DataTable dtSaldos = facturaPV.LN_GENERAL_EjecutarSQL("select * from dbo.PV_SALDOS_RECETA where serie_receta='" + EscaparSql(txtNumReceta.Text) + "'", "dbo.PV_SALDOS_RECETA");
                        if (dtSaldos.Rows.Count != 0)
                        {
                            txtcedula.Text = dtSaldos.Rows[0]["numero_idcliente"].ToString();// ultimo cliente que retiro medicamento
                            dtSaldos.DefaultView.RowFilter = "SERIE_RECETA='" + EscaparSql(txtNumReceta.Text) + "' and (ENTEROS_SALDOS<>0 OR FRACCION_SALDOS<>0) AND NUMERO_IDCLIENTE='"+EscaparSql(txtcedula.Text)+"'";
                            // An empty view leaves banderaSaldos false, so the stored-recipe block
                            // below is skipped and the form stays open with a message; outside
                            // order mode the recipe number is also selected for retyping.
                            if (dtSaldos.DefaultView.ToTable().Rows.Count == 0)
                            {
                                if(sd_espedido)
                                {
                                    MessageBox.Show("El número de receta ya fue utilizado!!!", "Productos Psicotrópicos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {                              
                                    MessageBox.Show("Los Datos del Médico no corresponden a la receta guardada");
                                    txtNumReceta.Focus();
                                    txtNumReceta.Select(0, txtNumReceta.Text.Length);
                                }
                            }
                            else
                                banderaSaldos = true;
                        }
                        else
                        {
                            // Only a recipe number not yet in dtResultado gets a row, so a second
                            // accept on the same form keeps the first row as it was.
                            DataRow drBuscarRegistro = dtResultado.Rows.Find(txtNumReceta.Text.Trim());
                            if (drBuscarRegistro == null)
                            {
                                DataRow dr = dtResultado.NewRow();
                                dr["NOMBRE_MEDICO"] = txtNombres.Text.Trim();
                                dr["DIRECCION_MEDICO"] = txtDireccion.Text.Trim();
                                dr["TELEFONO_MEDICO"] = txtTelefono.Text.Trim();
                                dr["FECHA_RECETA"] = dtpFechaReceta.Value;
                                dr["NUMERO_INH"] = txtInh.Text.Trim();
                                dr["CODIGO_MEDICO"] = txtCod.Text.Trim();
                                dr["ESPECIALIDAD"] = txtEspecialidad.Text.Trim();
                                dr["TIPOMEDICO"] = TipoMedico;
                                dr["SERIE_RECETA"] = txtNumReceta.Text;
                                dr["ESTADO"] = estado;
                                dtResultado.Rows.Add(dr);
                            }
                            // Other doctor types skip the balance dialog, so EstadoCierre and the
                            // detail tables keep their earlier values.
                            if (TipoMedico.Equals("PSICOTROPICO"))
                            {
                                // The balance dialog gets the psychotropic quantities, the result,
                                // detail and leftover tables, the client id and the state. After
                                // it closes, its detail table, leftover table, message and flag
                                // replace this form's values for the caller to read.
                                frmSaldosRecetas saldosRecetas = new frmSaldosRecetas(dtProdsPsicotropicos, txtNumReceta.Text, dtpedrec,
                                UbicacionLogicaNegocios, Conexion, strUsuario, strOficina, strSucursal, strNombreOficina,
                                strNombreSucursal, strCompania, strIdBodega, strCentroCosto, strCaja, strNombreUsuario, ConfiguracionGeneral.Usu, ConfiguracionGeneral.Clave, strListaPrecios, strMoneda,ipServer);
                                saldosRecetas.DtCabRecetas = dtResultado;
                                saldosRecetas.DtDetRecetas = dtDetallesReceta;
                                saldosRecetas.DtArtSobrante = dtArtSobrante;
                                saldosRecetas.NumCedula = txtcedula.Text.Trim();
                                saldosRecetas.Estado = estado;
                                saldosRecetas.sd_espedido = this.sd_espedido;
                                
                                saldosRecetas.ShowDialog();
                                DtDetallesReceta = saldosRecetas.DtDetRecetas;
                                DtArtSobrante = saldosRecetas.DtArtSobrante;
                                EstadoCierre = saldosRecetas.MsgRecetas;
                                sd_ingresa_todos_los_psico = saldosRecetas.sd_ingresa_todos_los_psico;
                            }
                            // Aceptar is set before Close, so the caller sees true once ShowDialog
                            // returns.
                            Aceptar = true;
                            Close();

                        }
                    }
                    else
                        MessageBox.Show(this, "Ingrese los campos Requeridos!!! ", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Reached right after the balance check sets banderaSaldos, or at once when the F3
                // search set it. The header is reloaded with the current client id, which the
                // balance check may have just replaced; with no header row nothing more happens
                // and the form stays open.
                if (banderaSaldos)
                {
                    dtCabReceta = facturaPV.ObtenerCabReceta("SERIE_RECETA='" + EscaparSql(txtNumReceta.Text) + "' and numero_idcliente='"+EscaparSql(txtcedula.Text.Trim())+"'");
                    if (dtCabReceta.Rows.Count > 0)
                    {
                            txtNombres.Text = dtCabReceta.Rows[0]["NOMBRE_MEDICO"].ToString();
                            DateTime dtFecha = facturaPV.ObtenerFecha();
                            // The stored recipe date must fall in the same calendar month and year
                            // as the facturaPV date: a recipe dated the 28th is accepted on any
                            // later day of that month but is rejected, and the form closed, on the
                            // 1st of the next.
                            if (Convert.ToDateTime(dtCabReceta.Rows[0]["fecha_receta"].ToString()).Year == dtFecha.Year
                                && Convert.ToDateTime(dtCabReceta.Rows[0]["fecha_receta"].ToString()).Month == dtFecha.Month)
                            {
                                // New bounds run from the 1st of the recipe's month at 00:00 to
                                // the recipe day at 23:59:59, so the stored date set as Value
                                // below lies inside them.
                                dtpFechaReceta.MinDate = Convert.ToDateTime(Convert.ToDateTime(dtCabReceta.Rows[0]["fecha_receta"].ToString()).ToString("yyyy/MM/01 00:00:00"));
                                dtpFechaReceta.MaxDate = Convert.ToDateTime((Convert.ToDateTime(dtCabReceta.Rows[0]["fecha_receta"].ToString())).ToString("yyyy/MM/dd 23:59:59"));
                            }
                            else
                            {
                                MessageBox.Show("SU RECETA ESTÁ CADUCADA....!!!", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                Close();
                                return;
                            }
                            dtpFechaReceta.Value = Convert.ToDateTime(dtCabReceta.Rows[0]["FECHA_RECETA"].ToString());

                            #region Maximo de dias para caducar las recetas
                            // Second limit: the recipe date plus 30 days must not be earlier than
                            // the facturaPV date. Example: dated the 1st at 00:00, it passes until
                            // the 31st at 00:00.
                            DateTime dtSupFecha = dtpFechaReceta.Value;
                            DateTime dtMaxFecha = dtSupFecha.AddDays(30);
                            DateTime dtNow = facturaPV.ObtenerFecha();
                            if (dtMaxFecha >= dtNow)
                            {
                                // NumCedula and estado MODIFICAR are set before the result row is
                                // built, so both the row and frmSaldosRecetas carry MODIFICAR.
                                NumCedula = dtCabReceta.Rows[0]["NUMERO_IDCLIENTE"].ToString();
                                estado = "MODIFICAR";

                                crearTablaResultado();
                                DataRow drBuscarRegistro = dtResultado.Rows.Find(txtNumReceta.Text.Trim());
                                if (drBuscarRegistro == null)
                                {
                                    DataRow dr = dtResultado.NewRow();
                                    dr["NOMBRE_MEDICO"] = txtNombres.Text.Trim();
                                    dr["DIRECCION_MEDICO"] = txtDireccion.Text.Trim();
                                    dr["TELEFONO_MEDICO"] = txtTelefono.Text.Trim();
                                    dr["FECHA_RECETA"] = dtpFechaReceta.Value;
                                    dr["NUMERO_INH"] = txtInh.Text.Trim();
                                    dr["CODIGO_MEDICO"] = txtCod.Text.Trim();
                                    dr["ESPECIALIDAD"] = txtEspecialidad.Text.Trim();
                                    dr["TIPOMEDICO"] = TipoMedico;
                                    dr["SERIE_RECETA"] = txtNumReceta.Text;
                                    dr["ESTADO"] = estado;
                                    dtResultado.Rows.Add(dr);
                                }
                                // Same hand-off to frmSaldosRecetas as the new-recipe path, now
                                // with estado MODIFICAR and the client id taken from the balances.
                                if (TipoMedico.Equals("PSICOTROPICO"))
                                {
                                    frmSaldosRecetas saldosRecetas = new frmSaldosRecetas(dtProdsPsicotropicos, txtNumReceta.Text, dtpedrec,
                                    UbicacionLogicaNegocios, Conexion, strUsuario, strOficina, strSucursal, strNombreOficina,
                                    strNombreSucursal, strCompania, strIdBodega, strCentroCosto, strCaja, strNombreUsuario, ConfiguracionGeneral.Usu, ConfiguracionGeneral.Clave, strListaPrecios, strMoneda,ipServer);
                                    saldosRecetas.DtCabRecetas = dtResultado;
                                    saldosRecetas.DtDetRecetas = dtDetallesReceta;
                                    saldosRecetas.DtArtSobrante = dtArtSobrante;
                                    saldosRecetas.NumCedula = txtcedula.Text.Trim();
                                    saldosRecetas.Estado = estado;
                                    saldosRecetas.sd_espedido = this.sd_espedido;
                                    saldosRecetas.ShowDialog();
                                    DtDetallesReceta = saldosRecetas.DtDetRecetas;
                                    DtArtSobrante = saldosRecetas.DtArtSobrante;
                                    EstadoCierre = saldosRecetas.MsgRecetas;
                                    sd_ingresa_todos_los_psico = saldosRecetas.sd_ingresa_todos_los_psico;
                                }
                                Aceptar = true;
                                Close();
                            }
                            else
                                MessageBox.Show(this, "SU RECETA ESTÁ CADUCADA....!!!", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error: " + ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens frmBuscarMedico with the last matches; exactly one returned row fills code, name
        /// and specialty. A -1 search text with a PSICOTROPICO doctor clears the doctor fields, and
        /// a -1 left in the code box is cleared too, with focus back on the code.
        /// </summary>
        private void BuscarM()
        {
            frmBuscarMedico buscarMedico = new frmBuscarMedico(UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina, dtMedico);
            buscarMedico.ShowDialog();
            dtMedico = buscarMedico.dtResultado;
            if (dtMedico != null && dtMedico.Rows.Count == 1)
            {
                txtCod.Text = dtMedico.Rows[0]["med_codigo"].ToString();
                txtNombres.Text = dtMedico.Rows[0]["med_nombres"].ToString();
                txtEspecialidad.Text = dtMedico.Rows[0]["mesp_codigo"].ToString();
                cmdAceptar.Focus();
            }
            if (buscarMedico.txtbusqueda.Text == "-1" && TipoMedico.Equals("PSICOTROPICO"))
            {
                MessageBox.Show("DATOS DEL MÉDICO INCORRECTOS");
                txtCod.Clear();
                txtNombres.Clear();
                txtEspecialidad.Clear();
                txtDireccion.Clear();
                txtTelefono.Clear();
                txtCod.Focus();
            }
            if (txtCod.Text == "-1")
            {
                txtCod.Clear();
                txtCod.Focus();
            }
        }
        /// <summary>
        /// On Enter, loads the header for this recipe number and client. When found, the recipe
        /// counts as valid until 00:00 on the 1st of the month after its date: dated the 15th, it
        /// is accepted through the end of that month by the facturaPV date. In that case doctor and
        /// recipe fields fill from the header, NumCedula is taken over and estado becomes
        /// MODIFICAR; otherwise the valid-until date is shown. No header just moves focus to
        /// accept.
        /// </summary>
        private void txtNumReceta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                try
                {
                    facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
                    dtCabReceta = facturaPV.ObtenerCabReceta("SERIE_RECETA='" + EscaparSql(txtNumReceta.Text) + "' and numero_idcliente='"+EscaparSql(txtcedula.Text.Trim())+"'");
                    if (dtCabReceta.Rows.Count > 0)
                    {
                            // The minimum is lowered to the stored date before Value is set,
                            // because a Value below MinDate throws.
                            dtpFechaReceta.MinDate = Convert.ToDateTime(dtCabReceta.Rows[0]["FECHA_RECETA"].ToString());
                            dtpFechaReceta.Value = Convert.ToDateTime(dtCabReceta.Rows[0]["FECHA_RECETA"].ToString());

                            #region Maximo de dias para caducar las recetas
                            // The month is taken by formatting the date as the 1st of its month
                            // and adding one month; that first moment of the next month is the
                            // limit.
                            System.DateTime fechaReceta = dtpFechaReceta.Value; DateTime dtSupFecha = Convert.ToDateTime(fechaReceta.ToString("yyyy/MM/01")).AddMonths(1);
                            DateTime dtNow = facturaPV.ObtenerFecha();
                            if (dtSupFecha >= dtNow)
                            {
                                txtCod.Text = dtCabReceta.Rows[0]["CODIGO_MEDICO"].ToString();
                                txtNombres.Text = dtCabReceta.Rows[0]["NOMBRE_MEDICO"].ToString();
                                txtEspecialidad.Text = dtCabReceta.Rows[0]["especialidad"].ToString();
                                txtInh.Text = dtCabReceta.Rows[0]["NUMERO_INH"].ToString();
                                txtDireccion.Text = dtCabReceta.Rows[0]["DIRECCION_MEDICO"].ToString();
                                txtTelefono.Text = dtCabReceta.Rows[0]["TELEFONO_MEDICO"].ToString();
                                NumCedula = dtCabReceta.Rows[0]["NUMERO_IDCLIENTE"].ToString();
                                estado = "MODIFICAR";
                            }
                            else
                                MessageBox.Show(this, "SU RECETA ES VÁLIDA HASTA LA FECHA: " + dtSupFecha, "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            #endregion
                    }
                    cmdAceptar.Focus();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Error: " + ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Down or Return goes on to accept and Up goes back to the phone box; together with the
        /// handlers below this forms the keyboard order code, name, specialty, INH, address, phone,
        /// date, recipe number.
        /// </summary>
        private void txtNumReceta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                cmdAceptar.Focus();
            if (e.KeyCode == Keys.Up)
            {
                txtTelefono.Select(0, txtTelefono.Text.Length);
                txtTelefono.Focus();
            }
        }
        /// <summary>
        /// Down or Return moves to the read-only name box; the Enter lookup itself is handled in
        /// txtCod_KeyPress.
        /// </summary>
        private void txtCod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                txtNombres.Select(0, txtNombres.Text.Length);
                txtNombres.Focus();
            }
        }
        private void txtNombres_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                txtCod.Select(0, txtCod.Text.Length);
                txtCod.Focus();
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                txtEspecialidad.Select(0, txtEspecialidad.Text.Length);
                txtEspecialidad.Focus();
            }
        }
        /// <summary>
        /// INH is disabled for other doctor types, so Down or Return goes straight to accept in
        /// that case.
        /// </summary>
        private void txtEspecialidad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                txtNombres.Select(0, txtNombres.Text.Length);
                txtNombres.Focus();
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                if (txtInh.Enabled)
                {
                    txtInh.Select(0, txtInh.Text.Length);
                    txtInh.Focus();
                }
                else
                    cmdAceptar.Focus();
            }
        }
        private void txtInh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                txtEspecialidad.Select(0, txtEspecialidad.Text.Length);
                txtEspecialidad.Focus();
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                txtDireccion.Select(0, txtDireccion.Text.Length);
                txtDireccion.Focus();
            }
        }
        private void txtDireccion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                txtTelefono.Select(0, txtTelefono.Text.Length);
                txtTelefono.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                txtInh.Select(0, txtInh.Text.Length);
                txtInh.Focus();
            }
        }
        /// <summary>
        /// Down skips the date picker and goes to the recipe number, while Right or Return goes to
        /// the date picker first.
        /// </summary>
        private void txtTelefono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                txtDireccion.Select(0, txtDireccion.Text.Length);
                txtDireccion.Focus();
            }
            if (e.KeyCode == Keys.Down)
            {
                txtNumReceta.Select(0, txtNumReceta.Text.Length);
                txtNumReceta.Focus();
            }
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                dtpFechaReceta.Focus();
        }
        /// <summary>
        /// Left returns to the phone box and Return goes on to the recipe number.
        /// </summary>
        private void dtpFechaReceta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
                txtTelefono.Focus();

            if (e.KeyCode == Keys.Return)
                txtNumReceta.Focus();
        }
        /// <summary>
        /// Enter runs FunAceptar and then focuses the first label. Up goes to the recipe number
        /// when the code box is disabled, and otherwise back to the code box.
        /// </summary>
        private void cmdAceptar_PreviewKeyDown_1(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.FunAceptar();
                this.ctrLabel1.Focus();
            }
            if (e.KeyCode == Keys.Up )
            {
                if (!txtCod.Enabled)
                {
                    txtNumReceta.Select(0, txtNumReceta.Text.Length);
                    txtNumReceta.Focus();
                }
                else
                {
                    txtCod.Select(0, txtCod.Text.Length);
                    txtCod.Focus();
                }
            }
        }
        /// <summary>
        /// Enter on this button runs the same doctor search as F6.
        /// </summary>
        private void btnBuscarM_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                BuscarM();
        }
        /// <summary>
        /// Lists the client's recipes. Unlike F3, no BandSaldos check is made and nothing is
        /// accepted automatically: the chosen number is loaded by calling txtNumReceta_KeyPress
        /// with a synthetic Enter.
        /// </summary>
        private void btnBuscarR_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    frmBuscarClientesRecetas buscarRec = new frmBuscarClientesRecetas(txtcedula.Text, UbicacionLogicaNegocios, Conexion);
                    buscarRec.ShowDialog();
                    DataTable dt = buscarRec.DtSelect;
                    if (dt.Rows.Count == 1)
                    {
                        txtNumReceta.Text = dt.Rows[0]["SERIE_RECETA"].ToString();
                        this.txtNumReceta_KeyPress(sender, new KeyPressEventArgs((char)Keys.Enter));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Error: " + ex.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Cancels like Escape, with EstadoCierre CANCELAR and Aceptar false.
        /// </summary>
        private void btnSalir_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                EstadoCierre = "CANCELAR";
                aceptar = false;
                this.Dispose();
                Close();
            }
        }

        public void validacionReceta()
        {

        }
        //busqueda de medicos general
        public DataTable ObtenerMedicos(string tipo_id, string numero_id, string Nombre)
        {
            // Builds the doctor query from whichever filters are non-empty, runs it through
            // facturaPV and returns at most 100 rows ordered by name. On any exception it returns
            // a table with only idError and Error columns and one row holding -2 and the message;
            // callers tell it apart by its two columns.
            DataTable dtconsultarMedico = new DataTable("dtDatos");
            try
            {
                // Inner joins keep only doctors that have matching specialty, zone and city rows;
                // the nolock hint reads without taking shared locks.
                string sql1 = "select top 100 med_codigo,med_tipo_idmedico,med_numero_idmedico,med_nombres,me.mesp_codigo,z.descripcion as provincia, c.descripcion as ciudad,z.zona as id_zona,c.ciudad as id_ciudad,me.mesp_id from pv_medicos pm (nolock)" +
                                "inner join pv_medicosespecialidad me (nolock) on pm.mesp_id=me.mesp_id " +
                                "inner join tbl_zona z (nolock) on pm.zona=z.zona " +
                                "inner join tbl_ciudad c (nolock) on pm.ciudad =c.ciudad ";
                string sql2 = "";


                if (!tipo_id.Equals(""))
                    sql2 = " pm.med_tipo_idmedico= '" + EscaparSql(tipo_id) + "'";

                // With only numero_id, for example 0912, the condition keeps doctors whose id
                // number or code starts with 0912.
                if (!numero_id.Equals("") && sql2.Equals(""))
                    sql2 = " pm.med_numero_idmedico like '" + EscaparSql(numero_id) + "%' or med_codigo like '" + EscaparSql(numero_id) + "%'";
                else
                    if (!numero_id.Equals(""))
                    sql2 = sql2 + " and pm.med_numero_idmedico like '" + EscaparSql(numero_id) + "%' or med_codigo like '" + EscaparSql(numero_id) + "%'";

                // A name is matched anywhere in med_nombres, so ROS also finds doctors with ROSA
                // or CARDOSO in their names.
                if (!Nombre.Equals("") && sql2.Equals(""))
                    sql2 = " pm.med_nombres like '%" + EscaparSql(Nombre) + "%'";

                else
                    if (!Nombre.Equals(""))
                    sql2 = sql2 + " and pm.med_nombres like '%" + EscaparSql(Nombre) + "%'";


                // With no filter at all, the query returns the first 100 doctors by name.
                if (!sql2.Equals(""))
                    sql1 = sql1 + " where " + sql2 + " order by pm.med_nombres";
                else
                    sql1 = sql1 + (sql2 = " order by pm.med_nombres");


                dtconsultarMedico = facturaPV.EjecutarConsulta(sql1);
                return dtconsultarMedico;
            }
            catch (Exception ex)
            {
                // The error table keeps the name dtDatos, like a normal result, so only its
                // columns set it apart.
                dtconsultarMedico.Columns.Add("idError");
                dtconsultarMedico.Columns.Add("Error");
                dtconsultarMedico.Rows.Add("-2", ex.Message);
                dtconsultarMedico.TableName = "dtDatos";
                return dtconsultarMedico;
            }
        }
    }
}

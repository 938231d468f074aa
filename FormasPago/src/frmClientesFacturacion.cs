/*
 * Collects and checks the customer a sale is billed to, and hands the result back through public
 * fields. The caller builds the form with an optional customer table, a preset id, a mode and
 * connection data; on Load a preset id is replayed as an Enter key press. Enter on the id box runs
 * most of the work: it passes the typed text through setMdHash, loads discount-card data through
 * llenarTarjeta when the result contains "TDE", validates the id as a 10-digit or other document,
 * looks the customer up and may open picker, customer, address or data-correction dialogs.
 * CargarDatos closes the form with Aceptar set once dtClientes holds an acceptable customer.
 */
using System;
using System.Windows.Forms;
using modControles;
using LogicaNegociosPV.Proxy;
using System.Data;
using Generales;
using modArticulos;

namespace FormasPago
{
    public partial class frmClientesFacturacion : Form
    {
        /// <summary>
        /// Result table read by the caller; the constructor replaces it with the table passed in,
        /// and every lookup, dialog and card load below replaces it again, so row 0 is always the
        /// customer currently shown.
        /// </summary>
        public DataTable dtClientes = new DataTable("dtClientes");
        /// <summary>
        /// Becomes true only in CargarDatos, just before the form closes with a usable customer; it
        /// stays false when the form is left through SALIR, F12 or Escape.
        /// </summary>
        public bool Aceptar = false;
        private string tituloVentana = string.Empty;
        /// <summary>
        /// Must be set before the form is shown: Load replays the preset id through the Enter
        /// handler, and in proforma mode that handler only decodes a card and skips every lookup,
        /// then Load makes the id box read-only.
        /// </summary>
        public bool EsProforma {
            get { return esProforma; }
            set { esProforma = value; }
        }
        private string titulo = string.Empty;
        /// <summary>
        /// Both titles take effect on Load, and only when neither is empty; setting just one of
        /// them leaves the designer captions in place.
        /// </summary>
        public string TituloVentana {
            get { return tituloVentana; }
            set { tituloVentana = value; }
        }
        public string TituloContenido {
            get { return titulo; }
            set { titulo = value; }
        }
        /// <summary>
        /// Copied from the publica flag of Validaciones after validarDocumento runs on ids that are
        /// not 10 digits; a valid 10-digit id resets it to false.
        /// </summary>
        public bool esSecPublico = false;
        /// <summary>
        /// Set when the decoded text contains "TDE" and cleared on any other Enter, when a 10-digit
        /// id is looked up directly, or when llenarTarjeta finds no usable active card.
        /// </summary>
        public bool esTarjeta = false;
        /// <summary>
        /// Tells the 10-digit branch that llenarTarjeta has already filled dtClientes, so the
        /// ordinary id lookup is skipped for that key press.
        /// </summary>
        private bool esTarjetaDescuento = false;
        /// <summary>
        /// The tipo_idcliente column of the last customer written into the boxes by the Enter
        /// handler or by llenarTarjeta.
        /// </summary>
        public string Tipo_IdCliente = "";
        private FacturacionPV facturaPV;
        private string UbicacionLogicaNegocios = "";
        /// <summary>
        /// Preset id from the constructor; a non-empty value makes Load type it into the id box and
        /// fire the Enter logic once.
        /// </summary>
        private string numCedula;
        private string strUbicacionSistema = "";
        private string strUsuario = "";
        private string strOficina = "";
        private Object Conexion = null;
        private bool esProforma = false;
        public bool EsRecetaElectronica {
            get { return esRecetaElectronica; }
            set { esRecetaElectronica = value; }
        }
        private bool esRecetaElectronica = false;
        public bool aplicaConsentimiento = false; 
        public DataTable dtConsentimiento = new DataTable(); 
        private string consentimiento = "Doy mi consentimiento expreso y sin reserva para uso de la información personal, contenida en este documento para el Programa Medicación Frecuente";
        public bool esClienteNuevo = false;
        public int ValorConsentimiento = 0;
        /// <summary>
        /// Counts digit keys typed in the id box and drops back to 0 each time a customer's data is
        /// written into the boxes.
        /// </summary>
        private int identificarTarjeta = 0;

        #region Ciclo Facturacion
        /// <summary>
        /// The layout depends on opcion: "CONSULTA" hides the card hint and moves the name row up
        /// to fill its space, any other value keeps the billing layout. A first row whose
        /// numero_idcliente is the thirteen-nines id is kept in dtClientes but not shown in the
        /// boxes, so the form opens empty for it.
        /// </summary>
        public frmClientesFacturacion(DataTable dtCliente, string numCed, string opcion, string UbicacionLogicaNegocios, Object Conexion, string strUbicacionSistema, string strUsuario, string strOficina)
        {
            InitializeComponent();
            this.UbicacionLogicaNegocios = UbicacionLogicaNegocios;
            this.Conexion = Conexion;
            this.strUbicacionSistema = strUbicacionSistema;
            this.strOficina              = strOficina;
            this.strUsuario              = strUsuario;
            facturaPV           = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
            if (opcion == "CONSULTA")
            {
                Ctrmensaje.Text      = "CONSULTA CORRESPONDIENTE AL CLIENTE";
                lblMensajeTarjeta.Visible = false;
                txtnombres.Location  = new System.Drawing.Point(80, 39);
                lblNombres.Location  = new System.Drawing.Point(9, 42);
                
            }
            else
            {
                Ctrmensaje.Text = "LA FACTURA SE IMPRIMIRA AL CLIENTE";
                lblMensajeTarjeta.Visible = true;
                txtnombres.Location = new System.Drawing.Point(80, 46);
                lblNombres.Location = new System.Drawing.Point(9, 49);
            }
            // The caller's table becomes the result table here, so a later Aceptar with no Enter
            // still returns the customer that was passed in.
            dtClientes = dtCliente;
            if (dtClientes != null && dtClientes.Rows.Count > 0)
                if (!dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999999"))
                {
                    txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                    txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                    // An empty address is displayed as "S/N"; the same rule is used wherever a
                    // customer is written into the boxes, except in llenarTarjeta.
                    txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClientes.Rows[0]["direccion"].ToString();
                }

            panel1.Focus();
            txtcedula.Focus();
            // Read on Load, after all setters on the form have run, which is why the replay of
            // this id is deferred instead of done here.
            numCedula = numCed;
        }
        public bool EsTarjeta
        {
            get
            {
                return esTarjeta;
            }
            set
            {
                esTarjeta = value;
            }
        }
        #endregion

        #region Evento KeyPress
        /// <summary>
        /// Handles every key typed in the id box, and Load calls it directly with char 13 to
        /// process a preset id. Digits pass through and letters are swallowed; the rest of the
        /// logic runs only on Enter, and not at all for an electronic prescription.
        /// </summary>
        private void txtcedula_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar))
            {
                e.Handled = false;
                identificarTarjeta++;
            }

            if (char.IsLetter(e.KeyChar))
            {
                e.Handled = true;
            }
            
            if (e.KeyChar == (char)Keys.Enter && !esRecetaElectronica)
            {
                string ntransp = " ", esT = " ";
                // setMdHash returns its input unchanged whenever decoding fails, so a plain typed
                // id reaches the checks below as typed; only a successful decode produces text
                // that can contain "TDE".
                string bar = setMdHash(txtcedula.Text);

                if (bar.Contains("TDE"))
                {
                    esTarjetaDescuento = true;
                    esTarjeta = true;
                    // llenarTarjeta replaces the box text with the part before the first "T" and
                    // may already load dtClientes, so the length checks below see the shortened
                    // id.
                    llenarTarjeta(bar);
                }
                else
                {
                    esTarjeta = false;
                    esTarjetaDescuento = false;
                }

                // In proforma mode no lookup happens: the customer passed to the constructor stays
                // as it is and focus moves straight to ACEPTAR.
                if (!esProforma)
                {
                    #region Logica si el usuario ingresa solo 9 al campo de cédula
                    bool esC9 = false;
                    Validaciones objVal = new Validaciones();

                    // Only a single character or text containing "9999" is inspected, and the box
                    // is cleared only when every character is a 9: "9" and "99999" are cleared,
                    // while "19999" stops at its first digit and stays.
                    if (txtcedula.Text.Trim().Length == 1 || txtcedula.Text.Trim().Contains("9999"))
                    {
                        for (int i = 0; i < txtcedula.Text.Trim().Length; i++)
                        {
                            if (txtcedula.Text[i].ToString().Equals("9"))
                                esC9 = true;
                            else
                            {
                                esC9 = false;
                                break;
                            }
                        }
                        if (esC9)
                        {
                            txtcedula.Text = "";
                            txtnombres.Text = "";
                            txtdireccion.Text = "";
                        }

                    }
                    #endregion
                    #region Cédula o Ruc
                    // An all-nines entry was just cleared, so it always falls to the other branch,
                    // where empty text skips the lookup and dtClientes keeps its previous content.
                    if (txtcedula.Text.Length == 10 && !esC9)
                    {
                        esSecPublico = false;
                        if (!objVal.validarCI(txtcedula.Text.Trim()))
                        {
                            txtcedula.Clear();
                            txtdireccion.Clear();
                            txtnombres.Clear();
                            MessageBox.Show("\nEl # de Cédula ingresado es incorrecto...!!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // For a discount card llenarTarjeta has already loaded dtClientes, so
                            // the lookup by id here is skipped.
                            if (!esTarjetaDescuento)
                            {
                                dtClientes = facturaPV.ObtenerCliente("", txtcedula.Text.Trim(), "");
                                esTarjeta = false;
                            }
                            // Several matches open the customer picker and its choice replaces the
                            // table; ntransp becomes "N", which later keeps the contact-data check
                            // from running.
                            if (dtClientes.Rows.Count > 1)
                            {
                                modClientes.frm_buscarcliente buscar = new modClientes.frm_buscarcliente("CLIENTES", txtcedula.Text, dtClientes, UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                buscar.ShowDialog();
                                dtClientes = buscar.dtResultado;
                                ntransp = "N";
                            }
                            if (dtClientes != null && dtClientes.Rows.Count != 0)
                            {
                                // A compania value of "-1" marks a lookup result that is a
                                // message, not a customer: the text in tipo_idcliente is shown and
                                // the customer form opens so the customer can be registered; its
                                // result replaces the table.
                                if (dtClientes.Rows[0]["compania"].Equals("-1"))
                                {
                                    ntransp = "N";
                                    esT = "S";
                                    MessageBox.Show(dtClientes.Rows[0]["tipo_idcliente"].ToString(), "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    txtnombres.Clear();
                                    txtdireccion.Clear();
                                    modClientes.frm_clientes frm = new modClientes.frm_clientes(txtcedula.Text, txtcedula.Text.Length == 10 ? "cedula" : "ruc", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                    if (frm.muestra_formulario)
                                    {
                                        frm.ShowDialog(this);
                                    }
                                    dtClientes = frm.dtResultado;
                                }

                                if (dtClientes != null && dtClientes.Rows.Count != 0)
                                {
                                    // Both the 13-nines and the 10-nines ids are refused here; the
                                    // else branch reloads the thirteen-nines row into dtClientes
                                    // but empties the boxes, so CargarDatos still refuses to
                                    // accept.
                                    if (!dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999999") && !dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999"))
                                    {
                                        if (dtClientes != null && dtClientes.Rows.Count != 0)
                                        {
                                            // A loaded row whose id is not 10 digits long opens
                                            // the customer form again with "S" in place of the
                                            // document type, unless the previous step already came
                                            // through the compania "-1" path.
                                            if (dtClientes.Rows[0]["numero_idcliente"].ToString().Length != 10 && !esT.Equals("S"))// si, es empresa, ruc o tarjeta de descuento
                                            {
                                                MessageBox.Show("No existen datos a mostrar.", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                txtnombres.Clear();
                                                txtdireccion.Clear();
                                                modClientes.frm_clientes frm = new modClientes.frm_clientes(txtcedula.Text, "S", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                                if (frm.muestra_formulario)
                                                {
                                                    frm.ShowDialog(this);
                                                }
                                                dtClientes = frm.dtResultado;
                                            }
                                            if (dtClientes != null && dtClientes.Rows.Count != 0)
                                            {
                                                // ntransp turns "S" only when it is still blank,
                                                // meaning the customer came straight from one lookup
                                                // with no picker or customer form in between.
                                                if (ntransp == " ")
                                                {
                                                    ntransp = "S";
                                                }
                                                txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                                                txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                                                txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClientes.Rows[0]["direccion"].ToString();
                                                Tipo_IdCliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                                                identificarTarjeta = 0;

                                                // The customer is read again with its address rows;
                                                // id_direccion narrows the filter to the chosen
                                                // address, or else every address of the id passes
                                                // and the first one is used. Example: id_direccion
                                                // "2" keeps only the row with that id and address
                                                // pair.
                                                DataTable dtClienteDireccion = facturaPV.ObtenerCliente("", dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
                                                if (dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                                                {
                                                    dtClienteDireccion.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "' and id_direccion='" + dtClientes.Rows[0]["id_direccion"].ToString() + "'";
                                                }
                                                else
                                                {
                                                    dtClienteDireccion.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "'";
                                                }
                                                dtClienteDireccion = dtClienteDireccion.DefaultView.ToTable();
                                                txtdireccion.Text = dtClienteDireccion.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClienteDireccion.Rows[0]["direccion"].ToString();

                                                // An empty address opens the address dialog,
                                                // refreshes the contact columns of row 0 and returns
                                                // early, so neither the focus move nor the
                                                // contact-data check runs for this key press.
                                                if (dtClienteDireccion.Rows[0]["direccion"].ToString().Equals(""))
                                                {
                                                    modClientes.CrearDireccion mCrearDireccion = new modClientes.CrearDireccion(dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                                                                                                dtClientes.Rows[0]["nombre_razon"].ToString(),
                                                                                                                                dtClientes.Rows[0]["tipo_idcliente"].ToString(),
                                                                                                                                "S", dtClientes.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                                    mCrearDireccion.ShowDialog();
                                                    ObtenerClienteActualizado();
                                                    return;
                                                }
                                            }
                                        }
                                        btnAceptar.Focus();
                                    }
                                    else
                                    {
                                        dtClientes = facturaPV.ObtenerCliente("", "9999999999999", "");
                                        txtcedula.Clear();
                                        txtnombres.Clear();
                                        txtdireccion.Clear();
                                        txtcedula.Focus();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        #endregion
                        #region pasaporte
                        // validarDocumento returns "OK" for an accepted document and otherwise the
                        // text of its error, which is shown as the message when a 13-digit id
                        // fails.
                        string esRuc = objVal.validarDocumento(txtcedula.Text.Trim());
                        esSecPublico = objVal.publica;
                        // Only 13-character ids are rejected here; other lengths, such as
                        // passports, and the thirteen-nines id pass on to the lookup unchecked.
                        if (txtcedula.Text.Length == 13 && !esRuc.Equals("OK") && !txtcedula.Text.Equals("9999999999999"))
                        {
                            txtcedula.Clear();
                            txtdireccion.Clear();
                            txtnombres.Clear();
                            MessageBox.Show(this, esRuc + "...!!!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // An empty box, as left by the all-nines clearing, does no lookup and
                            // leaves dtClientes as it was.
                            if (!txtcedula.Text.Trim().Equals(""))
                            {
                                dtClientes = facturaPV.ObtenerCliente("", txtcedula.Text.Trim(), "");
                                if (dtClientes.Rows.Count > 1)
                                {
                                    modClientes.frm_buscarcliente buscar = new modClientes.frm_buscarcliente("CLIENTES", txtcedula.Text, dtClientes, UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                    buscar.ShowDialog();
                                    dtClientes = buscar.dtResultado;
                                    ntransp = "N";
                                }

                                if (dtClientes != null && dtClientes.Rows.Count != 0)
                                {
                                    if (dtClientes.Rows[0]["compania"].Equals("-1"))
                                    {
                                        ntransp = "N";
                                        MessageBox.Show(dtClientes.Rows[0]["tipo_idcliente"].ToString(), "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        txtnombres.Clear();
                                        txtdireccion.Clear();
                                        modClientes.frm_clientes frm = new modClientes.frm_clientes(txtcedula.Text, txtcedula.Text.Length == 10 ? "cedula" : "ruc", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                        if (frm.muestra_formulario)
                                        {
                                            frm.ShowDialog(this);
                                        }
                                        dtClientes = frm.dtResultado;
                                    }
                                    if (dtClientes != null && dtClientes.Rows.Count != 0)
                                    {
                                        // This branch rejects every id whose first three
                                        // characters are "999", a wider test than the two exact
                                        // ids refused in the 10-digit branch.
                                        if (!dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
                                        {
                                            if (dtClientes != null && dtClientes.Rows.Count != 0)
                                            {
                                                if (ntransp == " ")
                                                {
                                                    ntransp = "S";
                                                }
                                                txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                                                txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                                                txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClientes.Rows[0]["direccion"].ToString();
                                                Tipo_IdCliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                                                identificarTarjeta = 0;

                                                DataTable dtClienteDireccion = facturaPV.ObtenerCliente("", dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
                                                if (dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                                                {
                                                    dtClienteDireccion.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "' and id_direccion='" + dtClientes.Rows[0]["id_direccion"].ToString() + "'";
                                                }
                                                else
                                                {
                                                    dtClienteDireccion.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "'";
                                                }
                                                dtClienteDireccion = dtClienteDireccion.DefaultView.ToTable();
                                                txtdireccion.Text = dtClienteDireccion.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClienteDireccion.Rows[0]["direccion"].ToString();

                                                if (dtClienteDireccion.Rows[0]["direccion"].ToString().Equals(""))
                                                {
                                                    modClientes.CrearDireccion mCrearDireccion = new modClientes.CrearDireccion(dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                                                                                                dtClientes.Rows[0]["nombre_razon"].ToString(),
                                                                                                                                dtClientes.Rows[0]["tipo_idcliente"].ToString(),
                                                                                                                                "S", dtClientes.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                                    mCrearDireccion.ShowDialog();
                                                    ObtenerClienteActualizado();
                                                    return;
                                                }
                                            }
                                            btnAceptar.Focus();
                                        }
                                        else
                                        {
                                            txtcedula.Clear();
                                            txtnombres.Clear();
                                            txtdireccion.Clear();
                                            txtcedula.Focus();
                                            // The replacement lookup passes "R" as first argument,
                                            // unlike the 10-digit branch, which passes an empty
                                            // string for the same id.
                                            dtClientes = facturaPV.ObtenerCliente("R", "9999999999999", "");
                                        }
                                    }
                                }

                            }
                        }
                        #endregion
                    }

                    // Runs after either branch whenever dtClientes holds a row, including a row
                    // loaded earlier or the thirteen-nines row just reloaded.
                    if (dtClientes != null && dtClientes.Rows.Count > 0)
                    {

                        // The contact-data check only follows a direct load, and runs only when
                        // dtClientes holds a row. A validation state other
                        // than "2" sends address, phones, e-mail and reference place to
                        // VerificarDatos. On failure the customer form opens with the problem
                        // boxes marked, passing "S" for tipo "C" and "N" otherwise.
                        if (ntransp == "S")
                        {
                            if (!dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999999") && !dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999"))
                            {
                                DataTable dtClienteDireccion = facturaPV.ObtenerCliente("", dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
                                if (dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                                {
                                    dtClienteDireccion.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "' and id_direccion='" + dtClientes.Rows[0]["id_direccion"].ToString() + "'";
                                }
                                else
                                {
                                    dtClienteDireccion.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "'";
                                }
                                dtClienteDireccion = dtClienteDireccion.DefaultView.ToTable();

                                if (dtClienteDireccion.Rows[0]["direccion"].ToString().Equals(""))
                                {
                                    modClientes.CrearDireccion mCrearDireccion = new modClientes.CrearDireccion(dtClienteDireccion.Rows[0]["numero_idcliente"].ToString(),
                                                                                                                                        dtClienteDireccion.Rows[0]["nombre_razon"].ToString(),
                                                                                                                                        dtClienteDireccion.Rows[0]["tipo_idcliente"].ToString(),
                                                                                                                                        "S", dtClienteDireccion.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                    mCrearDireccion.ShowDialog();
                                    ObtenerClienteActualizado();
                                    return;
                                }
                                if (dtClienteDireccion.Rows[0]["cve_id_estado_validacion"].ToString() != "2")
                                {
                                    bool se_correcta_datos = true;
                                    string direccionCli = dtClienteDireccion.Rows[0]["direccion"].ToString();
                                    string fono1Cli = dtClienteDireccion.Rows[0]["num_fono1"].ToString();
                                    string fono2Cli = dtClienteDireccion.Rows[0]["num_fono2"].ToString();
                                    string emailCli = dtClienteDireccion.Rows[0]["email"].ToString();
                                    string idreferenciaCli = dtClienteDireccion.Rows[0]["cli_id_lugar_referencia"].ToString();
                                    modClientes.clsValidarClientes clienteValido = new modClientes.clsValidarClientes();
                                    // The problem flags filled by VerificarDatos are passed to the
                                    // customer form right after, so the boxes to correct come up
                                    // highlighted.
                                    se_correcta_datos = clienteValido.VerificarDatos(direccionCli, fono1Cli, fono2Cli, emailCli, idreferenciaCli, "S", 1);
                                    if (!se_correcta_datos)
                                    {
                                        if (dtClientes.Rows[0]["tipo_idcliente"].ToString() == "C")
                                        {
                                            
                                            modClientes.frm_clientes frm = new modClientes.frm_clientes(dtClientes.Rows[0]["numero_idcliente"].ToString(), "S", "S", dtClienteDireccion.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                            frm.pintarCajasConProblemas(clienteValido.txtdireccion, clienteValido.txttelefono1, clienteValido.txttelefono2, clienteValido.txtprovincia, clienteValido.txtcorreo);
                                            frm.ShowDialog();
                                        }
                                        else
                                        {
                                            modClientes.frm_clientes frm = new modClientes.frm_clientes(dtClientes.Rows[0]["numero_idcliente"].ToString(), "N", "S", dtClienteDireccion.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                            frm.pintarCajasConProblemas(clienteValido.txtdireccion, clienteValido.txttelefono1, clienteValido.txttelefono2, clienteValido.txtprovincia, clienteValido.txtcorreo);
                                            frm.ShowDialog();
                                        }
                                    }
                                }
                            }
                        }
                        // Every path that reaches this point refreshes address, phones, e-mail and
                        // reference place of row 0, so changes made in any dialog opened above
                        // reach the caller through dtClientes.
                        ObtenerClienteActualizado();

                    }
                }
                else
                    btnAceptar.Focus();

                if (e.KeyChar == (char)Keys.Back)
                {
                    if (!EsProforma)
                    {
                        txtnombres.Text = "";
                        txtdireccion.Text = "";
                    }
                }
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Copies the current contact data of the customer in dtClientes row 0 back into that row;
        /// it needs dtClientes to hold a row and the fresh query to return one matching row.
        /// </summary>
        public void ObtenerClienteActualizado()
        {
            DataTable dtclientesAct = facturaPV.ObtenerCliente("", dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
            if (dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
            {
                dtclientesAct.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "' and id_direccion='" + dtClientes.Rows[0]["id_direccion"].ToString() + "'";
            }
            else
            {
                // Without an address id the filter also matches tipo_idcliente, so a customer
                // listed under two document types refreshes from the row of its own type.
                dtclientesAct.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "'and tipo_idcliente='" + dtClientes.Rows[0]["tipo_idcliente"].ToString() + "'";
            }
            dtclientesAct = dtclientesAct.DefaultView.ToTable();
            // Only these six columns are overwritten; name, id and type in row 0 keep the values
            // they had before the refresh.
            dtClientes.Rows[0]["cli_id_lugar_referencia"] = dtclientesAct.Rows[0]["cli_id_lugar_referencia"];
            dtClientes.Rows[0]["id_direccion"] = dtclientesAct.Rows[0]["id_direccion"];
            dtClientes.Rows[0]["direccion"] = dtclientesAct.Rows[0]["direccion"];
            dtClientes.Rows[0]["email"] = dtclientesAct.Rows[0]["email"];
            dtClientes.Rows[0]["num_fono1"] = dtclientesAct.Rows[0]["num_fono1"];
            dtClientes.Rows[0]["num_fono2"] = dtclientesAct.Rows[0]["num_fono2"];
        }
        #endregion

        #region Eventos Botones Aceptar,Salir
        private void btnAceptar_Click(object sender, EventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Escape closes the form here only while ControlBox is true; the KeyDown handler closes it
        /// on Escape with no such check.
        /// </summary>
        private void frmClientesFacturacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((int)e.KeyChar == (int)Keys.Escape && this.ControlBox) //esc
            {
                this.Close();
            }
        }
        /// <summary>
        /// The preset id is replayed before the read-only flags are set, so it is still processed
        /// even in proforma or prescription mode, with the Enter handler applying each mode's own
        /// limits.
        /// </summary>
        private void frmClientesFacturacion_Load(object sender, EventArgs e)
        {
            
            if (!numCedula.Equals(""))
            {
                txtcedula.Text = numCedula;
                txtcedula_KeyPress(sender, new KeyPressEventArgs((char)13));
            }
            if (esProforma)
            {
                txtcedula.ReadOnly = true;
            }
            if (EsRecetaElectronica)
                txtcedula.ReadOnly = true;
            // Both custom titles must be set for either to be used, and they override the text the
            // constructor chose for opcion.
            if (tituloVentana !=String.Empty && titulo != String.Empty)
            {
                this.Text = tituloVentana;
                Ctrmensaje.Text = titulo;
            }
        }
        /// <summary>
        /// KeyPreview is on, so F5, F12 and Escape work whichever control has focus; F5 runs the
        /// same acceptance as ACEPTAR.
        /// </summary>
        private void frmClientesFacturacion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                CargarDatos();
            }
            if (e.KeyCode == Keys.F12 || e.KeyCode == Keys.Escape)
            {
                this.Close();
                ctrLabel1.Focus();
            }
        }
        /// <summary>
        /// CargarDatos already closes the form when it accepts; Aceptar then also disposes it, so
        /// the caller must read its results only from fields that outlive disposal.
        /// </summary>
        private void btnAceptar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CargarDatos();
                if (Aceptar) this.Dispose();
            }
        }
        /// <summary>
        /// Accepts only when the box is not empty and dtClientes has rows, none of whose
        /// numero_idcliente contains eight nines in a row. Example: "0912345678" is accepted;
        /// "9999999999" and "9999999999999" both match '%99999999%' and bring up the message
        /// instead.
        /// </summary>
        private void CargarDatos()
        {
            
            if (txtcedula.Text.Equals(""))
                MessageBox.Show("\nIngrese una Cédula o Ruc del Cliente", "INFORMACIÓN", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            else if (dtClientes != null && dtClientes.Rows.Count != 0 && dtClientes.Select("numero_idcliente like '%99999999%'").Length == 0)
            {                
                Aceptar = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("No se encuentra cargados los datos del cliente.\nIngrese el número de cédula y presione Enter.");
            }
           
        }

        private void btnAceptar_Click_1(object sender, EventArgs e)
        {
            CargarDatos();   
        }

        /// <summary>
        /// Enter on SALIR closes the form without setting Aceptar; a mouse click on it has no
        /// handler.
        /// </summary>
        private void ctrButtonI2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) this.Close();
        }
        /// <summary>
        /// Loads discount-card data for an id and sets dtClientes from it. When no card row is
        /// linked to the customer yet, an unlinked card found under dt_numero_idcliente is linked
        /// to the typed id and saved, and the query runs again. Only the first row, after ordering
        /// by dt_estado, decides whether the card counts as active.
        /// </summary>
        public void llenarTarjeta(string cadena)
        {

            // For a discount card the decoded text is cut at its first "T"; example:
            // "0912345678TDE" gives "0912345678".
            if (esTarjetaDescuento)
            {
                txtcedula.Text = separador(cadena);
            }
            else
                txtcedula.Text = cadena;
            // A left outer join returns a row for a customer with no card too, with empty card
            // columns, so such a customer ends in the inactive branch below.
            string sql = "select c.id_cliente, dt_idcliente,dt_estado from tbl_clientes c (nolock) left outer join dbo.PV_DatosTarjetas t (nolock)";
            sql = sql + "on c.numero_idcliente=t.dt_idcliente";
            sql = sql + " where  c.numero_idcliente='" + txtcedula.Text.Replace("'", "''") + "' order by dt_estado asc";


            DataTable dtTarjeta = facturaPV.EjecutarConsulta(sql);

            if (dtTarjeta.Rows.Count == 0)
            {

                DataTable dtConsulta = facturaPV.EjecutarConsulta("select * from  PV_datosTarjetas where dt_numero_idcliente= '" + txtcedula.Text.Replace("'", "''") + "'");
                // The empty-id check comes after the second query, so that query still runs once
                // with an empty id before the message is shown.
                if (txtcedula.Text == "")
                {
                    MessageBox.Show("Ingrese el número de Cedula del Cliente");
                    return;
                }


                // A card is linked only if a card row exists and its dt_idcliente is still empty;
                // a card already linked to another id is not changed.
                if (dtConsulta.Rows.Count > 0 && dtConsulta.Rows[0]["dt_idcliente"].ToString() == "")
                {

                    dtConsulta.Rows[0]["dt_idcliente"] = txtcedula.Text;
                    // dt_codigo becomes the primary key and the view allows edits only, with no
                    // new or deleted rows, before the table is handed to GrabarBarrasDescuento.
                    dtConsulta.PrimaryKey = new DataColumn[1] { dtConsulta.Columns["dt_codigo"] };

                    dtConsulta.TableName = "PV_DATOSTARJETAS";
                    dtConsulta.DefaultView.AllowEdit = true;
                    dtConsulta.DefaultView.AllowNew = false;
                    dtConsulta.DefaultView.AllowDelete = false;
                    // SetModified is only allowed on an unchanged row, so AcceptChanges must run
                    // first; the row then reports Modified, with the new dt_idcliente as its
                    // value.
                    dtConsulta.Rows[0].AcceptChanges();
                    dtConsulta.Rows[0].SetModified();
                    facturaPV.GrabarBarrasDescuento(dtConsulta);


                }
                // The join is queried again so the card just linked is seen by the state check
                // below.
                dtTarjeta = facturaPV.EjecutarConsulta(sql);

            }

            // Only the exact text "ACTIVA" counts; any other state, an empty state or no row leads
            // to the warning branch, which still loads the customer but clears esTarjeta.
            if (dtTarjeta.Rows.Count > 0 && dtTarjeta.Rows[0]["dt_estado"].Equals("ACTIVA"))
           {
               dtClientes = facturaPV.ObtenerCliente("", txtcedula.Text, "");
               // The exact id filter drops lookup rows whose numero_idcliente only resembles the
               // typed text, so row 0 is this customer.
               dtClientes.DefaultView.RowFilter = "numero_idcliente='" + txtcedula.Text + "'";
               dtClientes = dtClientes.DefaultView.ToTable();
               if (dtClientes.Rows.Count > 0)
               {

                   txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                   txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                   // Unlike the Enter handler, an empty address is copied as is, without the "S/N"
                   // replacement.
                   txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString();
                   Tipo_IdCliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                   btnAceptar.Focus();
               }
               else
               {
                   MessageBox.Show("El cliente no tiene una tarjeta asignada");

                   txtcedula.Focus();
                   esTarjeta = false;
               }
           }
           else
           {
               // After the warning the customer is still loaded by id, so billing goes on without
               // the card.
               MessageBox.Show("La tarjeta se encuentra inactiva, el cliente no accederá a los descuentos", "Advertencia", MessageBoxButtons.OK);              


                dtClientes = facturaPV.ObtenerCliente("", txtcedula.Text, "");
                dtClientes.DefaultView.RowFilter = "numero_idcliente='" + txtcedula.Text + "'";
                dtClientes = dtClientes.DefaultView.ToTable();
                esTarjeta = false;
            }
        }
        
        /// <summary>
        /// Decodes a string of digits. The last two digits form a character code that must be a
        /// digit character, and its value becomes the key; each following pair of digits, minus the
        /// key, becomes one character, and the key digit is appended. Example: "7254" gives key 54,
        /// the character '6', so key 6; the pair 72 minus 6 is 66, 'B'; the result is "B6".
        /// </summary>
        public string setMdHash(string entrada)
        {
            try
            {
                string pos = "", cadena = "", base2 = "";
                
                //Obtener la posición del número de cédula
                for (int i = (entrada.Length - 2); i < entrada.Length; i++)
                {
                    pos = pos + entrada.Substring(i, 1);
                }
                // For the last two digits 48 to 57 the character is '0' to '9', so the key ranges
                // 0 to 9; any other value makes int.Parse below throw and ends in the catch.
                int res1 = int.Parse(pos);
                res1 = int.Parse(Convert.ToChar(res1).ToString());

                // The loop variable rises by two on each pass, once inside the body and once in
                // the header, so pairs never overlap: for length 6 only pairs at 0 and 2 are read.
                for (int i = 0; i < entrada.Length - 2; i++)
                {
                    cadena = "";
                    for (int j = i; j < (i + 2); j++)
                    {
                        cadena = cadena + entrada.Substring(j, 1);
                    }
                    int entradaEntero = int.Parse(cadena);
                    if (i != (entrada.Length - 1)) entradaEntero = entradaEntero - res1;
                    i++;
                    Char conv2 = Convert.ToChar(entradaEntero);
                    base2 = base2 + conv2;
                }
                // The key digit is appended as text, so a decoded result always ends in one digit.
                base2 = base2 + res1.ToString();
                return base2;

            }
            catch
            {
                // Any failure, such as letters, an input shorter than two characters or a code
                // that is not a digit, gives the input back unchanged, which is what lets ordinary
                // typed ids through.
                return entrada;
            }
        }

        /// <summary>
        /// Devuelve la parte de la cadena que precede a la primera letra T.
        /// </summary>
        /// <param name="cadena"></param>
        /// <returns></returns>
        public string separador(string cadena)
        {
            // Example: "ABT12" gives "AB"; a string with no "T" comes back whole, and one starting
            // with "T" gives an empty string.
            string nuevoCadena = "";
            for (int i = 0; i < cadena.Length; i++)
            {
                if (!cadena.Substring(i, 1).Equals("T"))
                {
                    nuevoCadena = nuevoCadena + cadena.Substring(i, 1);
                }
                else
                {
                    break;
                }
            }
            return nuevoCadena;
        }
    }
}

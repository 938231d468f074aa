/*
 * Handles key presses in the customer ID box of the cash-payment form. Letters are swallowed,
 * digits are counted, 'q' empties the box, and Enter runs the whole customer resolution. On Enter
 * the text is first checked for a discount card. It is then classified as consumer final (all
 * nines), a 10-character cédula, or anything else, which is validated as a RUC; each is looked up
 * through facturaPV.ObtenerCliente, with pickers or creation dialogs for several or missing
 * matches. The chosen row in dtClientes fills the name, address and type fields and drives
 * promotions, VAT for public-sector IDs, address and data-completion dialogs, and the final checks
 * that turn consumer final away from frequent medication, proformas, promotions and psychotropics.
 * Many shared form fields (esSecPublico, esconfinal, aplicaPromocion, bandPorcentaje, dtClientes
 * and others) are read and written here, and the handler returns early after an address dialog,
 * skipping the later checks for that key press.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Timers;
using System.Runtime.InteropServices;
using Generales;
using modArticulos;
using Promociones;
using modControles;
using System.ServiceModel;
using System.Net.Mail;
using MedicacionFrecuente;
using System.Globalization;
using CULTURE = System.Globalization.CultureInfo;
using System.Data.Common;
using Microsoft.VisualBasic;
using modClientes;
using LogicaNegociosPV.Proxy;
using System.Runtime.Serialization.Formatters.Binary;

namespace FormasPago
{    
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// KeyPress fires before the character reaches the box, so txtcedula.Text here does not yet
        /// include e.KeyChar. Most of the body runs only for Enter; the two checks at the end run
        /// for every key.
        /// </summary>
        private void txtcedula_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Holds either the stripped ID text or the result of TarjEfect.setMdHash; only its
            // "TDE" content is used, to decide whether the entry is a discount card.
            string ruc_validado = "";
            if (e.KeyChar == 113) //Caracter "q"
            {
                // The box is emptied. 'q' is also a letter, so the IsLetter test below sets
                // Handled and the 'q' itself is never inserted.
                this.txtcedula.Clear();
                this.txtcedula.SelectAll();
            }
            
            //codigo por identificar si son numeros y si son letras
            if (char.IsNumber(e.KeyChar))
            {
                // Digits are let through and counted in identificarTarjeta; that counter is set
                // back to 0 whenever a customer row is loaded further down.
                e.Handled = false;
                identificarTarjeta++;
            }
            
            if (char.IsLetter(e.KeyChar))
            {
                // Letters are swallowed, so only digits, control keys and symbols reach the box;
                // '%' and '_' are stripped again when Enter is processed.
                e.Handled = true;
            } // fin

            // Character 13 is Enter. Everything through the end of the PROFORMAPEDIDOACEPTAR
            // region runs only for it.
            if (e.KeyChar == 13) 
            {
                // is_pub starts as a single space and becomes "S" only when a single row is used
                // exactly as the lookup returned it. "N", set after the picker or the creation
                // form, makes the data verification after the lookup be skipped.
                string is_pub = " ";
                // Each Enter starts with an empty dtFactConsFinal and observacionconsfinal, so
                // consumer-final data from an earlier attempt does not carry over.
                dtFactConsFinal.Rows.Clear();
                observacionconsfinal = "";
                // is_cons_final turns "S" only in the cédula path when the lookup returns compania
                // "-1"; it then lets that path skip its 10-character check on the stored ID.
                string is_cons_final = " ";
                // is_ruc_valido becomes "S" when a cédula or RUC is rejected. That value stops
                // FacturarConsumidorFinal from running near the end of the handler.
                string is_ruc_valido = " ";
                // Discount-card detection is skipped entirely while IniciarProformas is true.
                if (IniciarProformas == false)
                {
                    // '%' and '_' are removed, e.g. "17%123_4" becomes "171234".
                    ruc_validado = this.txtcedula.Text.Replace("%", "").Replace("_", "");

                    if (sd_esPedido)
                    {
                        // Appending "TDE" makes the Contains test below succeed, so in pedido mode
                        // every entry is handed to llenarTarjeta as a discount card.
                        ruc_validado += "TDE";
                        if (ruc_validado.Contains("TDE"))
                        {
                            esTarjetaDescuento = true;
                            llenarTarjeta(ruc_validado);
                            // bandPorcentaje is read after llenarTarjeta. If it is still false the
                            // card flag is dropped and the manual discount barcode field is
                            // enabled instead.
                            if (bandPorcentaje == false)
                            {
                                esTarjetaDescuento = false;
                                txtBarrasDesc.Enabled = true;
                            }
                        }
                        // In pedido mode the ID box is locked after the first Enter.
                        txtcedula.ReadOnly = true;
                    }
                    else
                    {
                        // When estadoTarjeta is true the stripped text from above is kept.
                        // Otherwise the raw, unstripped text goes through TarjEfect.setMdHash and
                        // its result replaces it.
                        if (estadoTarjeta == false) { ruc_validado = TarjEfect.setMdHash(this.txtcedula.Text); }


                        // "TDE" anywhere in ruc_validado marks the entry as a discount card.
                        if (ruc_validado.Contains("TDE"))
                        {
                            esTarjetaDescuento = true;
                        }
                        else
                        {
                            esTarjetaDescuento = false;
                        }

                        if (esTarjetaDescuento)
                        {
                            llenarTarjeta(ruc_validado);
                        }
                        else
                        {                            
                            // Without a card bandPorcentaje is cleared, so the cédula path below
                            // always repeats the customer lookup, and the barcode field is enabled
                            // for a manual code.
                            bandPorcentaje = false;
                            esTarjetaDescuento = false;
                            txtBarrasDesc.Enabled = true;
                        }
                    }
                }

                // esDesdeCedula stays true while Enter is processed and is reset near the end. The
                // early returns after an address dialog leave it true.
                esDesdeCedula = true;
                // esClienteEspecifico is cleared here, so the consumer-final branch further down
                // keeps aplicaPromocion only when preguntaPromociones is set.
                esClienteEspecifico = false;

                // Both discount tables are rebuilt empty on every Enter, dropping rows from
                // earlier attempts. The second one has the same five columns plus Porcentaje.
                dtDescuentosTabla = new DataTable();
                dtDescuentosTabla.Columns.Add("IDPROMOCIONES");
                dtDescuentosTabla.Columns.Add("CODIGOPRODUCTO");
                dtDescuentosTabla.Columns.Add("NOMBREPROMOCION");
                dtDescuentosTabla.Columns.Add("Nombre");
                dtDescuentosTabla.Columns.Add("Cantidad");

                dtDescuentosTabla2 = new DataTable();
                dtDescuentosTabla2.Columns.Add("IDPROMOCIONES");
                dtDescuentosTabla2.Columns.Add("CODIGOPRODUCTO");
                dtDescuentosTabla2.Columns.Add("NOMBREPROMOCION");
                dtDescuentosTabla2.Columns.Add("Nombre");
                dtDescuentosTabla2.Columns.Add("Cantidad");
                dtDescuentosTabla2.Columns.Add("Porcentaje");

                #region "PROFORMAPEDIDOACEPTAR"

                // The customer lookup runs only when no proforma is being loaded; the else branch
                // at the end handles a proforma.
                if (esProforma == false)
                {
                    // v_CF becomes true only when the text is made entirely of nines under the
                    // rules below, and then selects the consumer-final handling.
                    bool v_CF = false;
                    Validaciones clsValidaciones = new Validaciones();
                    #region en casos de cancelar proceso de factura
                    // With neither a promotion nor a discount card, dgDetalle is passed by ref to
                    // clsDistrDesc.regresarTotales with IVA1, followed by
                    // AsignarCamposDistDescuentos(false, true). The same pair follows every VAT
                    // change further down.
                    if (!aplicaPromocion && !esTarjetaDescuento)
                    {
                        this.clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                        AsignarCamposDistDescuentos(false, true, this.clsDistrDesc);
                        
                    }
                    else if(!esTarjetaDescuento)
                    {
                        // With a promotion but no card, the same pair runs first, then each
                        // promoted article's discount is distributed again.
                        this.clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                        AsignarCamposDistDescuentos(false, true, this.clsDistrDesc);
                        for (int i = 0; i < this.dtArtPromoDscto.Rows.Count; i++)
                        {
                            // Each row re-filters the view by its own codigo and uses the first
                            // match. A codigo listed in n rows therefore leads to n distDescuentos
                            // calls, each with the first row's id_promocion and valorDescuento.
                            this.dtArtPromoDscto.DefaultView.RowFilter = "codigo=" + this.dtArtPromoDscto.Rows[i]["codigo"].ToString();
                            System.Data.DataTable tmpTabla = this.dtArtPromoDscto.DefaultView.ToTable();

                            string idpromocion = "";
                            // An empty filter result leaves that article without a discount.
                            if (tmpTabla.Rows.Count != 0)
                            {
                                idpromocion = tmpTabla.Rows[0]["id_promocion"].ToString();
                                this.clsDistrDesc.distDescuentos(ref dgDetalle, tmpTabla, 
                                    Convert.ToDecimal(tmpTabla.Rows[0]["valorDescuento"]), true, dtArticulosDesc, 
                                    IVA1, idpromocion);
                                AsignarCamposDistDescuentos(true, false, this.clsDistrDesc);
                            }
                        }
                    }
                    #endregion

                    #region FacturacionPV
                    //Solo los casos en los que el usuario le de aceptar
                    descAplicado = false;
                    // Consumer-final candidates are a one-character entry, the thirteen nines, or
                    // any text containing four nines in a row. Thirteen nines are first shortened
                    // to "9" so the loop below checks a single character.
                    if (this.txtcedula.Text.Trim().Length == 1 || this.txtcedula.Text.Trim().Equals("9999999999999") || 
                        this.txtcedula.Text.Trim().Contains("9999"))// numeros consumidor final validar que todos sean 9
                    {
                        if(this.txtcedula.Text.Trim().Equals("9999999999999"))
                            this.txtcedula.Text ="9";
                        
                        // The loop compares each character with '9', and the first other character
                        // stops it with false. E.g. "9" and "9999999999" give true, while "99990"
                        // and "5" give false.
                        for (int i = 0; i < this.txtcedula.Text.Trim().Length; i++)
                        {
                            if (this.txtcedula.Text[i].ToString().Equals("9"))
                                v_CF = true;
                            else
                            {
                                v_CF = false;
                                break;
                            }
                        }
                        // A consumer-final entry is normalized to thirteen nines, VAT is added
                        // back and the barcode field is cleared and hidden. With 13 characters the
                        // text then skips the cédula test and reaches the consumer-final part of
                        // the RUC branch.
                        if (v_CF == true)
                        {
                            this.txtcedula.Text = "9999999999999";
                            agregarIva();
                            this.clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                            AsignarCamposDistDescuentos(false, true, this.clsDistrDesc);
                            descAplicado = false;
                            txtBarrasDesc.Clear();
                            txtBarrasDesc.Visible = false;
                            lblCodigo.Visible = false;
                        }
                    }

                    // Only a 10-character text that is not consumer final is treated as a cédula.
                    // The length is taken from the untrimmed text. Every other length, including a
                    // valid 13-digit RUC, goes to the else branch.
                    if (this.txtcedula.Text.Length == 10 && v_CF == false) // cedula
                    {
                        // A cédula that fails validarCI empties the three fields, shows a message
                        // and sets is_ruc_valido; no lookup follows.
                        if (!clsValidaciones.validarCI(this.txtcedula.Text.Trim()))
                        {
                            this.txtcedula.Clear();
                            this.txtdireccion.Clear();
                            this.txtnombres.Clear();
                            MessageBox.Show("\n El # de Cédula de Identidad es incorrecto...!!",
                                                       "INFORMACIÓN!!!",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Information);
                            this.txtcedula.Focus();
                            is_ruc_valido = "S";
                            this.txtcedula.Focus();
                        }
                        else
                        {
                            // Entering a cédula after a public-sector RUC clears esSecPublico and
                            // adds back the VAT that was removed, but only when tieneIvaInsPublica
                            // is "N".
                            if (esSecPublico && tieneIvaInsPublica.Equals("N"))
                            {
                                esSecPublico = false;
                                agregarIva();
                                this.clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                AsignarCamposDistDescuentos(false, true, this.clsDistrDesc);
                            }
                            // When bandPorcentaje is true the lookup is skipped and whatever
                            // dtClientes already holds is used.
                            if(!bandPorcentaje)
                                this.dtClientes = this.facturaPV.ObtenerCliente("", this.txtcedula.Text.Trim(), "");
                                                        
                            // With several matches, pedido mode keeps only rows whose
                            // numero_idcliente equals the typed text. Otherwise the user picks one
                            // in frm_buscarcliente, its dtResultado replaces dtClientes and is_pub
                            // becomes "N".
                            if(this.dtClientes.Rows.Count > 1)
                            {
                                if (sd_esPedido)
                                {
                                    this.dtClientes.DefaultView.RowFilter = "numero_idcliente='" + this.txtcedula.Text + "'";
                                    System.Data.DataTable dtTemp = this.dtClientes.DefaultView.ToTable();

                                    this.dtClientes = dtTemp;
                                }
                                else
                                {
                                    frm_buscarcliente mostrarClientes = new frm_buscarcliente("CLIENTES", this.txtcedula.Text, this.dtClientes, UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                    mostrarClientes.ShowDialog();
                                    this.dtClientes = mostrarClientes.dtResultado;
                                    is_pub = "N";
                                }
                            }
                            if (this.dtClientes != null && this.dtClientes.Rows.Count != 0) // encontrado no esta vacio
                            {
                                // A row with compania "-1" carries the text shown to the user in
                                // tipo_idcliente. frm_clientes is then opened for the typed ID,
                                // and dtClientes ends up as that form's dtResultado, even when it
                                // is null or empty.
                                if (this.dtClientes.Rows[0]["compania"].Equals("-1"))
                                {
                                    is_pub = "N";
                                    is_cons_final = "S";
                                    MessageBox.Show(this.dtClientes.Rows[0]["tipo_idcliente"].ToString(),
                                                        "INFORMACIÓN!!!",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Information);
                                    this.txtnombres.Clear();
                                    this.txtdireccion.Clear();

                                    frm_clientes crear_cliente = new frm_clientes(this.txtcedula.Text, "S", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                    // muestra_formulario decides whether the creation dialog is
                                    // shown; dtResultado is read either way.
                                    if (crear_cliente.muestra_formulario)
                                    {
                                        crear_cliente.ShowDialog(this);
                                    }
                                    if (crear_cliente.dtResultado != null && crear_cliente.dtResultado.Rows.Count != 0)
                                    {
                                        this.dtClientes = crear_cliente.dtResultado;
                                    }

                                    this.dtClientes = crear_cliente.dtResultado;
                                }
                                if (this.dtClientes != null && this.dtClientes.Rows.Count != 0)
                                {
                                    // is_pub becomes "S" only when neither the picker nor the
                                    // creation form was used.
                                    if (is_pub == " ")
                                        is_pub = "S";
                                    // A found row whose numero_idcliente is not 10 characters long
                                    // is reported as missing, outside the compania "-1" case, and
                                    // the creation form is opened for the typed ID.
                                    if (this.dtClientes.Rows[0]["numero_idcliente"].ToString().Length != 10 && !is_cons_final.Equals("S"))
                                    {
                                        MessageBox.Show("No existen datos a mostrar.",
                                                            "INFORMACIÓN!!!",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Information);
                                        this.txtnombres.Clear();
                                        this.txtdireccion.Clear();

                                        frm_clientes crear_cliente = new frm_clientes(this.txtcedula.Text, "S", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                        if (crear_cliente.muestra_formulario)
                                        {
                                            crear_cliente.ShowDialog(this);
                                        }
                                        this.dtClientes = crear_cliente.dtResultado;
                                    }
                                    
                                    if (this.dtClientes != null && this.dtClientes.Rows.Count != 0)
                                    {                                        
                                        // The fields take the stored values, so the ID box may
                                        // change to the stored number. An empty address shows as
                                        // "S/N".
                                        this.txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                                        this.txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                                        this.txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("")?"S/N":dtClientes.Rows[0]["direccion"].ToString();
                                        this.Tipo_IdCliente = this.dtClientes.Rows[0]["tipo_idcliente"].ToString();

                                        this.ConsentimientoNovartis(this.txtcedula.Text);                                        

                                        //verificamos los identificadores de tarjeta
                                        identificarTarjeta = 0;
                                        
                                        // Promotions are loaded only when AplicaPromocion is set
                                        // and the stored ID does not begin with "999".
                                        if (AplicaPromocion && !this.dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
                                            Promociones();

                                        // The customer is fetched again so that a specific address
                                        // can be used. Rows are filtered by number, and also by
                                        // id_direccion when the chosen row has one; the first
                                        // remaining row supplies the address.
                                        System.Data.DataTable dtDireccionCliente = this.facturaPV.ObtenerCliente("", this.dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
                                        if (this.dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                                        {
                                            dtDireccionCliente.DefaultView.RowFilter = "numero_idcliente='" + this.dtClientes.Rows[0]["numero_idcliente"].ToString() +
                                                "' and id_direccion='" + this.dtClientes.Rows[0]["id_direccion"].ToString() + "'";
                                        }
                                        else
                                        {
                                            dtDireccionCliente.DefaultView.RowFilter = "numero_idcliente='" + this.dtClientes.Rows[0]["numero_idcliente"].ToString() + "'";
                                        }
                                        dtDireccionCliente = dtDireccionCliente.DefaultView.ToTable();
                                        this.txtdireccion.Text = dtDireccionCliente.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtDireccionCliente.Rows[0]["direccion"].ToString();
                                        // With no stored address, CrearDireccion opens with
                                        // facturaPV's SD_esPedido and sd_ipServidorF. The customer
                                        // is then reloaded through ObtenerClienteActualizado and
                                        // the handler returns, so focus, retention and all later
                                        // checks are skipped for this key press.
                                        if (dtDireccionCliente.Rows[0]["direccion"].ToString().Equals(""))
                                        {
                                            CrearDireccion frm_ventas = new modClientes.CrearDireccion(this.dtClientes.Rows[0]["numero_idcliente"].ToString(), this.dtClientes.Rows[0]["nombre_razon"].ToString(), this.dtClientes.Rows[0]["tipo_idcliente"].ToString(), "S", this.dtClientes.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                            frm_ventas.sd_es_pedido = facturaPV.SD_esPedido;
                                            frm_ventas.sd_ip_farmacia = facturaPV.sd_ipServidorF;
                                            frm_ventas.ShowDialog();
                                            ObtenerClienteActualizado();
                                            return;
                                        }
                                        // v_CF is false throughout the cédula branch, so these
                                        // lines show the barcode field and its label.
                                        this.txtBarrasDesc.Visible = !v_CF;
                                        this.lblCodigo.Visible = !v_CF;

                                        // Retention can be ticked only for customers whose
                                        // tipo_idcliente is "R".
                                        chbRetencion.Enabled = this.dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R") && !v_CF;

                                        if (v_CF)
                                        {
                                            descuento = 0;
                                            txtBarrasDesc.Clear();
                                            txtPago.Focus();
                                        }
                                        else
                                        {
                                            // When both payment panels are disabled, focus goes to
                                            // the accept button. Otherwise the barcode field is
                                            // cleared and focused for a new discount code.
                                            if (panel1.Enabled == false && panel2.Enabled == false)
                                                btnAceptar.Focus();
                                            else
                                            {
                                                this.txtBarrasDesc.Clear();
                                                this.txtBarrasDesc.Focus();
                                            }
                                        }

                                        // In this branch validarNotaVenta runs only when the
                                        // stored ID is one of the two consumer-final numbers.
                                        if (this.txtcedula.Text.Trim().Equals("9999999999999") || this.txtcedula.Text.Trim().Equals("9999999999"))
                                        {
                                            validarNotaVenta();                                            
                                        }
                                    }

                                    
                                }
                                else
                                {
                                    // A lookup that leaves no usable row empties the three fields
                                    // and returns focus to the ID box. This covers a cancelled
                                    // picker or creation form.
                                    this.txtcedula.Text = "";
                                    this.txtdireccion.Text = "";
                                    this.txtnombres.Text = "";
                                    this.txtcedula.Focus();
                                }                            
                            }
                            // esconfinal follows v_CF, which is false in this branch.
                            this.esconfinal = v_CF;
                        }
                    }
                    else
                    {
                        //valida ruc
                        string estado_ruc = clsValidaciones.validarDocumento(this.txtcedula.Text.Trim());
                        // A public body's RUC entered before removed the VAT; any other RUC adds it
                        // back, as a cédula does.
                        if (esSecPublico && !clsValidaciones.publica && tieneIvaInsPublica.Equals("N"))
                        {
                            agregarIva();
                            this.clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                            AsignarCamposDistDescuentos(false, true, this.clsDistrDesc);
                        }
                        // esSecPublico takes the publica flag that validarDocumento leaves on
                        // clsValidaciones. The VAT test just above therefore compares the previous
                        // entry's status with the current one.
                        esSecPublico = clsValidaciones.publica;
                        // Only 13-character text can be rejected here, and the consumer-final
                        // number is exempt. The message is the status string returned by
                        // validarDocumento; entries of other lengths go on to the lookup whatever
                        // that status is.
                        if (this.txtcedula.Text.Length == 13 && !estado_ruc.Equals("OK") && 
                            !this.txtcedula.Text.Equals("9999999999999"))
                        {
                            this.txtcedula.Clear();
                            this.txtdireccion.Clear();
                            this.txtnombres.Clear();
                            MessageBox.Show("\n" + estado_ruc + "...!!!!",
                                                       "INFORMACIÓN!!!",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Information);
                            is_ruc_valido = "S";
                            this.txtcedula.Focus();
                        }
                        else
                        {
                            // Non-empty entries that are not consumer final are looked up
                            // directly. The consumer-final entry, normalized above to thirteen
                            // nines, goes to the else branch.
                            if (!this.txtcedula.Text.Trim().Equals("") && v_CF == false)
                            {
                                // For a public-sector ID, VAT is removed before the lookup when
                                // tieneIvaInsPublica is "N", and the totals pair runs again.
                                if (esSecPublico && tieneIvaInsPublica.Equals("N"))
                                {
                                    quitarIva();
                                    this.clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                    AsignarCamposDistDescuentos(false, true, this.clsDistrDesc);
                                }
                                this.dtClientes = this.facturaPV.ObtenerCliente("", this.txtcedula.Text.Trim(), "");
                                // Several matches always go to the picker here, in pedido mode
                                // too, and is_pub becomes "N".
                                if (this.dtClientes.Rows.Count > 1)
                                {
                                    frm_buscarcliente mostrarClientes = new frm_buscarcliente("CLIENTES", this.txtcedula.Text, this.dtClientes, UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                    mostrarClientes.ShowDialog();
                                    this.dtClientes = mostrarClientes.dtResultado;
                                    is_pub = "N";

                                }
                                if (this.dtClientes != null && this.dtClientes.Rows.Count != 0) // encontrado no esta vacio
                                {
                                    // Same compania "-1" handling as the cédula path, except
                                    // frm_clientes receives "N" where that path passes "S". No
                                    // length check on the stored ID follows here.
                                    if (this.dtClientes.Rows[0]["compania"].Equals("-1"))
                                    {
                                        is_pub = "N";
                                        MessageBox.Show(this.dtClientes.Rows[0]["tipo_idcliente"].ToString(),
                                                            "INFORMACIÓN!!!",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Information);
                                        this.txtnombres.Clear();
                                        this.txtdireccion.Clear();
                                        frm_clientes crear_cliente = new frm_clientes(this.txtcedula.Text, "N", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                        if (crear_cliente.muestra_formulario)
                                        {
                                            crear_cliente.ShowDialog(this);
                                        }
                                        this.dtClientes = crear_cliente.dtResultado;

                                    }
                                    if (this.dtClientes != null && this.dtClientes.Rows.Count != 0)
                                    {
                                        if (is_pub == " ")
                                            is_pub = "S";
                                        
                                        this.txtcedula.Text = this.dtClientes.Rows[0]["numero_idcliente"].ToString();
                                        this.txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                                        this.txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClientes.Rows[0]["direccion"].ToString();
                                        this.Tipo_IdCliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();

                                        this.ConsentimientoNovartis(this.txtcedula.Text);

                                        //verificamos los identificadores de tarjeta
                                        identificarTarjeta = 0;
                                        // Same promotion rule as in the cédula path: no promotions
                                        // for stored IDs starting with "999".
                                        if (AplicaPromocion && !this.dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
                                            Promociones();

                                        // Same address selection and early return as the cédula
                                        // path, but the pedido settings from facturaPV are not
                                        // passed to CrearDireccion here.
                                        System.Data.DataTable dtDireccionCliente = this.facturaPV.ObtenerCliente("", this.dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
                                        if (this.dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                                        {
                                            dtDireccionCliente.DefaultView.RowFilter = "numero_idcliente='" + this.dtClientes.Rows[0]["numero_idcliente"].ToString() +
                                                "' and id_direccion='" + this.dtClientes.Rows[0]["id_direccion"].ToString() + "'";
                                        }
                                        else
                                        {
                                            dtDireccionCliente.DefaultView.RowFilter = "numero_idcliente='" + this.dtClientes.Rows[0]["numero_idcliente"].ToString() + "'";
                                        }
                                        dtDireccionCliente = dtDireccionCliente.DefaultView.ToTable();
                                        this.txtdireccion.Text = dtDireccionCliente.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtDireccionCliente.Rows[0]["direccion"].ToString();
                                        if (dtDireccionCliente.Rows[0]["direccion"].ToString().Equals(""))
                                        {
                                            CrearDireccion frm_ventas = new modClientes.CrearDireccion(this.dtClientes.Rows[0]["numero_idcliente"].ToString(), this.dtClientes.Rows[0]["nombre_razon"].ToString(), this.dtClientes.Rows[0]["tipo_idcliente"].ToString(), "S", this.dtClientes.Rows[0]["id_direccion"].ToString(), UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                            frm_ventas.ShowDialog();
                                            ObtenerClienteActualizado();
                                            return;
                                        }

                                        this.txtBarrasDesc.Visible = !v_CF;
                                        this.lblCodigo.Visible = !v_CF;

                                        chbRetencion.Enabled = this.dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R") && !v_CF;

                                        // esconfinal is set from v_CF, which is false here.
                                        this.esconfinal = v_CF;

                                        
                                        // Focus goes to the barcode field when it is enabled,
                                        // otherwise to the accept button.
                                        if (v_CF)
                                        {
                                            descuento = 0;
                                            txtBarrasDesc.Clear();
                                            txtPago.Focus();
                                        }
                                        else if (this.txtBarrasDesc.Enabled.Equals(true))
                                            this.txtBarrasDesc.Focus();
                                        else
                                            this.btnAceptar.Focus();
                                        // ponerdescuen and validarNotaVenta run for every customer
                                        // resolved in this branch.
                                        ponerdescuen();
                                        validarNotaVenta();                                        
                                    }                                    
                                }
                                else
                                {
                                    this.txtcedula.Clear();
                                    this.txtdireccion.Clear();
                                    this.txtnombres.Clear();
                                    this.txtcedula.Focus();
                                }
                            }
                            else
                            {
                                if (v_CF)
                                {
                                    // esClienteEspecifico was cleared at the start of Enter, so
                                    // promotions are kept here only when preguntaPromociones is
                                    // set.
                                    if (!esClienteEspecifico && !preguntaPromociones)
                                        aplicaPromocion = false;

                                    this.dtClientes = this.facturaPV.ObtenerCliente("", this.txtcedula.Text.Trim(), "");
                                    // When the lookup by nines returns several customers, every
                                    // row whose number is not exactly thirteen nines is marked
                                    // deleted.
                                    if (this.dtClientes.Rows.Count > 1 && this.txtcedula.Text.Trim().Contains("9999"))
                                    {
                                        foreach (DataRow dr in this.dtClientes.Rows)
                                        {
                                            if (dr["numero_idcliente"].ToString() != "9999999999999")
                                            {
                                                dr.Delete();
                                            }
                                        }
                                        // AcceptChanges removes the deleted rows from the table,
                                        // so the next Rows.Count test sees only what remains.
                                        this.dtClientes.AcceptChanges();
                                    }
                                    // If several rows still remain, the user picks one in
                                    // frm_buscarcliente.
                                    if (this.dtClientes.Rows.Count > 1)
                                    {
                                        frm_buscarcliente mostrarClientes = new frm_buscarcliente("CLIENTES", this.txtcedula.Text, this.dtClientes, UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                        mostrarClientes.ShowDialog();
                                        this.dtClientes = mostrarClientes.dtResultado;

                                    }
                                    if (this.dtClientes != null && this.dtClientes.Rows.Count != 0) // encontrado no esta vacio
                                    {
                                        // Same compania "-1" handling, with "N" passed to
                                        // frm_clientes.
                                        if (this.dtClientes.Rows[0]["compania"].Equals("-1"))
                                        {
                                            MessageBox.Show(this.dtClientes.Rows[0]["tipo_idcliente"].ToString(),
                                                                "INFORMACIÓN!!!",
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Information);
                                            this.txtnombres.Clear();
                                            this.txtdireccion.Clear();
                                            frm_clientes crear_cliente = new frm_clientes(this.txtcedula.Text, "N", UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                            if (crear_cliente.muestra_formulario)
                                            {
                                                crear_cliente.ShowDialog(this);
                                            }
                                            this.dtClientes = crear_cliente.dtResultado;

                                        }
                                        if (this.dtClientes != null && this.dtClientes.Rows.Count != 0)
                                        {
                                            this.txtcedula.Text = this.dtClientes.Rows[0]["numero_idcliente"].ToString();
                                            this.txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                                            this.txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("") ? "S/N" : dtClientes.Rows[0]["direccion"].ToString();
                                            this.Tipo_IdCliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                                            // v_CF is true here, so the barcode field and its
                                            // label are hidden, descuento is set to 0 and focus
                                            // moves to txtPago. is_pub keeps its initial space in
                                            // this branch, so the verification block below does
                                            // not run for consumer final.
                                            identificarTarjeta = 0;

                                            this.txtBarrasDesc.Visible = !v_CF;
                                            this.lblCodigo.Visible = !v_CF;

                                            if (v_CF)
                                            {
                                                descuento = 0;
                                                txtBarrasDesc.Clear();
                                                txtPago.Focus();
                                            }
                                            else
                                                this.txtBarrasDesc.Focus();
                                            validarNotaVenta();
                                            ponerdescuen();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The checks from here on read the first row of dtClientes.
                    if (this.dtClientes != null)
                    {
                        // Data verification runs only when a single row was used exactly as found
                        // (is_pub "S") and its number is neither consumer-final value.
                        if (is_pub == "S")
                        {
                            if (!this.dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999999") && !this.dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999"))
                            {
                                System.Data.DataTable dtDireccionCliente = this.facturaPV.ObtenerCliente("", this.dtClientes.Rows[0]["numero_idcliente"].ToString(), "");
                                if (this.dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                                {
                                    dtDireccionCliente.DefaultView.RowFilter = "numero_idcliente='" + this.dtClientes.Rows[0]["numero_idcliente"].ToString() +
                                        "' and id_direccion='" + this.dtClientes.Rows[0]["id_direccion"].ToString() + "'";
                                }
                                else
                                {
                                    dtDireccionCliente.DefaultView.RowFilter = "numero_idcliente='" + this.dtClientes.Rows[0]["numero_idcliente"].ToString() + "'";
                                }
                                dtDireccionCliente = dtDireccionCliente.DefaultView.ToTable();
                                // A missing address triggers the same CrearDireccion dialog,
                                // reload and early return as above.
                                if (dtDireccionCliente.Rows[0]["direccion"].ToString().Equals(""))
                                {
                                    CrearDireccion frm_ventas = new modClientes.CrearDireccion(dtDireccionCliente.Rows[0]["numero_idcliente"].ToString(), 
                                    dtDireccionCliente.Rows[0]["nombre_razon"].ToString(), dtDireccionCliente.Rows[0]["tipo_idcliente"].ToString(), "S", dtDireccionCliente.Rows[0]["id_direccion"].ToString(), 
                                        UbicacionLogicaNegocios, Conexion, strUbicacionSistema, strUsuario, strOficina);
                                    frm_ventas.ShowDialog();
                                    ObtenerClienteActualizado();
                                    return;

                                }

                                // A cve_id_estado_validacion of "2" skips verification. Any other
                                // value has the address, phones, email and reference checked by
                                // clsValidarClientes.VerificarDatos.
                                if (dtDireccionCliente.Rows[0]["cve_id_estado_validacion"].ToString() != "2")
                                {
                                    Boolean mostrarCliente = true;
                                    string direccion = dtDireccionCliente.Rows[0]["direccion"].ToString();
                                    string telefono1 = dtDireccionCliente.Rows[0]["num_fono1"].ToString();
                                    string telefono2 = dtDireccionCliente.Rows[0]["num_fono2"].ToString();
                                    string email = dtDireccionCliente.Rows[0]["email"].ToString();
                                    string referencia = dtDireccionCliente.Rows[0]["cli_id_lugar_referencia"].ToString();
                                    clsValidarClientes validarDatosCliente = new clsValidarClientes();
                                    if (sd_esPedido)
                                    {
                                        // In pedido mode the check is skipped when
                                        // sd_nuevo_cliente is set; otherwise pedido and normal
                                        // mode behave the same.
                                        if (!sd_nuevo_cliente)
                                        {
                                            mostrarCliente = validarDatosCliente.VerificarDatos(direccion, telefono1, telefono2, email, referencia, "S", 1);
                                            if (!mostrarCliente)
                                            {
                                                // When VerificarDatos returns false, frm_clientes
                                                // opens for that customer and address with the
                                                // failing boxes marked through
                                                // pintarCajasConProblemas. tipo_idcliente "C" passes
                                                // "S" as the second argument, any other type "N".
                                                if (this.dtClientes.Rows[0]["tipo_idcliente"].ToString() == "C")
                                                {
                                                    frm_clientes cliente =
                                                        new frm_clientes(this.dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                            "S", "S", dtDireccionCliente.Rows[0]["id_direccion"].ToString(),
                                                            UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                                    cliente.sd_esPedido = facturaPV.SD_esPedido;
                                                    cliente.sd_ipServidorFarma = facturaPV.sd_ipServidorF;
                                                    cliente.pintarCajasConProblemas(validarDatosCliente.txtdireccion, validarDatosCliente.txttelefono1,
                                                        validarDatosCliente.txttelefono2, validarDatosCliente.txtprovincia,
                                                        validarDatosCliente.txtcorreo);
                                                    cliente.ShowDialog();

                                                }
                                                else
                                                {
                                                    frm_clientes cliente =
                                                        new frm_clientes(this.dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                            "N", "S", dtDireccionCliente.Rows[0]["id_direccion"].ToString(),
                                                            UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                                    cliente.sd_esPedido = facturaPV.SD_esPedido;
                                                    cliente.sd_ipServidorFarma = facturaPV.sd_ipServidorF;
                                                    cliente.pintarCajasConProblemas(validarDatosCliente.txtdireccion, validarDatosCliente.txttelefono1,
                                                        validarDatosCliente.txttelefono2, validarDatosCliente.txtprovincia,
                                                        validarDatosCliente.txtcorreo);
                                                    cliente.ShowDialog();
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Outside pedido mode, every customer reaching this point
                                        // is verified and edited the same way.
                                        mostrarCliente = validarDatosCliente.VerificarDatos(direccion, telefono1, telefono2, email, referencia, "S", 1);
                                        if (!mostrarCliente)
                                        {
                                            if (this.dtClientes.Rows[0]["tipo_idcliente"].ToString() == "C")
                                            {
                                                frm_clientes cliente =
                                                    new frm_clientes(this.dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                        "S", "S", dtDireccionCliente.Rows[0]["id_direccion"].ToString(),
                                                        UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                                cliente.sd_esPedido = facturaPV.SD_esPedido;
                                                cliente.sd_ipServidorFarma = facturaPV.sd_ipServidorF;
                                                cliente.pintarCajasConProblemas(validarDatosCliente.txtdireccion, validarDatosCliente.txttelefono1,
                                                    validarDatosCliente.txttelefono2, validarDatosCliente.txtprovincia,
                                                    validarDatosCliente.txtcorreo);
                                                cliente.ShowDialog();

                                            }
                                            else
                                            {
                                                frm_clientes cliente =
                                                    new frm_clientes(this.dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                        "N", "S", dtDireccionCliente.Rows[0]["id_direccion"].ToString(),
                                                        UbicacionLogicaNegocios, Conexion, strUsuario, strOficina);
                                                cliente.sd_esPedido = facturaPV.SD_esPedido;
                                                cliente.sd_ipServidorFarma = facturaPV.sd_ipServidorF;
                                                cliente.pintarCajasConProblemas(validarDatosCliente.txtdireccion, validarDatosCliente.txttelefono1,
                                                    validarDatosCliente.txttelefono2, validarDatosCliente.txtprovincia,
                                                    validarDatosCliente.txtcorreo);
                                                cliente.ShowDialog();
                                            }
                                            
                                        }
                                    }
                                }

                            }
                        }
                        // A customer with tipo_cliente "0" is billed as consumer final, which also
                        // clears aplicaPromocion. This needs is_ruc_valido not set and either no
                        // promotion or no met promotion.
                        if (this.dtClientes.Rows[0]["tipo_cliente"].ToString().Equals("0") && !is_ruc_valido.Equals("S")
                            && (!aplicaPromocion || dtPromocionesCumplidas.Rows.Count == 0 || dtPromocionesCumplidas == null))
                        {
                            aplicaPromocion = false;
                            FacturarConsumidorFinal();                            
                        }
                        // ObtenerClienteActualizado runs after every lookup that gets this far.
                        ObtenerClienteActualizado();

                        // For a public-sector customer with a non-empty ID, the environment flag
                        // tiene_mf_institucion_publica set to "N" turns off both
                        // frequent-medication flags and shows a message.
                        if (aceptaMFCopia && esSecPublico && this.txtcedula.Text != "")
                        {
                            DataTable dt = consultasGenerales.ObtenerTablaAmbiente();
                            if (dt.Rows[0]["tiene_mf_institucion_publica"].ToString().Trim() == "N")
                            {
                                this.medicacionF = false;
                                this.aceptaMF = false;
                                MessageBox.Show(this, "Ruc Sector Publico No se Carga Medicación Frecuente...!!!!", "INFORMACIÓN",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // For any other customer both flags are restored from aceptaMFCopia,
                            // which undoes a refusal made for an earlier public-sector entry.
                            if (aceptaMFCopia)
                            {
                                medicacionF = aceptaMFCopia;
                                aceptaMF = aceptaMFCopia;
                            }

                        }
                        // This and the next three checks run independently on the same first row,
                        // so several messages can appear one after another. Each one clears the
                        // fields when the stored ID begins with "999".
                        if (AceptaMF)
                        {
                            if (this.dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
                            {
                                MessageBox.Show(this, "No se puede Facturar Medicación Frecuente a Consumidor Final...!!!!", "INFORMACIÓN",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.txtcedula.Clear();
                                this.txtnombres.Clear();
                                this.txtdireccion.Clear();
                                this.txtcedula.Focus();
                            }
                        }
                        if (iniciarProforma)
                        {
                            if (this.dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
                            {
                                MessageBox.Show(this, "No se puede realizar la Proforma a Consumidor Final...!!!!", "INFORMACIÓN",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.txtcedula.Clear();
                                this.txtnombres.Clear();
                                this.txtdireccion.Clear();
                                this.txtcedula.Focus();
                            }
                        }

                        if (AplicaPromocion)
                        {
                            // Promotions are refused to consumer final only when at least one
                            // promotion was met and no discount card is in use.
                            if (this.dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999")
                                    && dtPromocionesCumplidas.Rows.Count > 0)
                            {
                                if (!esTarjetaDescuento)
                                {
                                    MessageBox.Show(this, "No se puede Facturar Promociones a Consumidor Final...!!!!", "INFORMACIÓN",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.txtcedula.Clear();
                                    this.txtnombres.Clear();
                                    this.txtdireccion.Clear();
                                    this.txtcedula.Focus();
                                }                                
                            }
                        }

                        if (this.EsPsicotropico)
                        {
                            if (this.dtClientes.Rows[0]["numero_idcliente"].ToString().Substring(0, 3).Equals("999"))
                            {
                                MessageBox.Show(this, "No se puede Facturar Psicotrópicos a Consumidor Final...!!!!", "INFORMACIÓN",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.txtcedula.Clear();
                                this.txtnombres.Clear();
                                this.txtdireccion.Clear();
                                this.txtcedula.Focus();
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // When a proforma is loaded the lookup is skipped: the barcode field is shown,
                    // esLoadProforma is set and promotions are loaded.
                    txtBarrasDesc.Visible = true;
                    lblCodigo.Visible = true;
                    this.esLoadProforma = true;
                    Promociones();
                    
                    // Retention is ticked when the proforma carried it, which also clears
                    // esconfinal. In both other cases the checkbox is disabled.
                    if (aplicaretencionProforma)
                    {
                        esconfinal = false;
                        chbRetencion.Checked = aplicaretencionProforma;
                    }
                    else if (this.EsCalravex)
                    {
                        chbRetencion.Enabled = false;
                    }
                    else
                        chbRetencion.Enabled = false;

                    txtPago.Focus();
                }
                if (e.KeyChar == 8) //(BackSpase)
                {
                    if (this.EsProforma == false)
                    {
                        this.txtnombres.Text = "";
                        this.txtdireccion.Text = "";
                    }
                }
                // esDesdeCedula is back to false once Enter processing completes without an early
                // return.
                esDesdeCedula = false;
                // The balance-query button is shown after any Enter that reaches this point.
                btnConsultaSaldo.Visible = true;
                
                #endregion
            }
            // Runs for every key, using the text as it stood before this key. Either
            // consumer-final number disables retention.
            if (txtcedula.Text == "9999999999" || txtcedula.Text == "9999999999999")
                this.chbRetencion.Enabled = false;
            #region "BARRA DESC"
            // On every key, when the barcode field is disabled and esCanje is "SI", focus jumps to
            // the accept button and retention is disabled.
            if (this.txtBarrasDesc.Enabled.Equals(false) && this.esCanje == "SI")
            {
                this.btnAceptar.Focus();
                this.chbRetencion.Enabled = false;
            }
            #endregion
        }
    }
}

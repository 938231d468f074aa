/*
 * Finishes a payment form: it settles the payment rows, closes the form and then runs the
 * redemption steps, and it reprices and re-totals the invoice grid. FunGrabar first narrows the
 * promotion value table to the promotions the sale met and builds one summary row per promotion.
 * It then either closes a proforma or checks the entered payments and adds a cash row for the
 * amount still owed. After that it offers frequent-medication redemption and accumulated-promotion
 * redemption. ColocarNewPrecios and ColocarNewPreciosProformas write new unit prices into
 * dgDetalle and then call the recalculation methods in a fixed order; calcularTotales fills the
 * form's total fields from the grid. All of these work through shared form fields rather than
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace FormasPago
{
    public partial class frmFormasPago : System.Windows.Forms.Form
    {
        #region 'Permitir grabar solamente en caso de que el monto total sea igual al monto total de formas de pago
        /// <summary>
        /// Runs in four stages that share form state: it summarises the promotions met, then takes
        /// the proforma path or the payment path, then does frequent-medication redemption, then
        /// accumulated-promotion redemption. On the payment path, calling this.Close() does not
        /// leave the method, so execution goes on to the redemption stages after the form is asked
        /// to close. Each early return keeps the form open so the user can correct the input.
        /// </summary>
        private void FunGrabar()
        {
            // The cash difference is read first. Text that is not a number, including empty text,
            // throws here before any log entry is written or any table is changed.
            decimal lnDiferencia = Convert.ToDecimal(txtEfectivo.Text);

            System.Diagnostics.EventLog logApp = new System.Diagnostics.EventLog();
            // Create an instance of EventLog
            logApp = new System.Diagnostics.EventLog();

            // Registering the event source can require administrative rights on first use. Without
            // them the save goes on without these log entries.
            try
            {
                if (!(System.Diagnostics.EventLog.SourceExists("FORMASPAGO")))
                    System.Diagnostics.EventLog.CreateEventSource("FORMASPAGO", "Application");

                logApp.Source = "FORMASPAGO";
            }
            catch (System.Security.SecurityException)
            {
                // A null log makes every later logApp?.WriteEntry call do nothing, so the rest of
                // the method runs the same with or without logging. Only SecurityException is
                // caught; any other exception from the event-log calls leaves the method.
                logApp = null;
            }
            logApp?.WriteEntry("FORMASPAGO ACABA CLIENTE PROMOCIONES ", System.Diagnostics.EventLogEntryType.Warning);
            try
            {
                // lista becomes a comma-separated list of every idPromociones, duplicates
                // included, for the IN filter below. ListaPromociones holds the same ids once
                // each, in first-seen order. For example, ids 3, 5, 3 give lista "3,5,3" and
                // ListaPromociones [3, 5].
                string lista = "";
                List<string> ListaPromociones = new List<string>();
                Boolean existe = false;

            
                if (dtPromocionesCumplidas != null)
                {
                    for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                    {
                        if (lista == "")
                            lista = dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString();
                        else
                            lista = lista + "," + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString();

                        //SUMANDO  por promociones
                        existe = false;
                        // A linear search of the distinct list; existe is reset for each row so
                        // that one row's match does not carry over to the next.
                        for (int x = 0; x < ListaPromociones.Count; x++)
                        {
                            if (dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString() == ListaPromociones[x])
                            {
                                existe = true;
                                break;
                            }
                        }
                        if (existe == false )
                        {
                            ListaPromociones.Add(dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString());
                        }
                    }
                }

               
                if (lista != "" && DtValorPorPromocion != null)
                {
                    // The ids are inserted without quotes, so the filter compares them as plain
                    // values, for example "idPromociones in(3,5,3)"; a repeated id in the IN list
                    // does no harm. ToTable replaces DtValorPorPromocion with only the met
                    // promotions, and the stages below read that reduced table. When no promotions
                    // were met, lista is empty and the table is left unfiltered.
                    DtValorPorPromocion.DefaultView.RowFilter = "idPromociones in(" + lista + ")";
                    DtValorPorPromocion = DtValorPorPromocion.DefaultView.ToTable();
                }

                logApp?.WriteEntry("FORMASPAGO primer for", System.Diagnostics.EventLogEntryType.Warning);

                dtValorPorPromocionAux = new DataTable();
                DataTable dtPromoActual = new DataTable();

                // Clone copies only the columns, so the summary table has the same schema as the
                // value table and starts with no rows. Without a value table it stays a table with
                // no columns.
                if (DtValorPorPromocion != null)
                    dtValorPorPromocionAux = DtValorPorPromocion.Clone();
                else
                    dtValorPorPromocionAux = new DataTable();

                
                if (DtValorPorPromocion != null && DtValorPorPromocion.Rows.Count>0)
                {
                    // Builds one summary row per distinct promotion. The row keeps the largest
                    // ValorFactura, ValorDetalle and CantidadPremios found among that promotion's
                    // rows. For example, promotion 3 with ValorFactura 10 and 25 gives 25.
                    for (int x = 0; x < ListaPromociones.Count; x++)
                    {
                       
                        DtValorPorPromocion.DefaultView.RowFilter = "idPromociones =" + ListaPromociones[x];
                        dtPromoActual = DtValorPorPromocion.DefaultView.ToTable().Copy();  

                        if(dtPromoActual!=null && dtPromoActual.Rows.Count>0)
                        {
                            DataRow dr = dtValorPorPromocionAux.NewRow();
                            dr["idPromociones"] = dtPromoActual.Rows[0]["idPromociones"].ToString();

                            // Compute with an empty filter looks at every row of dtPromoActual. If
                            // all values in a column are null, MAX returns DBNull; its text is
                            // empty, so decimal.Parse throws and the catch below ends the summary
                            // with the rows added so far.
                            decimal maximo = decimal.Parse(dtPromoActual.Compute("MAX([ValorFactura])", "").ToString());
                            dr["ValorFactura"] = maximo.ToString();

                            maximo = decimal.Parse(dtPromoActual.Compute("MAX([ValorDetalle])", "").ToString());
                            dr["ValorDetalle"] = maximo.ToString();

                            maximo = decimal.Parse(dtPromoActual.Compute("MAX([CantidadPremios])", "").ToString());
                            dr["CantidadPremios"] = maximo.ToString();

                            dtValorPorPromocionAux.Rows.Add(dr);
                        }
                       
                    }
                }
               
            }
            catch (Exception ex)
            {
                // A failure while summarising promotions is only logged. The save goes on with
                // whatever dtValorPorPromocionAux holds at that point.
                logApp?.WriteEntry("FORMASPAGO  " + ex.Message + " " + ex.StackTrace, System.Diagnostics.EventLogEntryType.Warning);
            }

            logApp?.WriteEntry("FORMASPAGO ACABA CLIENTE PROMOCIONES ", System.Diagnostics.EventLogEntryType.Warning);
            //Inicio Proforma
            if (iniciarProforma)
            {
                // On the proforma path no payment rows are added. bancerrarFP is set true up front
                // and set back to false only when the client check below refuses to close.
                ponerdescuen();
                bancerrarFP = true;
                if (dtClientes != null)
                {
                    if (dtClientes.Rows.Count > 0)
                    {
                        // A first client whose trimmed id contains 9999999 is refused. The user
                        // must enter client data, and the return keeps the form open.
                        if (dtClientes.Rows[0]["numero_idcliente"].ToString().Trim().Contains("9999999"))
                        {
                            MessageBox.Show("Debe ingresar los datos del cliente", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            bancerrarFP = false;
                            return;
                        }
                    }
                }
                // aplicaRetencionProforma is only ever set to true in this method; an unchecked
                // box leaves its earlier value as it was.
                if (chbRetencion.Checked)
                    aplicaRetencionProforma = true;
                this.Close();
            }
            else
            {
                logApp?.WriteEntry("FORMASPAGO ACABA INICIA PROFORMA ", System.Diagnostics.EventLogEntryType.Warning);
                //Retenciones
                if (chbRetencion.Checked && pRetenciones.Enabled)
                {
                    MessageBox.Show("Ingrese La Retención en las Formas de Pago", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabFormasPago.TabIndex = 0;
                    return;
                }
                else
                {
                    // With no current row in the payments grid, the save stops with a message at
                    // the else branch below.
                    if (dgFormasPago.CurrentRow != null)
                    {
                        logApp?.WriteEntry("FORMASPAGO INICIA DGFORMASPAGO ", System.Diagnostics.EventLogEntryType.Warning);
                        
                        // A positive difference is the amount still owed. It is recorded as a cash
                        // payment once the user confirms it, or without asking when
                        // esTarjetaCreditoAutomatico is set.
                        if (lnDiferencia > 0)
                        {
                            System.Windows.Forms.DialogResult Mensaje = System.Windows.Forms.DialogResult.Yes;
                            if (!esTarjetaCreditoAutomatico)
                                Mensaje = System.Windows.Forms.MessageBox.Show("La diferencia [" + lnDiferencia + "] será tomado " +
                                                                            "como forma de pago EFECTIVO..."
                                                    , "Información!!!", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);

                            // The dialog result is compared by its enum name, so only
                            // DialogResult.Yes passes.
                            if (esTarjetaCreditoAutomatico || Mensaje.ToString().Equals("Yes"))
                            {
                                if (esTarjeta && existeCupoEfectivo)
                                {
                                    // When aplicarDescuento returns false, the method returns
                                    // before any row is added and before the panel is disabled.
                                    if (!aplicarDescuento(lnDiferencia)) return;
                                    esTarjetaDescuento = false;
                                }
                                panel3.Enabled = false;
                                lblMensaje.Text = "PROCESANDO SOLICITUD....";
                                // Values are assigned by column position in dtFormasPago: type
                                // code, amount, change, sequence and a null last column. The
                                // sequence is the last grid row's gvdatos plus one, or 1 for an
                                // empty grid; a last gvdatos of 2 gives 3.
                                object[] datos = new object[5] {"EFE", txtEfectivo.Text,txtVuelto.Text
                                                                    ,dgFormasPago.Rows.Count == 0 ? 1 : Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1, null};


                                dtFormasPago.Rows.Add(datos);
                                ponerdescuen();
                                estadoAceptar = "OK";
                                bancerrar = true;
                                ponerdescuen();
                                // Makes sure the payments table always has at least one EFE row.
                                // If none exists, a zero-amount EFE row is added with the next
                                // sequence number.
                                if (dtFormasPago.Select("TipoPago='EFE'").Length == 0)
                                {
                                    datos = new object[5] {"EFE", 0,0
                                                                    ,dgFormasPago.Rows.Count == 0 ? 1 : Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1, null};
                                    dtFormasPago.Rows.Add(datos);
                                }

                                // Close does not end the method; execution continues to the
                                // frequent-medication and promotion steps below.
                                this.Close();

                            }
                        }
                        else
                        {
                            //VALIDACION PARA QUE DEVUELVA EL FORMULARIO Y EL USUARIO PUEDA INGRESAR UNA FORMA DE PAGO
                            if (dtDatosFP.Rows.Count == 0 && (txtPago.Text.Trim().Equals("") || txtPago.Text.Trim().Equals("0")))
                            {
                                MessageBox.Show("No existe ninguna Forma de Pago", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            DialogResult Mensaje = DialogResult.No;
                            // When dtDataFast has rows, the confirmation is skipped and the answer
                            // is taken as Yes.
                            if (dtDataFast.Rows.Count == 0)
                                Mensaje = System.Windows.Forms.MessageBox.Show(this, "Esta seguro de aceptar estas formas de pago..."
                                                , "Información.....!!!", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
                            else
                                Mensaje = System.Windows.Forms.DialogResult.Yes;

                            if (Mensaje.ToString().Equals("Yes"))
                            {
                                    panel3.Enabled = false;
                                    lblMensaje.Text = "PROCESANDO SOLICITUD....";
                                    estadoAceptar = "OK";
                                    // Both branches record the cash actually kept, which is the
                                    // amount paid minus the change. For example, 20.00 paid with
                                    // 3.50 change adds an EFE row of 16.50 with change 3.50. The
                                    // TAR branch skips the discount step.
                                    if (dtDatosFP.Rows.Count > 0 && dtDatosFP.Rows[0]["ABREVIATURA"].Equals("TAR"))
                                        {
                                            if (Convert.ToDecimal(txtPago.Text) > 0)
                                            {
                                                object[] datos = new object[5] {"EFE", Convert.ToDecimal(txtPago.Text) - Convert.ToDecimal(txtVuelto.Text)
                                                                            ,txtVuelto.Text,dgFormasPago.Rows.Count == 0 ? 1 :
                                                                             Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1, null};
                                                dtFormasPago.Rows.Add(datos);
                                            }
                                            else
                                            {
                                                // With no positive amount paid, no cash row is
                                                // added. The panel is re-enabled, but execution
                                                // still goes on to the closing steps after this
                                                // block.
                                                panel3.Enabled = true;
                                                lblMensaje.Text = "";
                                            }
                                        }
                                        else
                                        {
                                            if (Convert.ToDecimal(txtPago.Text) > 0)
                                            {
                                                object[] datos = new object[5] {"EFE", Convert.ToDecimal(txtPago.Text) - Convert.ToDecimal(txtVuelto.Text)
                                                                            ,txtVuelto.Text,dgFormasPago.Rows.Count == 0 ? 1 :
                                                                             Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1, null};
                                                dtFormasPago.Rows.Add(datos);

                                            }
                                            else
                                            {
                                                panel3.Enabled = true;
                                                lblMensaje.Text = "";
                                            }
                                            // The discount is tried after the cash row is added,
                                            // so a refusal has to undo that row.
                                            if (esTarjeta && existeCupoEfectivo)
                                            {
                                                if (!aplicarDescuento(Convert.ToDecimal(txtPago.Text) - Convert.ToDecimal(txtVuelto.Text)))
                                                {
                                                    if (Convert.ToDecimal(txtPago.Text) > 0)
                                                        dtFormasPago.Rows.RemoveAt(dtFormasPago.Rows.Count - 1);
                                                    panel3.Enabled = true;
                                                    lblMensaje.Text = "";
                                                    return;
                                                }
                                                esTarjetaDescuento = false;
                                            }
                                        }


                                bancerrar = true;
                                ponerdescuen();
                                // Covers the case where no cash row was added because the amount
                                // paid was zero: a zero EFE row keeps the table holding at least
                                // one EFE entry.
                                if (dtFormasPago.Select("TipoPago='EFE'").Length == 0)
                                {
                                    object[] datos = new object[5] {"EFE", 0,0
                                                                        ,dgFormasPago.Rows.Count == 0 ? 1 :
                                                                         Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1, null};
                                    dtFormasPago.Rows.Add(datos);

                                }
                               this.Close();

                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("No ha ingresado ninguna forma de pago");
                        return;
                    }


                    //validacion de inst pÚblica
                    if (aceptaMF && esSecPublico)
                    {
                        // The first row of the environment table is read without a count check, so
                        // an empty table throws here.
                        DataTable dtAmbienteD = consultasGenerales.ObtenerTablaAmbiente();
                        // With the setting "N", public-sector clients are denied
                        // frequent-medication redemption and the user is told so.
                        if (dtAmbienteD.Rows[0]["tiene_mf_institucion_publica"].ToString().Trim() == "N")
                        {
                            panel3.Enabled = true;
                            lblMensaje.Text = "";
                            aceptaMF = false;
                            MessageBox.Show("Ruc Sector Público No se Carga Medicación Frecuente...!!!!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    //fin
                    if (aceptaMF && aplicaCupon.Equals("N"))
                    {
                        aceptaMF = false;
                    }

                    // The if has no braces, so the try below is its whole body and the else
                    // further down belongs to this if.
                    if (aceptaMF)
                        try
                        {
                            MedicacionFrecuente.frm_ArticulosDisponibles frm_Canje;
                            // An empty sd_ipServidorF selects the parameterless constructor;
                            // otherwise the address is passed along with true.
                            if (sd_ipServidorF != "")
                                frm_Canje = new MedicacionFrecuente.frm_ArticulosDisponibles(true, sd_ipServidorF);
                            else
                                frm_Canje = new MedicacionFrecuente.frm_ArticulosDisponibles();
                            System.Data.DataTable dtArticulos = cargarDTArticulosMF();
                            // Everything in the redemption block depends on there being at least
                            // one frequent-medication article; with none, the block does nothing
                            // more.
                            if (dtArticulos.Rows.Count > 0)
                            {
                                try
                                {
                                    string usaMF = "NO";
                                    DialogResult Pregunta = System.Windows.Forms.MessageBox.Show("Desea Realizar el Canje de Medicación Frecuente"
                                                    , "Infromación", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);

                                    // usaMF becomes "SI" only when both the connection flag is
                                    // "SI" and the user answered Yes. EsFacturaCanjeMF on the
                                    // redemption form follows the answer alone.
                                    if (existe_conexion_mf == "SI" && Pregunta.ToString().Equals("Yes"))
                                    {
                                        usaMF = "SI";
                                    }
                                    panel3.Enabled = false;
                                    lblMensaje.Text = "PROCESANDO SOLICITUD....";

                                    if (Pregunta.ToString().Equals("Yes"))
                                        frm_Canje.EsFacturaCanjeMF = true;

                                    frm_Canje.EsFacturaCompraMF = true;
                                    nroReimpresionesMF = frm_Canje.SacarNroReimpresiones(cargarDTArticulosMF());
                                    // The redemption form is run only when some assigned product
                                    // is marked es_MF 'S' and has an empty or null codigonovartis.
                                    if (dtProductosAsignados.Select("es_MF = 'S' and (codigonovartis in('') or  codigonovartis is null)").Length > 0)
                                    {
                                        try
                                        {
                                            if (sd_ipServidorF != "")
                                                frm_Canje.Mostrar_Productos(strOficina, strOficina, dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(), ("-Pedido1800-"), dtArticulos, usaMF, strUsuario, existe_conexion_mf);
                                            else
                                                frm_Canje.Mostrar_Productos(strOficina, strOficina, dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(), SerieFact, dtArticulos, usaMF, strUsuario, existe_conexion_mf);

                                            // Errors in this inner block are swallowed. The
                                            // coupon, article and invoice tables then keep
                                            // whatever values they had before.
                                            dtcuponesMedF = frm_Canje.Promocion_Imprimir();
                                            dtarticuloscanje = frm_Canje.Productos_Facturar();
                                            dtFacturasCruce = frm_Canje.Facturas_Modificar(strUsuario);
                                        }
                                        catch
                                        { }
                                    }

                                    if (dsProductosNovartis != null)
                                    {
                                        if (Pregunta.ToString().Equals("Yes"))
                                            usaMF = "SI";
                                        // The products are sent to facturaPV with a three-digit
                                        // register code, so register 7 becomes "007". serieFact
                                        // needs more than four characters, because Substring(4)
                                        // passes everything after the fourth.
                                        DataTable dtarticulosnov = cargarDTArticulosMFNovartis();
                                        dtarticulosnov.TableName = "tbl_productos";
                                        string errores = "";
                                        DataRow fila = null;
                                        DataRow[] filas = null;
                                        string usuario = strUsuario;
                                        string caja = codCajaRegistrador.ToString().PadLeft(3, '0');
                                        string autorizacion = autorizacionSRI;
                                        string factura = numFactura;
                                        dsVentaNovartis = facturaPV.getDSVenta_Novartis(ref errores, usuario, caja, autorizacion, factura, serieFact.Substring(4), dsProductosNovartis, dtarticulosnov,"", GetErroresFactura+1);
                                        if (dsVentaNovartis != null)
                                        {
                                            DataTable dtArticulostabla = dsVentaNovartis.Tables["ventasconBen"];
                                            // When the redemption form did not supply an article
                                            // table, one is created with exactly the columns that
                                            // the rows below fill.
                                            if (dtarticuloscanje == null || dtarticuloscanje.Columns.Count ==0)
                                            {
                                                dtarticuloscanje = new DataTable();
                                                dtarticuloscanje.Columns.Add("codigo");
                                                dtarticuloscanje.Columns.Add("cantidad");
                                                dtarticuloscanje.Columns.Add("estado");
                                                dtarticuloscanje.Columns.Add("saldo");
                                                dtarticuloscanje.Columns.Add("actualizar");
                                                dtarticuloscanje.Columns.Add("devolucion");
                                                dtarticuloscanje.Columns.Add("fecha_canje");
                                                dtarticuloscanje.Columns.Add("numero_factura_canje");
                                                dtarticuloscanje.Columns.Add("id_articulos_promocion");
                                                dtarticuloscanje.Columns.Add("id_premio");
                                                dtarticuloscanje.Columns.Add("auxiliar");
                                                dtarticuloscanje.Columns.Add("forma_pago");
                                                dtarticuloscanje.Columns.Add("codigo_original");
                                            }

                                            // A new bonus summary table is created for every save.
                                            // Each granted bonus adds one row to it, holding whole
                                            // packs and leftover fractions.
                                            dtMFNovartis = new DataTable();
                                            dtMFNovartis.Columns.Add("codigo");
                                            dtMFNovartis.Columns.Add("descripcion");
                                            dtMFNovartis.Columns.Add("entero");
                                            dtMFNovartis.Columns.Add("fraccion");
                                            dtMFNovartis.Columns.Add("codigonovartis");
                                            int existencia = 0;
                                            int fraccionBonifica = 0;
                                            int fraccionCompra = 0;
                                            DataRow[] filasnov = null;
                                            DataRow fila1 = null;
                                            // Each sold row must match an assigned product by
                                            // code. filas[0] is read without a check, so a missing
                                            // match throws into the catch below.
                                            foreach (DataRow fila2 in dtArticulostabla.Rows)
                                            {
                                                filas = dtProductosAsignados.Select("codigonovartis = '" + fila2["idenproducto"] + "'");
                                                filasnov = dsVentaNovartis.Tables["ventasconBen"].Select("idenproducto = '" + filas[0]["codigonovartis"] + "'");
                                                existencia = Convert.ToInt32(filas[0]["existenciak"]);
                                                fraccionBonifica = Convert.ToInt32(fila2["fraccionbonifica"]);
                                                fraccionCompra = Convert.ToInt32(fila2["fraccioncompra"]);
                                                // A bonus is granted only when stock covers the
                                                // purchase and the bonus together. For example,
                                                // stock 30 with 10 bought and 25 bonus needs 35, so
                                                // the bonus is refused and set to 0 in the sales
                                                // dataset row.
                                                if (existencia >= (fraccionBonifica + fraccionCompra))
                                                {
                                                    if (usaMF.Equals("SI"))
                                                    {
                                                        // The bonus fractions are split into whole packs and
                                                        // leftover fractions, using valor_pos units per
                                                        // pack. For example, a bonus of 25 with valor_pos 10
                                                        // gives 2 packs and 5 fractions. If valor_pos is 0,
                                                        // the division throws and the surrounding catch
                                                        // shows the error and ends the redemption block.
                                                        int cantidadEntero = Convert.ToInt32(fila2["fraccionbonifica"]) / Convert.ToInt32(filas[0]["valor_pos"]);
                                                        int empaqueSIn = cantidadEntero * Convert.ToInt32(filas[0]["valor_pos"]);
                                                        int fracciones = Convert.ToInt32(fila2["fraccionbonifica"]) - empaqueSIn;
                                                        // The sum is zero only when the bonus itself is
                                                        // zero. In that case the sales row's bonus is zeroed
                                                        // instead of adding redemption rows.
                                                        if (cantidadEntero + fracciones > 0)
                                                        {
                                                            // The redemption row carries the full bonus in
                                                            // fractions, fixed status markers, the invoice
                                                            // serie, the current time and the user.
                                                            fila = dtarticuloscanje.NewRow();
                                                            fila["codigo"] = filas[0]["codigo"];
                                                            fila["cantidad"] = fila2["fraccionbonifica"];
                                                            fila["estado"] = "PROCESADA";
                                                            fila["saldo"] = "-1";
                                                            fila["actualizar"] = "SI";
                                                            fila["devolucion"] = "";
                                                            fila["fecha_canje"] = System.DateTime.Now;
                                                            fila["numero_factura_canje"] = (serieFact);
                                                            fila["id_articulos_promocion"] = "0";
                                                            fila["id_premio"] = "0";
                                                            fila["auxiliar"] = usuario;
                                                            fila["forma_pago"] = "CPMF";
                                                            fila["codigo_original"] = filas[0]["codigo"];
                                                            dtarticuloscanje.Rows.Add(fila);
                                                            fila1 = dtMFNovartis.NewRow();
                                                            fila1["codigo"] = filas[0]["codigo"];
                                                            fila1["descripcion"] = filas[0]["descripcion"];
                                                            fila1["entero"] = cantidadEntero;
                                                            fila1["fraccion"] = fracciones;
                                                            fila1["codigonovartis"] = fila2["idenproducto"];
                                                            dtMFNovartis.Rows.Add(fila1);
                                                        }
                                                        else
                                                            filasnov[0]["fraccionbonifica"] = 0;
                                                    }
                                                    else
                                                        filasnov[0]["fraccionbonifica"] = 0;
                                                }
                                                else
                                                {
                                                    filasnov[0]["fraccionbonifica"] = 0;
                                                }
                                            }
                                        }
                                    }

                                    if (dsProductosPfizer != null)
                                    {
                                        // A second product dataset, when present, is handled by
                                        // this call with the same usaMF answer.
                                        VentasPfizer(usaMF);
                                    }
                                    // The flag becomes true as soon as any coupon row has the
                                    // redemption title; otherwise it ends false after the last
                                    // row. With no rows it keeps its earlier value, and a null
                                    // table throws into the catch below.
                                    foreach (DataRow fila in dtcuponesMedF.Rows)
                                    {
                                        if (fila["titulo"].ToString().Equals("CANJE MEDICACIÓN FRECUENTE"))
                                        {
                                            EsFacturaCanjeMF = true;
                                            break;
                                        }
                                        else
                                            EsFacturaCanjeMF = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any failure in redemption re-enables the panel, clears the
                                    // processing message and shows the error; the save itself is
                                    // not undone.
                                    panel3.Enabled = true;
                                    lblMensaje.Text = "";
                                    MessageBox.Show("Error: " + ex.Message, "Error");
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            panel3.Enabled = true;
                            lblMensaje.Text = "";
                            MessageBox.Show("Error: " + ex.Message, "Error");
                        }
                    else
                    {
                        // With no frequent-medication redemption, the panel and message are reset
                        // here.
                        panel3.Enabled = true;
                        lblMensaje.Text = "";
                    }
                    if (dtPV_PROMOCIONES_MOVPREMIOS != null && dtPV_PROMOCIONES_MOVPREMIOS.Rows.Count > 0)
                    {

                        // ListaPromo keeps every article code, duplicates included, for the
                        // accumulated-promotions lookup. dtAcumulados holds one code and quantity
                        // row per movement before grouping.
                        List<string> ListaPromo = new List<string>();
                        List<string> ListaRetorno = new List<string>();
                        DataTable dtAcumulados = new DataTable();
                        dtAcumulados.Columns.Add("codigo");
                        dtAcumulados.Columns.Add("cantidad");

                        for (int w = 0; w < dtPV_PROMOCIONES_MOVPREMIOS.Rows.Count; w++)
                        {
                            ListaPromo.Add(dtPV_PROMOCIONES_MOVPREMIOS.Rows[w]["CODIGOARTICULO"].ToString());
                            DataRow newrow = dtAcumulados.NewRow();
                            newrow["codigo"] = dtPV_PROMOCIONES_MOVPREMIOS.Rows[w]["CODIGOARTICULO"].ToString();
                            newrow["cantidad"] = dtPV_PROMOCIONES_MOVPREMIOS.Rows[w]["CANTIDAD"].ToString();
                            dtAcumulados.Rows.Add(newrow);
                        }
                        // The movement rows are passed to GroupBy with a sum of cantidad per
                        // codigo; for example A 2, A 3 and B 1 are meant to become A 5 and B 1.
                        dtAcumulados = DataTableOperaciones.DataTable.GroupBy(dtAcumulados, "sum(cantidad)", "","codigo");
                      

                        Promociones.Clases.clsCalcularDescuento cls;
                        // The promotions server is ipServidorFarmacia when sd_ipServidorF is
                        // empty; otherwise sd_ipServidorF is used.
                        if (sd_ipServidorF == "")
                            cls = new Promociones.Clases.clsCalcularDescuento(ipServidorFarmacia, strUsuario, strOficina, strSucursal);
                        else
                            cls = new Promociones.Clases.clsCalcularDescuento(sd_ipServidorF, strUsuario, strOficina, strSucursal);
                        ListaRetorno = cls.verPromocionesAcumuladas(ListaPromo);

                        // The redemption question is asked only when the server returns at least
                        // one accumulated promotion.
                        if (ListaRetorno.Count > 0)
                        {
                            System.Windows.Forms.DialogResult Resultado = System.Windows.Forms.MessageBox.Show("¿Desea realizar canje de promociones?", "Promociones", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            if (Resultado == System.Windows.Forms.DialogResult.Yes)
                            {
                                Promociones.PremiosGanados.frmCanjeManual f;
                                if (sd_ipServidorF == "")
                                    f = new Promociones.PremiosGanados.frmCanjeManual(ipServidorFarmacia, strUsuario, strOficina, strSucursal);
                                else
                                    f = new Promociones.PremiosGanados.frmCanjeManual(sd_ipServidorF, strUsuario, strOficina, strSucursal);
                                f.dtClientes = dtClientes.Copy();
                                f.desdeFormasPago = true;
                                f.dtAcumulados = dtAcumulados;
                                // ShowDialog blocks until the redemption form closes; its
                                // selected-prize table is read afterwards and must not be null.
                                f.ShowDialog();
                                if (f.dtPremiosSeleccionados.Rows.Count > 0)
                                {
                                    dtPremiosSeleccionados_1 = f.dtPremiosSeleccionados.Copy();
                                    if (dtPremiosSeleccionados_1.Rows.Count > 0)
                                    {
                                        // The prize total is rounded to cents after each addition,
                                        // with .NET's default round-half-to-even. For example,
                                        // 1.005 rounds to 1.00, and adding 2.004 gives 3.004,
                                        // which rounds to 3.00.
                                        decimal  valor = 0, valorPremio;
                                        for (int i = 0; i < dtPremiosSeleccionados_1.Rows.Count; i++)
                                        {
                                            valorPremio = decimal.Parse(dtPremiosSeleccionados_1.Rows[i]["VTOTAL"].ToString());
                                            valor = valor + valorPremio;
                                            valor = Math.Round(valor, 2);
                                        }
                                        System.Windows.Forms.DialogResult Resultado2;
                                        // A zero total needs no payment confirmation and is taken
                                        // as Yes.
                                        if (valor > 0)
                                            Resultado2 = System.Windows.Forms.MessageBox.Show("¿El cliente le entregó: " + valor + " USD ?", "PROMOCIONES", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                        else
                                            Resultado2 = System.Windows.Forms.DialogResult.Yes;
                                        if (Resultado2 == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            // The redemption form's movement tables are copied
                                            // only after the client confirms payment, so a No
                                            // leaves the earlier copies in place.
                                            dtPV_PROMOCIONES_MOVPREMIOS_1 = f.dtPV_PROMOCIONES_MOVPREMIOS.Copy();
                                            dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL_1 = f.dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL.Copy();
                                            dtPV_PROMOCIONES_MOVPREMIOS_DISP_1 = f.dtPV_PROMOCIONES_MOVPREMIOS_DISP.Copy();
                                            // VALOREXTRA is dropped so that the merge, which adds
                                            // any missing column, does not add it to dtPremios.
                                            if (dtPremiosSeleccionados_1.Columns.Contains("VALOREXTRA"))
                                                dtPremiosSeleccionados_1.Columns.Remove("VALOREXTRA");
                                            dtPremios.Merge(dtPremiosSeleccionados_1, true, System.Data.MissingSchemaAction.Add);

                                            if (!dtPV_PROMOCIONES_MOVPREMIOS.Columns.Contains("TIPO"))
                                                dtPV_PROMOCIONES_MOVPREMIOS.Columns.Add("TIPO");
                                            // Every existing movement row gets TIPO "MF". Its
                                            // ppm_estado_canje becomes "C" when the same
                                            // CODIGOARTICULO appears in the redemption form's
                                            // movement table, otherwise "D".
                                            for (int i = 0; i < dtPV_PROMOCIONES_MOVPREMIOS.Rows.Count; i++)
                                            {
                                                bool encontro = false;
                                                for (int j = 0; j < dtPV_PROMOCIONES_MOVPREMIOS_1.Rows.Count; j++)
                                                {
                                                    if (dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["CODIGOARTICULO"].ToString() == dtPV_PROMOCIONES_MOVPREMIOS_1.Rows[j]["CODIGOARTICULO"].ToString())
                                                    {
                                                        dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["ppm_estado_canje"] = "C";
                                                        dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["TIPO"] = "MF";
                                                        encontro = true;
                                                        break;
                                                    }
                                                }
                                                if (encontro == false)
                                                {
                                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["TIPO"] = "MF";
                                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["ppm_estado_canje"] = "D";
                                                }
                                            }
                                            // The redemption form's movements are merged in with
                                            // preserveChanges set to true, and any columns missing
                                            // from dtPV_PROMOCIONES_MOVPREMIOS are added.
                                            dtPV_PROMOCIONES_MOVPREMIOS.Merge(dtPV_PROMOCIONES_MOVPREMIOS_1, true, System.Data.MissingSchemaAction.Add);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Coloca nuevo valor a productos seleccionados
        /// </summary>
        /// <param name="dtNewPrecios"></param>
        public void ColocarNewPrecios(System.Data.DataTable dtNewPrecios)
        {
            try
            {
                if (dtNewPrecios != null && dtNewPrecios.Rows.Count > 0)
                {
                    System.Data.DataRow fila = null;
                    // The primary key on cod_articulo makes Rows.Find possible. Duplicate article
                    // codes make setting the key throw, which the empty catch swallows, so no
                    // price changes.
                    dtNewPrecios.PrimaryKey = new System.Data.DataColumn[1] { dtNewPrecios.Columns["cod_articulo"] };
                    foreach (System.Windows.Forms.DataGridViewRow FilaGrid in dgDetalle.Rows)
                    {
                        // Every grid row is looked up; rows whose article is not in the new price
                        // table keep their current pvf.
                        fila = dtNewPrecios.Rows.Find(FilaGrid.Cells["codarticulo"].Value);
                        decimal valorPos =  new decimal(0);
                        // valor_pos must be whole-number text, because Convert.ToInt32 rejects
                        // decimals and a null cell throws. Its value is computed even for rows
                        // that are not repriced.
                        valorPos = Convert.ToInt32(FilaGrid.Cells["valor_pos"].Value.ToString());
                        if (fila != null)
                            FilaGrid.Cells["pvf"].Value = Math.Round( Convert.ToDecimal(fila["precio_act"])/valorPos,4);
                    }
                    // The three recalculations run only when at least one price row was given. Any
                    // exception before this point skips all of them.
                    calcularTotalPCadena();
                    calcularTotales();
                    calcularTarjetas();  
                }
            }
            catch
            { }
        }

        public void ColocarNewPreciosProformas(System.Data.DataTable dtNewPrecios)
        {
            try
            {
                if (dtNewPrecios != null && dtNewPrecios.Rows.Count > 0)
                {
                    System.Data.DataRow fila = null;
                    // Keyed on cod_articulo like ColocarNewPrecios, with the same silent stop on
                    // duplicates or bad grid values.
                    dtNewPrecios.PrimaryKey = new System.Data.DataColumn[1] { dtNewPrecios.Columns["cod_articulo"] };
                    foreach (System.Windows.Forms.DataGridViewRow FilaGrid in dgDetalle.Rows)
                    {
                        fila = dtNewPrecios.Rows.Find(FilaGrid.Cells["codarticulo"].Value);
                        decimal valorPos = new decimal(0);
                        valorPos = Convert.ToInt32(FilaGrid.Cells["valor_pos"].Value.ToString());
                        DataRow[] filaspr = null;
                        if (fila != null)
                        {
                            // The product is matched to the proforma detail by codigo.
                            // ItemArray[4] is that row's fifth column, compared with the new
                            // price.
                            filaspr = dtproformadet.Select("codigo = '" + FilaGrid.Cells["codarticulo"].Value + "'");
                            // The nested ifs bind so that a higher proforma price leaves pvf
                            // unchanged, a lower or equal one applies the discounted unit price,
                            // and the last else handles products missing from the proforma.
                            if (filaspr.Length > 0)
                                if (Convert.ToDecimal(filaspr[0].ItemArray[4]) > Convert.ToDecimal(fila["precio_act"]))
                                { }
                                else
                                    FilaGrid.Cells["pvf"].Value =
                                        Math.Round((Math.Round(Convert.ToDecimal(fila["precio_act"]) / valorPos, 4) -
                                        (Math.Round((Convert.ToDecimal(fila["precio_act"]) / valorPos), 4) * (Convert.ToDecimal(fila["dsc_Aplicado"].ToString()) / 100)))
                                        , 4);
                            else
                                FilaGrid.Cells["pvf"].Value = Math.Round(Convert.ToDecimal(fila["precio_act"]) / valorPos, 4);
                        }
                    }
                    calcularTotalPCadena();
                    calcularTotales();
                    calcularTarjetas();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Recomputes every total from the grid lines, the global discount percent valorDescuento
        /// and the VAT rate IVA1. The fields it resets and fills include SUBTOTALIVA,
        /// SUBTOTALNOIVA, valorPVP, IVAREAL, DESCUENTOREAL, strTxtDescuento and TOTALFACT.
        /// </summary>
        public void calcularTotales()
        {

            decimal DESCUENTOCALC = 0.0M;
            decimal ivaCalculado = 0.0M;
            decimal totalRedondeado = 0.0M;
            decimal subtotalGravado = 0.0M;
            // The form fields are reset before summing, so each call starts from zero rather than
            // adding to earlier totals.
            valorPVP = 0.0M;
            decimal subtotalNoGravado = 0.0M;
            SUBTOTALIVA = 0.0M;
            SUBTOTALNOIVA = 0.0M;
            foreach (System.Windows.Forms.DataGridViewRow FilaGrid in dgDetalle.Rows)
            {
                // A line is taxed only when its iva cell reads exactly "S"; any other text counts
                // as not taxed. A null iva cell throws.
                if (FilaGrid.Cells["iva"].Value.ToString().Equals("S"))
                {
                    subtotalGravado = subtotalGravado + Math.Round(Convert.ToDecimal(FilaGrid.Cells["vt"].Value), 4);
                    // subtotalGravado and subtotalNoGravado add line totals rounded to 4 decimals. SUBTOTALIVA and
                    // SUBTOTALNOIVA add the unrounded values, so the two pairs can differ
                    // slightly.
                    SUBTOTALIVA += Convert.ToDecimal(FilaGrid.Cells["vt"].Value);
                }
                else
                {
                    subtotalNoGravado = subtotalNoGravado + Math.Round(Convert.ToDecimal(FilaGrid.Cells["vt"].Value), 4);
                    SUBTOTALNOIVA += Convert.ToDecimal(FilaGrid.Cells["vt"].Value);
                }
                // valorPVP sums every line's vtotalPVP rounded to four places, taxed or not.
                valorPVP = valorPVP + Math.Round(Convert.ToDecimal(FilaGrid.Cells["vtotalPVP"].Value), 4);
                
            }
            decimal descuentoRedondeado = 0.0M;


            // VAT is charged on the taxable subtotal after the global discount. For example,
            // subtotalGravado 100, valorDescuento 10 and IVA1 12 give 90 × 12 / 100 = 10.8000.
            ivaCalculado = Math.Round(((subtotalGravado - subtotalGravado * valorDescuento / 100) * IVA1 / 100), 4);

            // IVAREAL is the same VAT without the four-place rounding.
            IVAREAL = ((subtotalGravado - subtotalGravado * valorDescuento / 100) * IVA1 / 100);

            // The discount covers both subtotals. For example, with subtotalNoGravado 50 and subtotalGravado 100 at
            // 10, the discount is 5 + 10 = 15.
            DESCUENTOCALC = (subtotalNoGravado * valorDescuento / 100) + (subtotalGravado * valorDescuento / 100);

            // DESCUENTOREAL keeps the unrounded discount. strTxtDescuento gets the four-place
            // rounded value as text.
            DESCUENTOREAL = DESCUENTOCALC;

            descuentoRedondeado = Math.Round((DESCUENTOCALC), 4);
            strTxtDescuento = descuentoRedondeado.ToString();
            // TOTALFACT adds both discounted subtotals and the rounded VAT without rounding to
            // cents. With the figures used above, that is 90 + 45 + 10.8 = 145.8.
            TOTALFACT = (subtotalGravado - subtotalGravado * valorDescuento / 100) +
                (subtotalNoGravado - subtotalNoGravado * valorDescuento / 100) + ivaCalculado;

            // totalRedondeado is the same total rounded to cents, with halves rounded away from zero, so
            // 145.805 becomes 145.81.
            totalRedondeado = Math.Round((subtotalGravado - subtotalGravado * valorDescuento / 100) +
                (subtotalNoGravado - subtotalNoGravado * valorDescuento / 100) + ivaCalculado, 2, MidpointRounding.AwayFromZero);
            // Called only after all the total fields are set.
            desactivarPos();
        }
        #endregion
    }
}

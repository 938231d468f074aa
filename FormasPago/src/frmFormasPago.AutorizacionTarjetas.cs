/*
 * Handles the card, agreement, credit-note and bond parts of the payment form, all working on
 * fields shared across the partial class. For a card, the track text is reduced to its first six
 * digits, padded into an 11-character bin and matched against the ranges from ObtenerVTCBines.
 * EnrutamientoSwitch then shows frmDeslizarTarjeta and copies the chosen card, term and credit
 * type into form fields. ConectarDataFast and procesarAutorizacion read those fields to request
 * the authorization, and AgregarFormaPAgoTrajeta reads them to record the payment in the grid,
 * dtFormasPago, dtTar and dtDatosFP. The other methods append promotion header rows, restore
 * promotion state saved without a card, check agreement and credit limits, compute change and look
 * up credit notes at the matrix.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MedicacionFrecuente;
using Promociones;
using System.Net.Sockets;
using System.Linq;
using System.Diagnostics;
using System.Net.NetworkInformation;
using modClientes;
using System.Globalization;
using System.Media;
using FormasPago.Clases;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        #region Tarjetas

        /// <summary>
        /// Returns the distinct banco, tarjeta, Banco_Emisor and Financiadora rows of the credit
        /// types for the card's financing code. The result is an empty table with no columns when
        /// no bin range matches. cargarDatosPromocionesTarjeta reads Rows[0] of this result, so it
        /// needs a matched range.
        /// </summary>
        private DataTable obtenerTipoTarjeta(string trackk)
        {
            string digitosTrack = "";
            DataTable dtgeneral = new DataTable();

            // Keeps the first run of digits: characters before it are skipped and the first
            // non-digit after it stops the loop. Example: "%B4111111111111111^NAME" gives
            // "4111111111111111".
            for (int r = 0; r < trackk.Length; r++)
            {
                if (trackk[r].Equals('0') || trackk[r].Equals('1') || trackk[r].Equals('2') || trackk[r].Equals('3') || trackk[r].Equals('4') || trackk[r].Equals('5') || trackk[r].Equals('6') ||
                    trackk[r].Equals('7') || trackk[r].Equals('8') || trackk[r].Equals('9'))
                {
                    digitosTrack = digitosTrack + trackk[r];
                }
                else if (digitosTrack != "")
                    break;
            }

            DataTable dtBinesVTC = consultasGenerales.ObtenerVTCBines();

            //Formatear el bin a 11 digitos para comparar
            string bin = "00000000000";
            // Substring(0, 6) throws ArgumentOutOfRangeException when the run has fewer than six
            // digits. Inserting at index 3 and cutting back to 11 characters puts the six digits
            // after three zeros. Example: "411111" gives "00041111100", which compares as
            // 41111100.
            bin = bin.Insert(3, digitosTrack.Substring(0, 6)).Substring(0, 11);
            string cod_financiadora = "";
            string switchh = "";
            //Verificador VCT
            for (int z = 0; z < dtBinesVTC.Rows.Count; z++)
            {
                // The loop does not stop at a match, so when ranges overlap the last matching row
                // decides the code.
                if (Convert.ToDouble(bin) >= Convert.ToDouble(dtBinesVTC.Rows[z]["BinDesde"].ToString()) && Convert.ToDouble(bin) <= Convert.ToDouble(dtBinesVTC.Rows[z]["BinHasta"].ToString()))
                {
                    // The financing code from the matched row is the key for ObtenerTipoCredito
                    // below.
                    cod_financiadora = dtBinesVTC.Rows[z]["CodigoFinanciadora"].ToString();
                    switchh = dtBinesVTC.Rows[z]["switch"].ToString();
                }
            }

            if (cod_financiadora != "")
            {
                DataTable dtTipoCredito = consultasGenerales.ObtenerTipoCredito(cod_financiadora);
                DataTable dtAux = dtTipoCredito.Copy();

                DataView view = dtAux.DefaultView;

                // ToTable with distinct = true collapses credit-type rows that repeat the same
                // four values into one row.
                dtgeneral = view.ToTable(true, "banco", "tarjeta", "Banco_Emisor", "Financiadora");
            }

            return dtgeneral;
        }
        /// <summary>
        /// Appends up to two ENCABEZADO rows to dtDatosPromociones: one with the card name and one
        /// with the bank from dtTipoTarjeta's first row. It then copies in the saved rows of
        /// dtDatosPromocionesTarjetasAux. dtTipoTarjeta must have at least one row with "tarjeta"
        /// and "banco" columns.
        /// </summary>
        private void cargarDatosPromocionesTarjeta(DataTable dtTipoTarjeta)
        {
            DataTable dtPromocionesCampos = consultaPromociones.ObtenerPROMOCIONES_CAMPOSFACTURACION();
            // ToTable on the filtered view keeps only the TARJETAS field row. Its
            // CODIGOSCONDICIONES becomes the promotion code of the header row.
            dtPromocionesCampos.DefaultView.RowFilter = "NOMBRE='TARJETAS'";
            dtPromocionesCampos = dtPromocionesCampos.DefaultView.ToTable().Copy();

            if (dtPromocionesCampos != null && dtPromocionesCampos.Rows.Count > 0)
            {
                if (dtDatosPromociones != null && dtPromocionesCampos.Rows.Count > 0)
                {
                    DataRow rowUltimaPromocionDetalle = dtDatosPromociones.NewRow();
                    rowUltimaPromocionDetalle["CODIGO"] = dtPromocionesCampos.Rows[0]["CODIGOSCONDICIONES"].ToString();
                    rowUltimaPromocionDetalle["CODARTICULO"] = "-1";
                    // Every column except CODIGO, VALOR and TIPO gets "-1", so only the condition
                    // code and the card name carry data.
                    rowUltimaPromocionDetalle["VALOR"] = dtTipoTarjeta.Rows[0]["tarjeta"].ToString();
                    rowUltimaPromocionDetalle["Valor_pos"] = "-1";
                    rowUltimaPromocionDetalle["PVP"] = "-1";
                    rowUltimaPromocionDetalle["PCADENA"] = "-1";
                    rowUltimaPromocionDetalle["VTOTAL"] = "-1";
                    rowUltimaPromocionDetalle["IVA"] = "-1";
                    rowUltimaPromocionDetalle["TIPO"] = "ENCABEZADO";
                    rowUltimaPromocionDetalle["CLASE"] = "-1";
                    rowUltimaPromocionDetalle["LINEA"] = "-1";
                    dtDatosPromociones.Rows.Add(rowUltimaPromocionDetalle);
                }
            }

            // The fields table is fetched again because the variable now holds only the TARJETAS
            // copy. Filtering that copy for nombreBanco would find nothing.
            dtPromocionesCampos = consultaPromociones.ObtenerPROMOCIONES_CAMPOSFACTURACION();
            dtPromocionesCampos.DefaultView.RowFilter = "NOMBRE='nombreBanco'";
            dtPromocionesCampos = dtPromocionesCampos.DefaultView.ToTable().Copy();


            if (dtPromocionesCampos != null && dtPromocionesCampos.Rows.Count > 0)
            {
                if (dtDatosPromociones != null && dtPromocionesCampos.Rows.Count > 0)
                {
                    DataRow rowUltimaPromocionDetalle = dtDatosPromociones.NewRow();
                    rowUltimaPromocionDetalle["CODIGO"] = dtPromocionesCampos.Rows[0]["CODIGOSCONDICIONES"].ToString();
                    rowUltimaPromocionDetalle["CODARTICULO"] = "-1";
                    rowUltimaPromocionDetalle["VALOR"] = dtTipoTarjeta.Rows[0]["banco"].ToString();
                    rowUltimaPromocionDetalle["Valor_pos"] = "-1";
                    rowUltimaPromocionDetalle["PVP"] = "-1";
                    rowUltimaPromocionDetalle["PCADENA"] = "-1";
                    rowUltimaPromocionDetalle["VTOTAL"] = "-1";
                    rowUltimaPromocionDetalle["IVA"] = "-1";
                    rowUltimaPromocionDetalle["TIPO"] = "ENCABEZADO";
                    rowUltimaPromocionDetalle["CLASE"] = "-1";
                    rowUltimaPromocionDetalle["LINEA"] = "-1";
                    dtDatosPromociones.Rows.Add(rowUltimaPromocionDetalle);
                }
            }




            // ImportRow copies each row's values into dtDatosPromociones. This loop has no null
            // check on dtDatosPromociones, unlike the two blocks above.
            for (int i = 0; i < dtDatosPromocionesTarjetasAux.Rows.Count; i++)
            {
                dtDatosPromociones.ImportRow(dtDatosPromocionesTarjetasAux.Rows[i]);
            }
        }

        /// <summary>
        /// When a promotion applies, puts back every promotion table from its "SinTarjeta"
        /// snapshot, so discounts tied to the card are dropped. It then recalculates totals,
        /// check/card values and retention. It ends by clearing the card amount field for a new
        /// entry.
        /// </summary>
        private void regresarValoresconDescuento()
        {
            if (aplicaPromocion == true)
            {
                dsCondiciones = dsCondicionesSinTarjeta.Copy();
                dsPremios = dsPremiosSinTarjeta.Copy();
                dtTablaResultadoPromocion = dtTablaResultadoPromocionSinTarjeta.Copy();
                dtPromocionesCumplidas = dtPromocionesCumplidasSinTarjeta.Copy();
                // dsPremios1 and dtPromocionesCumplidasAux are copied from tables restored just
                // above. Moving these lines earlier would copy the card-dependent state instead.
                dsPremios1 = dsPremios.Copy();
                dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();
                dtPremios = dtPremiosSinTarjeta.Copy();
                dtPremiosCupon_O = dtPremiosCupon_OSinTarjeta.Copy();

                // The discount tables are emptied so cargarPremiosDescuentos below rebuilds them
                // from the restored dtPremios alone.
                dtDescuentosTabla.Rows.Clear();
                dtDescuentosTabla2.Rows.Clear(); //para guardar los premios creados en el pvp para el nuevo precio
                if (aplicaPromocion == true)
                {
                    // desdeTarjeta is true only while the recalculation calls run and is reset to
                    // false before leaving the block.
                    desdeTarjeta = true;
                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                    // total takes the value recomputed by regresarTotales from the detail grid and
                    // IVA1.
                    total = clsDistrDesc.ValorTotal;
                    if (!listaprecio && pTarjetas.Enabled == true) //no es por nueva lista precios y la tarjeta esta habilitada
                    {
                        aplicret = false;
                        calcularchequetar();
                        calcularretencion(true);
                    }
                    // A rental invoice recalculates retention here as well, so when the condition
                    // above also held, calcularretencion runs twice.
                    if (es_factura_alquiler.Equals("SI"))
                        calcularretencion(true);
                    if (dtPremios.Rows.Count > 0)
                        cargarPremiosDescuentos(dtPremios);

                    desdeTarjeta = false;
                }

                // The focus moves back to the card amount so the cashier re-enters it against the
                // restored totals.
                txtvalortarjeta.Text = "";
                txtvalortarjeta.Focus();

            }
        }

        /// <summary>
        /// Runs the same digit extraction and bin range lookup as obtenerTipoTarjeta, then lets the
        /// user complete the card data in frmDeslizarTarjeta. On success it returns the "switch"
        /// value of the last matching range, which is empty when none matched. When the dialog does
        /// not report success it returns the sentinel "nohacernada" and leaves the card fields
        /// unchanged.
        /// </summary>
        public string EnrutamientoSwitch(string trackk)
        {
            string digitosTrack = "";
            for (int r = 0; r < trackk.Length; r++)
            {
                if (trackk[r].Equals('0') || trackk[r].Equals('1') || trackk[r].Equals('2') || trackk[r].Equals('3') || trackk[r].Equals('4') || trackk[r].Equals('5') || trackk[r].Equals('6') ||
                    trackk[r].Equals('7') || trackk[r].Equals('8') || trackk[r].Equals('9'))
                {
                    digitosTrack = digitosTrack + trackk[r];
                }
                else if (digitosTrack != "")
                    break;

            }

            DataTable dtBinesVTC = consultasGenerales.ObtenerVTCBines();

            //Formatear el bin a 11 digitos para comparar
            string bin = "00000000000";
            // As in obtenerTipoTarjeta, this needs at least six leading digits and places them at
            // positions 3–8 of an 11-character string.
            bin = bin.Insert(3, digitosTrack.Substring(0, 6)).Substring(0, 11);
            string cod_financiadora = "";
            string switchh = "";
            //Verificador VCT
            for (int z = 0; z < dtBinesVTC.Rows.Count; z++)
            {
                if (Convert.ToDouble(bin) >= Convert.ToDouble(dtBinesVTC.Rows[z]["BinDesde"].ToString()) && Convert.ToDouble(bin) <= Convert.ToDouble(dtBinesVTC.Rows[z]["BinHasta"].ToString()))
                {
                    cod_financiadora = dtBinesVTC.Rows[z]["CodigoFinanciadora"].ToString();
                    switchh = dtBinesVTC.Rows[z]["switch"].ToString();
                }
            }
            // The dialog opens even when no range matched, in which case it receives an empty
            // financing code.
            frmDeslizarTarjeta frmTarjeta = new frmDeslizarTarjeta(cod_financiadora, this.strUbicacionLogicaNegocios, this.objConexion);
            frmTarjeta.codigofinanciadora = cod_financiadora;
            // ShowDialog blocks until the dialog closes, so procesocorrecto and the chosen values
            // are final when read below.
            frmTarjeta.ShowDialog();

            if (frmTarjeta.procesocorrecto)
            {
                // These fields are the shared state that ConectarDataFast and
                // AgregarFormaPAgoTrajeta read later. This method must therefore run and succeed
                // before either of them.
                tarjetaescogio = frmTarjeta.tarjeta;
                plazoescogio = frmTarjeta.plazoCredito;
                tipocreditoescogio = frmTarjeta.tipo_creditoswitch;
                nombretarjeta = frmTarjeta.nombretarjeta;
                bancotarjeta = frmTarjeta.banco;
                tipocreditovtc = frmTarjeta.tipo_creditovtc;
                nombrediferido = frmTarjeta.nombrediferido;
                return switchh;

            }
            else
            {
                return "nohacernada";
            }
        }

        /// <summary>
        /// Checks that the matrix answers a ping before requesting the card authorization. The
        /// address comes from the first row's tabladescripcion column and the ping waits up to 2500
        /// ms. Every failure branch replaces dtDataFast with a one-column "Error" table holding a
        /// message and still sets ProcesaAutorizacion to "OK". Callers therefore have to inspect
        /// dtDataFast, not just the status. An exception, such as one Ping.Send throws for an
        /// unresolvable host, is shown in a message box and leaves ProcesaAutorizacion as it was.
        /// </summary>
        public void ConectarDataFast()
        {
            try
            {

                Ping enviarPing = new Ping();
                DataTable dtConsultaConfServer = consultasGenerales.ObtenerTablaTablas();
                if (dtConsultaConfServer != null)
                {
                    if (dtConsultaConfServer.Rows.Count != 0)
                    {
                        string ipMatriz = dtConsultaConfServer.Rows[0]["tabladescripcion"].ToString();
                        if (!ipMatriz.Equals(""))
                        {

                            //Devuelve un objeto tipo Ping enviando el ip de la Matriz
                            PingReply StatusIP = enviarPing.Send(ipMatriz, 2500);
                            // The status enum is compared by its name, so only IPStatus.Success
                            // counts as connected.
                            String estadoIP = StatusIP.Status.ToString();
                            //Pregunta si existe Conección con la matriz

                            if (estadoIP.Equals("Success"))
                            {
                                // procesarAutorizacion replaces trama with trackI and trackII
                                // before sending, so this value is not what reaches
                                // ProcesarTarjeta.
                                trama = txtNoTarjeta.Lines;
                                tipocredito = tipocreditoescogio;
                                numeromeses = plazoescogio;
                                codigoverificacion = txtCodAutorizacion.Text;

                                // The credit type chosen in the dialog is remapped before sending:
                                // "02" becomes "03" and "05" becomes "02". Every other code passes
                                // unchanged.
                                if (tipocredito.Equals("02"))
                                {
                                    tipocredito = "03";
                                }
                                else if (tipocredito.Equals("05"))
                                    tipocredito = "02";

                                // An empty verification code is sent as "0000" rather than as an
                                // empty field.
                                if (codigoverificacion.Equals(""))
                                    codigoverificacion = "0000";
                                procesarAutorizacion();

                            }
                            else
                            {
                                dtDataFast = new DataTable();
                                dtDataFast.Columns.Add("Error");
                                DataRow drData;
                                drData = dtDataFast.NewRow();
                                drData[0] = "No existe Conección con la Matriz";
                                dtDataFast.Rows.Add(drData);
                                ProcesaAutorizacion = "OK";
                            }
                        }
                        else
                        {
                            dtDataFast = new DataTable();
                            dtDataFast.Columns.Add("Error");
                            DataRow drData;
                            drData = dtDataFast.NewRow();
                            drData[0] = "No se encuentra Ip de la Matriz";
                            dtDataFast.Rows.Add(drData);
                            ProcesaAutorizacion = "OK";
                        }

                    }
                    else
                    {
                        dtDataFast = new DataTable();
                        dtDataFast.Columns.Add("Error");
                        DataRow drData;
                        drData = dtDataFast.NewRow();
                        drData[0] = "No se cargo la tabla con la Información de la Matriz";
                        dtDataFast.Rows.Add(drData);
                        ProcesaAutorizacion = "OK";
                    }


                }
                else
                {
                    dtDataFast = new DataTable();
                    dtDataFast.Columns.Add("Error");
                    DataRow drData;
                    drData = dtDataFast.NewRow();
                    drData[0] = "No se cargo la tabla con la Información de la Matriz";
                    dtDataFast.Rows.Add(drData);
                    ProcesaAutorizacion = "OK";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "ERROR...!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns user text into a decimal, whichever separator was typed. The other separator is
        /// replaced with the current culture's decimal separator, the text is parsed in that
        /// culture and the value is rounded to 2 places with the default to-even rounding. Example
        /// with a "," culture: "12.345" becomes "12,345", then 12.345, then 12.34. A culture whose
        /// separator is neither "." nor "," gets 0.
        /// </summary>
        public decimal cambiaraDecimal(string numCadena)
        {
            decimal resultado = 0;
            CultureInfo currentCulture = Application.CurrentCulture;
            string Separador = currentCulture.NumberFormat.NumberDecimalSeparator;

            switch (Separador)
            {
                case ".":
                    resultado = Math.Round(Convert.ToDecimal(numCadena.Replace(",", Separador)), 2);
                    break;
                case ",":
                    resultado = Math.Round(Convert.ToDecimal(numCadena.Replace(".", Separador)), 2);
                    break;
            }

            return resultado;
        }
        /// <summary>
        /// Records the card chosen through EnrutamientoSwitch as a payment in four places: the
        /// dgFormasPago grid, dtFormasPago, dtTar and dtDatosFP. It also lowers the cash due. Any
        /// exception shows a message with the support extension and returns false; rows added
        /// before the failing step stay in place.
        /// </summary>
        private bool AgregarFormaPAgoTrajeta(string procesadoratarjeta)
        {
            try
            {
                Object[] valoresFormaPago1 = new Object[4];
                decimal valorPago = 0;
                // dtTar is rebuilt empty on each call, so it holds only the most recently added
                // card.
                dtTar = schemaTARJETA();
                valorPago = Convert.ToDecimal(txtvalortarjeta.Text.Trim().Equals("") ? "0" : txtvalortarjeta.Text);
                // listaprecio = true is the flag that makes regresarValoresconDescuento skip its
                // own check/card and retention recalculation.
                listaprecio = true;
                calcularchequetar();
                valorTarjeta = Convert.ToDecimal(txtvalortarjeta.Text);
                // Once the first payment is a card, the corporate and agreement panels are locked.
                if (dgFormasPago.Rows.Count == 0)
                {
                    pCorporativo.Enabled = false;
                    pConvenio.Enabled = false;
                }
                valoresFormaPago1[0] = nombretarjeta;
                valoresFormaPago1[1] = txtvalortarjeta.Text;
                valoresFormaPago1[2] = this.tabtarcredito;

                // The row id continues from the last grid row's gvdatos value. Example: last id 3
                // gives 4, and an empty grid gives 1. The same id is stored as IDFILA in dtDatosFP
                // to link the two rows.
                if (dgFormasPago.Rows.Count > 0)
                    valoresFormaPago1[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1;
                else
                    valoresFormaPago1[3] = 1;

                dgFormasPago.Rows.Add(valoresFormaPago1);

                // Rows.Add copies the array values into cells, so changing index 2 afterwards
                // affects only the dtFormasPago row: the grid shows tabtarcredito while the table
                // stores 0.
                valoresFormaPago1[2] = 0;

                this.dtFormasPago.Rows.Add(valoresFormaPago1);
                // Cash due drops by the card amount. Example: 50.00 due and 20 by card leaves 30.
                valorPago = (Convert.ToDecimal(txtEfectivo.Text) - valorPago);
                txtEfectivo.Text = Math.Round(valorPago, 2).ToString();

                DataRow filaTarjeta = dtTar.NewRow();
                filaTarjeta["valor"] = txtvalortarjeta.Text;
                filaTarjeta["novoucher"] = txtNoVoucher.Text;
                filaTarjeta["idtarjeta"] = tarjetaescogio;
                filaTarjeta["tarjeta"] = nombretarjeta;
                // The filter stays on dtConvenios.DefaultView after this method returns. Rows[0]
                // throws when no agreement row has this idtarjeta, which sends the call to the
                // catch.
                dtConvenios.DefaultView.RowFilter = "idtarjeta = '" + Convert.ToString(tarjetaescogio) + "'";
                DataTable dtConvenioTarjeta = dtConvenios.DefaultView.ToTable();
                filaTarjeta["idformapago"] = dtConvenioTarjeta.Rows[0]["idformapago"].ToString();
                filaTarjeta["formapago"] = dtConvenioTarjeta.Rows[0]["descripcion"].ToString();
                filaTarjeta["abreviatura"] = dtConvenioTarjeta.Rows[0]["abreviatura"].ToString();
                // In a custom format "/" becomes the culture's date separator, so the stored text
                // depends on the machine's culture.
                filaTarjeta["validez"] = dtValidezTar.Value.ToString("yyyy/MM/dd");
                filaTarjeta["notarjeta"] = txtTarjetaManual.Text;
                filaTarjeta["autorizacion"] = txtAutorizacionTar.Text;
                filaTarjeta["nolote"] = txtLoteTar.Text;
                filaTarjeta["telefono"] = txtTelefonoTar.Text;
                dtTar.Rows.Add(filaTarjeta);

                DataRow drFormaPago = dtDatosFP.NewRow();  //****** formas de pago

                drFormaPago["ABREVIATURA"] = "TAR";         //DatatTable que guardar todas las formas depago  modDataSets.vdatosfp
                drFormaPago["NOMBREFP"] = nombretarjeta;
                drFormaPago["VALOR"] = txtvalortarjeta.Text;
                drFormaPago["NOVOUCHER"] = txtNoVoucher.Text;
                drFormaPago["VALIDEZ"] = dtValidezTar.Value.ToString("yyyy/MM/dd");
                drFormaPago["NOTARJETA"] = txtTarjetaManual.Text;
                drFormaPago["AUTORIZACION"] = txtAutorizacionTar.Text;
                drFormaPago["TELEFONO"] = txtTelefonoTar.Text;
                drFormaPago["LOTE"] = txtLoteTar.Text;
                drFormaPago["NORETENCION"] = "";
                drFormaPago["TIPORETENCION"] = "";
                drFormaPago["NOCHEQUE"] = "";
                drFormaPago["CODIGOBANCO"] = bancotarjeta;
                // CUENTA stores the processor value passed in by the caller, and CODIGOBANCO the
                // bank picked in the dialog.
                drFormaPago["CUENTA"] = procesadoratarjeta;
                drFormaPago["AUTMATRIZ"] = "";
                drFormaPago["DEDUCIBLE"] = "";
                drFormaPago["COPAGO"] = "";
                drFormaPago["RECARGO"] = "";
                drFormaPago["DSCADICIONAL"] = "";
                // These three values come from the row behind cboTarjeta's selected item, so a
                // card must be selected there or the cast throws.
                drFormaPago["NOMBRECORTO"] = ((DataRowView)cboTarjeta.SelectedItem).Row["codigo_alterno"].ToString();
                drFormaPago["IDFILA"] = valoresFormaPago1[3];
                drFormaPago["IDEMISOR"] = ((DataRowView)cboTarjeta.SelectedItem).Row["tipo_idemisor"].ToString();
                drFormaPago["NOEMISOR"] = ((DataRowView)cboTarjeta.SelectedItem).Row["numero_idemisor"].ToString();
                drFormaPago["PLAZOVENCIMIENTO"] = plazoescogio;
                drFormaPago["TARJETA"] = tarjetaescogio;
                drFormaPago["TIPOCREDITO"] = tipocreditovtc;
                dtDatosFP.Rows.Add(drFormaPago);


                // Once the entry fields are cleared, the card/check flag is set and credit-note
                // payment is locked.
                borrarTarjetas();
                pagoTarCheque = true;
                pNotasCredito.Enabled = false;
            }
            catch
            {
                MessageBox.Show("Error al ingresar la forma de pago tarjeta. Ur. Llame a Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the authorization request through ProcesarTarjeta and stores the response table in
        /// dtDataFast. It sets ProcesaAutorizacion to "OK" when no exception occurs, or to a
        /// prefixed error message when one does. tipocredito, numeromeses and codigoverificacion
        /// must already be set, as ConectarDataFast does.
        /// </summary>
        public void procesarAutorizacion()
        {
            try
            {
                // Amounts round half away from zero: 10.005 becomes 10.01, where the default
                // to-even rounding would give 10.00. ToString uses the current culture's
                // separator.
                string MontoProcesar = Math.Round(this.valorTarjetaCredito, 2, MidpointRounding.AwayFromZero).ToString();
                string Impuesto = Math.Round(this.ValorIva, 2, MidpointRounding.AwayFromZero).ToString();
                trama = new string[2];
                trama[0] = trackI;
                trama[1] = trackII;


                // The switch location is built as the UNC share \\<strIpServer>\Switch.
                ProcesarTarjeta procesarTarjeta = new ProcesarTarjeta(strOficina, codCajaRegistradora, @"\\" + this.strIpServer + @"\Switch",
                                                                       this.strUbicacionLogicaNegocios, objConexion);
                dtDataFast = procesarTarjeta.Requerimiento_autorizacion(this.trama, MontoProcesar,
                                                                        tipocredito, numeromeses, Impuesto, codigoverificacion);


                ProcesaAutorizacion = "OK";
            }
            catch (Exception ex)
            {
                ProcesaAutorizacion = "ERROR AL RESPONDER DATAFAST: " + ex.Message;
            }
        }

        /// <summary>
        /// Builds the twelve-column "TARJETA" table that AgregarFormaPAgoTrajeta fills. Columns.Add
        /// with only a name creates string columns, so every value is stored as text.
        /// </summary>
        private DataTable schemaTARJETA()
        {
            DataTable dt = new DataTable("TARJETA");
            dt.Columns.Add("valor");
            dt.Columns.Add("novoucher");
            dt.Columns.Add("idtarjeta");
            dt.Columns.Add("tarjeta");
            dt.Columns.Add("idformapago");
            dt.Columns.Add("formapago");
            dt.Columns.Add("abreviatura");
            dt.Columns.Add("validez");
            dt.Columns.Add("notarjeta");
            dt.Columns.Add("autorizacion");
            dt.Columns.Add("nolote");
            dt.Columns.Add("telefono");
            return dt;
        }

        /// <summary>
        /// Works like cargarDatosPromocionesTarjeta, but the card name comes from the parameter and
        /// the bank from cboBancoTar.Text. For an order (sd_esPedido) whose promotion table is
        /// still empty nothing is added: neither header row is created, the table stays empty and
        /// the import at the end is skipped. Outside an order the first header row makes the table
        /// non-empty, so the saved card rows are imported.
        /// </summary>
        private void cargarDatosPromocionesTarjetaVoucherManual(string nombreTarjeta)
        {
            DataTable dtPromocionesCampos = consultaPromociones.ObtenerPROMOCIONES_CAMPOSFACTURACION();
            dtPromocionesCampos.DefaultView.RowFilter = "NOMBRE='TARJETAS'";
            dtPromocionesCampos = dtPromocionesCampos.DefaultView.ToTable().Copy();

            if (dtPromocionesCampos != null && dtPromocionesCampos.Rows.Count > 0)
            {
                if (dtDatosPromociones != null && dtPromocionesCampos.Rows.Count > 0)
                {
                    bool crearPromocion = true;

                    if (sd_esPedido)
                    {//cuando no había detalle y el pedido es del Datafast
                        if (dtDatosPromociones.Rows.Count == 0)
                            crearPromocion = false;
                    }

                    if (crearPromocion)
                    {

                        DataRow rowUltimaPromocionDetalle = dtDatosPromociones.NewRow();
                        rowUltimaPromocionDetalle["CODIGO"] = dtPromocionesCampos.Rows[0]["CODIGOSCONDICIONES"].ToString();
                        rowUltimaPromocionDetalle["CODARTICULO"] = "-1";
                        rowUltimaPromocionDetalle["VALOR"] = nombreTarjeta;
                        rowUltimaPromocionDetalle["Valor_pos"] = "-1";
                        rowUltimaPromocionDetalle["PVP"] = "-1";
                        rowUltimaPromocionDetalle["PCADENA"] = "-1";
                        rowUltimaPromocionDetalle["VTOTAL"] = "-1";
                        rowUltimaPromocionDetalle["IVA"] = "-1";
                        rowUltimaPromocionDetalle["TIPO"] = "ENCABEZADO";
                        rowUltimaPromocionDetalle["CLASE"] = "-1";
                        rowUltimaPromocionDetalle["LINEA"] = "-1";
                        dtDatosPromociones.Rows.Add(rowUltimaPromocionDetalle);
                    }
                }
            }

            // Fetched again because the variable now holds only the filtered TARJETAS copy.
            dtPromocionesCampos = consultaPromociones.ObtenerPROMOCIONES_CAMPOSFACTURACION();
            dtPromocionesCampos.DefaultView.RowFilter = "NOMBRE='nombreBanco'";
            dtPromocionesCampos = dtPromocionesCampos.DefaultView.ToTable().Copy();


            if (dtPromocionesCampos != null && dtPromocionesCampos.Rows.Count > 0)
            {
                if (dtDatosPromociones != null && dtPromocionesCampos.Rows.Count > 0)
                {
                    bool crearPromocion = true;

                    if (sd_esPedido)
                    {//cuando no había detalle y el pedido es del Datafast
                        if (dtDatosPromociones.Rows.Count == 0)
                            crearPromocion = false;
                    }

                    if (crearPromocion)
                    {
                        DataRow rowUltimaPromocionDetalle = dtDatosPromociones.NewRow();
                        rowUltimaPromocionDetalle["CODIGO"] = dtPromocionesCampos.Rows[0]["CODIGOSCONDICIONES"].ToString();
                        rowUltimaPromocionDetalle["CODARTICULO"] = "-1";
                        rowUltimaPromocionDetalle["VALOR"] = cboBancoTar.Text;
                        rowUltimaPromocionDetalle["Valor_pos"] = "-1";
                        rowUltimaPromocionDetalle["PVP"] = "-1";
                        rowUltimaPromocionDetalle["PCADENA"] = "-1";
                        rowUltimaPromocionDetalle["VTOTAL"] = "-1";
                        rowUltimaPromocionDetalle["IVA"] = "-1";
                        rowUltimaPromocionDetalle["TIPO"] = "ENCABEZADO";
                        rowUltimaPromocionDetalle["CLASE"] = "-1";
                        rowUltimaPromocionDetalle["LINEA"] = "-1";
                        dtDatosPromociones.Rows.Add(rowUltimaPromocionDetalle);
                    }
                }
            }

            // The saved card rows are imported only when there is at least one promotion row to
            // attach them to.
            if (dtDatosPromociones != null && dtDatosPromociones.Rows.Count > 0)
            {
                for (int i = 0; i < dtDatosPromocionesTarjetasAux.Rows.Count; i++)
                {
                    dtDatosPromociones.ImportRow(dtDatosPromocionesTarjetasAux.Rows[i]);
                }
            }
        }
        #endregion

        #region Convenios
        /// <summary>
        /// Reports whether a payment row already carries this name in nombrefp. The comparison is
        /// exact and case-sensitive.
        /// </summary>
        private bool convrep(string nombreconv)
        {
            foreach (DataRow dr in dtDatosFP.Rows)
            {
                if (dr["nombrefp"].ToString().Equals(nombreconv))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the frequent-medication items in the detail grid against the items the agreement
        /// allows, when the agreement has such a list. Each allowed item is queued in
        /// cuponesqsedebenimprimir and loses its red highlight. The name of each disallowed one is
        /// added to the returned text, one per line. An empty result means either no restriction
        /// list or every item passed; conveniorestmf tells the two apart.
        /// </summary>
        private string validararticulosmedicacionfrecuenteconvenio()
        {
            string nombres = "";
            string codigo = "";
            conveniorestmf = false;

            if (dtartmfconvenio != null && dtartmfconvenio.Rows.Count != 0)
            {
                conveniorestmf = true;
                for (int n = 0; n < dgDetalle.Rows.Count; n++)
                {
                    codigo = dgDetalle.Rows[n].Cells["codarticulo"].Value.ToString();
                    if (dtProductosAsignados.Select(" es_mf='S' AND CODIGO='" + codigo + "'").Length > 0)
                    {
                        if (dtartmfconvenio.Select("cod_articulos='" + codigo + "'").Length != 0)
                        {
                            decimal cantidad = Convert.ToDecimal(dgDetalle.Rows[n].Cells["cantidad"].Value.ToString());
                            decimal fraccion = Convert.ToDecimal(dgDetalle.Rows[n].Cells["fraccion"].Value.ToString());
                            int valor_pos = Convert.ToInt32(dgDetalle.Rows[n].Cells["valor_pos"].Value.ToString());
                            // Units are whole packs times valor_pos plus loose fractions. Example:
                            // 2 packs of 10 plus 3 gives 23.
                            cantidad = cantidad * valor_pos;
                            fraccion = fraccion + cantidad;

                            DataRow nrow = cuponesqsedebenimprimir.NewRow();
                            nrow["codArticulo"] = codigo;
                            nrow["cantidad"] = fraccion;
                            cuponesqsedebenimprimir.Rows.Add(nrow);

                            if (dgDetalle.Rows[n].DefaultCellStyle.BackColor == Color.Red)
                                dgDetalle.Rows[n].DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            nombres = nombres + dgDetalle.Rows[n].Cells["nombre"].Value.ToString() + "\n";
                        }
                    }
                }
            }
            return nombres;
        }

        /// <summary>
        /// Appends each ID_PROMOCION of the agreement followed by a comma, so IDs 5 and 7 add
        /// "5,7,". It does not clear promocionesconvenio first; llenarConvenios resets it.
        /// </summary>
        private void validarpromocionesconvenio()
        {
            if (dtartconveniopromo != null && dtartconveniopromo.Rows.Count > 0)
            {
                for (int p = 0; p < dtartconveniopromo.Rows.Count; p++)
                {
                    promocionesconvenio = promocionesconvenio + dtartconveniopromo.Rows[p]["ID_PROMOCION"].ToString() + ",";
                }
            }
        }

        /// <summary>
        /// Builds the thirteen-column "CONVENIO" table, with every column stored as string.
        /// </summary>
        private DataTable schemaCONVENIO()
        {
            DataTable dt = new DataTable("CONVENIO");
            dt.Columns.Add("valor");
            dt.Columns.Add("convenio");
            dt.Columns.Add("autorizacionmatriz");
            dt.Columns.Add("deducible");
            dt.Columns.Add("autorizacionconvenio");
            dt.Columns.Add("copago");
            dt.Columns.Add("recargo");
            dt.Columns.Add("dscadicional");
            dt.Columns.Add("idtarjeta");
            dt.Columns.Add("tarjeta");
            dt.Columns.Add("idformapago");
            dt.Columns.Add("formapago");
            dt.Columns.Add("abreviatura");
            return dt;
        }
        #endregion
        /// <summary>
        /// Returns "OK" or a message when the amount asked exceeds available credit. For EsCalravex
        /// clients the credit is fetched from the web service and the limit is not enforced.
        /// </summary>
        private string validarcredito()
        {
            string respuesta = "OK";

            // Outside EsCalravex, objcredito must already hold the credit data, because it is
            // indexed below without being fetched.
            if (EsCalravex)
                objcredito = new FormasPago.WSCreditoPV.ServiceSoapClient().creditocliente(dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString());

            decimal valorSolicitado;
            // The requested amount is read from the corporate box or the agreement box; an empty
            // or non-numeric box throws here.
            if (esCorporativo)
                valorSolicitado = Convert.ToDecimal(txtValorCorporativo.Text);
            else
                valorSolicitado = Convert.ToDecimal(txtValorConv.Text);

            // Items 7, 8 and 9 of objcredito are available credit, assigned credit and days. A
            // comma is turned into "." before parsing with the invariant culture.
            decimal creditodispo = Convert.ToDecimal(objcredito[7].Replace(",", "."), CultureInfo.InvariantCulture);

            decimal dias;
            decimal creditoasignado = Convert.ToDecimal(objcredito[8].Replace(",", "."), CultureInfo.InvariantCulture);
            dias = Convert.ToDecimal(objcredito[9].Replace(",", "."), CultureInfo.InvariantCulture);
            // CreditoDisponible is updated before the limit check, so it is set even when the
            // over-limit message is returned.
            CreditoDisponible = creditodispo;
            if (valorSolicitado > creditodispo && !EsCalravex)
            {
                return "\nEl Cupo Solicitado supera el Saldo disponible y no puede Sobregirarse";
            }
            return respuesta;
        }

        private void realizapagos()
        {
            decimal recibo = new decimal();
            // valorpagado is the sum of the payments entered so far, which the change and cash
            // formulas subtract from the invoice total.
            decimal valorpagado = sumarfpagos();
            decimal retenciontot = new decimal();
            retenciontot = Convert.ToDecimal(this.txtValorRet.Text);
            if (esProforma)
            {
                if (FormaPagoRecuperadaProformaFact.Equals("CONV") || FormaPagoRecuperadaProformaFact.Equals("CORP"))
                    retenciontot = Convert.ToDecimal(this.txtValorRet.Text);
            }

            if (!this.txtPago.Text.Trim().Equals("") && !this.txtPago.Text.Trim().Equals("0"))
            {
                // Change equals the amount handed over minus what is still owed after payments and
                // retention. Example with no retention: total
                // 100, already paid 60, handed 50 gives change 10 and cash 0. Handed 30 gives -10,
                // so change shows 0 and cash due 40. A retention already paid is among the payments.
                if (dtRet != null && dtRet.Rows.Count > 0) retenciontot = 0;
                recibo = Convert.ToDecimal(txtPago.Text) - (Convert.ToDecimal(txtTotalFactura.Text) - valorpagado - retenciontot);
                txtVuelto.Text = recibo.ToString();
                if (recibo >= 0)
                    txtEfectivo.Text = "0";
                else
                {
                    txtVuelto.Text = "0";
                    txtEfectivo.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorpagado - retenciontot, 2).ToString();
                }
            }
            else
            {
                // With no amount handed over, only the cash still due is computed.
                decimal valtotalfac;

                // && binds tighter than ||, so each field counts when it is non-blank and not the
                // text "0". Text such as "0.00" counts as a charge.
                if (!this.txtRecargoCorp.Text.Trim().Equals("") && !this.txtRecargoCorp.Text.Trim().Equals("0")
                    || !this.txtRecargo.Text.Trim().Equals("") && !this.txtRecargo.Text.Trim().Equals("0")
                    || !this.txtCopago.Text.Trim().Equals("") && !this.txtCopago.Text.Trim().Equals("0")
                    || !this.txtCopagoCorp.Text.Trim().Equals("") && !this.txtCopagoCorp.Text.Trim().Equals("0"))
                {
                    //Se elevo el valor a 4 decimales para que no haya descuadres al cobrar
                    valtotalfac = Math.Round(Convert.ToDecimal(txtTotalFactura.Text), 4);
                    txtEfectivo.Text = Math.Round((valtotalfac - valorpagado - retenciontot), 2).ToString();
                }
                else
                {
                    // Without surcharge or copay the total comes from the discount calculator.
                    // Example: 100 plus valorExtra 5 with 30 paid and no retention leaves 75 in
                    // cash.
                    valtotalfac = Math.Round(clsDistrDesc.ValorTotal, 4);
                    //***********INTERES*************************
                    if (valorExtra > 0)
                        valtotalfac = valtotalfac + valorExtra;

                    txtEfectivo.Text = Math.Round((valtotalfac - valorpagado - retenciontot), 2).ToString();
                    txtVuelto.Text = "0";
                }
            }
        }

        #region NotasCredito

        /// <summary>
        /// Looks up the credit note built from the invoice number: "002R" + invoice + "D" + the
        /// invoice from index 6 on. It returns "ok" when the note is usable and loads its local
        /// rows into dt_notacreditocanje. It returns a message when the matrix shows it already
        /// applied. On connection or configuration problems it shows a box and returns null, and
        /// any exception inside the try also gives null.
        /// </summary>
        public string BuscarNotaCredito(string num_factura)
        {
            // This runs outside the try, so an invoice shorter than 6 characters throws to the
            // caller. Example: "0010020000123" gives "002R0010020000123D0000123".
            string num_nc = "002R" + num_factura + "D" + num_factura.Substring(6);
            // The built number is kept in the Tag of txtNotaCredito for later use.
            txtNotaCredito.Tag = num_nc;
            try
            {
                Ping enviarPing = new Ping();
                DataTable dtConsultaConfServer = consultasGenerales.ObtenerTablaTablas();
                if (dtConsultaConfServer != null)
                {
                    if (dtConsultaConfServer.Rows.Count != 0)
                    {
                        string ipMatriz = dtConsultaConfServer.Rows[0]["tabladescripcion"].ToString();
                        if (!ipMatriz.Equals(""))
                        {
                            //Devuelve un objeto tipo Ping enviando el ip de la Matriz
                            PingReply StatusIP = enviarPing.Send(ipMatriz, 2500);
                            String estadoIP = StatusIP.Status.ToString();
                            //Pregunta si existe Conección con la matriz
                            if (estadoIP.Equals("Success"))
                            {
                                DataTable dt_ncr = consultasGenerales.ObtenerNotaCreditoMatriz(num_nc);
                                DataTable dt_farmacia_ncr = consultasGenerales.ObtenerNotaCreditoFarmacia(num_nc);
                                if (dt_ncr.Rows.Count > 0)
                                {
                                    // Only the first matrix row's trimmed estado is checked; "P"
                                    // means the note is still usable.
                                    if (dt_ncr.Rows[0]["estado"].ToString().Trim().Equals("P"))
                                    {
                                        dt_notacreditocanje = dt_farmacia_ncr.Copy();
                                        return "ok";
                                    }
                                    else
                                        return "Nota de Crédito aplicada en matriz!!!!!";
                                }
                                else
                                {
                                    // A note the matrix does not know is accepted using only the
                                    // local data.
                                    dt_notacreditocanje = dt_farmacia_ncr.Copy();
                                    return "ok";
                                }
                            }
                            else
                            {
                                MessageBox.Show("Error: No existe conexión a la Matriz.\nComuníquese con Redes", "Alerta");
                            }
                        }
                        else
                        {
                            MessageBox.Show("Error: No existe direccion ip de la Matriz\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error: Al sacar datos de dirección IP", "Alerta");
                    }
                }
                else
                {
                    MessageBox.Show("Error: Al sacar datos de dirección IP", "Alerta");
                }
            }
            catch
            {
            }
            return null;
        }
        #endregion

        #region Bonos
        /// <summary>
        /// Reports whether a bond payment (ABREVIATURA "BON") with this code in AUTORIZACION is
        /// already in dtDatosFP. Callers can use it to refuse the same bond twice.
        /// </summary>
        private bool contienebon(string codbono)
        {
            foreach (DataRow dr in dtDatosFP.Rows)
            {
                if (dr["ABREVIATURA"].ToString().Equals("BON"))
                {
                    if (dr["AUTORIZACION"].ToString().Equals(codbono))
                        return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Loads the credit-note validity in days from the first cell of the query result. An empty
        /// or null result leaves vigencia_notascredito unchanged, and non-integer text throws from
        /// Int32.Parse.
        /// </summary>
        public void VigenciaNotaCredito()
        {
            DataTable dtConsultaConfServer = consultasGenerales.ObtenerDiasVigenciaNotaCredito();
            if (dtConsultaConfServer != null)
            {
                if (dtConsultaConfServer.Rows.Count > 0)
                    vigencia_notascredito = Int32.Parse(dtConsultaConfServer.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Resets the credit-note panel for a new search. dt_notacreditocanje becomes an empty
        /// table, not null, so code reading its Rows still works.
        /// </summary>
        public void LimpiarCamposNotaCredito()
        {
            txtNotaCredito.Enabled = true;
            txtNotaCredito.Text = "";
            txtValorPAgado.Text = "";
            txtValorPagar.Text = "";
            txtSaldoaPagarNC.Text = "";
            btnPagarNC.Enabled = false;
            pNotasCredito.Enabled = true;
            btnBuscarNC.Enabled = true;
            btnNuevo.Enabled = false;
            txtFexhaNCR.Text = "";
            dt_notacreditocanje = new DataTable();
        }
        /// <summary>
        /// Prepares the form for the agreement in fila. The detail is repriced first and totals
        /// recomputed after, so total reflects the new prices. Then the agreement fields and
        /// promocionesconvenio are cleared, payment is enabled and the agreement name is set in
        /// cboConvenios.
        /// </summary>
        private void llenarConvenios(DataRow fila)
        {
            // The prices come from sucursalPrecios with 0 as the third argument, and
            // ColocarNewPrecios writes them into dgDetalle before regresarTotales reads the grid.
            DataTable dtNuevoPrecio = GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);
            ColocarNewPrecios(dtNuevoPrecio);
            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
            total = clsDistrDesc.ValorTotal;
            txtRecargo.Text = "";
            txtAutMatriz.Text = "";
            txtDeducible.Text = "";
            txtAutConvenio.Text = "";
            txtCopago.Text = "";
            txtDscAdicional.Text = "";
            txtValorConv.Text = "";
            promocionesconvenio = ""; //para identificar que promociones me pertenecen a este convenio
            btnPagarCon.Enabled = true;
            conveniorestmf = false;
            aceptaPago = true;
            cboConvenios.Text = fila["nombrefp"].ToString();
        }
    }
}

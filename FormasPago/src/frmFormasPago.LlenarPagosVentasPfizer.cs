/*
 * Provides helper routines for the payment-method form, and they share the form's fields, grids
 * and tables. Some routines undo or reload a payment: they restore corporate pricing and clear its
 * inputs, remove a cheque row, or put a card row's values back into the card inputs. Others read
 * the sale grid and the assigned-products table, turn quantities into units and build tables of
 * promotion-eligible items and redemption records. The voucher check first pings a host read from
 * the database, then calls a credit web service and accepts the voucher only if a chain of status,
 * date and balance checks passes. The remaining routines spread the discount over payment rows,
 * sum the paid amounts and pack agreement settings into a one-row table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using modControles;
using System.Net.NetworkInformation;
using FormasPago.Clases;
using FormasPago.WSCreditoPV;
using System.Linq.Expressions;
namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        /// <summary>
        /// Undoes a corporate payment. Prices from GenerarDTNuevosPrecios for sucursalPrecios are
        /// written back into dgDetalle, totals are recomputed, and the corporate inputs and flags
        /// are reset to their starting state. The combo is left showing the row's nombrefp.
        /// </summary>
        private void llenarCorporativos(DataRow fila)
        { 
            // Prices must be placed before regresarTotales runs, because that call recomputes
            // totals from the grid as it stands; in the reverse order ValorTotal would reflect the
            // old prices.
            DataTable dtConvenio = GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);
            ColocarNewPrecios(dtConvenio);
            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
            // regresarTotales updates the grid through ref, and total is then read from the
            // ValorTotal it leaves behind.
            total = clsDistrDesc.ValorTotal;
            txtRecargoCorp.Text = "";
            txtAutMatrizCorp.Text = "";
            txtDeducibleCorp.Text = "";
            this.txtAutCredito.Text = "";
            txtCopagoCorp.Text = "";
            txtDscAdicionalCorp.Text = "";
            txtValorCorporativo.Text = "";
            promocionesconvenio = "";
            // Payment is re-enabled and the authorization request disabled. conveniorestmf,
            // aceptaPago and listaprecio are cleared so the next corporate payment starts without
            // the previous one's state.
            btnPagarCorporativo.Enabled = true;
            conveniorestmf = false;
            btnpedirautorizacion.Enabled = false;
            aceptaPago = false;
            listaprecio = false;
            cboCorporativo.Enabled = true;
            cboCorporativo.Text = fila["nombrefp"].ToString();
 
        }
        /// <summary>
        /// Removes from dtCheque the cheque whose nocheque matches the given payment row, then
        /// calls AcceptChanges so the table holds no pending changes.
        /// </summary>
        private void llenarCheques(DataRow fila)
        {
            // The key has to be set before Rows.Find can look up by nocheque. Setting it throws if
            // existing rows repeat a nocheque value.
            dtCheque.PrimaryKey = new DataColumn[] { dtCheque.Columns["nocheque"] };
            DataRow dr = dtCheque.Rows.Find(fila["nocheque"]);
            dtCheque.Rows.Remove(dr);
            dtCheque.AcceptChanges();
        }
        /// <summary>
        /// Reloads a card payment into the card inputs. Discounted values are restored first, the
        /// amount box is cleared, and voucher, authorization, card, lot, phone, bank, credit type
        /// and term are copied from the row.
        /// </summary>
        private void llenarTarjetas(DataRow fila)
        {
            regresarValoresconDescuento();
            txtvalortarjeta.Text="";
            txtNoVoucher.Text = fila["novoucher"].ToString();
            txtAutorizacionTar.Text = fila["autorizacion"].ToString();
            cboTarjeta.SelectedValue = fila["TARJETA"];
            txtNoTarjeta.Text = fila["notarjeta"].ToString();
            txtLoteTar.Text = fila["lote"].ToString();
            txtTelefonoTar.Text = fila["telefono"].ToString();
            cboTarjeta.SelectedValue = fila["tarjeta"].ToString();
            cboBancoTar.SelectedValue = fila["codigobanco"].ToString();
            DataTable dttipocredito = dtTipoCredito;
            string codigoTipoCredito=string.Empty;
            // The row stores the credit-type text, while the combo's value is the codigo_medianet.
            // The filter maps one to the other through dtTipoCredito. When no row matches,
            // codigoTipoCredito stays empty.
            dttipocredito.DefaultView.RowFilter = "tipo_credito ='" + fila["tipocredito"].ToString() + "'";//FILTRO LOS DATOS PARA CAMBIAR  AL CODIGO Y COLOCARLO EN EL COMBO#
            if (dttipocredito.DefaultView.ToTable().Rows.Count > 0)
                codigoTipoCredito = dttipocredito.DefaultView.ToTable().Rows[0]["codigo_medianet"].ToString();
            // The combo is reloaded before SelectedValue is assigned, so the selection is made
            // against the freshly loaded items.
            this.CargarTipoCredito();
            cbotipocredito.SelectedValue = codigoTipoCredito;
            cboplazo.Text= fila["plazovencimiento"].ToString();
            if (cboplazo != null)
            {
                cboplazo.Text = fila["plazovencimiento"].ToString();
                // The term combo is enabled only when the row carried a term. An empty term leaves
                // its enabled state unchanged.
                if (cboplazo.Text != string.Empty)
                    cboplazo.Enabled = true;
            }
        }
       
   
        /// <summary>
        /// Builds dtArtMF with CODIGO, CANTIDAD and Fecha_Factura for products marked es_mf='S' in
        /// dtProductosAsignados. Every row is stamped with the date from facturaPV.ObtenerFecha.
        /// </summary>
        private DataTable cargarDTArticulosMF()
        { 
            DataTable table=new DataTable("dtArtMF");
            table.Columns.Add("CODIGO");
            table.Columns.Add("CANTIDAD");
            table.Columns.Add("Fecha_Factura");
            DateTime fechaAc = facturaPV.ObtenerFecha();
            // With conveniorestmf set and convenioTMF "S", quantities are copied unchanged from
            // cuponesqsedebenimprimir. With conveniorestmf clear, they are taken from the sale
            // grid and converted to units. With conveniorestmf set but convenioTMF not "S",
            // neither branch runs and an empty table is returned.
            if (conveniorestmf && convenioTMF.Equals("S"))
            {


                // obtengo los productos

                for (int i = 0; i < cuponesqsedebenimprimir.Rows.Count; i++)
                {
                    // verifico que el producto sea mf, para meterle a la tabla 
                    if ((dtProductosAsignados.Select("es_mf='S' AND CODIGO='" + cuponesqsedebenimprimir.Rows[i]["codArticulo"].ToString() + "'")).Length > 0)
                    {
                        DataRow fila = table.NewRow();
                        fila["CODIGO"] = cuponesqsedebenimprimir.Rows[i]["codArticulo"].ToString();
                        fila["CANTIDAD"] = cuponesqsedebenimprimir.Rows[i]["cantidad"].ToString();
                        fila["Fecha_factura"] = fechaAc;
                        table.Rows.Add(fila);
                    }
                }


            }
            else if (!conveniorestmf)
            {
                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    // Only grid lines whose codArticulo is an es_mf product are kept. Other lines
                    // are skipped.
                    if ((dtProductosAsignados.Select("es_mf='S' AND CODIGO='" + dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString() + "'")).Length > 0)
                    {
                        decimal cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                        decimal fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                        int valor_pos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                        // The quantity is expressed in units as cantidad × valor_pos + fraccion.
                        // For example, 2 packs of 10 plus 3 loose units give 23.
                        cantidad = cantidad * valor_pos;
                        fraccion = fraccion + cantidad;
                        DataRow fila0 = table.NewRow();
                        fila0["CODIGO"] = dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString();
                        fila0["CANTIDAD"] = fraccion;
                        fila0["Fecha_factura"] = fechaAc;
                        table.Rows.Add(fila0);
                    }
                 }
            }

            return table;
        }
        /// <summary>
        /// Scans the sale grid the same way, keeping only es_mf products that have a non-empty
        /// codigonovartis. Each output row carries that code as codigo_convenio, enteros fixed at
        /// 0, the pack size, and the total units in fracciones.
        /// </summary>
        private DataTable cargarDTArticulosMFNovartis()
        {
            DataTable table = new DataTable(); //armo el datatable segun el pedido de novartis
            table.Columns.Add("codigo_convenio");
            table.Columns.Add("enteros", typeof(int));
            table.Columns.Add("valor_pos", typeof(int));
            table.Columns.Add("fracciones", typeof(int));
            DataRow[] auxiliar = null;
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                // The not in('') test drops products whose code is blank. When several rows match,
                // the first one supplies the code.
                auxiliar = dtProductosAsignados.Select("es_mf='S' and codigonovartis not in('') AND CODIGO='" + dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString() + "'");
                if (auxiliar.Length > 0)
                {
                    decimal cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                    
                    decimal fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                    
                    int valor_pos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                    
                    // Units are computed as before. For example, 1 pack of 30 plus 5 loose units
                    // puts 35 in fracciones.
                    cantidad = cantidad * valor_pos;

                    fraccion = fraccion + cantidad;

                    DataRow r = table.NewRow();
                    r["codigo_convenio"] = auxiliar[0]["codigonovartis"];
                    r["enteros"] = 0;
                    r["valor_pos"] = valor_pos;
                    r["fracciones"] = fraccion;
                    table.Rows.Add(r);


                }
            }

            return table;
        }

        /// <summary>
        /// Checks a voucher code of the form cabecera-detalle against the credit service and fills
        /// the voucher inputs if it is usable. Every rejection clears the inputs through borrarBono
        /// and shows why, except the two host-lookup failures below.
        /// </summary>
        private void cargarbono(string codbono)
        {
            try
            {
                string reply = "";
                Ping ping = new Ping();
                // The first row's tabladescripcion holds the host to reach. It is pinged with a
                // 2500 ms timeout, and only a Success status leads on to the service call.
                DataTable dt = consultasGenerales.ObtenerTablaTablas();//1mo obtengo la Ip del servidor Matriz
                if (dt != null && dt.Rows.Count != 0)
                {
                    string direccion = dt.Rows[0]["tabladescripcion"].ToString();
                    if (!direccion.Equals(""))
                    {
                        PingReply pr = ping.Send(direccion, 2500);
                        reply = pr.Status.ToString();
                        if (reply.Equals("Success"))
                        {
                            string codigoCabecera = "", codigoDetalle = "";
                            // The code is split on '-'. For example, "12-34" gives cabecera "12"
                            // and detalle "34". A code without a dash throws at index 1 and ends
                            // in the catch block.
                            codigoCabecera = codbono.Split('-')[0];
                            codigoDetalle = codbono.Split('-')[1];
                            DateTime hoy = facturaPV.ObtenerFecha();

                            DataTable dtBono;
                            // For orders, the client is pointed at the host in sd_ipServidorF.
                            // Otherwise the client keeps the endpoint from its configuration.
                            if (sd_esPedido)
                            {
                                ServiceSoapClient wsTemp = new ServiceSoapClient();
                                wsTemp.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/WS_Credito/Service.asmx");
                                dtBono = wsTemp.sacarbono(codigoCabecera, codigoDetalle);
                            }
                            else
                            {
                                ServiceSoapClient wsTemp = new ServiceSoapClient();
                                
                                dtBono = wsTemp.sacarbono(codigoCabecera, codigoDetalle);
                            }
                            // The checks run in this order: a row exists, estado is ACTIVO,
                            // estado1 is ACTIVO, today falls between fecha_desde and fecha_hasta
                            // inclusive, and saldo_bono is above 0. The first check that fails
                            // picks the message.
                            if (dtBono != null && dtBono.Rows.Count != 0)
                            {
                                if (dtBono.Rows[0]["estado"].ToString().Equals("ACTIVO"))
                                {
                                    if (dtBono.Rows[0]["estado1"].ToString().Equals("ACTIVO"))
                                    {
                                        if (Convert.ToDateTime(dtBono.Rows[0]["fecha_desde"]) <= hoy && Convert.ToDateTime(dtBono.Rows[0]["fecha_hasta"]) >= hoy)
                                        {
                                            if (Convert.ToDecimal(dtBono.Rows[0]["saldo_bono"]) > 0)
                                            {
                                                // On success the code box is locked and the amount
                                                // to pay defaults to the full balance. That amount
                                                // can be edited only when maneja_saldo is true.
                                                txtCodBono.Enabled = false;
                                                txtNombreBono.Text = dtBono.Rows[0]["nombre_bono"].ToString();
                                                txtValorBono.Text = dtBono.Rows[0]["valor_bono"].ToString();
                                                txtManejaSaldoBono.Text = (bool)dtBono.Rows[0]["maneja_saldo"] ? "SI" : "NO";
                                                if (txtManejaSaldoBono.Text.Equals("SI")) txtValorBonoPagar.Enabled = true; else txtValorBonoPagar.Enabled = false;
                                                txtSaldoBono.Text = dtBono.Rows[0]["saldo_bono"].ToString();
                                                txtValorBonoPagar.Text = txtSaldoBono.Text;
                                                txtFechaDesdeBono.Text = dtBono.Rows[0]["fecha_desde"].ToString();
                                                txtFechaHastaBono.Text = dtBono.Rows[0]["fecha_hasta"].ToString();
                                                btnPagarNC.Enabled = true;
                                                btnNuevoBono.Enabled = true;
                                                // Focus moves to the pay button so the voucher can
                                                // be applied next.
                                                btnPagarNC.Focus();
                                                btnPagarNC.Select();
                                            }
                                            else
                                            {
                                                borrarBono();
                                                MessageBox.Show("El BONO no tiene Saldo ");
                                            }
                                        }
                                        else
                                        {
                                            borrarBono();
                                            MessageBox.Show("El BONO no se encuentra en los rangos de vigencia ");
                                        }
                                    }
                                    else
                                    {
                                        borrarBono();
                                        MessageBox.Show("El BONO se encuentra: " + dtBono.Rows[0]["estado1"].ToString());
                                    }
                                }
                                else
                                {
                                    borrarBono();
                                    MessageBox.Show("El BONO se encuentra: " + dtBono.Rows[0]["estado"].ToString());
                                }
                            }
                            else
                            {
                                borrarBono();
                                MessageBox.Show("BONO Incorrecto");
                            }
                        }
                        else
                        {
                            borrarBono();
                            MessageBox.Show("No existe conección a la Matriz\nComuníquese con Redes");
                        }
                    }
                    else
                    {
                        // An empty host only shows a message, with the extension from the first
                        // row of dtBaseConsFinal. Unlike a failed ping, the voucher inputs are not
                        // cleared here.
                        MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                    }
                }
                else
                {
                    MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                }
                
            }//TRY
            catch (Exception ex)
            {
                borrarConvenio();
                txtCupo.Texto = "0";
                txtSaldo.Texto = "0";
                this.txtUsado.Text = "0";
                txtSobregiro.Texto = "0";
                pcredito.Enabled = false;
                cboConvenios.SelectedIndex = -1;
                MessageBox.Show("Conexión Credito: " + ex.Message, "ERROR.....!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }//CATCH
        }
       
        /// <summary>
        /// Returns the voucher inputs to their empty state. The code box becomes editable and
        /// blank, amounts are set to "0", texts to blank, and the amount to pay is disabled.
        /// </summary>
        private void borrarBono()
        {
            txtValorBonoPagar.Text = "0";
                        txtValorBonoPagar.Enabled = false;
                        txtNombreBono.Text = "";
                        txtCodBono.Enabled = true;
                        txtCodBono.Tag = "";
                        txtCodBono.Text = "";
                        txtValorBono.Text = "0";
                        txtManejaSaldoBono.Text = "";
                        txtSaldoBono.Text = "0";
                        txtFechaDesdeBono.Text = "";
                        txtFechaHastaBono.Text =  "";
        }

        
        /// <summary>
        /// Writes the sum valdescuento + valdescuentobar into the DESCUENTO column of every payment
        /// row. Nothing happens when dtFormasPago is null.
        /// </summary>
        private void ponerdescuen()
        {
            if (dtFormasPago != null)
            {
                foreach (DataRow r in dtFormasPago.Rows)
                {
                    r["DESCUENTO"] = valdescuento + valdescuentobar;
                }
            }

        }
      


        /// <summary>
        /// Works out promotion benefits for each item in the second table of the product data set.
        /// Each item is matched to a sale line and a product, and its stock is checked. The item is
        /// then recorded as redeemed or set aside, and the sales rows are added to dsVentasPfizer.
        /// canjear "SI" is the only value that redeems.
        /// </summary>
        private void VentasPfizer(string canjear)
        {
            DataTable dtArticulosConvenio = gen.cargarDTArticulosMFPfizer(dgDetalle, dtProductosAsignados);
            dtArticulosConvenio.TableName = "tbl_productos";

            DataRow dtrow = null;
            DataRow[] row = null;
            // The redemption table is created only when missing or without columns. Otherwise new
            // rows are appended to the rows already there.
            if (dtarticuloscanje == null || dtarticuloscanje.Columns.Count == 0)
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

            // Both benefit tables are rebuilt on every call with the same five columns. Clone
            // copies the schema but no rows, so redeemed items go to the first table and set-aside
            // items to the second.
            dtMFPfizer = new DataTable();
            dtMFPfizer.Columns.Add("codigo");
            dtMFPfizer.Columns.Add("descripcion");
            dtMFPfizer.Columns.Add("entero");
            dtMFPfizer.Columns.Add("fraccion");
            dtMFPfizer.Columns.Add("codigonovartis");

            dtMFPfizerDevBon = dtMFPfizer.Clone();

            int existencia = 0, canjeo = 0, compro = 0;
            int enteros, fracciones, comprados;

            DataRow rowMFPfizerEntero = null;
            DataRow rowMFPfizer = null;
            DataRow[] rowProductos;
            DataTable dtVentasPfizer = new DataTable();
            dtVentasPfizer.Columns.Add("codigo");
            dtVentasPfizer.Columns.Add("cantidad_bonifica");
            dtVentasPfizer.Columns.Add("cantidad_compra");
            dtVentasPfizer.Columns.Add("autorizacion");
            dtVentasPfizer.Columns.Add("serie_factura");
            dtVentasPfizer.Columns.Add("descripcion");
            dtVentasPfizer.Columns.Add("codigopfizer");
            dtVentasPfizer.Columns.Add("tipo_documento");
            DataRow filaVentaPfizer = null;
            foreach (DataRow dr in dsProductosPfizer.Tables[1].Rows)
            {
                // The sku is first matched unquoted, as a number. If nothing matches or the sku is
                // not a valid number, it is retried as a quoted string so codes stored as text are
                // still found.
                try { row = dtArticulosConvenio.Select("codigo_convenio = " + dr["sku"]); }
                catch (InvalidExpressionException) { row = new DataRow[0]; }
                if (row.Length == 0) row = dtArticulosConvenio.Select("codigo_convenio = '" + dr["sku"] + "'");

                if (row.Length > 0)
                {
                    

                    // The product is looked up by the sale line's codigo_producto. Its first match
                    // supplies stock, pack size, description and code.
                    rowProductos = dtProductosAsignados.Select("codigo = '" + row[0]["codigo_producto"] + "'");

                 
                    existencia = Convert.ToInt32(rowProductos[0]["existenciak"]);
                    // Free units are Beneficios × valor_pos. For example, 1 benefit on a pack of
                    // 30 is 30 units.
                    canjeo = Convert.ToInt32(dr["Beneficios"]) * Convert.ToInt32(rowProductos[0]["valor_pos"]);
                    compro = Convert.ToInt32(dr["Compras"]);

               
                    filaVentaPfizer = dtVentasPfizer.NewRow();
                    filaVentaPfizer["codigo"] = row[0]["codigo_producto"];
                    filaVentaPfizer["cantidad_bonifica"] = "0";
                    filaVentaPfizer["cantidad_compra"] = compro;
                    filaVentaPfizer["autorizacion"] = dsProductosPfizer.Tables[0].Rows[0]["CotizacionId"];
                    // The sales row keeps the invoice series without its first four characters,
                    // while the redemption row below keeps serieFact whole.
                    filaVentaPfizer["serie_factura"] = serieFact.Substring(4);
                    filaVentaPfizer["descripcion"] = rowProductos[0]["descripcion"];
                    filaVentaPfizer["codigopfizer"] = rowProductos[0]["codigonovartis"].ToString().Trim();
                    filaVentaPfizer["tipo_documento"] = "F";

                    enteros = Convert.ToInt32(dr["Beneficios"]);
                    comprados = enteros * Convert.ToInt32(rowProductos[0]["valor_pos"]);
                    // fracciones is always 0 here, so the enteros + fracciones > 0 tests below
                    // reduce to Beneficios being above 0.
                    fracciones = 0;

                    // Stock must cover the free units plus the purchases. For example, 1 benefit
                    // on a pack of 30 with 60 purchased needs at least 90 units in existenciak;
                    // with fewer, the item goes to the set-aside table and nothing is granted.
                    if (existencia >= (canjeo + compro))
                    {
                        
                        if (canjear.Equals("SI"))
                        {
                            if (enteros + fracciones > 0)
                            {
                                // The redemption is recorded with estado PROCESADA, saldo -1,
                                // forma_pago CPMF, the current user in auxiliar and the free units
                                // in cantidad.
                                dtrow = dtarticuloscanje.NewRow();
                                dtrow["codigo"] = rowProductos[0]["codigo"];
                                dtrow["cantidad"] = Convert.ToInt32(dr["Beneficios"]) * Convert.ToInt32(rowProductos[0]["valor_pos"]);
                                dtrow["estado"] = "PROCESADA";
                                dtrow["saldo"] = "-1";
                                dtrow["actualizar"] = "SI";
                                dtrow["devolucion"] = "";
                                dtrow["fecha_canje"] = DateTime.Now;
                                dtrow["numero_factura_canje"] = serieFact;
                                dtrow["id_articulos_promocion"] = "0";
                                dtrow["id_premio"] = "0";
                                dtrow["auxiliar"] = strUsuario;
                                dtrow["forma_pago"] = "CPMF";
                                dtrow["codigo_original"] = rowProductos[0]["codigo"];
                                dtarticuloscanje.Rows.Add(dtrow);

                                rowMFPfizer = dtMFPfizer.NewRow();

                                rowMFPfizer["codigo"] = rowProductos[0]["codigo"];
                                rowMFPfizer["descripcion"] = rowProductos[0]["descripcion"];
                                rowMFPfizer["entero"] = enteros;
                                rowMFPfizer["fraccion"] = fracciones;
                                // codigonovartis is filled with the product codigo converted to
                                // Int64, so this step requires a numeric product code.
                                rowMFPfizer["codigonovartis"] = Convert.ToInt64(rowProductos[0]["codigo"]);

                                
                                dtMFPfizer.Rows.Add(rowMFPfizer);
                            
                                // cantidad_bonifica is nonzero only on this path, where the stock
                                // check passed and canjear is "SI".
                                filaVentaPfizer["cantidad_bonifica"] = Convert.ToInt32(dr["Beneficios"]) * Convert.ToInt32(rowProductos[0]["valor_pos"]);
                            }
                            else
                            {
                                filaVentaPfizer["cantidad_bonifica"] = 0;
                            }
                        }
                        else
                        {
                            if (enteros + fracciones > 0)
                            {

                                // When not redeeming, the item is stored in the set-aside table
                                // with whole benefits only and no free units reported.
                                rowMFPfizer = dtMFPfizerDevBon.NewRow();

                                rowMFPfizer["codigo"] = rowProductos[0]["codigo"];
                                rowMFPfizer["descripcion"] = rowProductos[0]["descripcion"];
                                rowMFPfizer["entero"] = Convert.ToInt32(dr["Beneficios"]);
                                rowMFPfizer["fraccion"] = 0;
                                rowMFPfizer["codigonovartis"] = Convert.ToInt64(rowProductos[0]["codigo"]);

                                dtMFPfizerDevBon.Rows.Add(rowMFPfizer);
                            }
                            filaVentaPfizer["cantidad_bonifica"] = 0;
                        }
                    }
                    else
                    {
                        if (enteros + fracciones > 0)
                        {

                           rowMFPfizer = dtMFPfizerDevBon.NewRow();
                           rowMFPfizer["codigo"] = rowProductos[0]["codigo"];
                           rowMFPfizer["descripcion"] = rowProductos[0]["descripcion"];
                           rowMFPfizer["entero"] = Convert.ToInt32(dr["Beneficios"]);
                           rowMFPfizer["fraccion"] = 0;
                           rowMFPfizer["codigonovartis"] = Convert.ToInt64(rowProductos[0]["codigo"]);

                           dtMFPfizerDevBon.Rows.Add(rowMFPfizer);
                        }        
                        filaVentaPfizer["cantidad_bonifica"] = 0;
                    }
                    // One sales row is added for every matched item, whether or not a benefit was
                    // granted.
                    dtVentasPfizer.Rows.Add(filaVentaPfizer);
                }
            }
            // The sales table joins dsVentasPfizer, and a new one is added on each call.
            dsVentasPfizer.Tables.Add(dtVentasPfizer);
        }

        /// <summary>
        /// Adds valor_pagado over every row of the payment grid. An empty grid gives 0, and a null
        /// cell counts as 0 under Convert.ToDecimal.
        /// </summary>
        private decimal sumarfpagos()
        {
            decimal sumaPagos = 0;

            for (int i = 0; i < dgFormasPago.Rows.Count; i++)
            {
                
                  sumaPagos +=Convert.ToDecimal( dgFormasPago.Rows[i].Cells["valor_pagado"].Value);
                
            
            }

            return sumaPagos;
        }
        /// <summary>
        /// Returns a one-row dtConv of agreement settings. Values are filled by position, so the 20
        /// array entries must stay in the same order as the 20 columns; strFactura lands in
        /// factura_a and strFacturaA in clienteFactura.
        /// </summary>
        public DataTable ParmatrosConvenio()
        {
            // An empty deducible or copago is stored as "0.00". The last entry is the month count,
            // which is filled in below.
            object[] parametrosconv={strIdConvenio,strFactura,strRucConvenio,strListaPrecio,strNoCopias,strCubreIva,strLeyenda,strNombreConv,descuento,barrasdesc,descuentob,strTxtDescuento,strPorConv,"ACTIVO",strdeducible==string.Empty?"0.00":strdeducible,strcopago==string.Empty?"0.00":strcopago,strautorizacion,promocionesconvenio,strFacturaA,null};
            // The corporate plan (cmbPlazoC) takes precedence over the agreement plan (cmbPlazo).
            // When neither applies, the month count is "1".
            if (esDifereidoCorporativo)
            {
                DataRowView plazoSeleccionado = (DataRowView)cmbPlazoC.SelectedItem;
                if (plazoSeleccionado == null || plazoSeleccionado["Meses"].ToString() == "Corriente")
                {
                    parametrosconv[19] = "1";
                }
                else
                {
                    // The month count is the text before the first space, so "3 MESES" gives "3".
                    // "Corriente" or no selection gives "1". A Meses text without a space throws,
                    // because IndexOf returns -1.
                    parametrosconv[19] = plazoSeleccionado["Meses"].ToString().Substring(0, plazoSeleccionado["Meses"].ToString().IndexOf(" "));
                }
            }
            else
            {
                if (esDifereidoConvenio)
                {
                    DataRowView plazoSeleccionado = (DataRowView)cmbPlazo.SelectedItem;
                    if (plazoSeleccionado == null || plazoSeleccionado["Meses"].ToString() == "Corriente")
                    {
                        parametrosconv[19] = "1";
                    }
                    else
                    {
                        parametrosconv[19] = plazoSeleccionado["Meses"].ToString().Substring(0,plazoSeleccionado["Meses"].ToString().IndexOf(" "));
                    }
                }
                else
                    parametrosconv[19] = "1";
            }

            DataTable dtConv = new DataTable("dtConv");
                dtConv.Columns.Add("idconvenio");
                dtConv.Columns.Add("factura_a");
                dtConv.Columns.Add("rucinstitucion");
                dtConv.Columns.Add("listaprecio");
                dtConv.Columns.Add("nocopias");
                dtConv.Columns.Add("cubreiva");
                dtConv.Columns.Add("leyenda");
                dtConv.Columns.Add("nombreconv");
                dtConv.Columns.Add("descuento");
                dtConv.Columns.Add("cod_barra");
                dtConv.Columns.Add("descuento_barra");
                dtConv.Columns.Add("val_desc");
                dtConv.Columns.Add("por_com");
                dtConv.Columns.Add("estado");
                dtConv.Columns.Add("deducible");
                dtConv.Columns.Add("copago");
                dtConv.Columns.Add("autorizacion");
                dtConv.Columns.Add("promocionesconvenio");
                dtConv.Columns.Add("clienteFactura");
                dtConv.Columns.Add("meses_plazo");
            // Rows.Add with the array maps each entry to the column at the same index.
            dtConv.Rows.Add(parametrosconv);

            return dtConv;
        }
    }
}

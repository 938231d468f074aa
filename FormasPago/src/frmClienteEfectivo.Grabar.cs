/*
 * Completes the cash-payment form once the cashier accepts it, working from the form's shared
 * tables and flags. grabar first reduces the promotions met to one row per promotion holding its
 * largest values. For a proforma it only checks the customer and the cash limit, then closes.
 * Otherwise it validates the payment, writes the payment rows to dtFormasPago and dtDatosFP, adds
 * convenio or card-discount rows, and runs the frequent-medication, Novartis, Pfizer and manual
 * promotion exchanges before closing. validarVacios, revisar, llenarretencion and schemaCONFACT
 * are helpers called from grabar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using modControles;
using LogicaNegociosPV.Proxy;
using Promociones.Clases;
using Promociones.PremiosGanados;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// The only exits that leave the form open are the validation messages and the early return
        /// when the cash limit is exceeded outside a pedido. Every other path ends in this.Close().
        /// The caller is expected to read Aceptado, dtFormasPago, dtDatosFP, dtConvenioFact and the
        /// promotion tables after the form closes.
        /// </summary>
        public void grabar()
        {
            // Moving focus to panel3 first makes the text box being edited lose focus, so its
            // Leave or Validating handlers run before its text is read below.
            panel3.Focus();
            bool flag = false;
            int i;
            bool encontro;
            // idpromocion collects every promotion id, duplicates included, as a comma-separated
            // list for an IN filter, while lista keeps each id once. For rows with ids 5, 7, 5,
            // idpromocion becomes "5,7,5" and lista becomes [5, 7].
            string idpromocion = "";
            List<string> lista = new List<string>();
            bool enLista = false;
            if (dtPromocionesCumplidas != null)
            {
                for (int j = 0; j < dtPromocionesCumplidas.Rows.Count; j++)
                {
                    // The first id is written without a leading comma, so the IN list never starts
                    // with an empty entry.
                    if (idpromocion == "")
                        idpromocion = dtPromocionesCumplidas.Rows[j]["idPromociones"].ToString();
                    else
                        idpromocion += "," + dtPromocionesCumplidas.Rows[j]["idPromociones"].ToString();

                    enLista = false;
                    // This is a linear search of lista, which is enough to keep one entry per
                    // distinct id.
                    for (i = 0; i < lista.Count; i++)
                    {
                        if (dtPromocionesCumplidas.Rows[j]["idPromociones"].ToString() == lista[i])
                        {
                            enLista = true;
                            break;
                        }
                    }
                    if (!enLista)
                    {
                        lista.Add(dtPromocionesCumplidas.Rows[j]["idPromociones"].ToString());
                    }
                }
            }
            // This runs only when at least one promotion was met. ToTable replaces the
            // DtValorPorPromocion field itself with a table holding only the filtered rows, so
            // later code and later calls see only the promotions met. With no promotions met, the
            // table is left unfiltered.
            if (idpromocion != "" && DtValorPorPromocion != null)
            {
                DtValorPorPromocion.DefaultView.RowFilter = "idPromociones in(" + idpromocion + ")";
                DtValorPorPromocion = DtValorPorPromocion.DefaultView.ToTable();
            }

            DataTable dtWorking = new DataTable();
            // dtValorPorPromocionAux is rebuilt on every call. It stays an empty table with no
            // columns when there are no promotion values to summarise.
            dtValorPorPromocionAux = new DataTable();

            if (DtValorPorPromocion != null && DtValorPorPromocion.Rows.Count > 0)
            {
                // Clone copies only the columns, so the summary starts with the same schema as
                // DtValorPorPromocion and no rows.
                dtValorPorPromocionAux = DtValorPorPromocion.Clone();
                for (i = 0; i < lista.Count; i++)
                {
                    // The view is filtered to one promotion at a time. Copy detaches the result
                    // from the view, so the next filter change does not affect dtWorking.
                    DtValorPorPromocion.DefaultView.RowFilter = "idPromociones =" + lista[i];
                    dtWorking = DtValorPorPromocion.DefaultView.ToTable().Copy();
                    if (dtWorking != null && dtWorking.Rows.Count > 0)
                    {
                        // Exactly one summary row is added for each distinct promotion that has
                        // value rows. Each summary row carries the maximum of each value across
                        // that promotion's rows.
                        DataRow fila = dtValorPorPromocionAux.NewRow();
                        fila["idPromociones"] = dtWorking.Rows[0]["idPromociones"].ToString();
                        // MAX of ValorFacturaPVP is stored in the ValorFactura column as text. For
                        // example, rows of 10 and 25 give "25". The detail value and the prize
                        // count are handled the same way.
                        decimal valAux = decimal.Parse(dtWorking.Compute("MAX([ValorFacturaPVP])", "").ToString());
                        fila["ValorFactura"] = valAux.ToString();
                        valAux = decimal.Parse(dtWorking.Compute("MAX([ValorDetallePVP])", "").ToString());
                        fila["ValorDetalle"] = valAux.ToString();
                        valAux = decimal.Parse(dtWorking.Compute("MAX([CantidadPremios])", "").ToString());
                        fila["CantidadPremios"] = valAux.ToString();
                        dtValorPorPromocionAux.Rows.Add(fila);
                    }
                }
            }

            // The proforma path records no payment row. It applies the discount, notes whether
            // retention was chosen, and closes unless the customer id is missing.
            if (iniciarProforma)
            {
                ponerdescuen();
                // bancerrarCE is set true before the customer check and turned back to false only
                // when that check stops the close.
                this.bancerrarCE = true;
                if (chbRetencion.Checked)
                    aplicaRetencionProforma = true;
                // When the trimmed id box holds exactly this literal, the form stays open and asks
                // for the customer's data.
                if (txtcedula.Text.Trim().Equals("9999999999999"))
                {
                    MessageBox.Show("Debe ingresar los datos del cliente", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.bancerrarCE = false;
                    txtcedula.Focus();
                }
                else
                {
                    decimal valpagarPVPROMO = System.Convert.ToDecimal(txtTotalFactura.Text);
                    if (valorVPEncontrado)
                    {
                        // In a proforma, exceeding valorEfectivoPar only shows a warning; the form
                        // still closes.
                        if (valpagarPVPROMO > valorEfectivoPar)
                            MessageBox.Show("Solo puede facturar un valor máximo de " + valorEfectivoPar.ToString() + " dólares.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    this.Close();
                }
            }
            else
            {
                // An empty payment box stops the save before any other validation runs.
                if (txtPago.Text.Equals(""))
                {
                    MessageBox.Show(this, "Falta registrar el Pago...", "INFORMACIÓN!!!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPago.Focus();
                }
                else
                {
                    // validarVacios returns true when a required field is empty, so the negation
                    // means all fields are filled.
                    if (!validarVacios())
                    {
                        // A payment of zero is accepted only during a manual promotion exchange.
                        if (System.Convert.ToDecimal(txtPago.Text) == 0 && !esCanjeManualPromociones)
                        {
                            MessageBox.Show(this, "Falta registrar el Pago...", "INFORMACIÓN!!!",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtPago.Focus();
                        }
                        else
                        {
                            // A negative valorVuelto means the amount paid is short of the total,
                            // which sends control to the shortfall message instead.
                            if (valorVuelto >= 0)
                            {
                                decimal valpagarPVPROMO = System.Convert.ToDecimal(txtTotalFactura.Text);
                                if (valorVPEncontrado)
                                {
                                    // With a cash limit in force, a total within the limit
                                    // proceeds. A total over the limit proceeds with a warning
                                    // only for a pedido; otherwise the method returns and the form
                                    // stays open. For example, with a limit of 200 and a total of
                                    // 250, a pedido continues but a counter sale stops.
                                    if (valpagarPVPROMO <= valorEfectivoPar)
                                        flag = true;
                                    else
                                    {
                                        if (SD_EsPedido)
                                        {
                                            MessageBox.Show("Solo puede facturar un valor máximo de " + valorEfectivoPar.ToString() + " dólares.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            flag = true;
                                        }
                                        else
                                        {
                                            MessageBox.Show("Valor máximo en esta forma de pago " + valorEfectivoPar.ToString() + " dólares.\n" +
                                                "Comuníquese con Operaciones.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            flag = false;
                                            return;
                                        }
                                    }
                                }
                                else
                                    flag = true;
                                if (flag)
                                {
                                    // An empty EsCanje is a normal sale paid in cash. Any other
                                    // value records the whole total as a CPM exchange in the else
                                    // branch.
                                    if (EsCanje.Equals(""))
                                    {
                                        DataGridViewRow row = revisar();
                                        // The panel is disabled and a processing message is shown
                                        // while the rows are built and the exchange dialogs run.
                                        panel3.Enabled = false;
                                        lblMensaje.Text = "PROCESANDO SOLICITUD....";

                                        // The cash row stores the total net of retention, rounded
                                        // to two decimals with midpoints away from zero, along
                                        // with the change, a count of 1 and the discount. Because
                                        // it is added first, the retention row added next gets
                                        // IDFILA 2 when the table started empty.
                                        dtFormasPago.Rows.Add("EFE", Math.Round(valTotalAux - valRet, 2, MidpointRounding.AwayFromZero), valorVuelto, 1, valdescuento);
                                        // Retention rows go in only after the cash row, because
                                        // llenarretencion numbers its row from the current row
                                        // count.
                                        if (chbRetencion.Checked)
                                        {
                                            llenarretencion();
                                        }
                                        // A barcode discount produces one convenio row built from
                                        // the first row of dtdesc, with serie_factura left blank
                                        // for now.
                                        if (!barrasdesc.Equals(""))
                                        {
                                            dtConvenioFact = schemaCONFACT();
                                            DataRow fila_factconv = dtConvenioFact.NewRow();
                                            fila_factconv["compania"] = strCompania;
                                            fila_factconv["Sucursal"] = strSucursal;
                                            fila_factconv["oficina"] = strOficina;
                                            fila_factconv["serie_factura"] = "";
                                            // A blank id_convenio or por_comision is stored as "0"
                                            // rather than left empty.
                                            fila_factconv["id_convenio"] = dtdesc.Rows[0]["id_convenio"].ToString().Equals("") ? "0" : dtdesc.Rows[0]["id_convenio"];
                                            fila_factconv["nombre_convenio"] = dtdesc.Rows[0]["NOMBRE_CONVENIO"].ToString();
                                            fila_factconv["por_desc"] = "0";
                                            fila_factconv["cod_barra"] = dtdesc.Rows[0]["cod_barra"].ToString();
                                            fila_factconv["por_desc_barra"] = dtdesc.Rows[0]["porc_desc"].ToString();
                                            fila_factconv["valor_desc"] = txtDescuento.Text;
                                            fila_factconv["por_comision"] = dtdesc.Rows[0]["porc_comision"].ToString().Equals("") ? "0" : dtdesc.Rows[0]["porc_comision"];
                                            fila_factconv["estado"] = "ACTIVO";
                                            dtConvenioFact.Rows.Add(fila_factconv);
                                            // The key is serie_factura plus id_convenio, and
                                            // serie_factura is still blank at this point.
                                            dtConvenioFact.PrimaryKey = new DataColumn[] { dtConvenioFact.Columns["serie_factura"], dtConvenioFact.Columns["id_convenio"] };
                                        }
                                        // The card-percentage block also starts from a fresh
                                        // schemaCONFACT table. When both a barcode discount and a
                                        // card percentage apply, this block replaces
                                        // dtConvenioFact and only its DESCUENTO TARJETA row
                                        // remains.
                                        if (bandPorcentaje)
                                        {
                                            dtConvenioFact = schemaCONFACT();
                                            DataRow fila_factconv = dtConvenioFact.NewRow();
                                            fila_factconv["compania"] = strCompania;
                                            fila_factconv["Sucursal"] = strSucursal;
                                            fila_factconv["oficina"] = strOficina;
                                            fila_factconv["serie_factura"] = "";
                                            fila_factconv["id_convenio"] = 0;
                                            fila_factconv["nombre_convenio"] = "DESCUENTO TARJETA";
                                            fila_factconv["por_desc"] = porcentaje;
                                            fila_factconv["cod_barra"] = "";
                                            fila_factconv["por_desc_barra"] = "0";
                                            fila_factconv["valor_desc"] = txtDescuento.Text;
                                            fila_factconv["por_comision"] = 0;
                                            fila_factconv["estado"] = "ACTIVO";
                                            dtConvenioFact.Rows.Add(fila_factconv);
                                            dtConvenioFact.PrimaryKey = new DataColumn[] { dtConvenioFact.Columns["serie_factura"], dtConvenioFact.Columns["id_convenio"] };
                                            // The card discount is applied to the same
                                            // net-of-retention amount used for the cash row.
                                            aplicarDescuento((valTotalAux - valRet));
                                        }
                                        // ponerdescuen runs here after the discount rows, as it
                                        // does in the proforma path.
                                        ponerdescuen();
                                        // Aceptado is set before the medication exchanges, so it
                                        // stays true even if those steps add nothing.
                                        Aceptado = true;
                                        if (EsCanje.Equals("") && medicacionF)
                                        {

                                            MedicacionFrecuente.frm_ArticulosDisponibles articulos;
                                            // A pedido builds the medication form with the
                                            // pharmacy server address. A counter sale uses the
                                            // parameterless constructor.
                                            if (sd_esPedido)
                                                articulos = new MedicacionFrecuente.frm_ArticulosDisponibles(true, ipServerFarmacia);
                                            else
                                                articulos = new MedicacionFrecuente.frm_ArticulosDisponibles();
                                            string esFacturaCanjeMF = "NO";

                                            // PuedeCanjear is called only when some
                                            // frequent-medication article has no codigonovartis.
                                            // Otherwise existe_conexion_mf keeps whatever value it
                                            // already held.
                                            if (dtArticulosFacturacion.Select("es_MF = 'S' and (codigonovartis in('')  or  codigonovartis is null)").Length > 0)
                                                existe_conexion_mf = articulos.PuedeCanjear(cargarDTArticulosMF(), dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(), strIdBodega);
                                            // The exchange question is asked even when no
                                            // frequent-medication article qualifies.
                                            DialogResult dr = MessageBox.Show(this, "Desea Realizar el Canje de Medicación Frecuente", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                                            // For the general frequent-medication exchange, the
                                            // flag becomes "SI" only when the connection answer is
                                            // "SI" and the user answered Yes. The Novartis and
                                            // Pfizer blocks below set it from the Yes answer
                                            // alone.
                                            if (existe_conexion_mf == "SI" && dr.ToString().Equals("Yes"))
                                            {
                                                esFacturaCanjeMF = "SI";
                                            }
                                            if (dr.ToString().Equals("Yes"))
                                                articulos.EsFacturaCanjeMF = true;
                                            // The purchase flag is set on every pass, while the
                                            // exchange flag is set only on a Yes answer.
                                            articulos.EsFacturaCompraMF = true;
                                            nroReimpresionesMF = articulos.SacarNroReimpresiones(cargarDTArticulosMF());
                                            if (dtArticulosFacturacion.Select("es_MF = 'S' and (codigonovartis in('') or  codigonovartis is null)").Length > 0)
                                            {
                                                if (sd_esPedido)
                                                {
                                                    // A pedido passes a fixed document label. A counter
                                                    // sale passes the invoice number built from "002",
                                                    // the document type, the establishment, the register
                                                    // code padded to three digits and numFactura; for
                                                    // example, register 7 becomes "007".
                                                    articulos.Mostrar_Productos(strOficina, strOficina, dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                    "-Pedido1800-", cargarDTArticulosMF(),
                                                    esFacturaCanjeMF, strUsuario, existe_conexion_mf);
                                                }
                                                else
                                                {
                                                    articulos.Mostrar_Productos(strOficina, strOficina, dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                    "002" + tipoDocumento + establecimientoSRI + codCajaRegistrador.ToString().PadLeft(3, '0') + numFactura, cargarDTArticulosMF(),
                                                    esFacturaCanjeMF, strUsuario, existe_conexion_mf);
                                                }
                                                // These three results are read only after
                                                // Mostrar_Productos has run, and only in this
                                                // branch, so without qualifying articles they keep
                                                // their earlier values.
                                                dtcuponesMedF = articulos.Promocion_Imprimir();
                                                dtarticuloscanje = articulos.Productos_Facturar();
                                                dtFacturasCruce = articulos.Facturas_Modificar(strUsuario);
                                            }
                                            // The Novartis exchange runs only when Novartis
                                            // product data was loaded for this sale.
                                            if (dsProductosNovartis != null)
                                            {
                                                if (dr.ToString().Equals("Yes"))
                                                    esFacturaCanjeMF = "SI";
                                                DataTable dtWOrking = null;
                                                DataTable dtarticulosMFN = cargarDTArticulosMFNovartis();
                                                dtarticulosMFN.TableName = "tbl_productos";
                                                string observacionRetorno = "";
                                                DataRow filaCanje = null;
                                                DataRow[] filasConBeneficio = null;
                                                // serieFact.Substring(4) drops the first four
                                                // characters, so serieFact must be at least four
                                                // characters long. The error counter is passed one
                                                // higher than GetErroresFactura.
                                                dsVentaNovartis = facturaPV.getDSVenta_Novartis(ref observacionRetorno, userID, puntoemision, autorizacionsri, numerofactura, serieFact.Substring(4), dsProductosNovartis, dtarticulosMFN, "", GetErroresFactura + 1);
                                                if (dsVentaNovartis != null)
                                                {
                                                    // ventasconBen holds one row per Novartis product
                                                    // with its purchased and bonus fractions, keyed by
                                                    // idenproducto.
                                                    DataTable dtdetalles = dsVentaNovartis.Tables["ventasconBen"];
                                                    //Cruzar las tablas dtdetalles y dtArticulosFacturacion;
                                                    #region CruzarTablas
                                                    if ((dtarticuloscanje == null) || (dtarticuloscanje.Columns.Count == 0))
                                                    {
                                                        // When Mostrar_Productos did not run or returned no
                                                        // schema, an exchange table with the same columns is
                                                        // built here so the Novartis rows can still be
                                                        // added.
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
                                                    // dtWOrking collects, for each bonus granted, the
                                                    // product and its bonus split into whole units and
                                                    // leftover fractions. It becomes dtMFNovartis.
                                                    dtWOrking = new DataTable();
                                                    dtWOrking.Columns.Add("codigo");
                                                    dtWOrking.Columns.Add("descripcion");
                                                    dtWOrking.Columns.Add("entero");
                                                    dtWOrking.Columns.Add("fraccion");
                                                    dtWOrking.Columns.Add("codigonovartis");
                                                    int fraccionCompra = 0, cantAPedir = 0, existencia = 0, entero, pasaAFrac;
                                                    DataRow fila = null;
                                                    DataRow[] filas = null;
                                                    foreach (DataRow item in dtdetalles.Rows)
                                                    {
                                                        // Each benefit row is matched to the invoiced
                                                        // article by codigonovartis, and then looked up
                                                        // again in ventasconBen so its bonus can be cleared
                                                        // when it is not granted.
                                                        filas = dtArticulosFacturacion.Select(@"codigonovartis = '" + item["idenproducto"] + @"'");
                                                        filasConBeneficio = dsVentaNovartis.Tables["ventasconBen"].Select(@"idenproducto = '" + filas[0]["codigonovartis"] + @"'");
                                                        existencia = Convert.ToInt32(filas[0]["existenciak"]);
                                                        cantAPedir = Convert.ToInt32(item["fraccionbonifica"]);
                                                        fraccionCompra = Convert.ToInt32(item["fraccioncompra"]);
                                                        // The bonus is granted only when stock covers both
                                                        // the bonus and the purchased fractions. For
                                                        // example, stock 30, bonus 12 and purchase 10 pass
                                                        // because 30 ≥ 22.
                                                        if (existencia >= (cantAPedir + fraccionCompra))
                                                        {
                                                            if (esFacturaCanjeMF.Equals("SI"))
                                                            {
                                                                // valor_pos splits the bonus into whole units and a
                                                                // remainder. With a bonus of 25 and valor_pos 10,
                                                                // entero is 2, cantAPedir becomes 20 and pasaAFrac
                                                                // is 5.
                                                                entero = Convert.ToInt32(item["fraccionbonifica"]) / Convert.ToInt32(filas[0]["valor_pos"]);
                                                                cantAPedir = entero * Convert.ToInt32(filas[0]["valor_pos"]);
                                                                pasaAFrac = Convert.ToInt32(item["fraccionbonifica"]) - cantAPedir;
                                                                // Both parts are zero only when the bonus itself is
                                                                // zero, and then nothing is recorded.
                                                                if ((entero + pasaAFrac) > 0)
                                                                {
                                                                    filaCanje = dtarticuloscanje.NewRow();
                                                                    filaCanje["codigo"] = filas[0]["codigo"];
                                                                    // The exchange row stores the full bonus in
                                                                    // fractions, not the whole-unit count.
                                                                    filaCanje["cantidad"] = item["fraccionbonifica"];
                                                                    filaCanje["estado"] = "PROCESADA";
                                                                    filaCanje["saldo"] = "-1";
                                                                    filaCanje["actualizar"] = "SI";
                                                                    filaCanje["devolucion"] = "";
                                                                    filaCanje["fecha_canje"] = DateTime.Now;
                                                                    filaCanje["numero_factura_canje"] = serieFact;
                                                                    filaCanje["id_articulos_promocion"] = "0";
                                                                    filaCanje["id_premio"] = "0";
                                                                    filaCanje["auxiliar"] = userID;
                                                                    filaCanje["forma_pago"] = "CPMF";
                                                                    filaCanje["codigo_original"] = filas[0]["codigo"];
                                                                    dtarticuloscanje.Rows.Add(filaCanje);

                                                                    fila = dtWOrking.NewRow();
                                                                    fila["codigo"] = filas[0]["codigo"];
                                                                    fila["descripcion"] = filas[0]["descripcion"];
                                                                    fila["entero"] = entero;
                                                                    fila["fraccion"] = pasaAFrac;
                                                                    fila["codigonovartis"] = item["idenproducto"];
                                                                    dtWOrking.Rows.Add(fila);
                                                                }
                                                                else
                                                                {
                                                                    // This product gets no bonus, so its
                                                                    // fraccionbonifica in dsVentaNovartis is set to
                                                                    // zero. Only a field of the table being iterated
                                                                    // changes, not its set of rows, so the foreach is
                                                                    // not disturbed.
                                                                    filasConBeneficio[0]["fraccionbonifica"] = 0;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Without an accepted exchange, the bonus is cleared
                                                                // even when stock would cover it.
                                                                filasConBeneficio[0]["fraccionbonifica"] = 0;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // When stock cannot cover the bonus plus the
                                                            // purchase, the bonus is cleared.
                                                            filasConBeneficio[0]["fraccionbonifica"] = 0;
                                                        }
                                                    }
                                                    // dtMFNovartis is replaced only when the Novartis
                                                    // sale data came back non-null.
                                                    dtMFNovartis = dtWOrking;

                                                    #endregion
                                                }
                                            }

                                            // The Pfizer exchange is handled by VentasPfizer,
                                            // using the same "SI"/"NO" flag rule as Novartis.
                                            if (dsProductosPfizer != null)
                                            {

                                                if (dr.ToString().Equals("Yes"))
                                                    esFacturaCanjeMF = "SI";
                                                VentasPfizer(esFacturaCanjeMF);

                                            }

                                            // EsFacturaCanjeMF becomes true as soon as one coupon
                                            // has this title, and false if the coupons checked
                                            // before that have other titles. An empty coupon table
                                            // leaves it unchanged.
                                            for (i = 0; i < dtcuponesMedF.Rows.Count; i++)
                                            {
                                                if (dtcuponesMedF.Rows[i]["titulo"].ToString().Equals("CANJE MEDICACIÓN FRECUENTE"))
                                                {
                                                    EsFacturaCanjeMF = true;
                                                    break;
                                                }
                                                else
                                                    EsFacturaCanjeMF = false;
                                            }
                                        }
                                        else if (!medicacionF && EsCanje.Equals(""))
                                        {
                                            // Without frequent medication, only the reprint count
                                            // is refreshed, and only for an invoice already
                                            // flagged as a medication exchange.
                                            MedicacionFrecuente.frm_ArticulosDisponibles articulos = new MedicacionFrecuente.frm_ArticulosDisponibles();
                                            if (EsFacturaCanjeMF)
                                                nroReimpresionesMF = articulos.SacarNroReimpresiones(cargarDTArticulosMF());
                                        }
                                    }
                                    else
                                    {
                                        // An exchange sale records the whole valTotalAux as CPM,
                                        // without subtracting retention or rounding.
                                        dtFormasPago.Rows.Add("CPM", valTotalAux, valorVuelto, 1, valdescuento);
                                        DataTable dtBuscarConvenio = facturaPV.ObtenerFPagoSinConvenios("FP.abreviatura='CUP' AND t.codigo_alterno='CPMF'");
                                        // dtDatosFP is prepared with its schema before the coupon
                                        // row is added. When the lookup finds no payment form, no
                                        // detail row is written.
                                        general.SchemaDatosFP(dtDatosFP);
                                        if (dtBuscarConvenio.Rows.Count > 0)
                                        {
                                            DataRow fila = dtDatosFP.NewRow();
                                            fila["ABREVIATURA"] = "CUP";
                                            fila["NOMBREFP"] = dtBuscarConvenio.Rows[0]["nombre"].ToString().Trim();
                                            fila["VALOR"] = valTotalAux;
                                            fila["NOVOUCHER"] = "";
                                            fila["VALIDEZ"] = "";
                                            fila["NOTARJETA"] = "";
                                            fila["AUTORIZACION"] = "";
                                            fila["TELEFONO"] = "";
                                            fila["LOTE"] = "";
                                            fila["NORETENCION"] = "";
                                            fila["TIPORETENCION"] = "";
                                            fila["NOCHEQUE"] = "";
                                            fila["CODIGOBANCO"] = "";
                                            fila["CUENTA"] = "";
                                            fila["AUTMATRIZ"] = "";
                                            fila["DEDUCIBLE"] = "";
                                            fila["COPAGO"] = "";
                                            fila["RECARGO"] = "";
                                            fila["DSCADICIONAL"] = "";
                                            fila["NOMBRECORTO"] = dtBuscarConvenio.Rows[0]["codigo_alterno"].ToString().Trim();
                                            // The coupon detail is always row 1 with credit type
                                            // "02". Every other card, cheque and voucher field is
                                            // left blank.
                                            fila["IDFILA"] = 1;
                                            fila["IDEMISOR"] = dtBuscarConvenio.Rows[0]["tipo_idemisor"].ToString().Trim();
                                            fila["NOEMISOR"] = dtBuscarConvenio.Rows[0]["numero_idemisor"].ToString().Trim();
                                            fila["PLAZOVENCIMIENTO"] = "0";
                                            fila["TARJETA"] = dtBuscarConvenio.Rows[0]["idtarjeta"].ToString().Trim();
                                            fila["TIPOCREDITO"] = "02";
                                            dtDatosFP.Rows.Add(fila);
                                        }
                                    }
                                }
                                // This step runs after both the cash path and the exchange path
                                // whenever prizes were won. Its outcome does not stop the form
                                // from closing.
                                if (dtPV_PROMOCIONES_MOVPREMIOS != null && dtPV_PROMOCIONES_MOVPREMIOS.Rows.Count > 0)
                                {
                                    // dtAcumulado sums won quantities per article code. For
                                    // example, rows A:2, A:3 and B:1 become A:5 and B:1. lsCodigo
                                    // keeps every code, repeats included, to find the matching
                                    // promotions.
                                    List<string> lsCodigo = new List<string>();
                                    List<string> lsPromocionGanadora = new List<string>();
                                    DataTable dtAcumulado = new DataTable();
                                    dtAcumulado.Columns.Add("codigo");
                                    dtAcumulado.Columns.Add("cantidad");
                                    for (i = 0; i < dtPV_PROMOCIONES_MOVPREMIOS.Rows.Count; i++)
                                    {
                                        lsCodigo.Add(dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["CODIGOARTICULO"].ToString());
                                        DataRow filaAcumulado = dtAcumulado.NewRow();
                                        filaAcumulado["codigo"] = dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["CODIGOARTICULO"].ToString();
                                        filaAcumulado["cantidad"] = dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["CANTIDAD"].ToString();
                                        dtAcumulado.Rows.Add(filaAcumulado);
                                    }
                                    dtAcumulado = DataTableOperaciones.DataTable.GroupBy(dtAcumulado, "sum(cantidad)", "", "codigo");
                                    clsCalcularDescuento promo = new clsCalcularDescuento(ipServerFarmacia, strUsuario, strOficina, strSucursal);
                                    // The manual exchange is offered only when at least one
                                    // accumulated promotion is returned for these codes.
                                    lsPromocionGanadora = promo.verPromocionesAcumuladas(lsCodigo);
                                    if (lsPromocionGanadora.Count > 0)
                                    {
                                        DialogResult resp = MessageBox.Show("¿Desea realizar canje de promociones?", "Promociones", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (resp == DialogResult.Yes)
                                        {
                                            frmCanjeManual canjeManual = new frmCanjeManual(ipServerFarmacia, strUsuario, strOficina, strSucursal);
                                            // The exchange form receives a copy of the clients
                                            // table and the per-code totals, and runs modally.
                                            canjeManual.dtClientes = this.dtClientes.Copy();
                                            canjeManual.desdeFormasPago = true;
                                            canjeManual.dtAcumulados = dtAcumulado;
                                            canjeManual.ShowDialog();
                                            if (canjeManual.dtPremiosSeleccionados.Rows.Count > 0)
                                            {
                                                dtPremiosSeleccionados_1 = canjeManual.dtPremiosSeleccionados.Copy();
                                                if (dtPremiosSeleccionados_1.Rows.Count > 0)
                                                {
                                                    decimal valorExtra = 0;
                                                    for (i = 0; i < dtPremiosSeleccionados_1.Rows.Count; i++)
                                                    {
                                                        // VTOTAL is summed and rounded to two decimals after
                                                        // each step. For example, 2.50 and 3.25 give 5.75,
                                                        // the extra amount the customer must hand over.
                                                        decimal val = decimal.Parse(dtPremiosSeleccionados_1.Rows[i]["VTOTAL"].ToString());
                                                        valorExtra += val;
                                                        valorExtra = Math.Round(valorExtra, 2);
                                                    }
                                                    DialogResult respuesta;
                                                    // With no extra amount there is nothing to confirm,
                                                    // so it counts as a Yes.
                                                    if (valorExtra > 0)
                                                        respuesta = MessageBox.Show("¿El cliente le entregó: " + valorExtra.ToString() + " USD ?", "PROMOCIONES", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                    else
                                                        respuesta = DialogResult.Yes;
                                                    if (respuesta == DialogResult.Yes)
                                                    {
                                                        // The exchange form's three movement tables are
                                                        // copied so they stay usable after that form is
                                                        // gone.
                                                        dtPV_PROMOCIONES_MOVPREMIOS_1 = canjeManual.dtPV_PROMOCIONES_MOVPREMIOS.Copy();
                                                        dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL_1 = canjeManual.dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL.Copy();
                                                        dtPV_PROMOCIONES_MOVPREMIOS_DISP_1 = canjeManual.dtPV_PROMOCIONES_MOVPREMIOS_DISP.Copy();
                                                        // VALOREXTRA is removed first because Merge with
                                                        // MissingSchemaAction.Add would otherwise add it as
                                                        // a new column to dtPremios.
                                                        if (dtPremiosSeleccionados_1.Columns.Contains("VALOREXTRA"))
                                                            dtPremiosSeleccionados_1.Columns.Remove("VALOREXTRA");
                                                        dtPremios.Merge(dtPremiosSeleccionados_1, true, MissingSchemaAction.Add);

                                                        if (!dtPV_PROMOCIONES_MOVPREMIOS.Columns.Contains("TIPO"))
                                                            dtPV_PROMOCIONES_MOVPREMIOS.Columns.Add("TIPO");
                                                        // Each original prize row whose code appears in the
                                                        // exchange copy is marked canjeado "C", and the rest
                                                        // "D"; all are tagged TIPO "MF". For example, with
                                                        // originals A and B and a copy holding A, A becomes
                                                        // C and B becomes D.
                                                        for (i = 0; i < dtPV_PROMOCIONES_MOVPREMIOS.Rows.Count; i++)
                                                        {
                                                            encontro = false;
                                                            for (int j = 0; j < dtPV_PROMOCIONES_MOVPREMIOS_1.Rows.Count; j++)
                                                            {
                                                                // The inner loop counts and reads rows of the plain
                                                                // copy.
                                                                if (dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["CODIGOARTICULO"].ToString() == dtPV_PROMOCIONES_MOVPREMIOS_1.Rows[j]["CODIGOARTICULO"].ToString())
                                                                {
                                                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["ppm_estado_canje"] = "C";
                                                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["TIPO"] = "MF";
                                                                    encontro = true;
                                                                    break;
                                                                }
                                                            }
                                                            if (!encontro)
                                                            {
                                                                dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["TIPO"] = "MF";
                                                                dtPV_PROMOCIONES_MOVPREMIOS.Rows[i]["ppm_estado_canje"] = "D";
                                                            }
                                                        }
                                                        // Merge matches the copy's rows by primary key if
                                                        // the table has one and appends them otherwise. TIPO
                                                        // was added beforehand so both tables share that
                                                        // column.
                                                        dtPV_PROMOCIONES_MOVPREMIOS.Merge(dtPV_PROMOCIONES_MOVPREMIOS_1, true, MissingSchemaAction.Add);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The form closes here whether or not any exchange was made.
                                this.Close();
                            }
                            else
                            {
                                // A shortfall leaves the form open and selects the payment text so
                                // it can be retyped.
                                MessageBox.Show(this, "Existe un Faltante en el Pago...", "INFORMACIÓN!!!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                txtPago.Focus();
                                txtPago.SelectAll();
                            }
                        }
                    }
                    else
                    {
                        // The validator calls have already marked the empty fields on the error
                        // provider.
                        MessageBox.Show(this, "Ingrese los campos requeridos....", "INFORMACIÓN!!!",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// All four fields are checked without stopping at the first failure, so every empty field
        /// gets marked. The method returns true if any validator rejected its field and false when
        /// all passed, which is the opposite of a usual valid flag.
        /// </summary>
        public bool validarVacios()
        {
            bool retorno = false;
            bool valido = false;
            valido = clsControlValidator.ErrorVacio(ref this.txtPago, ref error);
            if (!valido)
            {
                retorno = true;
            }

            valido = clsControlValidator.ErrorVacioTxtNormal(ref this.txtdireccion, ref error);
            if (!valido)
            {
                retorno = true;
            }
            valido = clsControlValidator.ErrorVacioTxtNormal(ref this.txtnombres, ref error);
            if (!valido)
            {
                retorno = true;

            }
            valido = clsControlValidator.ErrorVacio(ref this.txtcedula, ref error);
            if (!valido)
            {
                retorno = true;

            }
            return retorno;
        }

        /// <summary>
        /// Returns the first detail row whose recarga text, before the first '|', is exactly "S",
        /// such as "S|123", or null when none matches.
        /// </summary>
        DataGridViewRow revisar()
        {
            foreach (DataGridViewRow row in dgDetalle.Rows)
            {
                if (row.Cells["recarga"].Value.ToString().Split('|')[0].Equals("S")) return row;
            }
            return null;
        }

        /// <summary>
        /// Adds retention as a payment with four values and no discount, numbered one past the
        /// current row count. After the cash row, for example, it gets 2, and that same number is
        /// copied into IDFILA of its detail row.
        /// </summary>
        void llenarretencion()
        {
            object[] fila = new object[]{"RETENCION",retencion.txtValorRet.Text,0,dtFormasPago.Rows.Count+1};
            dtFormasPago.Rows.Add(fila);
            // SchemaDatosFP runs on dtDatosFP before the row is created. The validity date is
            // written as yyyy/MM/dd, and the retention year goes into PLAZOVENCIMIENTO.
            general.SchemaDatosFP(dtDatosFP);
            DataRow filaDatosFP = dtDatosFP.NewRow();
            filaDatosFP["ABREVIATURA"] = "RET";
            filaDatosFP["NOMBREFP"] = "RETENCION";
            filaDatosFP["VALOR"] = retencion.txtValorRet.Text;
            filaDatosFP["NOVOUCHER"] = "";
            filaDatosFP["VALIDEZ"] = retencion.dtValidezRet.Value.ToString("yyyy/MM/dd");
            filaDatosFP["NOTARJETA"] = "";
            filaDatosFP["AUTORIZACION"] = retencion.txtautorizacionret.Text;
            filaDatosFP["TELEFONO"] = "";
            filaDatosFP["LOTE"] = "";
            filaDatosFP["NORETENCION"] = retencion.numRetencion;
            filaDatosFP["TIPORETENCION"] = retencion.cboTipoRet.Text;
            filaDatosFP["NOCHEQUE"] = "";
            filaDatosFP["CODIGOBANCO"] = "";
            filaDatosFP["CUENTA"] = "";
            filaDatosFP["AUTMATRIZ"] = "";
            filaDatosFP["DEDUCIBLE"] = "";
            filaDatosFP["COPAGO"] = "";
            filaDatosFP["RECARGO"] = "";
            filaDatosFP["DSCADICIONAL"] = "";
            filaDatosFP["NOMBRECORTO"] = "RET";
            filaDatosFP["IDFILA"] = fila[3];
            filaDatosFP["PLAZOVENCIMIENTO"] = retencion.dtAnioRet.Value.ToString("yyyy");
            dtDatosFP.Rows.Add(filaDatosFP);
        }

        /// <summary>
        /// Each call returns a table from consultasGenerales.ObtenerShemaConvenios, so each
        /// discount block above starts from a fresh table.
        /// </summary>
        DataTable schemaCONFACT()
        {
            return consultasGenerales.ObtenerShemaConvenios();
        }
    }
}

/*
 * Shows the promotion prizes a sale has won in a modal dialog. When the cashier accepts, it turns
 * the confirmed prizes into the form's working tables: phone top-up rows, per-item prize amounts,
 * narrowed coupon and fulfilled-promotion views, and accumulation movement rows per customer. If
 * the dialog is cancelled, it only sets a flag. The rest of the file holds payment-tab helpers: an
 * empty cheque table, loading bank lists into the cheque and card combo boxes, and resetting the
 * agreement, corporate, cheque and card fields. The prize method reads and replaces many
 * form-level fields, so code that runs after it works on the state it leaves behind.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using modControles;
using FormasPago.Clases;
using Promociones;
using Promociones.PremiosGanados;
using LogicaNegociosPV.Proxy;
using System.Linq;
using modClientes;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        #region Metodos

        #region Metodos de PromocionesInvolucradas

        /// <summary>
        /// Does nothing when dtTablaResultadoPromocion is null. Otherwise it opens
        /// frmPremiosGanados modally and, on acceptance, rebuilds dtPremios and its dependent
        /// tables in a fixed order: top-up expansion, id list, filtering, message check, discounts,
        /// then accumulation rows.
        /// </summary>
        private void ver_premiosPromociones()
        {
            string idPromociones;
            if (dtTablaResultadoPromocion != null)
            {
                // dtDetalleFact receives dgDetalle itself, while the coupon, quota and card tables
                // are passed as copies, so edits made in the dialog do not reach the form's own
                // tables until they are copied back below.
                frmPremiosGanados frmPremiosGanados = new frmPremiosGanados(dsPremios, dsCondiciones,
                    dtTablaResultadoPromocion, dtPromocionesCumplidas, dsTablasPromociones.Tables["PV_PROMOCION_ARTICULO_CONVERSION"],dsTablasPromociones);
                frmPremiosGanados.dtDetalleFact = dgDetalle;
                frmPremiosGanados.dtPromocionesCupon = dtArticulosCupon.Copy(); 
                frmPremiosGanados.dtResultadoCupoPromociones = dtResultadoCupoPromociones.Copy();
                frmPremiosGanados.dtPremiosConfirmadosTarjetas = dtPremiosConfirmadosTarjetas.Copy();
                frmPremiosGanados.ShowDialog();
                // acepto is read only after ShowDialog returns. When it is false, the else branch
                // sets banCancelarpromociones and nothing else changes.
                if (frmPremiosGanados.acepto)
                {
                    dtPremios = frmPremiosGanados.dtPremiosConfirmados.Copy();
                    // dtPremiosConfirmadosTarjetas starts as a full copy of the confirmed prizes
                    // and is then narrowed to rows with TipoArticulo='R'. That narrowed table is
                    // what the dialog gets the next time it opens.
                    dtPremiosConfirmadosTarjetas = dtPremios.Copy();
                    if (dtPremiosConfirmadosTarjetas != null && dtPremiosConfirmadosTarjetas.Rows.Count > 0)
                    {
                        dtPremiosConfirmadosTarjetas.DefaultView.RowFilter = "TipoArticulo='R'";
                        dtPremiosConfirmadosTarjetas = dtPremiosConfirmadosTarjetas.DefaultView.ToTable().Copy();
                    }
                    #region Escritura de recargas en consumidor final
                    // A "top 0" query returns no rows but does return the table's column schema,
                    // so NewRow below builds rows with the right columns. The table is replaced on
                    // every acceptance, which drops rows from any earlier pass.
                    string comandoRecargas = "select top 0* from [dbo].[PV_PromocionesRecargasGanadas]";
                    DataRow nuevaFila;
                    int intCantidad = 0;
                    int intCantidadRecargas = 0;
                    int valorRecarga = 0;
                    int valorTotal = 0;
                    dtPV_PromocionesRecargasGanadas = facturaPV.EjecutarConsulta(comandoRecargas);
                    DataTable dt_PromoRec = dsTablasPromociones.Tables["PV_PAR_PromocionesPremiosRecargas"].Copy();
                    DataTable dtTempPvPromoreg = new DataTable();
                    for (int i = 0; i < dtPremios.Rows.Count; i++)
                    {
                        if (dtPremios.Rows[i]["es_recarga"].ToString().Equals("S"))
                        {
                            // Both accumulators are reset for each top-up prize, so valorTotal
                            // only covers this prize's matching configuration rows.
                            valorTotal = 0;
                            valorRecarga = 0;
                            // CANTIDAD is read as a decimal, rounded to a whole number and then
                            // parsed as an int. For example "2.00" becomes 2. Math.Round uses
                            // banker's rounding by default, so "2.5" becomes 2.
                            intCantidad = int.Parse(Math.Round(decimal.Parse(dtPremios.Rows[i]["CANTIDAD"].ToString()), 0).ToString());
                            // Matches configuration rows by promotion id, unquoted and so compared
                            // as a number, and by prize code, quoted. Every matching row adds one
                            // top-up row below.
                            dt_PromoRec.DefaultView.RowFilter = "IDPROMOCIONES=" + dtPremios.Rows[i]["idpromociones"].ToString()
                                + " and prec_codigo_premio='" + dtPremios.Rows[i]["CODIGOARTICULO"].ToString() + "'";
                            dtTempPvPromoreg = dt_PromoRec.DefaultView.ToTable().Copy();
                            for (int a = 0; a < dtTempPvPromoreg.Rows.Count; a++)
                            {
                                intCantidadRecargas = int.Parse(dtTempPvPromoreg.Rows[a]["prec_cantidad"].ToString());
                                // Worked example: a prize quantity of 2 and prec_cantidad of 3
                                // give 6 top-ups. A prec_valor_recarga of 5 then gives 30, which
                                // is added to valorTotal.
                                intCantidadRecargas = intCantidad * intCantidadRecargas;
                                valorRecarga = int.Parse(dtTempPvPromoreg.Rows[a]["prec_valor_recarga"].ToString());
                                valorRecarga = intCantidadRecargas * valorRecarga;
                                valorTotal += valorRecarga;
                                nuevaFila = dtPV_PromocionesRecargasGanadas.NewRow();
                                nuevaFila["IDPROMOCIONES"] = dtPremios.Rows[i]["IDPROMOCIONES"].ToString();
                                nuevaFila["recg_sucursal"] = strSucursal;
                                nuevaFila["recg_oficina"] = strOficina;
                                nuevaFila["recg_serie_factura"] = "0";
                                nuevaFila["recg_codigo_recarga"] = dtPremios.Rows[i]["CODIGOARTICULO"].ToString();
                                nuevaFila["recg_secuencial"] = "0";
                                nuevaFila["recg_id_cliente"] = "0";
                                nuevaFila["recg_numero_celular"] = dtPremios.Rows[i]["NumeroCelular"].ToString();
                                nuevaFila["recg_cantidad_recarga"] = intCantidadRecargas;
                                // The stored value is the unit value from configuration, while
                                // recg_cantidad_recarga stores the multiplied count, 6 in the
                                // example above.
                                nuevaFila["recg_valor_recarga"] = dtTempPvPromoreg.Rows[a]["prec_valor_recarga"].ToString();
                                nuevaFila["recg_numero_caja"] = strCaja;
                                nuevaFila["recg_operadora"] = dtTempPvPromoreg.Rows[a]["prec_operadora"].ToString();
                                nuevaFila["recg_usuario"] = strUsuario;
                                nuevaFila["recg_estado"] = "A";  //A:Aprobado
                                nuevaFila["recg_origen_recarga"] = "F";
                                dtPV_PromocionesRecargasGanadas.Rows.Add(nuevaFila);
                            }
                            // The prize's CANTIDAD is overwritten with the money total summed over
                            // all matching configuration rows. If no configuration row matches, it
                            // becomes 0.
                            dtPremios.Rows[i]["CANTIDAD"] = valorTotal;
                        }
                    }

                    // The two helper columns are dropped after the top-up pass, so the later steps
                    // and cargarPremiosDescuentos get dtPremios without them.
                    if (dtPremios.Columns.Contains("es_recarga"))
                        dtPremios.Columns.Remove("es_recarga");
                    if (dtPremios.Columns.Contains("NumeroCelular"))
                        dtPremios.Columns.Remove("NumeroCelular");
                    #endregion
                    dtPremiosIva = frmPremiosGanados.dtPremiosConfirmadosIva.Copy();
                    dtPremiosCupon_O = frmPremiosGanados.dtPremiosConfirmadosCupon.Copy();
                    // All three values come back from the dialog as strings and are parsed with
                    // the current culture. A non-numeric string throws here.
                    valorExtra = Decimal.Parse(frmPremiosGanados.totalExtra);
                    pago = decimal.Parse(frmPremiosGanados.pago);
                    cambio = decimal.Parse(frmPremiosGanados.cambio);

                    // Builds a comma-separated list with one entry per prize row, keeping
                    // duplicates, for example "5,5,7". It is used unquoted inside IN(...) filters,
                    // so the ids must read as numbers.
                    idPromociones = "";
                    for (int i = 0; i < dtPremios.Rows.Count; i++)
                    {
                        if (idPromociones == "")
                            idPromociones = dtPremios.Rows[i]["idPromociones"].ToString();
                        else
                            idPromociones = idPromociones + "," + dtPremios.Rows[i]["idPromociones"].ToString();
                    }

                    if (idPromociones != "")
                    {

                        // dtArticulosCupon is replaced by a new table holding only the coupon rows
                        // of the promotions that won prizes.
                        if (dtArticulosCupon.Rows.Count > 0)
                        {
                            dtArticulosCupon.DefaultView.RowFilter = "IdPromociones in(" + idPromociones + ")";
                            dtArticulosCupon = dtArticulosCupon.DefaultView.ToTable();
                        }


                        // Only the view filter is set here. The table itself keeps all rows.
                        dtPromocionesCumplidas.DefaultView.RowFilter = "idPromociones in(" + idPromociones + ")";


                        dtPromocionesCumplidasAux.DefaultView.RowFilter = "TODOS_CLIENTES='N'";
                        dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable();

                        if (dtPromocionesCumplidasAux.Rows.Count > 0)
                            esClienteEspecifico = true;
                        else
                            esClienteEspecifico = false;
                    }
                    #region PVR
                    // A copy of PV_PROMOCIONES is used so that the filter and ToTable below leave
                    // the shared dataset table untouched.
                    DataTable dt_Aux = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                    #endregion
                    // The id list is built again from the same dtPremios rows, with the same
                    // format as above.
                    idPromociones = "";
                    for (int i = 0; i < dtPremios.Rows.Count; i++)
                    {
                        if (idPromociones == "")
                        {
                            idPromociones = dtPremios.Rows[i]["idpromociones"].ToString();
                        }
                        else
                        {
                            idPromociones = idPromociones + "," + dtPremios.Rows[i]["idpromociones"].ToString();
                        }
                    }

                    if (idPromociones != "")
                    {
                        // Keeps only the winning promotions whose pro_presenta_mensaje is 'S'. If
                        // any remain, mostrarMensajeAdicional receives the full id list, not just
                        // the filtered ids.
                        dt_Aux.DefaultView.RowFilter = "idpromociones in(" + idPromociones + ") and pro_presenta_mensaje='S'";
                        dt_Aux = dt_Aux.DefaultView.ToTable().Copy();
                        if (dt_Aux != null && dt_Aux.Rows.Count > 0)
                        {
                            mostrarMensajeAdicional(idPromociones);
                        }
                    }
                    // cargarPremiosDescuentos receives dtPremios after top-up quantities were
                    // replaced by money totals and the helper columns were removed.
                    cargarPremiosDescuentos(dtPremios);

                    #region Premios acumulables en PV_PROMOCIONES_MOVPREMIOS
                    List<String> listaCodigos = new List<String>();
                    Decimal cantidadtotal = 0;
                    Boolean expiraNunca = false;
                    String idPromocion = "";
                    decimal acumulado = 0;
                    // The movement table is fetched again on each acceptance and given a
                    // nine-column composite key. Adding a row whose key values all match an
                    // existing row makes Rows.Add throw a ConstraintException.
                    dtPV_PROMOCIONES_MOVPREMIOS = consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOS();
                    dtPV_PROMOCIONES_MOVPREMIOS.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                    dtPV_PROMOCIONES_MOVPREMIOS.PrimaryKey = new DataColumn[] { 
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["COMPANIA"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["SUCURSAL"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["OFICINA"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["IDCLIENTE"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["IDPROMOCIONES"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["CODIGOARTICULO"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["TIPOARTICULO"], 
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["NUMEROMOV"],
                            dtPV_PROMOCIONES_MOVPREMIOS.Columns["SERIE_FACTURA"]
                        };
                    dtPV_PROMOCIONES_MOVPREMIOS.Columns["NUMEROMOV"].AutoIncrement = true;

                    // This filter stays set on dtPremios.DefaultView after the method returns. Any
                    // later code that reads that view sees only the accumulable rows.
                    dtPremios.DefaultView.RowFilter = "EsAcumulable='S'";
                    DataTable dtAcumulables = dtPremios.DefaultView.ToTable();
                    DataTable dtAgrupado = dtAcumulables.Copy();
                    // promoMet.CodigoProductos receives the accumulable rows and the empty
                    // listaCodigos. The loop further down walks listaCodigos, one movement row per
                    // entry that has grouped rows.
                    promoMet.CodigoProductos(dtAcumulables, listaCodigos);
                    if (dtAcumulables.Rows.Count > 0)
                    {
                        // The accumulable prizes are grouped on the listed columns by the
                        // DataTableOperaciones helper. The RESULTADO column it carries is removed
                        // so the grouped table keeps only the listed columns.
                        dtAgrupado = DataTableOperaciones.DataTable.GroupBy(dtAgrupado, "SUM(CANTIDAD)", "",
                            "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION");
                        dtAgrupado.Columns.Remove("RESULTADO");

                        for (int a = 0; a < dtAcumulables.Rows.Count; a++)
                        {
                            // idPromocionesSinTarjeta is appended to and never cleared here, so
                            // repeated acceptances keep adding ids. Each accumulable row adds its
                            // id, duplicates included.
                            if (idPromocionesSinTarjeta == "")
                                idPromocionesSinTarjeta = dtAcumulables.Rows[a]["IDPROMOCIONES"].ToString();
                            else
                                idPromocionesSinTarjeta = idPromocionesSinTarjeta + "," + dtAcumulables.Rows[a]["IDPROMOCIONES"].ToString();
                        }

                        for (int a = 0; a < listaCodigos.Count; a++)
                        {
                            // Narrows the grouped rows to one article code. promoMet then derives
                            // that code's quantity and promotion id from those rows, and the first
                            // row supplies TIPOARTICULO and TIPOMOV.
                            dtAgrupado.DefaultView.RowFilter = "CODIGOARTICULO='" + listaCodigos[a] + "'";
                            dtAcumulables = dtAgrupado.DefaultView.ToTable();
                            cantidadtotal = promoMet.sumarCantidad(dtAcumulables);
                            idPromocion = promoMet.obtenerIdPromociones(dtAcumulables);
                            if (dtAcumulables.Rows.Count > 0)
                            {
                                // Looks up the customer's last stored movement for this code and
                                // article type at this office and branch. Its CANTIDADTOTAL is the
                                // base for the new running total.
                                DataTable dtUltimoMovimiento = consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOSTOP1(listaCodigos[a].ToString(),
                                    dtAcumulables.Rows[0]["TIPOARTICULO"].ToString(), cedulaCliente, strOficina, strSucursal);

                                nuevaFila = dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                nuevaFila["COMPANIA"] = strCompania;
                                nuevaFila["SUCURSAL"] = strSucursal;
                                nuevaFila["OFICINA"] = strOficina;
                                nuevaFila["IDCLIENTE"] = cedulaCliente;
                                nuevaFila["IDPROMOCIONES"] = idPromocion;
                                nuevaFila["CODIGOARTICULO"] = listaCodigos[a];
                                nuevaFila["TIPOARTICULO"] = dtAcumulables.Rows[0]["TIPOARTICULO"].ToString();
                                nuevaFila["NUMEROMOV"] = 0;
                                nuevaFila["TIPOMOV"] = dtAcumulables.Rows[0]["TIPOMOV"].ToString();
                                // The date is stored as DateTime.Now converted to a string in the
                                // current culture's format.
                                nuevaFila["FECHAMOV"] = System.DateTime.Now.ToString();
                                nuevaFila["CANTIDAD"] = cantidadtotal;
                                // With no earlier movement, the running total is just this sale's
                                // quantity. Otherwise it is the previous total plus this sale, for
                                // example 10 + 3 = 13.
                                if (dtUltimoMovimiento.Rows.Count == 0)
                                {
                                    nuevaFila["CANTIDADTOTAL"] = cantidadtotal;
                                }
                                else
                                {
                                    acumulado = decimal.Parse(dtUltimoMovimiento.Rows[0]["CANTIDADTOTAL"].ToString());
                                    acumulado += cantidadtotal;
                                    nuevaFila["CANTIDADTOTAL"] = acumulado;
                                }
                                nuevaFila["SERIE_FACTURA"] = "0";
                                nuevaFila["ESTADO"] = "ACTIVO";
                                nuevaFila["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                // Rows are only added to the in-memory table in this method.
                                // Nothing here writes them to the database.
                                dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(nuevaFila);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    banCancelarpromociones = true;
                }
            }
        }
        
        #endregion

        #region Metodos de Formas de Pago

        #region Cheque

        /// <summary>
        /// Returns an empty CHEQUE table with eleven columns. No type is given, so every column is
        /// a string column.
        /// </summary>
        private DataTable schemaCHEQUE()
        {
            DataTable dtCHEQUE = new DataTable("CHEQUE");

            dtCHEQUE.Columns.Add("valor");
            dtCHEQUE.Columns.Add("nocheque");
            dtCHEQUE.Columns.Add("idbanco");
            dtCHEQUE.Columns.Add("banco");
            dtCHEQUE.Columns.Add("cuenta");
            dtCHEQUE.Columns.Add("telefono");
            dtCHEQUE.Columns.Add("autorizacion");
            dtCHEQUE.Columns.Add("tipodoc");
            dtCHEQUE.Columns.Add("numerodoc");
            dtCHEQUE.Columns.Add("anio");
            dtCHEQUE.Columns.Add("sexo");

            return dtCHEQUE;
        }

        /// <summary>
        /// Creates a new FacturacionPV proxy on each call and loads every bank into the cheque
        /// combo, showing descripcion and keeping banco as the value. If the list is empty, only a
        /// message is shown and the combo keeps its previous source.
        /// </summary>
        private void cargarBancos()
        {
            LogicaNegociosPV.Proxy.FacturacionPV consulta = new LogicaNegociosPV.Proxy.FacturacionPV(strUbicacionLogicaNegocios, objConexion);

            dtBancos = consulta.ObtenerBancos("");
            if (dtBancos.Rows.Count > 0)
            {
                cboBancoChq.DataSource = dtBancos;
                cboBancoChq.DisplayMember = "descripcion";
                cboBancoChq.ValueMember = "banco";
            }
            else
                MessageBox.Show("No existen datos de Bancos...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same binding as cargarBancos but the list comes from consultasGenerales. Both methods
        /// overwrite dtBancos, so whichever runs last decides the cheque bank list.
        /// </summary>
        private void cargarBancosGestiona()
        {
            dtBancos = consultasGenerales.ObtnerBancosGestiona();
            if (dtBancos.Rows.Count > 0)
            {
                cboBancoChq.DataSource = dtBancos;
                cboBancoChq.DisplayMember = "descripcion";
                cboBancoChq.ValueMember = "banco";
            }
            else
                MessageBox.Show("No existen datos de Bancos...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Bancos Tar
        /// <summary>
        /// Binds the card bank list to cboBancoTar using the same descripcion/banco pairing. An
        /// empty list shows a message and leaves the combo unchanged.
        /// </summary>
        private void cargarBancosTar()
        {
            dtBancosTarjetas = consultasGenerales.ObtenerBancosTar();
            if (dtBancosTarjetas.Rows.Count > 0)
            {
                cboBancoTar.DataSource = dtBancosTarjetas;
                cboBancoTar.DisplayMember = "descripcion";
                cboBancoTar.ValueMember = "banco";
            }
            else
                MessageBox.Show("No existen datos de Bancos...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        #endregion

        #region Convenio

        /// <summary>
        /// Does nothing while iniciarProforma is true. Otherwise it re-enables and empties the
        /// seven agreement entry boxes.
        /// </summary>
        private void borrarConvenio()
        {
            if (!iniciarProforma)
            {
                txtRecargo.Enabled = true;
                txtValorConv.Enabled = true;
                txtAutMatriz.Enabled = true;
                txtDeducible.Enabled = true;
                txtAutConvenio.Enabled = true;
                txtCopago.Enabled = true;
                txtDscAdicional.Enabled = true;

                txtRecargo.Clear();
                txtValorConv.Clear();
                txtAutMatriz.Clear();
                txtDeducible.Clear();
                txtAutConvenio.Clear();
                txtCopago.Clear();
                txtDscAdicional.Clear();
            }
        }

        #endregion

        #region Corporativo

        /// <summary>
        /// Does nothing while iniciarProforma is true. Otherwise it re-enables and empties the
        /// corporate boxes, then disables the pay button, the corporate combo and the authorization
        /// button until a new flow turns them on.
        /// </summary>
        private void borrarCorporativo()
        {
            if (!iniciarProforma)
            {
                txtRecargoCorp.Enabled = true;
                txtValorCorporativo.Enabled = true;
                txtAutMatrizCorp.Enabled = true;
                txtDeducibleCorp.Enabled = true;
                txtAutCredito.Enabled = true;
                txtCopagoCorp.Enabled = true;
                txtDscAdicionalCorp.Enabled = true;

                txtRecargoCorp.Clear();
                txtValorCorporativo.Clear();
                txtAutMatrizCorp.Clear();
                txtDeducibleCorp.Clear();
                txtAutCredito.Clear();
                txtCopagoCorp.Clear();
                txtDscAdicionalCorp.Clear();

                btnPagarCorporativo.Enabled = false;
                cboCorporativo.Enabled = false;
                btnpedirautorizacion.Enabled = false;
            }
        }

        #endregion

        #region borrar datos

        /// <summary>
        /// Borrar datos forma pago de Cheque
        /// </summary>
        private void borrarCheques()
        {
            txtValorChq.Clear();
            txtNoChq.Clear();
            cboBancoChq.SelectedIndex = -1;
            txtcuentaChq.Clear();
            txtTelefonoChq.Clear();
            txtAutorizacionChq.Clear();

            // Both radio buttons are cleared first, so the check below leaves manual mode selected
            // only when no cheque user is configured.
            rbtAutomatico.Checked = false;
            rbtManual.Checked = false;
           
            cboGenerocheque.SelectedIndex = -1;
            cboTipoDoc.SelectedIndex = -1;
            txtaniocheque.Text = "";
            pchequeaut.Enabled = false;

            // When ConfiguracionGeneral.Usuariocheque is empty, automatic mode is disabled and
            // manualcheque sets up manual entry. Otherwise neither mode is selected after the
            // reset.
            if (ConfiguracionGeneral.Usuariocheque == "")
            {
                rbtManual.Checked = true;
                rbtAutomatico.Enabled = false;
                manualcheque();
            }
        }

        /// <summary>
        ///  Borrar datos forma pago de tarjetas
        /// </summary>
        private void borrarTarjetas()
        {
            // For orders, the voucher, authorization and lot boxes are locked and filled with "0".
            // Manual voucher is checked and locked, and focus moves to the amount box.
            if (sd_esPedido)
            {
                txtNoTarjeta.Enabled = false;
                chVoucherManual.Checked = true;
                chVoucherManual.Enabled = false;
                txtNoVoucher.Enabled = false;
                txtAutorizacionTar.Enabled = false;
                txtLoteTar.Enabled = false;


                txtvalortarjeta.Clear();
                txtNoTarjeta.Clear();
                txtTelefonoTar.Clear();
                txtTarjetaManual.Clear();

                txtNoVoucher.Text = "0";
                txtAutorizacionTar.Text = "0";
                txtLoteTar.Text = "0";

                txtvalortarjeta.Focus();


                txt_SDSeguridad.Text = "";
            }
            else
            {
                // Outside orders, every card field is emptied and manual voucher is unchecked, but
                // the fields' Enabled state is left as it was.
                txtvalortarjeta.Clear();
                txtNoVoucher.Clear();
                txtAutorizacionTar.Clear();
                txtNoTarjeta.Clear();
                txtAutorizacionTar.Clear();
                txtLoteTar.Clear();
                txtTelefonoTar.Clear();
                txtTarjetaManual.Clear();
                chVoucherManual.Checked = false;
                // cboplazo is disabled only when plazoCredito is empty. Otherwise its enabled
                // state is not changed here.
                if (plazoCredito == string.Empty)
                    cboplazo.Enabled = false;
            }
        }
        #endregion

        #endregion

        #endregion

    }
}

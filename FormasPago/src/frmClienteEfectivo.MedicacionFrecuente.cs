/*
 * Prepares the form before payment in three cases: sales with MF items, which need a doctor record
 * and a customer choice; canje documents, whose redeemed articles are gathered, priced and locked
 * into the totals; and promotion prizes chosen in a separate dialog. verificarMedicacionFrecuente
 * first pings the address stored in a settings table to set existe_conexion_mf. It then branches
 * on EsCanje, the rows of dtProductosAsignados and TIPOCANJEMF. cargarDatosPromociones and
 * verificarPromocionesCodigoBarras prepare and check promotion data held in dtDatosPromociones and
 * dsTablasPromociones. The two ver_premios methods show the prizes dialog and copy its totals back
 * into form fields. Results are written to form members rather than returned, and declining the
 * doctor or prizes dialog closes the form.
 */
#region referencia librerías
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic;
using System.Globalization;

using FormasPago.Clases;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Data.Common;
#endregion
namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        #region funciones y procedimientos


        /// <summary>
        /// Sets up the form for the current document in two steps. It checks connectivity, then
        /// either collects doctor data for MF items or, when EsCanje is "SI", builds the canje
        /// article list and its totals. Results live in members such as existe_conexion_mf,
        /// DtMedicoMF, AceptaMF, dtarticuloscanje and TotalMF, and several paths close the form.
        /// </summary>
        void verificarMedicacionFrecuente()
        {
            
            // Created up front because both the connectivity fallback and the canje branches call
            // into it, and the OTRO canje path sets properties on this same instance before
            // reading results back from it.
            MedicacionFrecuente.frm_ArticulosDisponibles MEDFRECUENTE = new MedicacionFrecuente.frm_ArticulosDisponibles();
            Ping PingTest;
            DataTable dtMatriz;
            String ip_matriz;

            try
            {
                // Starts as "ERROR" so that any exception in the ping block, which the bare catch
                // swallows, leaves the state as "ERROR".
                existe_conexion_mf = "ERROR";
                PingTest = new Ping();
                dtMatriz = consultasGenerales.ObtenerTablaTablas();
                if (dtMatriz != null && dtMatriz.Rows.Count != 0)
                {
                    // The address comes from the tabladescripcion column of the first row only;
                    // later rows are ignored.
                    ip_matriz = dtMatriz.Rows[0]["tabladescripcion"].ToString();
                    if (!ip_matriz.Equals(""))
                    {
                        // Waits at most 2500 ms. Only a status whose name is Success counts as
                        // connected; every other status leaves "ERROR".
                        PingReply PingStatus = PingTest.Send(ip_matriz, 2500);
                        String Mensaje = PingStatus.Status.ToString();
                        if (Mensaje.Equals("Success"))
                            existe_conexion_mf = "SI";
                        else
                            existe_conexion_mf = "ERROR";
                    }
                    else
                    {
                        // The support text appends bcf_extensiones from the first row of
                        // dtBaseConsFinal. If that table has no row, the exception is swallowed by
                        // the catch, so no message appears and the state stays "ERROR".
                        MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                    }
                }
                else

                    MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
            }
            catch { existe_conexion_mf = "ERROR"; }

            // Because && binds tighter than ||, this reads as two cases. The first is EsCanje
            // empty plus some es_mf='S' row with an empty or null alternate code. The second is
            // some es_mf='S' row matching the second filter while at least one of the two product
            // datasets on the third line is non-null. The second case does not look at EsCanje.
            // Both cases check for columns first, because Select on a table without the named
            // columns throws.
            if (EsCanje.Equals("") && dtProductosAsignados.Columns.Count > 0 && dtProductosAsignados.Select("es_mf='S' and (codigonovartis in('')  or  codigonovartis is null) ").Length > 0
                || (dtProductosAsignados.Columns.Count > 0 && dtProductosAsignados.Select("es_mf='S' and (codigonovartis not in('')  or  codigonovartis is not null) ").Length > 0
                && (this.dsProductosNovartis != null || dsProductosPfizer!=null)))
            {
                // When the ping failed, the promotion service is asked instead. Its string result
                // replaces existe_conexion_mf and is tested below against "SI" and "IMPRIMIR".
                if (existe_conexion_mf == "ERROR")
                    existe_conexion_mf = MEDFRECUENTE.TienePromocionesImprimir(cargarDTArticulosMF());

                // The doctor form is built once here and used by both branches below; only
                // TipoMedico differs between them.
                frmMedico frmMedico = new frmMedico(dtProductosAsignados, dgDetalle, dtClientes, null, null, UbicacionLogicaNegocios, Conexion,
                                strUbicacionSistema, strUsuario, strOficina, strSucursal, strNombreOficina, strNombreSucursal, strCompania, strIdBodega, strCentroCosto,
                                       strCaja, strNombreUsuario, ConfiguracionGeneral.Usu, ConfiguracionGeneral.Clave, strListaPrecios, strMoneda, ipServerFarmacia);

                    // Works on a copy so the row filter does not change the default view of
                    // dtProductosAsignados itself.
                    DataTable TPNoNovartis = dtProductosAsignados.Copy();
                    string tabla_clases = "";
                    // Builds a quoted list for an IN filter from the consent table's clase values,
                    // e.g. classes A and B give 'A','B'.
                    foreach (DataRow item in dtLaboratorioConsentimiento.Rows)
                        tabla_clases = tabla_clases == "" ? "'" + item["clase"].ToString()+"'" : tabla_clases + ",'" + item["clase"].ToString()+ "'";
                    // With no consent rows the list becomes '' so the filter stays valid and
                    // matches only rows whose clase is empty.
                    if(tabla_clases=="")
                        tabla_clases = "''";

                    TPNoNovartis.DefaultView.RowFilter = "clase in ("+tabla_clases+")";
                    // The class flag is true when at least one assigned product has a clase in the
                    // list, false otherwise.
                    if (TPNoNovartis.DefaultView.ToTable().Rows.Count > 0)
                        productosNovartis = true;
                    else
                        productosNovartis = false;


                            // Both "SI" and "IMPRIMIR" lead to the full MF doctor capture; any
                            // other value goes to the generic doctor dialog in the else branch.
                            if (existe_conexion_mf.Equals("SI") || existe_conexion_mf.Equals("IMPRIMIR"))
                            {
                                MessageBox.Show(this, "Existe Artículos de Medicación Frecuente\nIngrese Datos del Médico.....!!!!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                frmMedico.TipoMedico = "MED. FRECUENTE";
                                // Modal, so DtResultado and Aceptar are read only after the user
                                // closes the doctor form.
                                frmMedico.ShowDialog();
                                DtMedicoMF = frmMedico.DtResultado;
                                AceptaMF = frmMedico.Aceptar;
                                // Declining the doctor dialog closes this whole form instead of
                                // continuing.
                                if (AceptaMF)
                                {
                                    medicacionF = true;
                                    // Customer fields are cleared only for a fresh sale: not while
                                    // a proforma is being started and not for an order
                                    // (sd_esPedido), whose customer data is kept.
                                    if (!iniciarProforma)
                                    {
                                        if (!sd_esPedido)
                                        {
                                            txtnombres.Clear();
                                            txtdireccion.Clear();
                                            txtcedula.Clear();
                                        }
                                    }
                                    // mensajeCedula is a member, so once the customer answers Yes
                                    // the question is not asked again on later calls.
                                    if (!mensajeCedula)
                                    {
                                        DialogResult resultado1 = MessageBox.Show("\nExiste Artículos de Medicación Frecuente\nCliente desea Medicación Frecuente.....!!!!", "INFORMACIÓN", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                                        // Compares the DialogResult name, so only the Yes button
                                        // sets the flag.
                                        if (resultado1.ToString().Trim().Equals("Yes"))
                                            mensajeCedula = true;
                                        else
                                        {
                                            // Answering No undoes the MF choice. Fields are
                                            // cleared as above, both flags go back to false and
                                            // the first doctor row is relabelled GENERICO, so
                                            // DtMedicoMF must hold at least one row here.
                                            mensajeCedula = false;
                                            if (!iniciarProforma)
                                            {
                                                if (!sd_esPedido)
                                                {
                                                    txtcedula.Text = "";
                                                    txtnombres.Text = "";
                                                    txtdireccion.Text = "";
                                                }
                                            }
                                            medicacionF = false;
                                            AceptaMF = false;
                                            DtMedicoMF.Rows[0]["TIPOMEDICO"] = "GENERICO";
                                            // This test uses the string member sd_es_pedido, not
                                            // the bool sd_esPedido checked above. The promotion
                                            // dataset is dropped unless that string equals "SI".
                                            if (sd_es_pedido != "SI")
                                            {
                                                dsPromocionNovartis = null;
                                            }
                                        }
                                    }
                                    // Orders keep their customer data locked and the id field
                                    // disabled. Other sales unlock the panel and put the cursor in
                                    // the id field with its text selected for overwriting.
                                    if (sd_esPedido)
                                    {
                                        panel3.Enabled = true;
                                        txtdireccion.ReadOnly = true;
                                        txtnombres.ReadOnly = true;
                                        txtcedula.Enabled = false;
                                    }
                                    else
                                    {
                                        panel3.Enabled = true;
                                        txtcedula.Enabled = true;
                                        txtcedula.Focus();
                                        txtcedula.SelectAll();
                                    }

                                }
                                else
                                    this.Close();
                            }
                            else
                            {
                                // The doctor is captured as GENERICO. The lower-case aceptaMF set
                                // here is a separate member from AceptaMF.
                                frmMedico.TipoMedico = "GENERICO";
                                frmMedico.ShowDialog();
                                DtMedicoMF = frmMedico.DtResultado;
                                aceptaMF = false;
                            }                        
            }
            else
            {                
                // A canje only goes ahead after a ping success or when the first product dataset
                // is loaded. Otherwise the user is told canjes are unavailable and the form
                // closes.
                if (EsCanje.Equals("SI"))
                {
                    if (existe_conexion_mf == "SI" || dsProductosNovartis != null)
                    {
                        // Passes null; the count is kept in nroReimpresionesMF.
                        nroReimpresionesMF = MEDFRECUENTE.SacarNroReimpresiones(null);

                        // For "OTRO" the selection happens inside MEDFRECUENTE. Its two flags are
                        // set first, and Mostrar_Productos runs with the client's id type and
                        // number from the first dtClientes row. Only then are coupons, canje
                        // articles, invoices to modify and the consent values read back from it.
                        if (TIPOCANJEMF == "OTRO")
                        {
                            MEDFRECUENTE.EsFacturaCanjeMF = EsFacturaCanjeMF;
                            MEDFRECUENTE.ConsultaMF = consultaMF;
                            MEDFRECUENTE.Mostrar_Productos(strOficina, strOficina, dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(), SerieFact, null, "SI", strUsuario, "SI");
                            dtcuponesMedF = MEDFRECUENTE.Promocion_Imprimir();
                            dtarticuloscanje = MEDFRECUENTE.Productos_Facturar();
                            dtFacturasCruce = MEDFRECUENTE.Facturas_Modificar(strUsuario);
                            aplicaConsentimiento = MEDFRECUENTE.aplicaConsentimiento;
                            ValorConsentimiento = MEDFRECUENTE.ValorConsentimiento;
                            productosNovartis = MEDFRECUENTE.productosNovartis;
                            esClienteNuevo = MEDFRECUENTE.esClienteNuevo;
                        }
                        //Canje Novartis
                        else if (dsProductosNovartis != null && TIPOCANJEMF.Equals("NOVARTIS"))
                        {
                            DataTable dtProdNovartisCanje = null;
                            // Named tbl_productos before it is handed to the sale builder below.
                            DataTable dtMedF = cargarDTArticulosMFNovartis();
                            dtMedF.TableName = "tbl_productos";
                            DataTable dtStock = null;
                            StringBuilder codigosNovartis = new StringBuilder();
                            String mensaje = "";
                            DataRow row;
                            DataRow[] drVentasCB;
                            String tipoDocumento = "CANJE";

                                // The register code is left-padded to three digits (7 becomes
                                // "007") and the first four characters of serieFact are dropped.
                                // GetErroresFactura is passed plus one. The result goes to a
                                // member whose rows are edited in place below; a null result skips
                                // the rest of this branch and goes straight to the totals.
                                dsVentaNovartis = facturaPV.getDSVenta_Novartis(ref mensaje, strUsuario, codCajaRegistrador.ToString().PadLeft(3, '0'), autorizacionSRI, numFactura, serieFact.Substring(4), this.dsProductosNovartis, dtMedF, tipoDocumento, GetErroresFactura + 1);

                                //Si no hay error se procese
                                if (dsVentaNovartis != null)
                                {
                                    DataTable ventasNovartisCB = dsVentaNovartis.Tables["ventasconBen"];

                                    // Stock is queried only when no billing article table exists
                                    // yet. Otherwise the loop takes its matches from
                                    // dtArticulosFacturacion.
                                    if (dtArticulosFacturacion == null)
                                    {
                                        // Each code is quoted and followed by a comma, and the
                                        // closing 'ZZZZZ' entry keeps the list from ending in a
                                        // comma. For example, codes 111 and 222 give
                                        // '111','222','ZZZZZ'.
                                        foreach (DataRow itemCod in ventasNovartisCB.Rows)
                                            codigosNovartis.Append("'" + itemCod["idenproducto"] + "',");

                                        codigosNovartis.Append("'ZZZZZ'");

                                        //Obtener producto en stock para ser facturado segun lo de novartis
                                        dtStock = consultasMF.ObtenerStockNovartis(codigosNovartis.ToString(), strOficina);
                                        //Seleccionar Producto Novartis A canjear
                                        DataTable dtCopia = dtStock.Copy();
                                        // Only the copy gets the bool selected column for the
                                        // selection dialog; dtStock keeps its original columns.
                                        dtCopia.Columns.Add("selected", typeof(bool));
                                        MedicacionFrecuente.Ecard.frm_cangenovartis frm = new MedicacionFrecuente.Ecard.frm_cangenovartis();
                                        frm.dtCanje = dtCopia;
                                        frm.ShowDialog();

                                        // codigosN is placed unchanged inside an IN filter, so it
                                        // has to be a quoted, comma-separated list. An empty
                                        // answer clears dtStock, so no benefit line finds stock
                                        // and each bonus is zeroed.
                                        if (!frm.codigosN.Equals(""))
                                        {
                                            dtStock.DefaultView.RowFilter = "codigo in (" + frm.codigosN + ")";
                                            dtStock = dtStock.DefaultView.ToTable();
                                        }
                                        else
                                            dtStock.Clear();
                                    }
                                    
                                    #region Tabla Articulos a Canjear
                                    // The schema is created only when the table is missing or has
                                    // no columns. An existing table is kept, so rows added below
                                    // append to it. The columns are given no type, so they default
                                    // to string.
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
                                    
                                    // Rebuilt on every run; it is published as dtMFNovartis at the
                                    // end of the branch.
                                    dtProdNovartisCanje = new DataTable();
                                    dtProdNovartisCanje.Columns.Add("codigo");
                                    dtProdNovartisCanje.Columns.Add("descripcion");
                                    dtProdNovartisCanje.Columns.Add("entero");
                                    dtProdNovartisCanje.Columns.Add("fraccion");
                                    dtProdNovartisCanje.Columns.Add("codigonovartis");

                                    int Exixtencia = 0;
                                    int cantidad_total = 0;
                                    int cantidad = 0;
                                    DataRow filamf = null;
                                    DataRow[] filasCBFacP = null;
                                    // Each benefit line is matched to a local product by its
                                    // alternate code. If no product matches, or stock cannot cover
                                    // bonus plus purchase, the line's fraccionbonifica is set to 0
                                    // in the sale dataset. Otherwise one canje row and one product
                                    // row are added.
                                    foreach (DataRow itemNov in ventasNovartisCB.Rows)
                                    {
                                        // Finds the sale dataset's own row for this line so that
                                        // its bonus can be zeroed in place; it is looked up again
                                        // below from the matched product's code.
                                        filasCBFacP = this.dsVentaNovartis.Tables["ventasconBen"].Select("idenproducto = '" + itemNov["idenproducto"] + "'");
                                        if (dtArticulosFacturacion != null)
                                            drVentasCB = dtArticulosFacturacion.Select("codigonovartis = '" + itemNov["idenproducto"] + "'");
                                        else
                                            drVentasCB = dtStock.Select("codigonovartis = '" + itemNov["idenproducto"] + "'");
                                        
                                        if (drVentasCB.Length > 0)
                                        {                                            
                                            filasCBFacP = this.dsVentaNovartis.Tables["ventasconBen"].Select("idenproducto = '" + drVentasCB[0]["codigonovartis"] + "'");
                                            // existenciak, fraccionbonifica, fraccioncompra and
                                            // valor_pos are read with Convert.ToInt32, so they
                                            // must hold whole numbers.
                                            Exixtencia = Convert.ToInt32(drVentasCB[0]["existenciak"]);
                                            cantidad = Convert.ToInt32(itemNov["fraccionbonifica"]);
                                            int fracompra = Convert.ToInt32(itemNov["fraccioncompra"]);
                                            #region CODIGO ORIGINAL
                                            // Stock has to cover bonus plus purchase. For example,
                                            // stock 10 with bonus 4 and purchase 8 needs 12, so
                                            // the bonus is zeroed.
                                            if (Exixtencia < (cantidad + fracompra))
                                            {
                                                filasCBFacP[0]["fraccionbonifica"] = 0;
                                            }
                                            else
                                            {
                                                // Integer division splits the bonus into whole units
                                                // of valor_pos and a remainder. For example, bonus
                                                // 25 with valor_pos 10 gives entero 2, cantidadCajas
                                                // 20 and fraccion 5.
                                                cantidad_total = Convert.ToInt32(itemNov["fraccionbonifica"]) / Convert.ToInt32(drVentasCB[0]["valor_pos"]);
                                                int cantidadCajas = cantidad_total * Convert.ToInt32(drVentasCB[0]["valor_pos"]);
                                                int cantidad_sobrante = 0;

                                                cantidad_sobrante = Convert.ToInt32(itemNov["fraccionbonifica"]) - cantidadCajas;
                                                // For a positive valor_pos this sum is 0 only when
                                                // the bonus itself is 0, and then the bonus is
                                                // written back as 0.
                                                if ((cantidad_total + cantidad_sobrante) > 0)
                                                {
                                                    // The canje row records the full bonus as cantidad,
                                                    // saldo "-1", state PROCESADA, the invoice series,
                                                    // the current user and payment form CPMF. codigo and
                                                    // codigo_original hold the same local code.
                                                    row = dtarticuloscanje.NewRow();
                                                    row["codigo"] = drVentasCB[0]["codigo"];
                                                    row["cantidad"] = itemNov["fraccionbonifica"];
                                                    row["estado"] = "PROCESADA";
                                                    row["saldo"] = "-1";
                                                    row["actualizar"] = "SI";
                                                    row["devolucion"] = "";
                                                    row["fecha_canje"] = DateTime.Now;
                                                    row["numero_factura_canje"] = serieFact;
                                                    row["id_articulos_promocion"] = "0";
                                                    row["id_premio"] = "0";
                                                    row["auxiliar"] = userID;
                                                    row["forma_pago"] = "CPMF";
                                                    row["codigo_original"] = drVentasCB[0]["codigo"];
                                                    dtarticuloscanje.Rows.Add(row);

                                                    // The product row keeps the whole-unit and remainder
                                                    // split alongside the alternate code it came from.
                                                    filamf = dtProdNovartisCanje.NewRow();
                                                    filamf["codigo"] = drVentasCB[0]["codigo"];
                                                    filamf["descripcion"] = drVentasCB[0]["descripcion"];
                                                    filamf["entero"] = cantidad_total;
                                                    filamf["fraccion"] = cantidad_sobrante;
                                                    filamf["codigonovartis"] = (itemNov["idenproducto"]).ToString();
                                                    dtProdNovartisCanje.Rows.Add(filamf);
                                                }
                                                else
                                                    filasCBFacP[0]["fraccionbonifica"] = 0;
                                            }
                                            #endregion
                                        }
                                        else//Hay un error en los productos obtenidos
                                        {
                                            filasCBFacP[0]["fraccionbonifica"] = 0;
                                        }

                                    }

                                    // Publishes the edited sale dataset and the per-product canje
                                    // table for the rest of the form to use.
                                    this.dsVentaNovartis = dsVentaNovartis;
                                    dtMFNovartis = dtProdNovartisCanje;

                                    // With nothing to redeem, the form closes and the method
                                    // returns at once, skipping the totals and the focus code at
                                    // the end.
                                    if ((dtarticuloscanje == null || dtarticuloscanje.Rows.Count == 0) && (dsVentaNovartis == null || dtProdNovartisCanje == null || dtProdNovartisCanje.Rows.Count == 0))
                                    {
                                        this.Close();
                                        return;
                                    }
                                    #endregion
                                }
                            
                        }
                        else if (dsProductosPfizer != null && TIPOCANJEMF.Equals("PFIZER"))
                        //Canje Pfizer
                        {
                            // The third TIPOCANJEMF value is handled by a separate method; the
                            // totals below then use whatever dtarticuloscanje holds.
                            CanjePfizer();
                        }
                        // "0.01" is rewritten with the current culture's decimal separator so that
                        // Convert.ToDecimal reads it as one hundredth. Under a comma culture it
                        // becomes "0,01"; any other separator leaves it unchanged.
                        String decimalSeparador = "0.01";
                        CultureInfo cul = Application.CurrentCulture;
                        String separator = cul.NumberFormat.NumberDecimalSeparator;
                        char[] charArr = separator.ToCharArray();
                        switch (charArr[0])
                        {
                            case '.': decimalSeparador = decimalSeparador.Replace(',', charArr[0]); break;
                            case ',': decimalSeparador = decimalSeparador.Replace('.', charArr[0]); break;
                        }
                        /*Obtener Subtotal y Total*/
                        if (dtarticuloscanje != null)
                        {
                            // Each canje article is priced at its cantidad times 0.01, so cantidad
                            // 3 adds 0.03. The amount goes to the taxed subtotal when the
                            // article's IVA column is "1" and to the zero-rate subtotal otherwise.
                            // ObtenerArticulo must return at least one row for each code.
                            for (int i = 0; i < dtarticuloscanje.Rows.Count; i++)
                            {
                                DataTable tempArticulos = facturaPV.ObtenerArticulo(dtarticuloscanje.Rows[i]["CODIGO"].ToString(), "", "", strOficina, "", strSucursal);
                                Decimal cant = Convert.ToDecimal(dtarticuloscanje.Rows[i]["cantidad"]) * Convert.ToDecimal(decimalSeparador);

                                if (tempArticulos.Rows[0]["IVA"].ToString().Equals("1"))
                                    this.SubTotalDoceMF += cant;
                                else
                                    this.SubTotalCeroMF += cant;
                            }
                        }
                        // TotalMF is the two subtotals plus IVA1 percent of the taxed one.
                        // IvaDoceMF holds that tax part on its own, and both subtotals keep any
                        // amounts they already had because of the += above.
                        this.SubTotalMF = this.SubTotalDoceMF + this.SubTotalCeroMF;
                        this.IvaDoceMF = this.SubTotalDoceMF * (IVA1 / 100);
                        this.TotalMF = this.SubTotalDoceMF + this.SubTotalCeroMF + ((this.SubTotalDoceMF) * (IVA1 / 100));

                        valTotalAux = TotalMF;
                        // Shown rounded to two places with the midpoint away from zero, so 0.125
                        // shows as 0.13. valTotalAux keeps the unrounded total.
                        txtTotalFactura.Text = Math.Round(this.TotalMF, 2, MidpointRounding.AwayFromZero).ToString();
                        txtPago.Text = Math.Round(this.TotalMF, 2, MidpointRounding.AwayFromZero).ToString();
                        // Locks the payment and customer controls, moves the name box and its
                        // label to new positions, and gives focus to btnAceptar.
                        panel1.Enabled = false;

                        this.panel2.Enabled = false;
                        this.txtcedula.ReadOnly = true;
                        this.txtdireccion.ReadOnly = true;
                        this.txtnombres.ReadOnly = true;
                        this.txtcedula.Enabled = false;
                        this.lblMensajeTarjeta.Visible = false;
                        this.txtnombres.Location = new Point(96, 83);
                        this.lblNombres.Location = new Point(18, 86);
                        this.btnAceptar.Focus();
                        // A total of exactly 0 closes the form.
                        if (this.TotalMF == 0)
                        {
                            this.Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Por el momento no se pueden realizar Canjes intente más tarde", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Close();
                    }
                }
            }
            
            // Runs after every branch that does not return, including those that called Close. It
            // also re-enables the id field that the order branch disabled above. aceptaMFCopia
            // keeps the value AceptaMF has at this point.
            aceptaMFCopia = AceptaMF;
            panel3.Enabled = true;
            txtcedula.Enabled = true;
            txtcedula.Focus();
            txtcedula.SelectAll();
        }

        /// <summary>
        /// Works on copies of dtDatosPromociones and dsTablasPromociones, so later edits do not
        /// reach the instances they were copied from. clienteSeleccionado is set from whether any
        /// VALOR starts with the prefix in the filter. A null table is replaced with an empty one.
        /// </summary>
        private void cargarDatosPromociones()
        {
            #region Promociones
            if (dtDatosPromociones != null)
            {
                dtDatosPromociones = dtDatosPromociones.Copy();
                this.dsTablasPromociones = dsTablasPromociones.Copy();

                dtDatosPromociones.DefaultView.RowFilter = "VALOR LIKE '99999999%'";
                DataTable dtClientCredit = dtDatosPromociones.DefaultView.ToTable();

                if (dtClientCredit.Rows.Count > 0)
                {
                    clienteSeleccionado = false;
                    // Removes whatever rows sit at positions 0, 1 and 2 in table order, not
                    // necessarily the rows that matched the filter, so the table needs at least
                    // three rows. AcceptChanges then commits the removals.
                    dtDatosPromociones.Rows.RemoveAt(0);
                    dtDatosPromociones.Rows.RemoveAt(0);
                    dtDatosPromociones.Rows.RemoveAt(0);
                    dtDatosPromociones.AcceptChanges();
                }
                else
                {
                    clienteSeleccionado = true;
                }
            }
            else
            {
                dtDatosPromociones = new DataTable();
            }
            #endregion
        }
        /// <summary>
        /// Returns the IDPROMOCIONES of promotions whose barcode check fails. E-type codes that
        /// have configuration and an entered code are not checked here; they are recorded in
        /// dtPV_PromocionesValidaCodigosExternos instead. An input with no rows gives an empty
        /// list.
        /// </summary>
        private List<String> verificarPromocionesCodigoBarras(DataTable dtPromocionesCodigoB)
        {
            List<String> idsPromocionesNoVerificadas = new List<string>();
            DataTable dtValorPromoBarra;
            DataTable dtTemporal = dsTablasPromociones.Tables["PV_PAR_PromocionesCodigoBarras"].Copy();
            DataTable dtPromAux = dtPromocionesCodigoB.Copy();

            if (dtPromocionesCodigoB != null)
            {
                if (dtPromocionesCodigoB.Rows.Count > 0)
                {
                    // Only S and E rows are checked in this loop. Setting the filter changes the
                    // default view of the caller's table, and the local variable then points to
                    // the filtered copy.
                    dtPromocionesCodigoB.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E'";
                    dtPromocionesCodigoB = dtPromocionesCodigoB.DefaultView.ToTable().Copy();
                    for (int i = 0; i < dtPromocionesCodigoB.Rows.Count; i++)
                    {

                        // The promotion id is inserted unquoted into the IN filter to find that
                        // promotion's barcode configuration rows.
                        dtTemporal.DefaultView.RowFilter = "IDPROMOCIONES in(" + dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString() + ")";
                        dtValorPromoBarra = dtTemporal.DefaultView.ToTable().Copy();



                        // E rows are accepted here only when configuration exists for the
                        // promotion and a code was entered. The entered code and the
                        // pcb_codigo_empresa from the first configuration row are then added to
                        // dtPV_PromocionesValidaCodigosExternos.
                        if (dtPromocionesCodigoB.Rows[i]["pro_valida_codigo_barra"].ToString() == "E")
                        {
                            if (dtValorPromoBarra != null && dtValorPromoBarra.Rows.Count > 0 && !dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString().Equals(""))
                            {
                                DataRow fila = dtPV_PromocionesValidaCodigosExternos.NewRow();
                                fila["Idpromociones"] = dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString();
                                fila["empresa"] = dtValorPromoBarra.Rows[0]["pcb_codigo_empresa"].ToString();
                                fila["CodigoExternoIngresado"] = dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString();
                                this.dtPV_PromocionesValidaCodigosExternos.Rows.Add(fila);
                            }
                            else
                            {
                                idsPromocionesNoVerificadas.Add(dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString());
                            }
                        }
                        else
                        {
                            // S rows must match one of their promotion's configured
                            // pcb_codigo_barra values exactly. For example, entered 123 passes
                            // against configured 123 and 456, while 789 fails. A promotion with no
                            // configuration rows also fails.
                            dtTemporal.DefaultView.RowFilter = "IDPROMOCIONES in(" + dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString() + ")";
                            dtValorPromoBarra = dtTemporal.DefaultView.ToTable().Copy();
                            if (dtValorPromoBarra.Rows.Count > 0)
                            {
                                dtValorPromoBarra.DefaultView.RowFilter = "pcb_codigo_barra='" + dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString() + "'";
                                dtValorPromoBarra = dtValorPromoBarra.DefaultView.ToTable().Copy();
                                if (dtValorPromoBarra.Rows.Count == 0)
                                    idsPromocionesNoVerificadas.Add(dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString());
                            }
                            else
                            {
                                idsPromocionesNoVerificadas.Add(dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString());
                            }
                        }
                    }
                    // Second pass over every row that is not S, including E rows. A codigobarras
                    // of NOEXISTE marks the promotion unverified, so an E id that already failed
                    // above can appear twice in the result.
                    dtPromAux.DefaultView.RowFilter = "pro_valida_codigo_barra<>'S'";
                    dtPromAux = dtPromAux.DefaultView.ToTable().Copy();
                    string codbarraAux = "";
                    for (int i = 0; i < dtPromAux.Rows.Count; i++)
                    {
                        codbarraAux = dtPromAux.Rows[i]["codigobarras"].ToString();
                        if (codbarraAux == "NOEXISTE")
                            idsPromocionesNoVerificadas.Add(dtPromAux.Rows[i]["IDPROMOCIONES"].ToString());
                    }
                }
            }
            return idsPromocionesNoVerificadas;
        }
        /// <summary>
        /// Loads dtBarrasDesc for the current office and sucursal through facturaPV.
        /// </summary>
        void CargarBarrasDesc(string convenios)
        {
            dtBarrasDesc = facturaPV.ObtenerBarrasDescSinCon(strOficina, strSucursal);
        }
        /// <summary>
        /// Shows the prizes dialog for the current promotion results. When the user accepts, it
        /// copies the dialog's totals into the form and builds dtPV_PROMOCIONES_MOVPREMIOS with one
        /// movement row per accumulable prize article. Nothing happens when
        /// dtTablaResultadoPromocion is null, and declining closes the form.
        /// </summary>
        void ver_premiosPromocionesDescuento()
        {
            #region PREMIOS Y PROMOCIONES
            // pm is used only after acceptance, to list, sum and identify the accumulable prizes.
            FormasPago.Clases.PromocionesMethodos pm = new FormasPago.Clases.PromocionesMethodos(UbicacionLogicaNegocios, Conexion, dsTablasPromociones);
            //************************************************6.1.PROMOCIONES DESCUENTO************************************
            if (dtTablaResultadoPromocion != null)
            {
                // Before opening, the dialog receives the detail grid and the cupo results, and
                // formapago is set to "TAR".
                Promociones.PremiosGanados.frmPremiosGanados premioG = new Promociones.PremiosGanados.frmPremiosGanados(dsPremios, dsCondiciones, dtTablaResultadoPromocion, dtPromocionesCumplidas, dsTablasPromociones.Tables["PV_PROMOCION_ARTICULO_CONVERSION"], dsTablasPromociones);

                premioG.dtDetalleFact = dgDetalle;
                premioG.formapago = "TAR";
                premioG.Visible = false;
                // This form is disabled while the modal dialog is up and re-enabled afterwards.
                // panel3 is then shown and focus returns to txtcedula whatever the answer.
                this.Enabled = false;
                premioG.dtResultadoCupoPromociones = this.dtResultadoCupoPromociones;
                premioG.ShowDialog();
                this.Enabled = true;
                panel3.Enabled = true;
                panel3.Visible = true;
                this.txtcedula.Focus();
                if (premioG.acepto)
                {
                    dtPremios = premioG.dtPremiosConfirmados.Copy();
                    // totalExtra, pago and cambio arrive as strings and are parsed with the
                    // current culture, so each must be numeric text.
                    this.valorExtra = decimal.Parse(premioG.totalExtra);
                    pago = decimal.Parse(premioG.pago);
                    cambio = decimal.Parse(premioG.cambio);

                    // The two branches amount to this: discounts are loaded unless esProforma and
                    // esLoadProforma are both true.
                    if (!this.esProforma)
                        cargarPremiosDescuentos(dtPremios);
                    else
                        if (this.esProforma && !this.esLoadProforma)
                            cargarPremiosDescuentos(dtPremios);
                    // The extra amount is added to the total already shown, so txtTotalFactura
                    // must hold a number in the current culture's format.
                    txtTotalFactura.Text = (decimal.Parse(txtTotalFactura.Text) + valorExtra).ToString();
                    #region PROMOCIONES_MOVPREMIOS

                    List<String> codProductos = new List<String>();
                    decimal cantidad = new decimal(0);
                    DataRow datarow;
                    string idPromocion = "";
                    decimal cantidadCanje = 0;
                    decimal cantidadActual = 0;
                    // The table is loaded fresh and keyed on nine columns. Rows.Add rejects a
                    // second row with the same company, sucursal, office, client, promotion,
                    // article, type, movement number and series.
                    dtPV_PROMOCIONES_MOVPREMIOS = consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOS();
                    dtPV_PROMOCIONES_MOVPREMIOS.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                    this.dtPV_PROMOCIONES_MOVPREMIOS.PrimaryKey = new DataColumn[] {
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
                    // Only prizes with EsAcumulable='S' produce movements; pm.CodigoProductos
                    // collects their article codes into codProductos.
                    dtPremios.DefaultView.RowFilter = "EsAcumulable='S'";
                    DataTable dtTemporalPremios = dtPremios.DefaultView.ToTable();
                    DataTable dtremitrows = dtTemporalPremios.Copy();
                    pm.CodigoProductos(dtTemporalPremios, codProductos);

                    if (dtTemporalPremios.Rows.Count > 0)
                    {
                        // For each article code, the accumulable rows for that code are selected,
                        // their quantities summed and a promotion id taken from them.
                        for (int i = 0; i < codProductos.Count; i++)
                        {
                            dtremitrows.DefaultView.RowFilter = "CODIGOARTICULO='" + codProductos[i] + "'";
                            dtTemporalPremios = dtremitrows.DefaultView.ToTable();
                            cantidad = pm.sumarCantidad(dtTemporalPremios);
                            idPromocion = pm.obtenerIdPromociones(dtTemporalPremios);
                            if (dtTemporalPremios.Rows.Count > 0)
                            {
                                // Looks up an earlier movement for this article, type and client
                                // in this office and sucursal. When there is none, CANTIDADTOTAL
                                // equals the new quantity.
                                DataTable dttopaux = consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOSTOP1(codProductos[i].ToString(), dtTemporalPremios.Rows[0]["TIPOARTICULO"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString(), this.strOficina, this.strSucursal);
                                if (dttopaux.Rows.Count == 0)
                                {
                                    #region nuevo
                                    datarow = dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                    datarow["COMPANIA"] = this.strCompania;
                                    datarow["SUCURSAL"] = this.strSucursal;
                                    datarow["OFICINA"] = this.strOficina;
                                    datarow["IDCLIENTE"] = dtClientes.Rows[0]["numero_idcliente"].ToString();
                                    datarow["IDPROMOCIONES"] = idPromocion;
                                    datarow["CODIGOARTICULO"] = codProductos[i];
                                    datarow["TIPOARTICULO"] = dtTemporalPremios.Rows[0]["TIPOARTICULO"].ToString();
                                    // Both new and updated movements are written with NUMEROMOV 0,
                                    // SERIE_FACTURA "0" and state ACTIVO.
                                    datarow["NUMEROMOV"] = 0;
                                    datarow["TIPOMOV"] = dtTemporalPremios.Rows[0]["TIPOMOV"].ToString();
                                    datarow["FECHAMOV"] = System.DateTime.Now.ToString();
                                    datarow["CANTIDAD"] = cantidad;
                                    datarow["CANTIDADTOTAL"] = cantidad;
                                    datarow["SERIE_FACTURA"] = "0";
                                    datarow["ESTADO"] = "ACTIVO";
                                    datarow["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(datarow);
                                    #endregion
                                }
                                else
                                {
                                    #region actualizar saldo
                                    datarow = dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                    datarow["COMPANIA"] = this.strCompania;
                                    datarow["SUCURSAL"] = this.strSucursal;
                                    datarow["OFICINA"] = this.strOficina;
                                    datarow["IDCLIENTE"] = dtClientes.Rows[0]["numero_idcliente"].ToString();
                                    datarow["IDPROMOCIONES"] = idPromocion;
                                    datarow["CODIGOARTICULO"] = codProductos[i];
                                    datarow["TIPOARTICULO"] = dtTemporalPremios.Rows[0]["TIPOARTICULO"].ToString();
                                    datarow["NUMEROMOV"] = 0;
                                    datarow["TIPOMOV"] = dtTemporalPremios.Rows[0]["TIPOMOV"].ToString();
                                    datarow["FECHAMOV"] = System.DateTime.Now.ToString();
                                    // With an earlier movement, the running total continues from
                                    // its first returned row. For example, a previous
                                    // CANTIDADTOTAL of 4 plus a new 2 gives 6, while CANTIDAD
                                    // keeps just the 2.
                                    cantidadCanje = decimal.Parse(dttopaux.Rows[0]["CANTIDADTOTAL"].ToString());
                                    cantidadActual = cantidad;
                                    cantidadCanje = cantidadCanje + cantidadActual;
                                    datarow["CANTIDAD"] = cantidad;
                                    datarow["CANTIDADTOTAL"] = cantidadCanje;
                                    datarow["SERIE_FACTURA"] = "0";
                                    datarow["ESTADO"] = "ACTIVO";
                                    datarow["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(datarow);
                                    #endregion
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // Declining the prizes closes the form.
                    this.Close();
                }
            }
            #endregion
        }
        /// <summary>
        /// Shorter variant. It opens the prizes dialog only when dtPromocionesCumplidas has rows,
        /// and passes no detail grid or cupo table. It does not change txtTotalFactura or build
        /// movement rows, and hands the confirmed prizes to cargarPremiosDescuentos1. Declining
        /// closes the form here too.
        /// </summary>
        void ver_premiosPromocionesDescuento1()
        {
            #region
            if (dtTablaResultadoPromocion != null)
            {
                if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                {
                    Promociones.PremiosGanados.frmPremiosGanados premioG = new Promociones.PremiosGanados.frmPremiosGanados(dsPremios, dsCondiciones, dtTablaResultadoPromocion, dtPromocionesCumplidas, dsTablasPromociones.Tables["PV_PROMOCION_ARTICULO_CONVERSION"], this.dsTablasPromociones);
                    premioG.formapago = "TAR";
                    premioG.ShowDialog();
                    if (premioG.acepto)
                    {
                        // The totals are copied and parsed from strings in the same way as in the
                        // main variant.
                        dtPremios = premioG.dtPremiosConfirmados.Copy();
                        this.valorExtra = decimal.Parse(premioG.totalExtra);
                        pago = decimal.Parse(premioG.pago);
                        cambio = decimal.Parse(premioG.cambio);
                        this.cargarPremiosDescuentos1(dtPremios);
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}

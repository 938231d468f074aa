/*
 * Handles the prize and benefit side of this checkout form. After a promotion evaluation, it lets
 * the cashier confirm prizes in a modal dialog and turns recharge prizes into per-operator
 * recharge rows. It then narrows the coupon and fulfilled-promotion tables to the confirmed
 * promotions, can show promotion messages, and builds accumulation movement rows that add each
 * article's new quantity to the client's last running total. A separate routine matches benefit
 * products against stock and splits them into granted exchange rows, rows that could not be
 * granted, and sale rows carrying the product set's CotizacionId. Smaller helpers build article
 * tables from the invoice grid and fill or reset the client fields. All of them read and write
 * form-level fields such as dtPremios, dtArticulosCupon and dtarticuloscanje instead of returning
 * results, so callers must look at those fields afterwards; declining the prize dialog, or ending
 * the exchange with nothing recorded, closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using modControles;
using System.Data.SqlClient;
using modClientes;
using IngresoKardex;
using MedicacionFrecuente;
using Promociones;
using System.Text;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// Shows the won-prizes dialog and, on acceptance, rebuilds the prize state. It copies the
        /// confirmed prizes into dtPremios, expands recharge prizes into
        /// dtPV_PromocionesRecargasGanadas, and reads the extra amount, payment and change from the
        /// dialog. It also narrows dtArticulosCupon and sets esClienteEspecifico, then applies
        /// discounts through cargarPremiosDescuentos. Last, it builds dtPV_PROMOCIONES_MOVPREMIOS
        /// with one accumulation movement per distinct accumulable article.
        /// </summary>
        void ver_premiosPromociones()
        {            
            string idpromociones;

            // Later steps use two helpers: this local consultasPromociones for summing and
            // collecting ids, and the class-level consultaPromociones for the movement queries.
            FormasPago.Clases.PromocionesMethodos consultasPromociones = new FormasPago.Clases.PromocionesMethodos(UbicacionLogicaNegocios, Conexion, dsTablasPromociones);
            // When no promotion evaluation result exists, the method does nothing at all: no
            // dialog opens and no field changes.
            if (dtTablaResultadoPromocion != null)
            {
                Promociones.PremiosGanados.frmPremiosGanados frmPromociones = new Promociones.PremiosGanados.frmPremiosGanados(dsPremios, dsCondiciones, dtTablaResultadoPromocion, dtPromocionesCumplidas,dsTablasPromociones.Tables["PV_PROMOCION_ARTICULO_CONVERSION"], dsTablasPromociones);
                frmPromociones.dtDetalleFact = dgDetalle;
                // The dialog receives a copy of the coupon articles, so anything it does to that
                // table does not reach dtArticulosCupon, which is filtered separately below.
                frmPromociones.dtPromocionesCupon = dtArticulosCupon.Copy();
                frmPromociones.cedulaCliente = txtcedula.Text;
                frmPromociones.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                frmPromociones.ShowDialog();
                // Both conditions are needed. A declined dialog, or an accepted one with no
                // confirmed rows, falls through to the else branch at the end.
                if (frmPromociones.acepto && frmPromociones.dtPremiosConfirmados.Rows.Count > 0)
                {
                    
                    // A copy is taken so the CANTIDAD rewrites and column removals below change
                    // dtPremios only, not the dialog's confirmed table.
                    dtPremios = frmPromociones.dtPremiosConfirmados.Copy();  
                     // "top 0" returns no rows, only the column schema. The query therefore gives
                     // an empty table with the right columns to which the recharge rows are added.
                     string comandoRecargas = "select top 0* from [dbo].[PV_PromocionesRecargasGanadas]";
                    System.Data.DataRow fila;
                    int valorDevolver = 0;
                    int cantidadRecargaTotal = 0;
                    int valorRecargaUnitario = 0;
                    int valorTotalRecargaGanada = 0;
                    dtPV_PromocionesRecargasGanadas = facturaPV.EjecutarConsulta(comandoRecargas);


                    // The configuration table is copied so the row filter set on its default view
                    // inside the loop does not change the shared table in dsTablasPromociones.
                    DataTable dtPV_PAR_PromocionesPremiosRecargasAuxiliar = dsTablasPromociones.Tables["PV_PAR_PromocionesPremiosRecargas"].Copy();
                    DataTable dtPV_PAR_PromocionesPremiosRecargasFiltro = new DataTable();


                    for (int j = 0; j < dtPremios.Rows.Count; j++)
                    {

                        // Only prize rows whose es_recarga is exactly "S" are turned into
                        // recharges; all other prizes keep their CANTIDAD unchanged.
                        if (dtPremios.Rows[j]["es_recarga"].ToString().Equals("S"))
                        {
                            // Both accumulators are reset for each recharge prize, so each prize's
                            // total covers only its own configuration rows.
                            valorRecargaUnitario = 0;
                            valorTotalRecargaGanada = 0;
                            // CANTIDAD is rounded to a whole number with Math.Round's default
                            // to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
                            valorDevolver = int.Parse(Math.Round(decimal.Parse(dtPremios.Rows[j]["CANTIDAD"].ToString()), 0).ToString());//(valor ganado por promocion */
                            // Selects the recharge configuration rows for this prize. The
                            // promotion id is compared unquoted, as a number, and the prize code
                            // is compared as quoted text.
                            dtPV_PAR_PromocionesPremiosRecargasAuxiliar.DefaultView.RowFilter = "IDPROMOCIONES=" + dtPremios.Rows[j]["idpromociones"].ToString() + " and prec_codigo_premio='" + dtPremios.Rows[j]["CODIGOARTICULO"].ToString() + "'";
                            dtPV_PAR_PromocionesPremiosRecargasFiltro = dtPV_PAR_PromocionesPremiosRecargasAuxiliar.DefaultView.ToTable().Copy();
                            
                            // Each matching configuration row, for example one per operator, adds
                            // one recharge row. If no configuration row matches, no row is added
                            // and the prize's CANTIDAD ends up 0.
                            for (int k = 0; k < dtPV_PAR_PromocionesPremiosRecargasFiltro.Rows.Count; k++)
                            {
                                cantidadRecargaTotal = Convert.ToInt32(Convert.ToDecimal(dtPV_PAR_PromocionesPremiosRecargasFiltro.Rows[k]["prec_cantidad"].ToString()));//(Cantidad que usa de Recarga (como bono) por estar multiplicado por Valor estimado configurado) */
                                // The count won is the rounded prize quantity times the configured
                                // prec_cantidad. For example, a prize quantity of 2 with
                                // prec_cantidad 3 gives 6.
                                cantidadRecargaTotal = valorDevolver * cantidadRecargaTotal;
                                valorRecargaUnitario = int.Parse(dtPV_PAR_PromocionesPremiosRecargasFiltro.Rows[k]["prec_valor_recarga"].ToString());
                                // The amount is the count times prec_valor_recarga. Continuing the
                                // example, 6 recharges of value 5 give 30, which is added to the
                                // prize's running total.
                                valorRecargaUnitario = cantidadRecargaTotal * valorRecargaUnitario;

                                 valorTotalRecargaGanada += valorRecargaUnitario;

                                fila = dtPV_PromocionesRecargasGanadas.NewRow();
                                fila["IDPROMOCIONES"] = dtPremios.Rows[j]["IDPROMOCIONES"].ToString();
                                fila["recg_sucursal"] = strSucursal;
                                fila["recg_oficina"] = strOficina;
                                // Invoice series, sequence and client id are stored as "0" at this
                                // point; the state is "A" and the origin is "F".
                                fila["recg_serie_factura"] = "0";
                                fila["recg_codigo_recarga"] = dtPremios.Rows[j]["CODIGOARTICULO"].ToString();//(Codigo Articulo Compuesto)
                                fila["recg_secuencial"] = "0";
                                fila["recg_id_cliente"] = "0";
                                fila["recg_numero_celular"] = dtPremios.Rows[j]["NumeroCelular"].ToString();
                                fila["recg_cantidad_recarga"] = cantidadRecargaTotal;
                                fila["recg_valor_recarga"] = dtPV_PAR_PromocionesPremiosRecargasFiltro.Rows[k]["prec_valor_recarga"].ToString();
                                fila["recg_numero_caja"] = strCaja;
                                fila["recg_operadora"] = dtPV_PAR_PromocionesPremiosRecargasFiltro.Rows[k]["prec_operadora"].ToString(); ;
                                fila["recg_usuario"] = strUsuario;
                                fila["recg_estado"] = "A";
                                fila["recg_origen_recarga"] = "F";
                                dtPV_PromocionesRecargasGanadas.Rows.Add(fila);
                            }
                            // The prize's CANTIDAD is replaced by the summed recharge amount. For
                            // example, configuration rows giving 30 and 12 turn the prize row's
                            // CANTIDAD into 42.
                            dtPremios.Rows[j]["CANTIDAD"] = valorTotalRecargaGanada;
                        }
                    }
                    
                    // The two recharge-only columns are dropped only after the loop has read them,
                    // so later consumers of dtPremios see the regular prize columns only.
                    if (dtPremios.Columns.Contains("es_recarga"))
                        this.dtPremios.Columns.Remove("es_recarga");
                    if (dtPremios.Columns.Contains("NumeroCelular"))
                        this.dtPremios.Columns.Remove("NumeroCelular");

                    dtPremiosCupon_O = frmPromociones.dtPremiosConfirmadosCupon.Copy();
                    // The dialog returns these amounts as strings. decimal.Parse uses the current
                    // culture and throws if a string is empty or not numeric.
                    this.valorExtra = decimal.Parse(frmPromociones.totalExtra);
                    this.pago = decimal.Parse(frmPromociones.pago);
                    this.cambio = decimal.Parse(frmPromociones.cambio);
                    idpromociones = "";
                    // Builds a comma-separated id list such as "4,7,7" from every prize row.
                    // Duplicates are kept, which is harmless inside an IN filter.
                    for (int i = 0; i < dtPremios.Rows.Count; i++)
                    {
                        if (idpromociones == "")
                            idpromociones = dtPremios.Rows[i]["idPromociones"].ToString();
                        else
                            idpromociones = idpromociones + "," + dtPremios.Rows[i]["idPromociones"].ToString();
                    }

                    // The id list is used unquoted in IN filters, so promotion ids are expected to
                    // be numeric.
                    if (idpromociones != "")
                    {
                        if (dtArticulosCupon.Rows.Count > 0)
                        {
                            // Keeps only the coupon articles of promotions that still have a
                            // confirmed prize; dtArticulosCupon is replaced by the filtered copy.
                            dtArticulosCupon.DefaultView.RowFilter = "IdPromociones in(" + idpromociones + ")";
                            dtArticulosCupon = dtArticulosCupon.DefaultView.ToTable();
                        }
                        
                    }

                    // This filter stays on dtPromocionesCumplidas' default view after the method
                    // returns. The id list is non-empty here because at least one prize was
                    // confirmed.
                    dtPromocionesCumplidas.DefaultView.RowFilter = "idPromociones in(" + idpromociones + ")";
                    DataTable dtPremiosAux = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                    // If the auxiliary table was never filled, it becomes an empty clone with the
                    // same schema. In that case the filter below finds no rows and
                    // esClienteEspecifico ends up false.
                    if (dtPromocionesCumplidasAux == null || dtPromocionesCumplidasAux.Columns.Count == 0)
                        dtPromocionesCumplidasAux = dtPromocionesCumplidas.Clone();
                    dtPromocionesCumplidasAux.DefaultView.RowFilter = "TODOS_CLIENTES='N'";
                    dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable();
                    if (dtPromocionesCumplidasAux.Rows.Count > 0)
                        esClienteEspecifico = true;
                    else esClienteEspecifico = false;


                    //Mostrar mensaje si es que lo presenta

                    DataTable aux = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();

                    // The id list is rebuilt from the same dtPremios rows, so it equals the
                    // earlier list; DataRow column lookup ignores the case difference in
                    // "idpromociones".
                    idpromociones = "";
                    for (int i = 0; i < dtPremios.Rows.Count; i++)
                    {
                        if (idpromociones == "")
                        {                                
                             idpromociones = dtPremios.Rows[i]["idpromociones"].ToString();                                
                        }
                        else
                        {
                                idpromociones = idpromociones + "," + dtPremios.Rows[i]["idpromociones"].ToString();                       
                        }
                    }
                    if (idpromociones != "")
                    {
                          // Message dialogs are shown only when at least one of the prized
                          // promotions has pro_presenta_mensaje='S'.
                          aux.DefaultView.RowFilter = "idpromociones in(" + idpromociones + ") and pro_presenta_mensaje='S'";
                          aux = aux.DefaultView.ToTable().Copy();
                          if (aux != null && aux.Rows.Count > 0)
                          {
                              mostrarMensajeAdicional(idpromociones);
                          }
                    }

                    // Discounts are loaded unless this is a proforma that is already being loaded,
                    // that is, they are skipped only when both esProforma and esLoadProforma are
                    // true.
                    if (!esProforma)
                        cargarPremiosDescuentos(dtPremios);
                    else
                        if (esProforma && !esLoadProforma)
                            cargarPremiosDescuentos(dtPremios);

                    List<string> articulo = new List<string>();
                    decimal cantidadTemp = 0;
                    bool existe = false;
                    string idpromocionesArticulo = "";
                    decimal cantidadModificar;
                    // Loads the movement table through the class-level consultaPromociones and
                    // names it, then gives it a nine-column primary key so the rows added below
                    // can be identified by key.
                    dtPV_PROMOCIONES_MOVPREMIOS = consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOS();
                    dtPV_PROMOCIONES_MOVPREMIOS.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                    dtPV_PROMOCIONES_MOVPREMIOS.PrimaryKey = new DataColumn[] { dtPV_PROMOCIONES_MOVPREMIOS.Columns["COMPANIA"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["SUCURSAL"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["OFICINA"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["IDCLIENTE"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["IDPROMOCIONES"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["CODIGOARTICULO"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["TIPOARTICULO"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["NUMEROMOV"],
                        dtPV_PROMOCIONES_MOVPREMIOS.Columns["SERIE_FACTURA"]};
                    // NUMEROMOV is made auto-incrementing, but the rows below set it to 0
                    // explicitly, and that explicit value replaces the generated one.
                    dtPV_PROMOCIONES_MOVPREMIOS.Columns["NUMEROMOV"].AutoIncrement = true;
                    // Only accumulable prizes are counted. This filter also remains on dtPremios'
                    // default view after the method ends.
                    dtPremios.DefaultView.RowFilter = "EsAcumulable='S'";
                    DataTable dtPremiadosAcumula = dtPremios.DefaultView.ToTable();
                    DataTable dtPremiosAcumula = dtPremiadosAcumula.Copy();

                    #region CONTABILIZA LOS PASADOS POR LA FUNCION

                    // Collects the distinct accumulable article codes in order of first
                    // appearance, using a linear search of the list, so each article gets exactly
                    // one movement row below.
                    for (int i = 0; i < dtPremiadosAcumula.Rows.Count; i++)
                    {
                        existe = false;
                        for (int j = 0; j < articulo.Count; j++)
                        {
                            if (dtPremiadosAcumula.Rows[i]["CODIGOARTICULO"].ToString() == articulo[j])
                            {
                                existe = true;
                                break;
                            }
                        }
                        if (!existe)
                        {

                            articulo.Add(dtPremiadosAcumula.Rows[i]["CODIGOARTICULO"].ToString());
                        }

                    }
                    #endregion

                    if (dtPremiadosAcumula.Rows.Count > 0)
                    {
                        // Groups the accumulable prizes by the listed columns with a sum over
                        // CANTIDAD. The grouped table carries a RESULTADO column, which is removed
                        // straight away.
                        dtPremiosAcumula = DataTableOperaciones.DataTable.GroupBy(dtPremiosAcumula, "SUM(CANTIDAD)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION");
                        dtPremiosAcumula.Columns.Remove("RESULTADO");
                        for (int i = 0; i < articulo.Count; i++)
                        {
                            // For each distinct article, only its grouped rows are kept; the
                            // quantity and the promotion ids for the movement are computed from
                            // this subset.
                            dtPremiosAcumula.DefaultView.RowFilter = "CODIGOARTICULO='" + articulo[i] + "'";
                            dtPremiadosAcumula = dtPremiosAcumula.DefaultView.ToTable();
                            cantidadTemp = consultasPromociones.sumarCantidad(dtPremiadosAcumula);//DONDE SUMA EL VALOR DEL PREMIO (CANTIDAD A ACUMULAR)
                            idpromocionesArticulo = consultasPromociones.obtenerIdPromociones(dtPremiadosAcumula);//DONDE MIRA TODAS LAS PROMOCIONES QUE SON PARA ESTE ARTICULO Y VA SUMANDO EL TOTAL DE PUNTOS

                            if (dtPremiadosAcumula.Rows.Count > 0)
                            {
                                // Looks up the client's most recent movement for this article and
                                // type, using the cedula, office and branch.
                                DataTable dtPV_PROMOCIONES_MOVPREMIOSTOP1 = consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOSTOP1(articulo[i].ToString(), dtPremiadosAcumula.Rows[0]["TIPOARTICULO"].ToString(), txtcedula.Text,strOficina,strSucursal);//CONSULTA PARTICIPACIONES ANTERIORES POR LA FUNCION
                            
                                // With no earlier movement this is the first accumulation, so
                                // CANTIDAD and CANTIDADTOTAL are both the new quantity.
                                if (dtPV_PROMOCIONES_MOVPREMIOSTOP1.Rows.Count == 0)
                                {
                                    fila = dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                    fila["COMPANIA"] = strCompania;
                                    fila["SUCURSAL"] = strSucursal;
                                    fila["OFICINA"] = strOficina;
                                    fila["IDCLIENTE"] = txtcedula.Text;
                                    fila["IDPROMOCIONES"] = idpromocionesArticulo;
                                    fila["CODIGOARTICULO"] = articulo[i];
                                    fila["TIPOARTICULO"] = dtPremiadosAcumula.Rows[0]["TIPOARTICULO"].ToString();
                                    fila["NUMEROMOV"] = 0;
                                    fila["TIPOMOV"] = dtPremiadosAcumula.Rows[0]["TIPOMOV"].ToString();
                                    // FECHAMOV is stored as a string in the current culture's date
                                    // format, not as a DateTime.
                                    fila["FECHAMOV"] = DateTime.Now.ToString();
                                    fila["CANTIDAD"] = cantidadTemp;
                                    fila["CANTIDADTOTAL"] = cantidadTemp;
                                    fila["SERIE_FACTURA"] = "0";
                                    fila["ESTADO"] = "ACTIVO";
                                    fila["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(fila);
                                }
                                else
                                {
                                    fila = dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                    fila["COMPANIA"] = strCompania;
                                    fila["SUCURSAL"] = strSucursal;
                                    fila["OFICINA"] = strOficina;
                                    fila["IDCLIENTE"] = txtcedula.Text;
                                    fila["IDPROMOCIONES"] = idpromocionesArticulo;
                                    fila["CODIGOARTICULO"] = articulo[i];
                                    fila["TIPOARTICULO"] = dtPremiadosAcumula.Rows[0]["TIPOARTICULO"].ToString();
                                    fila["NUMEROMOV"] = 0;
                                    fila["TIPOMOV"] = dtPremiadosAcumula.Rows[0]["TIPOMOV"].ToString();
                                    fila["FECHAMOV"] = DateTime.Now.ToString();
                                    // The running total continues from the last movement. For
                                    // example, a previous CANTIDADTOTAL of 40 plus 15 new gives
                                    // CANTIDAD 15 and CANTIDADTOTAL 55.
                                    cantidadModificar = decimal.Parse(dtPV_PROMOCIONES_MOVPREMIOSTOP1.Rows[0]["CANTIDADTOTAL"].ToString());
                                    cantidadModificar += cantidadTemp;
                                    fila["CANTIDAD"] = cantidadTemp;
                                    fila["CANTIDADTOTAL"] = cantidadModificar;
                                    fila["SERIE_FACTURA"] = "0";
                                    fila["ESTADO"] = "ACTIVO";
                                    fila["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                    dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(fila);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Declining the dialog closes the whole form. Accepting with no confirmed
                    // prizes only shows a stock warning and leaves the form open.
                    if (!frmPromociones.acepto)
                        Close();
                    if (frmPromociones.dtPremiosConfirmados.Rows.Count == 0 && frmPromociones.acepto)
                        MessageBox.Show("No existe stock en premios.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Shows one modal message dialog for each row of the PV_PAR_PromocionesMensajeAdicional
        /// table, in table order, each with its title, text, font styles and background image.
        /// </summary>
        private void mostrarMensajeAdicional(string idpromocionesMensaje)
        {
            DataTable aux = new DataTable();
            aux = dsTablasPromociones.Tables["PV_PAR_PromocionesMensajeAdicional"].Copy();
            
            int i = 0;
            // An empty message table yields an information message instead of the dialogs.
            if (aux != null && aux.Rows.Count > 0)
            {
                for (i = 0;i < aux.Rows.Count; i++)
                {
                    Promociones.Reportes.frmMensajePromociones frm = new Promociones.Reportes.frmMensajePromociones();
                    frm.textoTituloEstilo = aux.Rows[i]["pma_estilo_fuente_titulo"].ToString();
                    frm.textoMensajeEstilo = aux.Rows[i]["pma_estilo_fuente_mensaje"].ToString();
                    // A DBNull background image is passed on as null.
                    frm.imagenFondoGuardar = aux.Rows[i]["pma_imagen_fondo"] as byte[];
                    frm.textoMensaje = aux.Rows[i]["pma_texto_mensaje"].ToString();
                    frm.textoTitulo = aux.Rows[i]["pma_texto_titulo"].ToString();
                    frm.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("No se puede mostrar el mensaje adicional de promociones.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
        }
        
        /// <summary>
        /// Takes the prizes that need a coupon (REQUIERECUPON='S') into dtPromocionesCupon. Only
        /// when dtArticulosCupon is still empty does it rebuild that table from those promotions
        /// through artConfirmarCupon.
        /// </summary>
        private void cargarPremiosDescuentos1(DataTable dtPremiosAux)
        {
            dtPremiosAux.DefaultView.RowFilter = "REQUIERECUPON='S'";//dtPremios tiene el detalle de los premios
            dtPromocionesCupon = dtPremiosAux.DefaultView.ToTable().Copy();
            // A non-empty dtArticulosCupon is left as it is, so coupon articles are built only
            // once until the table is emptied again.
            if (dtArticulosCupon.Rows.Count == 0)
            {
                dtArticulosCupon = artConfirmarCupon(dtPromocionesCupon);//dtPromocionesCupon tiene las promociones
                if (dtArticulosCupon.Rows.Count > 0)
                {
                    DialogResult result = DialogResult.Yes;
                    if (result == DialogResult.Yes)
                    {
                        for (int i = 0; i < dtArticulosCupon.Rows.Count; i++)
                        {
                            if (result == DialogResult.Yes)
                            {
                                // Each article returned by artConfirmarCupon is marked TieneCupon
                                // "S".
                                dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dtArticulosCupon.Rows.Count; i++)
                        {
                            dtArticulosCupon.Rows[i]["TieneCupon"] = "N";
                        }
                    }
                }
            }
            
            
        }

        /// <summary>
        /// Fills the client fields from the first row of dtClientes, which must hold at least one
        /// row. For either of the two all-nines identifiers, it instead clears the fields, reloads
        /// dtClientes with the long identifier, and shows the caller's message.
        /// </summary>
        public void verificaDocumento(String mensaje)
        {
            if (!dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999999") && !dtClientes.Rows[0]["numero_idcliente"].ToString().Equals("9999999999"))
            {
                txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                // An empty address is shown as "S/N".
                txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString().Equals("")? "S/N": dtClientes.Rows[0]["direccion"].ToString();
            }
            else
            {
               txtnombres.Text = "";
                txtdireccion.Text = "";
                txtcedula.Text = "";
                if (txtcedula.Focused)
                    txtcedula.Focus();
                // dtClientes is replaced with the result of this lookup, so later reads of
                // dtClientes see that client row and not the one checked above.
                dtClientes = facturaPV.ObtenerCliente("R", "9999999999999", "");
                 MessageBox.Show(this,
                mensaje,
                "Información",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }            
        }

        //Funcion para saber cuáles artículos cumplen con le campo es_mf con el valor 'S'
        private DataTable cargarDTArticulosMF()
        {
            // Returns one row per grid line whose article is flagged es_mf='S', has
            // estadoMF_anterior 0 and has an empty or null codigonovartis. Every row is stamped
            // with the date from facturaPV.ObtenerFecha().
            DataTable dtArticulos = new DataTable("dtArtMF");
            dtArticulos.Columns.Add("CODIGO");
            dtArticulos.Columns.Add("CANTIDAD");
            dtArticulos.Columns.Add("Fecha_Factura");
            DateTime fecha=facturaPV.ObtenerFecha();
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                // The article code is placed inside quotes in the Select expression; the article
                // must also be present in dtProductosAsignados for the line to count.
                if (dtProductosAsignados.Select("estadoMF_anterior = 0 and es_mf='S' and (codigonovartis in('')  or  codigonovartis is null) AND CODIGO='" + dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString() + "'").Length > 0)
                {
                    decimal enteros = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                    decimal cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                    int valor_pos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                    enteros = enteros * valor_pos;
                    // The total is in fraction units, fraccion + cantidad * valor_pos. For
                    // example, 2 whole units with valor_pos 10 plus 3 fractions give 23.
                    cantidad = cantidad + enteros;
                    DataRow dr = dtArticulos.NewRow();
                    dr["CODIGO"] = dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString();
                    dr["CANTIDAD"] = cantidad;
                    dr["Fecha_factura"] = fecha;
                    dtArticulos.Rows.Add(dr);
                }
            }
            return dtArticulos;
        }

        //Funcion para saber cuáles artículos cumplen con le campo es_mf con el valor 'S'
        private DataTable cargarDTArticulosMFNovartis()
        {
            // Builds the counterpart table for flagged articles that have estadoMF_anterior 1 and
            // a non-empty codigonovartis, keyed by that code.
            DataTable dtArticulos = new DataTable();
            dtArticulos.Columns.Add("codigo_convenio");
            dtArticulos.Columns.Add("enteros", typeof(int));
            dtArticulos.Columns.Add("valor_pos", typeof(int));
            dtArticulos.Columns.Add("fracciones", typeof(int));
            dtArticulos.Columns.Add("codigo_producto");
            DataRow[] dr = null;
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                // The condition is the reverse of cargarDTArticulosMF: estadoMF_anterior 1 and a
                // codigonovartis that is present. A grid line therefore fits at most one of the
                // two tables.
                dr = dtProductosAsignados.Select("estadoMF_anterior = 1 and es_mf='S' and codigonovartis is not null and  codigonovartis not in('') AND CODIGO='" + dgDetalle.Rows[i].Cells["codArticulo"].Value.ToString() + "'");
                if (dr.Length > 0)
                { 
                    decimal enteros = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                    decimal cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                    int valor_pos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                    enteros = enteros * valor_pos;
                    cantidad = cantidad + enteros;
                    DataRow drArticulo = dtArticulos.NewRow();
                    // Values come from the first matching product row when several match the same
                    // code.
                    drArticulo["codigo_convenio"] = dr[0]["codigonovartis"];
                    // The whole quantity is already in fraction units, so enteros is stored as 0
                    // and the total goes into fracciones. For example, 2 units with valor_pos 10
                    // plus 3 give fracciones 23.
                    drArticulo["enteros"] = 0;
                    drArticulo["valor_pos"] = valor_pos;
                    drArticulo["fracciones"] = cantidad;
                    drArticulo["codigo_producto"] = dr[0]["codigo"];
                    dtArticulos.Rows.Add(drArticulo);
                }
            }
            return dtArticulos;
        }


        #region Funcion Canje Pfizer
        /// <summary>
        /// Matches each product with positive Beneficios in dsProductosPfizer.Tables[1] against
        /// stock. When stock covers benefit plus purchase, the benefit is recorded in
        /// dtarticuloscanje and dtMFPfizer; otherwise the product goes to dtMFPfizerDevBon. A sale
        /// row for every matched product is collected in dsVentasPfizer.
        /// </summary>
        private void CanjePfizer()
        {
            DataTable dtTemp = null;//Descripcion

            DataTable Articulos_Ganado_canje = general.cargarDTArticulosMFPfizer(dgDetalle, dtProductosAsignados);
            DataTable dtDatosProductos = null;
            Articulos_Ganado_canje.TableName = "tbl_productos";
            DataTable dtDatosProductosNovartisFull = null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DataRow drProductos = null;
            DataRow[] drExistencias = null;
            DataTable dtVentasPfizer = null;

            // Tables[1] of the product set holds the per-SKU rows; only rows with a positive
            // Beneficios value are processed.
            dtVentasPfizer = dsProductosPfizer.Tables[1].Copy();//productos
            dtVentasPfizer.DefaultView.RowFilter = "Beneficios > 0";
            dtVentasPfizer = dtVentasPfizer.DefaultView.ToTable();

            // The selection dialog and stock lookup run only when dtArticulosFacturacion is null.
            // Otherwise the invoice's articles, which carry the same stock columns, supply it.
            if (dtArticulosFacturacion == null)//ES PANTALLA PQV
            {
                foreach (DataRow dtr in dtVentasPfizer.Rows)
                    sb.Append(dtr["SKU"] + ",");
                // Each SKU is followed by a comma, and the final "-1" closes the list so it never
                // ends in a comma and is never empty.
                sb.Append("-1");

                // Stock is read for the listed SKUs at this office; the result must carry codigo,
                // existenciak, valor_pos and descripcion for the matching below.
                dtDatosProductosNovartisFull = consultasMF.ObtenerStockPfizer(sb.ToString(), strOficina);

                DataTable dt = dtDatosProductosNovartisFull.Copy();

                // The dialog receives a copy with an extra "selected" column, so the selection
                // column does not appear in the stock table used afterwards.
                dt.Columns.Add("selected", typeof(bool));

                MedicacionFrecuente.Ecard.frm_cangenovartis canjeNovartis = new MedicacionFrecuente.Ecard.frm_cangenovartis();
                canjeNovartis.dtCanje = dt;
                canjeNovartis.ShowDialog();
                // Only the codes chosen in the dialog are kept. If nothing is chosen the stock
                // table is emptied, no SKU matches below, and the method ends up closing the form.
                if (!canjeNovartis.codigosN.Equals(""))
                {
                    dtDatosProductosNovartisFull.DefaultView.RowFilter = "codigo in (" + canjeNovartis.codigosN + ")";
                    dtDatosProductosNovartisFull = dtDatosProductosNovartisFull.DefaultView.ToTable();
                }
                else
                    dtDatosProductosNovartisFull.Clear();
            }
            else
                dtDatosProductosNovartisFull = dtArticulosFacturacion;


            // The exchange table is created only when it has no schema yet. Rows from earlier
            // calls are kept and new rows are appended to them.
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
            #region FOR CANJE
            {
                // dtTemp collects granted benefits. dtDatosProductos, cloned from it with the same
                // columns, collects benefits that were not granted.
                dtTemp = new DataTable();
                dtTemp.Columns.Add("codigo");
                dtTemp.Columns.Add("descripcion");
                dtTemp.Columns.Add("entero");
                dtTemp.Columns.Add("fraccion");
                dtTemp.Columns.Add("codigonovartis");

                dtDatosProductos = dtTemp.Clone();

                int Stock;
                int Beneficio;
                int Compra;
                int Cant_Movbenef;

                DataRow drPremiosG = null;
                DataRow drDeveBenef = null;

                // dsVentasPfizer is recreated on every call, so it holds only this run's sale
                // rows.
                dsVentasPfizer = new DataSet();
                DataTable dsVentasPfizerTemp = new DataTable();
                dsVentasPfizerTemp.Columns.Add("codigo");
                dsVentasPfizerTemp.Columns.Add("cantidad_bonifica");
                dsVentasPfizerTemp.Columns.Add("cantidad_compra");
                dsVentasPfizerTemp.Columns.Add("autorizacion");
                dsVentasPfizerTemp.Columns.Add("serie_factura");
                dsVentasPfizerTemp.Columns.Add("descripcion");
                dsVentasPfizerTemp.Columns.Add("codigopfizer");
                dsVentasPfizerTemp.Columns.Add("tipo_documento");

                foreach (DataRow dr in dtVentasPfizer.Rows)
                {
                    try
                    {
                        // The first lookup compares the SKU as a number. A SKU that cannot form a
                        // valid expression is caught, and the lookup is retried below.
                        drExistencias = dtDatosProductosNovartisFull.Select("codigo = " + dr["SKU"]);
                    }
                    catch (InvalidExpressionException)
                    {
                        drExistencias = new DataRow[0];
                    }
                    if (drExistencias.Length == 0)
                    {
                        // The second lookup compares the SKU as quoted text; a SKU found by
                        // neither lookup is skipped entirely.
                        drExistencias = dtDatosProductosNovartisFull.Select("codigo = '" + dr["SKU"] + "'");
                        if (drExistencias.Length == 0)
                            continue;
                    }
                    if (drExistencias.Length > 0)
                    {
                        Stock = Convert.ToInt32(drExistencias[0]["existenciak"]);
                        // The benefit is converted to fraction units. For example, Beneficios 2
                        // with valor_pos 10 gives Beneficio 20.
                        Beneficio = Convert.ToInt32(dr["Beneficios"]) * Convert.ToInt32(drExistencias[0]["valor_pos"]);
                        Compra = Convert.ToInt32(dr["Compras"]);


                        drProductos = dsVentasPfizerTemp.NewRow();
                        drProductos["codigo"] = drExistencias[0]["codigo"];
                        drProductos["cantidad_bonifica"] = "0";
                        drProductos["cantidad_compra"] = Compra;
                        // Every sale row takes CotizacionId from the first row of Tables[0], so
                        // that table must have at least one row.
                        drProductos["autorizacion"] = dsProductosPfizer.Tables[0].Rows[0]["CotizacionId"];
                        // serieFact must be at least four characters long; the sale row keeps
                        // everything after its first four.
                        drProductos["serie_factura"] = serieFact.Substring(4);
                        drProductos["descripcion"] = drExistencias[0]["descripcion"];
                        drProductos["codigopfizer"] = dr["SKU"];
                        drProductos["tipo_documento"] = "F";


                        Cant_Movbenef = Convert.ToInt32(dr["Beneficios"]);
                        int auxResiduo = 0;

                        // Stock must cover benefit and purchase together. For example, existenciak
                        // 30 with Beneficio 20 and Compras 5 passes, since 30 is not below 25,
                        // while existenciak 24 fails.
                        if (!(Stock < Beneficio + Compra))
                        {
                            if (Cant_Movbenef + auxResiduo > 0)
                            {

                                //PREMIOS GANADOS
                                drPremiosG = dtarticuloscanje.NewRow();
                                drPremiosG["codigo"] = drExistencias[0]["codigo"];
                                drPremiosG["cantidad"] = Beneficio;
                                drPremiosG["estado"] = "PROCESADA";
                                drPremiosG["saldo"] = "-1";
                                drPremiosG["actualizar"] = "SI";
                                drPremiosG["devolucion"] = "";
                                drPremiosG["fecha_canje"] = DateTime.Now;
                                drPremiosG["numero_factura_canje"] = serieFact;
                                drPremiosG["id_articulos_promocion"] = "0";
                                drPremiosG["id_premio"] = "0";
                                drPremiosG["auxiliar"] = userID;
                                drPremiosG["forma_pago"] = "CPMF";
                                drPremiosG["codigo_original"] = drExistencias[0]["codigo"];
                                dtarticuloscanje.Rows.Add(drPremiosG);

                                drDeveBenef = dtTemp.NewRow();
                                drDeveBenef["codigo"] = drExistencias[0]["codigo"];
                                drDeveBenef["descripcion"] = drExistencias[0]["descripcion"];
                                drDeveBenef["entero"] = Cant_Movbenef;
                                drDeveBenef["fraccion"] = auxResiduo;
                                drDeveBenef["codigonovartis"] = dr["SKU"].ToString();
                                dtTemp.Rows.Add(drDeveBenef);
                                drProductos["cantidad_bonifica"] = Convert.ToInt32(dr["Beneficios"]) * Convert.ToInt32(drExistencias[0]["valor_pos"]);
                            }

                            else//Devolución por Bonificaciones
                            {
                                // When the benefit count is not positive, the product is recorded
                                // among the benefits not granted, and no bonus is placed on the
                                // sale row.
                                drDeveBenef = dtDatosProductos.NewRow();
                                drDeveBenef["codigo"] = drExistencias[0]["codigo"];
                                drDeveBenef["descripcion"] = drExistencias[0]["descripcion"];
                                drDeveBenef["entero"] = Convert.ToInt32(dr["Beneficios"]);
                                drDeveBenef["fraccion"] = 0;
                                drDeveBenef["codigonovartis"] = Convert.ToInt64(dr["SKU"]);
                                dtDatosProductos.Rows.Add(drDeveBenef);
                                drProductos["cantidad_bonifica"] = 0;

                            }
                        }

                        else
                        {

                            // With too little stock, a positive benefit is recorded among the
                            // benefits not granted, and the sale row's bonus is set to 0.
                            if (Cant_Movbenef + auxResiduo > 0)
                            {

                                drDeveBenef = dtDatosProductos.NewRow();
                                drDeveBenef["codigo"] = drExistencias[0]["codigo"];
                                drDeveBenef["descripcion"] = drExistencias[0]["descripcion"];
                                drDeveBenef["entero"] = Convert.ToInt32(dr["Beneficios"]);
                                drDeveBenef["fraccion"] = 0;
                                drDeveBenef["codigonovartis"] = Convert.ToInt64(dr["SKU"]);
                                dtDatosProductos.Rows.Add(drDeveBenef);

                            }

                            drProductos["cantidad_bonifica"] = 0;

                        }
                        dsVentasPfizerTemp.Rows.Add(drProductos);
                    }
                }

                // The view filter over cantidad_bonifica and cantidad_compra decides which sale
                // rows are kept in dsVentasPfizer.
                dsVentasPfizerTemp.DefaultView.RowFilter = "(cantidad_bonifica + cantidad_compra) > 0";
                dsVentasPfizerTemp = dsVentasPfizerTemp.DefaultView.ToTable();

                dsVentasPfizer.Tables.Add(dsVentasPfizerTemp);

                // The granted and not-granted tables are handed over through these two form fields
                // for later use.
                dtMFPfizer = dtTemp;
                dtMFPfizerDevBon = dtDatosProductos;
                // The form closes only when there are no exchange rows, counting those kept from
                // earlier calls, and no sale rows.
                if ((dtarticuloscanje == null || dtarticuloscanje.Rows.Count == 0) && (dsVentasPfizer == null || dsVentasPfizerTemp == null || dsVentasPfizerTemp.Rows.Count == 0))
                {
                    Close();
                }
            }
            #endregion
        }
        #endregion
    }
}

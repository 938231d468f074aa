/*
 * Recomputes invoice totals from the rows of the dgDetalle grid and applies promotions and
 * cash-card discounts to them. agregarIva and quitarIva first set each row's iva flag, then sum
 * the vt column into taxed and untaxed totals. They apply the header discount percent
 * valorDescuento and the tax rate IVA1, write the results to the total text boxes and shared
 * fields, and then call calcularTotalPCadena, calcularTotales, calcularTarjetas and desactivarPos
 * in that order. SD_Novartis turns the promotion dataset returned by facturaPV into redemption
 * rows and then hands off to VentasPfizer. aplicarDescuento records cash-quota usage through a web
 * service once a ping to the main server succeeds, and llenarTarjeta loads a discount card and
 * redistributes its percentage across the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Drawing.Imaging;
using modControles;
using modClientes;
using System.Net.NetworkInformation;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        #region Metodos

        /// <summary>
        /// Restores each row's original tax flag and rebuilds every total. When sd_es_pedido is
        /// "SI" the work is done only if SD_FormaPago is "EFE"; in any other case the full
        /// computation always runs. Any exception from the grid cells or the chained calls, such as
        /// a non-numeric vt, is caught and shown in a message box, so callers never see it.
        /// </summary>
        public void agregarIva()
        {//Calcular tabla con iva
            try
            {
                    // For an order whose payment form is not "EFE", nothing happens: the flags,
                    // fields and text boxes all keep their previous values.
                    if (sd_es_pedido == "SI")
                    {
                        if (SD_FormaPago == "EFE")
                        {
                            valorPVP = 0;
                            decimal valorIva = 0;
                            decimal totalAgravadoIva = 0, totalSinIva = 0, totalPVP = 0, sumtotal = 0;

                            SUBTOTALIVA = 0;
                            SUBTOTALNOIVA = 0;

                            // Copying ivaAux back into iva undoes an earlier quitarIva, because
                            // quitarIva overwrites only iva and leaves ivaAux as it was.
                            for (int i = 0; i < dgDetalle.RowCount; i++)
                                dgDetalle.Rows[i].Cells["iva"].Value = dgDetalle.Rows[i].Cells["ivaAux"].Value;

                            foreach (DataGridViewRow row in dgDetalle.Rows)
                            {
                                // Only the exact string "S" counts as taxed. Any other value,
                                // including lowercase or empty text, is added to the untaxed
                                // total, and a null cell throws on ToString.
                                if (row.Cells["iva"].Value.ToString().Equals("S"))
                                {
                                    // totalAgravadoIva adds each vt rounded to 4 decimals, while
                                    // SUBTOTALIVA adds the raw value, so the two can differ when
                                    // vt has more than 4 decimals.
                                    totalAgravadoIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                                    SUBTOTALIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                                }
                                else
                                {
                                    totalSinIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                                    SUBTOTALNOIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                                }

                                // valorPVP is a form field and collects the vtotalPVP of every
                                // row, whatever its tax flag.
                                valorPVP += Math.Round(Convert.ToDecimal(row.Cells["vtotalPVP"].Value), 4);
                            }

                            // Tax is charged on the taxed subtotal after the percentage discount.
                            // Example: totalAgravadoIva 100, valorDescuento 10, IVA1 12 gives (100
                            // - 10) * 12 / 100 = 10.8. IVAREAL keeps the same value without
                            // rounding.
                            valorIva = Math.Round(((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100), 4);
                            IVAREAL = ((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100);

                            // descuentoPromocion is subtracted only from the displayed untaxed
                            // subtotal. It does not enter DESCUENTOREAL, TOTALFACT or the shown
                            // total.
                            txtsubtotalnoiva.Text = (totalSinIva - descuentoPromocion).ToString();
                            txtsubtotaliva.Text = totalAgravadoIva.ToString();
                            txtiva.Text = valorIva.ToString();
                            // Despite its name, totalPVP holds the discount amount. Example:
                            // totalSinIva 50, totalAgravadoIva 100, valorDescuento 10 gives 5 + 10
                            // = 15.
                            totalPVP = (totalSinIva * valorDescuento / 100) + (totalAgravadoIva * valorDescuento / 100);//total de todos los descuentos
                            DESCUENTOREAL = totalPVP;
                            txtDescuento.Text = Math.Round(totalPVP, 4).ToString();
                            // TOTALFACT is left unrounded. Continuing the example: 90 + 45 + 10.8
                            // = 145.8.
                            TOTALFACT = totalAgravadoIva - totalAgravadoIva * valorDescuento / 100 + (totalSinIva - totalSinIva * valorDescuento / 100) + valorIva;

                            // sumtotal is the same sum rounded to 2 decimals with midpoints away
                            // from zero, so 145.805 becomes 145.81.
                            sumtotal = Math.Round(totalAgravadoIva - (totalAgravadoIva * valorDescuento / 100) + ((totalSinIva - totalSinIva * valorDescuento / 100) + valorIva), 2, MidpointRounding.AwayFromZero);
                            // Rounding sumtotal again at the same precision leaves its value
                            // unchanged.
                            txttotal.Text = Math.Round(sumtotal, 2, MidpointRounding.AwayFromZero).ToString();
                            txtpvp.Text = Math.Round(valorPVP, 2).ToString();
                            // calcularTotalPCadena rewrites vt from quantity, fraction and unit
                            // price, and calcularTotales then sums the grid again from those new
                            // vt values, so the text boxes set above are overwritten.
                            // calcularTotales already calls desactivarPos itself.
                            calcularTotalPCadena();
                            calcularTotales();
                            calcularTarjetas();
                            desactivarPos();
                        }
                    }
                    else
                    {
                        // A non-order sale skips the payment-form check and always runs the same
                        // computation as the order branch.
                        valorPVP = 0;
                        decimal valorIva = 0;
                        decimal totalAgravadoIva = 0, totalSinIva = 0, totalPVP = 0, sumtotal = 0;

                        SUBTOTALIVA = 0;
                        SUBTOTALNOIVA = 0;

                        for (int i = 0; i < dgDetalle.RowCount; i++)
                            dgDetalle.Rows[i].Cells["iva"].Value = dgDetalle.Rows[i].Cells["ivaAux"].Value;

                        foreach (DataGridViewRow row in dgDetalle.Rows)
                        {
                            if (row.Cells["iva"].Value.ToString().Equals("S"))
                            {
                                totalAgravadoIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                                SUBTOTALIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                            }
                            else
                            {
                                totalSinIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                                SUBTOTALNOIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                            }

                            valorPVP += Math.Round(Convert.ToDecimal(row.Cells["vtotalPVP"].Value), 4);
                        }

                        valorIva = Math.Round(((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100), 4);
                        IVAREAL = ((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100);

                        txtsubtotalnoiva.Text = (totalSinIva - descuentoPromocion).ToString();
                        txtsubtotaliva.Text = totalAgravadoIva.ToString();
                        txtiva.Text = valorIva.ToString();
                        totalPVP = (totalSinIva * valorDescuento / 100) + (totalAgravadoIva * valorDescuento / 100);//total de todos los descuentos
                        DESCUENTOREAL = totalPVP;
                        txtDescuento.Text = Math.Round(totalPVP, 4).ToString();
                        TOTALFACT = totalAgravadoIva - totalAgravadoIva * valorDescuento / 100 + (totalSinIva - totalSinIva * valorDescuento / 100) + valorIva;

                        sumtotal = Math.Round(totalAgravadoIva - (totalAgravadoIva * valorDescuento / 100) + ((totalSinIva - totalSinIva * valorDescuento / 100) + valorIva), 2, MidpointRounding.AwayFromZero);
                        txttotal.Text = Math.Round(sumtotal, 2, MidpointRounding.AwayFromZero).ToString();
                        txtpvp.Text = Math.Round(valorPVP, 2).ToString();
                        calcularTotalPCadena();
                        calcularTotales();
                        calcularTarjetas();
                        desactivarPos();
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }//Termina calcular con iva

        //metodo para quitar el iva y calcular los totales de la factura sin iva
        private void quitarIva()
        {
            // Works like agregarIva, with the same order and payment-form gate and the same
            // message box on any exception, but forces every row to untaxed instead of restoring
            // ivaAux.
            try
            {
                if (sd_es_pedido == "SI")
                {
                    // For an order paid with anything other than "EFE", the tax flags are left
                    // untouched and no total is recomputed.
                    if (SD_FormaPago == "EFE")
                    {
                        //se calcula el iva de la factura
                        valorPVP = 0;
                        decimal valorIva = 0;
                        decimal totalAgravadoIva = 0, totalSinIva = 0, totalPVP = 0, sumtotal = 0;

                        SUBTOTALIVA = 0;
                        SUBTOTALNOIVA = 0;

                        // Setting every iva cell to "N" sends all rows to the untaxed branch.
                        // totalAgravadoIva stays 0, so valorIva and IVAREAL become 0. ivaAux is
                        // not touched, which lets agregarIva restore the flags later.
                        for (int i = 0; i < dgDetalle.RowCount; i++)
                            dgDetalle.Rows[i].Cells["iva"].Value = "N";

                        foreach (DataGridViewRow row in dgDetalle.Rows)
                        {
                            if (row.Cells["iva"].Value.ToString().Equals("S"))
                            {
                                totalAgravadoIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                                SUBTOTALIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                            }
                            else
                            {
                                totalSinIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                                SUBTOTALNOIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                            }

                            valorPVP += Math.Round(Convert.ToDecimal(row.Cells["vtotalPVP"].Value), 4);
                        }

                        valorIva = Math.Round(((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100), 4);
                        IVAREAL = ((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100);

                        // With no taxed rows, the total is the untaxed subtotal minus its
                        // discount. Example: totalSinIva 150, valorDescuento 10 gives a discount
                        // of 15 and TOTALFACT 135.
                        txtsubtotalnoiva.Text = (totalSinIva - descuentoPromocion).ToString();
                        txtsubtotaliva.Text = totalAgravadoIva.ToString();
                        txtiva.Text = valorIva.ToString();
                        totalPVP = (totalSinIva * valorDescuento / 100) + (totalAgravadoIva * valorDescuento / 100);
                        DESCUENTOREAL = totalPVP;
                        txtDescuento.Text = Math.Round(totalPVP, 4).ToString();
                        TOTALFACT = totalAgravadoIva - totalAgravadoIva * valorDescuento / 100 + (totalSinIva - totalSinIva * valorDescuento / 100) + valorIva;

                        sumtotal = Math.Round(totalAgravadoIva - (totalAgravadoIva * valorDescuento / 100) + ((totalSinIva - totalSinIva * valorDescuento / 100) + valorIva), 2, MidpointRounding.AwayFromZero);
                        txttotal.Text = Math.Round(sumtotal, 2, MidpointRounding.AwayFromZero).ToString();
                        txtpvp.Text = Math.Round(valorPVP, 2).ToString();
                        // Because every flag is now "N", calcularTotalPCadena writes vtotalI and
                        // vtotalPVP without the IVA1 surcharge.
                        calcularTotalPCadena();
                        calcularTotales();
                        calcularTarjetas();
                        desactivarPos();
                    }
                }
                else
                {
                    valorPVP = 0;
                    decimal valorIva = 0;
                    decimal totalAgravadoIva = 0, totalSinIva = 0, totalPVP = 0, sumtotal = 0;

                    SUBTOTALIVA = 0;
                    SUBTOTALNOIVA = 0;

                    // The non-order branch clears the tax flags the same way, with no payment-form
                    // condition.
                    for (int i = 0; i < dgDetalle.RowCount; i++)
                        dgDetalle.Rows[i].Cells["iva"].Value = "N";

                    foreach (DataGridViewRow row in dgDetalle.Rows)
                    {
                        if (row.Cells["iva"].Value.ToString().Equals("S"))
                        {
                            totalAgravadoIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                            SUBTOTALIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                        }
                        else
                        {
                            totalSinIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                            SUBTOTALNOIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                        }

                        valorPVP += Math.Round(Convert.ToDecimal(row.Cells["vtotalPVP"].Value), 4);
                    }

                    valorIva = Math.Round(((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100), 4);
                    IVAREAL = ((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100);

                    txtsubtotalnoiva.Text = (totalSinIva - descuentoPromocion).ToString();
                    txtsubtotaliva.Text = totalAgravadoIva.ToString();
                    txtiva.Text = valorIva.ToString();
                    totalPVP = (totalSinIva * valorDescuento / 100) + (totalAgravadoIva * valorDescuento / 100);
                    DESCUENTOREAL = totalPVP;
                    txtDescuento.Text = Math.Round(totalPVP, 4).ToString();
                    TOTALFACT = totalAgravadoIva - totalAgravadoIva * valorDescuento / 100 + (totalSinIva - totalSinIva * valorDescuento / 100) + valorIva;

                    sumtotal = Math.Round(totalAgravadoIva - (totalAgravadoIva * valorDescuento / 100) + ((totalSinIva - totalSinIva * valorDescuento / 100) + valorIva), 2, MidpointRounding.AwayFromZero);
                    txttotal.Text = Math.Round(sumtotal, 2, MidpointRounding.AwayFromZero).ToString();
                    txtpvp.Text = Math.Round(valorPVP, 2).ToString();
                    calcularTotalPCadena();
                    calcularTotales();
                    calcularTarjetas();
                    desactivarPos();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error...!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts each row to a count of single units: fraccion + cantidad * valor_pos. Example:
        /// cantidad 2, valor_pos 10, fraccion 3 gives 23 units, and pvf 0.5 gives ptotal 11.5.
        /// There is no try/catch here, so a null or non-numeric cell throws to the caller.
        /// </summary>
        public void calcularTotalPCadena()
        {//Metodo para cambiar la columna valor total por la multiplicacion de frac por cantidad por precio final equivale a entero.....aqui va valor_pos
            int valorPos = 0;
            decimal cant = 0;
            decimal fraccion = 0;
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                // valorPos is reset for each row so that no value carries over from the previous
                // one.
                valorPos = 0;
                cant = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                // valor_pos is parsed as an integer, so a value written with decimals throws a
                // FormatException.
                valorPos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                cant = cant * Convert.ToDecimal(valorPos);
                fraccion = fraccion + cant;
                // ptotal is the sale-price total, rounded to 4 decimals with midpoints away from
                // zero.
                decimal ptotal = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells["pvf"].Value.ToString()) * fraccion, 4, MidpointRounding.AwayFromZero);
                // valorPVPTotal applies the vu price to the same unit count and is not rounded.
                decimal valorPVPTotal = Convert.ToDecimal(dgDetalle.Rows[i].Cells["vu"].Value.ToString()) * fraccion;

                dgDetalle.Rows[i].Cells["vt"].Value = Math.Round(ptotal, 4, MidpointRounding.AwayFromZero);
                // vDescuento is written with the undiscounted ptotal only for sales that are not
                // orders; order rows keep whatever vDescuento they already had.
                if (sd_es_pedido != "SI")
                    dgDetalle.Rows[i].Cells["vDescuento"].Value = ptotal;
                // Here only "N" means untaxed, and any other flag adds IVA1 percent, whereas the
                // totals methods treat only "S" as taxed. Example: ptotal 11.5 with IVA1 12 gives
                // 12.88.
                dgDetalle.Rows[i].Cells["vtotalI"].Value = (dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? ptotal : Math.Round(ptotal + ptotal * IVA1 / 100, 4));
                dgDetalle.Rows[i].Cells["vtotalPVP"].Value = (dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? valorPVPTotal : Math.Round(valorPVPTotal + valorPVPTotal * IVA1 / 100, 4));
            }
        }

        /// <summary>
        /// Sums the grid as it currently stands without changing any tax flag. It resets
        /// SUBTOTALIVA, SUBTOTALNOIVA and valorPVP first so that repeated calls do not add up.
        /// There is no try/catch, so exceptions reach the caller; agregarIva and quitarIva catch
        /// them.
        /// </summary>
        public void calcularTotales()
        {//Metodo para calcular totales tuanis
            valorPVP = 0;
            decimal valorIva = 0;
            decimal totalAgravadoIva = 0, totalSinIva = 0, totalPVP = 0, sumtotal = 0;

            SUBTOTALIVA = 0;
            SUBTOTALNOIVA = 0;

            foreach (DataGridViewRow row in dgDetalle.Rows)
            {
                if (row.Cells["iva"].Value.ToString().Equals("S"))
                {
                    totalAgravadoIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                    SUBTOTALIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                }
                else
                {
                    totalSinIva += Math.Round(Convert.ToDecimal(row.Cells["vt"].Value), 4);
                    SUBTOTALNOIVA += Convert.ToDecimal(row.Cells["vt"].Value);
                }

                valorPVP += Math.Round(Convert.ToDecimal(row.Cells["vtotalPVP"].Value), 4);
            }

            // Uses the same discount-then-tax formula and the same field and text-box outputs as
            // agregarIva, so all three methods stay consistent.
            valorIva = Math.Round(((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100), 4);
            IVAREAL = ((totalAgravadoIva - totalAgravadoIva * valorDescuento / 100) * IVA1 / 100);

            txtsubtotalnoiva.Text = (totalSinIva - descuentoPromocion).ToString();
            txtsubtotaliva.Text = totalAgravadoIva.ToString();
            txtiva.Text = valorIva.ToString();
            totalPVP = (totalSinIva * valorDescuento / 100) + (totalAgravadoIva * valorDescuento / 100);//total de todos los descuentos
            DESCUENTOREAL = totalPVP;
            txtDescuento.Text = Math.Round(totalPVP, 4).ToString();
            TOTALFACT = totalAgravadoIva - totalAgravadoIva * valorDescuento / 100 + (totalSinIva - totalSinIva * valorDescuento / 100) + valorIva;

            sumtotal = Math.Round(totalAgravadoIva - (totalAgravadoIva * valorDescuento / 100) + ((totalSinIva - totalSinIva * valorDescuento / 100) + valorIva), 2, MidpointRounding.AwayFromZero);
            txttotal.Text = Math.Round(sumtotal, 2, MidpointRounding.AwayFromZero).ToString();
            txtpvp.Text = Math.Round(valorPVP, 2).ToString();
            // Re-applies the read-only state of fraccion after each recomputation.
            desactivarPos();
        }

        /// <summary>
        /// Locks the fraccion cell of every row whose valor_pos is 1. For those rows, units =
        /// fraccion + cantidad * 1, so a fraction adds nothing a whole quantity could not. It never
        /// sets ReadOnly back to false, so a locked cell stays locked.
        /// </summary>
        public void desactivarPos()
        {
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                if (Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString()) == 1)
                    dgDetalle.Rows[i].Cells["fraccion"].ReadOnly = true;
            }
        }

        /// <summary>
        /// respD is the user's answer to the fixed-period question. The promotion data is built
        /// only when dsProductosNovartis exists; for each product the web service returns, the code
        /// either records a bonus or sets its fraccionbonifica to 0 in the returned dataset.
        /// VentasPfizer runs afterwards, independently of that outcome.
        /// </summary>
        public void SD_Novartis(DialogResult respD) // Salio del dataset
        {
            // The flag changes only inside the dsProductosNovartis block, so when that dataset is
            // null VentasPfizer always receives "N".
            string ventasPeriodoFijo = "N";
            if (dsProductosNovartis != null)
            {
                // DialogResult.Yes converts to the string "Yes", so this test matches a Yes answer
                // only.
                if (respD.ToString().Equals("Yes"))
                {
                    ventasPeriodoFijo = "SI";
                }
                DataTable DTarticulosMFNovartis = cargarDTArticulosMFNovartis();

                //NO LE CAMIEN EL NOMBRE DEL DATATABLE CON EL QUE SE ASOCIA AL DW YA QUE ES EL NOMBRE "tbl_productos" CON EL QUE OTROS 
                //SERVICIOS CONSULTAN LA CANTIDAD DE PRODUCTOS INGRESADOS PARA EL PUNTAJE DE CANJE...
                DTarticulosMFNovartis.TableName = "tbl_productos";
                string observacionRetorno = "";
                DataRow rwArticulos = null;
                DataRow[] rwMF = null;
                string usuarioDW = strUsuario;
                // The register code is left-padded to three digits, so register 7 is sent as
                // "007".
                string boxDW = codCajaRegistrador.ToString().PadLeft(3, '0');
                string serieSRIDW = autorizacionSRI;
                string transaccionDW = numFactura;
                // serieFact.Substring(4) drops the first four characters and throws if serieFact
                // is shorter than that. The error counter is passed plus one, and
                // observacionRetorno is passed by ref so the service can write back a note.
                dsVentaNovartis = facturaPV.getDSVenta_Novartis(ref observacionRetorno, usuarioDW, boxDW, serieSRIDW, transaccionDW, serieFact.Substring(4), dsProductosNovartis, DTarticulosMFNovartis, "", GetErroresFactura + 1);
                // A null result means no promotion applies; dtMFNovartis and dtarticuloscanje are
                // then left as they were.
                if (dsVentaNovartis != null)//si retorna el ds venta con la promocion...
                {
                    // dtNovartis is the same table that rwTemp later selects from, so setting
                    // fraccionbonifica to 0 changes the rows of dsVentaNovartis itself.
                    DataTable dtNovartis = dsVentaNovartis.Tables["ventasconBen"];

                    //PARA QUE LUEGO DE LA FACTURACION INSERTE LOS ARTICULOS DE CANJE
                    if (dtarticuloscanje == null || dtarticuloscanje.Columns.Count == 0)
                    {
                        // The table is created only when it is missing or has no columns.
                        // Otherwise its existing rows are kept and new redemptions are appended to
                        // them.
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
                        dtarticuloscanje.Columns.Add("codigo_original");//cuando se envia un medicamento y viene en la lista 
                        //de promocionados se guardan datos con el codigo promocionado si la variable de arriba no se 
                        //asigna al origen entonces el articulo se devolvera a novartis con el codigo de la misma lista de medicamentos
                    }

                    //SE CREA DATATABLE QUE PERMITA ARMAR LA CADENA QUE DEBE IR EN LA VENTA AL LADO DEL EAN AUXILIAR
                    dtMFNovartis = new DataTable();
                    // dtMFNovartis is rebuilt on every successful call, so bonus rows from a
                    // previous call are dropped.
                    dtMFNovartis.Columns.Add("codigo");
                    dtMFNovartis.Columns.Add("descripcion");
                    dtMFNovartis.Columns.Add("entero");
                    dtMFNovartis.Columns.Add("fraccion");
                    dtMFNovartis.Columns.Add("codigonovartis");
                    int existenciaK = 0, fraccionVnt = 0, fraccionCmp = 0;
                    DataRow[] rwTemp = null;
                    //PARA CADA FILA DEVUELTA DE LA WS QUE CONTIENE EL CODIGO Y EL VALOR A BONIFICAR SE SACAN LOS DATOS NECESARIOS PARA ASINGAR LA BONIFICACP
                    foreach (DataRow row in dtNovartis.Rows)
                    {
                        // The product id is concatenated into the Select filter. If
                        // dtProductosAsignados has no row with that codigonovartis, rwMF[0]
                        // throws, and nothing in this method catches it. When there are
                        // duplicates, only the first match is used.
                        rwMF = dtProductosAsignados.Select("codigonovartis = '" + row["idenproducto"] + "'");
                        rwTemp = dsVentaNovartis.Tables["ventasconBen"].Select("idenproducto = '" + rwMF[0]["codigonovartis"] + "'");

                        // Stock must cover both the bought and the bonus fractions. Example:
                        // existenciak 30, fraccioncompra 20, fraccionbonifica 5 gives 30 < 25 as
                        // false, so the bonus is processed.
                        existenciaK = Convert.ToInt32(rwMF[0]["existenciak"]);
                        fraccionVnt = Convert.ToInt32(row["fraccionbonifica"]);
                        fraccionCmp = Convert.ToInt32(row["fraccioncompra"]);
                        if (!(existenciaK < fraccionVnt + fraccionCmp))//SI EXISTE PRODUCTO
                        {
                            if (ventasPeriodoFijo.Equals("SI"))//SI ES VENTA PERIODO FIJO
                            {
                                // The bonus fraction is split into whole packs and leftover units.
                                // Example: fraccionbonifica 25, valor_pos 10 gives enteros 2 and
                                // residuo 5.
                                int enteros = (Convert.ToInt32(row["fraccionbonifica"]) / Convert.ToInt32(rwMF[0]["valor_pos"]));
                                int fraccionesEnteros = (enteros * Convert.ToInt32(rwMF[0]["valor_pos"]));
                                int residuo = (Convert.ToInt32(row["fraccionbonifica"]) - fraccionesEnteros);

                                // If enteros + residuo is zero, no bonus is assigned and the returned
                                // bonus fraction is set to zero.
                                if (enteros + residuo > 0)//SI LAS FRACCIONES SUMADAS DAN MAYOR A CERO
                                {
                                    // The redemption row stores the whole fraccionbonifica as
                                    // cantidad, not the split pack and unit values. It also stores
                                    // the full serieFact, whereas the service call received
                                    // serieFact without its first four characters.
                                    rwArticulos = dtarticuloscanje.NewRow();
                                    rwArticulos["codigo"] = rwMF[0]["codigo"];
                                    rwArticulos["cantidad"] = row["fraccionbonifica"];
                                    rwArticulos["estado"] = "PROCESADA";
                                    rwArticulos["saldo"] = "-1";
                                    rwArticulos["actualizar"] = "SI";
                                    rwArticulos["devolucion"] = "";
                                    rwArticulos["fecha_canje"] = DateTime.Now;
                                    rwArticulos["numero_factura_canje"] = serieFact;
                                    rwArticulos["id_articulos_promocion"] = "0";
                                    rwArticulos["id_premio"] = "0";
                                    rwArticulos["auxiliar"] = usuarioDW;
                                    rwArticulos["forma_pago"] = "CPMF";
                                    rwArticulos["codigo_original"] = rwMF[0]["codigo"];
                                    dtarticuloscanje.Rows.Add(rwArticulos);

                                    // This row keeps the split pack and unit counts together with
                                    // the service's product id. It is used to build the text shown
                                    // next to the auxiliary code in the sale.
                                    DataRow rwTemp1 = dtMFNovartis.NewRow();
                                    rwTemp1["codigo"] = rwMF[0]["codigo"];
                                    rwTemp1["descripcion"] = rwMF[0]["descripcion"];
                                    rwTemp1["entero"] = enteros;
                                    rwTemp1["fraccion"] = residuo;
                                    rwTemp1["codigonovartis"] = row["idenproducto"];
                                    dtMFNovartis.Rows.Add(rwTemp1);
                                }
                                else//SI LA SUMA DA <= 0
                                {
                                    // With a positive valor_pos, a zero sum only happens when
                                    // fraccionbonifica is 0, so writing 0 back leaves that product
                                    // with no bonus.
                                    rwTemp[0]["fraccionbonifica"] = 0;
                                }
                            }
                            else
                                rwTemp[0]["fraccionbonifica"] = 0;
                        }
                        else
                        {
                            // There is not enough stock for purchase plus bonus, so the bonus for
                            // this product is cancelled in the returned dataset.
                            rwTemp[0]["fraccionbonifica"] = 0;
                        }
                    }
                    dsVentaNovartis = dsVentaNovartis;
                    dtMFNovartis = dtMFNovartis;
                }
            }
            // The dsProductosPfizer promotion is handled even when the dsProductosNovartis step
            // was skipped or returned nothing.
            if (dsProductosPfizer != null)
            {
                VentasPfizer(ventasPeriodoFijo);
            }
        }

        //metodo para agregar consumos al cupo 
        public void aplicarDescuento(decimal monto)//Descuentos
        {
            // Takes the address of the main server from the first row of the table list, pings it
            // with a 2500 ms timeout, and only on Success queries and records quota usage. Every
            // failure path, including any exception, sets existeCupoEfectivo to false and shows a
            // message instead of stopping the invoice. The success path does not set the flag to
            // true.
            try
            {
                //comprobar si existe conexion a la matriz
                string response = "";
                Ping prueba = new Ping();
                DataTable dtTablaTablas = consultasGenerales.ObtenerTablaTablas();
                if ((dtTablaTablas != null) && (dtTablaTablas.Rows.Count != 0))
                {
                    string ipMatriz = dtTablaTablas.Rows[0]["tabladescripcion"].ToString();
                    if (!ipMatriz.Equals(""))
                    {
                        // Ping.Send throws for a host that cannot be resolved. The outer catch
                        // handles that, so it ends as a failed quota check.
                        PingReply resultado = prueba.Send(ipMatriz, 2500);
                        response = resultado.Status.ToString();
                        if (response.Equals("Success"))
                        {
                            //ENVIAR EL MONTO A TODOS, LUEGO SI EL MONTO EXCEDE A AL CUPO AUTORIZADO DIVIDIR ENTRE Y PORCENTAJE Y ESE VALOR SERA EL Q SE DEBITE AL CUPO (utilizado)

                            decimal montoUtilizado = 0;

                            WSCreditoPV.ServiceSoapClient wsCredito = new WSCreditoPV.ServiceSoapClient();
                            // The quota query uses the typed id and its id type, and the result is
                            // kept in the dtConsultaDescuento field.
                            dtConsultaDescuento = wsCredito.CupoClienteEfectivo(txtcedula.Text, Tipo_IdCliente);
                            if (dtConsultaDescuento.Rows.Count > 0)
                            {
                                // An empty used amount counts as 0 before the new monto is added.
                                if (!dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"].ToString().Equals(string.Empty))
                                    montoUtilizado = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"]);
                                montoUtilizado += Convert.ToDecimal(monto);//se le suma el monto utilizado de la tabla de cupos mas el nuevo ingresado

                                // When the new used amount exceeds the authorised amount, monto is
                                // reduced to the remaining balance. Example: used 80, monto 30,
                                // authorised 100 gives 110 > 100, so monto becomes 20 and used
                                // becomes 100. The possibly reduced monto is then registered along
                                // with TotalDescCabecera and NumeroFactura. If the authorised
                                // amount is empty, no cap applies and the row is not updated.
                                if (!dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"].ToString().Equals(string.Empty))
                                    if (montoUtilizado > Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"]))//si el nuevo monto es > al monto autorizado en la tabla cupos
                                    {
                                        monto = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"]) - Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"]);//se le suma el monto utilizado con el autorizado en la tabla cupos
                                        // This change is made only in the local
                                        // dtConsultaDescuento copy; what goes to
                                        // RegistroCupoEfectivo is monto.
                                        dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"] = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"]);
                                    }
                                    else
                                    {
                                        dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"] = montoUtilizado;
                                    }

                                //utilizo la transaccion del registro de la venta por monto
                                dtFacturasCupoEfectivo = consultasGenerales.RegistroCupoEfectivo(
                                        strOficina,
                                        strUsuario,
                                        txtcedula.Text,
                                        Tipo_IdCliente,
                                        monto,
                                        clsDistrDesc.TotalDescCabecera,
                                        NumeroFactura);
                            }
                            else
                            {
                                // An empty quota result means the client has no cash quota, so
                                // nothing is registered.
                                MessageBox.Show("No existe cupo en efectivo para el cliente registrado en la tarjeta.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                existeCupoEfectivo = false;
                            }
                        }
                        else
                        {
                            existeCupoEfectivo = false;
                            MessageBox.Show("No existe conección a la Matriz\nComuniquese con Redes");
                        }
                    }
                    else
                    {
                        // The message text reads the first row of dtBaseConsFinal; if that table
                        // is empty, this line throws and the outer catch handles it.
                        MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        existeCupoEfectivo = false;
                    }
                }
                else
                {
                    MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuniquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                    existeCupoEfectivo = false;
                }
            }
            catch (Exception ex)//metodo para no detener la factura
            {
                existeCupoEfectivo = false;
                MessageBox.Show("Conexión Credito: " + ex.Message, "ERROR.....!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads the client's discount card, scales its percentage to the quota still available and
        /// spreads it over the grid. It ends by validating the id and updating the buttons. When no
        /// percentage applies, the grid totals are restored through regresarTotales instead.
        /// </summary>
        public void llenarTarjeta(string cadena)
        {
            decimal montoDisponibleTarjeta = 0;
            if (esTarjetaDescuento)
            {
                // With a discount card, the id is taken from the scanned string instead of from
                // what was typed.
                txtcedula.Text = TarjEfect.separador(cadena);
            }
            // When the id is empty, porcentaje, bandPorcentaje and dtDescuentoEfect keep their
            // values from the previous call.
            if (!txtcedula.Text.Equals(string.Empty))
            {
                TarjEfect.sd_es_pedido = sd_esPedido;
                if (sd_esPedido)
                {
                    // The order settings of the host form's facturaPV are copied to TarjEfect's
                    // facturaPV only for orders.
                    TarjEfect.facturaPV.SD_esPedido = facturaPV.SD_esPedido;
                    TarjEfect.facturaPV.sd_ipServidorF = facturaPV.sd_ipServidorF;
                }
                // aceptarTarjeta and validarCupos run before BandPorcentaje, DtResult and
                // Porcentaje are read, in that order.
                TarjEfect.aceptarTarjeta(txtcedula.Text);
                TarjEfect.validarCupos();
                bandPorcentaje = TarjEfect.BandPorcentaje;
                dtDescuentoEfect = TarjEfect.DtResult;
                porcentaje = TarjEfect.Porcentaje;
            }

            if (porcentaje > 0)
            {
                // The percentage is scaled by the share of the invoice the remaining quota can
                // cover. Example: authorised 100, used 70, total 60, porcentaje 10 gives an
                // available 30 < 60, so 10 * 30 / 60 = 5. txtTotalFactura must hold a valid
                // decimal or this throws.
                montoDisponibleTarjeta = TarjEfect.MontoAutor - TarjEfect.MontoUtilizado;
                //si el monto disponible es mayor o igual al total de la factura aplica el total de porcentaje destinado
                //si el monto disponible es menor al total de la factura el porcentaje es proporcional a lo disponible
                if (montoDisponibleTarjeta >= Convert.ToDecimal(txtTotalFactura.Text))
                {
                    porcentaje = porcentaje;
                }
                else
                {
                    porcentaje = (montoDisponibleTarjeta * porcentaje) / Convert.ToDecimal(txtTotalFactura.Text);
                }

                if (this.bandPorcentaje)
                {
                    // The id is replaced with the one on the first result row, and the client list
                    // is then filtered to that exact id.
                    txtcedula.Text = dtDescuentoEfect.Rows[0]["numero_idcliente"].ToString();
                    dtClientes = facturaPV.ObtenerCliente("", txtcedula.Text, "");
                    // Single quotes are doubled so the RowFilter expression stays valid for ids
                    // that contain an apostrophe.
                    dtClientes.DefaultView.RowFilter = "numero_idcliente='" + txtcedula.Text.Replace("'", "''") + "'";
                    dtClientes = dtClientes.DefaultView.ToTable();
                    // The grid is passed by ref to regresarTotales and then to distDescuentos with
                    // the scaled percentage. AsignarCamposDistDescuentos reads the results back
                    // from the same clsDistrDesc instance.
                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, porcentaje, false, dtArticulosDesc, IVA1, "");
                    AsignarCamposDistDescuentos(false, false, clsDistrDesc);
                    MessageBox.Show("Se Aplica el Descuento de Pago por Efectivo", "INFORMACION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    valTotalAux = clsDistrDesc.ValorTotal;
                    // The shown total adds valorExtra to the distributed total and rounds it to 2
                    // decimals away from zero, while valTotalAux keeps the total without
                    // valorExtra.
                    txtTotalFactura.Text = Math.Round((clsDistrDesc.ValorTotal + valorExtra), 2, MidpointRounding.AwayFromZero).ToString();
                    valdescuento = clsDistrDesc.TotalDescCabecera;
                    // The payment and change fields are reset to 0 because the total has just
                    // changed.
                    txtPago.Text = "0";
                    txtVuelto.Text = "0";
                    txtPago.Focus();
                }
                else
                {
                    // A positive percentage without bandPorcentaje means the card has no usable
                    // cash discount, so the entered id is cleared.
                    if (!txtcedula.Text.Equals(string.Empty))
                    {
                        txtcedula.Clear();
                        MessageBox.Show("El Cliente no Tiene un Cupo de Descuento en Efectivo Disponible");
                        txtcedula.Focus();
                    }
                }
            }
            else
            {
                // With no percentage, the grid is passed to regresarTotales and the client is
                // looked up again by the entered id.
                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                dtClientes = facturaPV.ObtenerCliente("", txtcedula.Text, "");
                dtClientes.DefaultView.RowFilter = "numero_idcliente='" + txtcedula.Text.Replace("'", "''") + "'";
                dtClientes = dtClientes.DefaultView.ToTable();
            }

            Generales.Validaciones validar = new Generales.Validaciones();

            // Only 10-character ids go through validarCI; ids of any other length are not checked
            // here.
            if (txtcedula.Text.Length == 10)
            {
                if (validar.validarCI(txtcedula.Text.Trim()) == false)
                {
                    txtcedula.Clear();
                    txtdireccion.Clear();
                    txtnombres.Clear();
                    MessageBox.Show("\n El # de Cédula de Identidad es incorrecto...!!",
                                        "INFORMACIÓN!!!",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    txtcedula.Focus();
                    // After clearing the fields, the code calls the Enter key handler directly
                    // with a null sender, as if the user had pressed Enter on the empty id box.
                    txtcedula_KeyPress(null, new KeyPressEventArgs((char)13));
                }
            }

            // These two UI changes happen at the end of every call, whatever the outcome of the
            // card lookup.
            btnConsultaSaldo.Visible = true;
            txtBarrasDesc.Enabled = false;

        }
        #endregion
    }
}

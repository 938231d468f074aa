/*
 * Reprices the lines of a quotation held in a shared DataGridView (dgDetalle) for a chosen price
 * list or form of payment, and turns the grid into subtotal, tax, discount and total strings.
 * Price data comes either from a clsConexion opened on ipOficina or from the FacturacionPV proxy,
 * switched by autorizacionProf, through SQL text assembled with EscaparSql. The
 * GenerarDTNuevosPrecios methods return a table of package prices (precio_act, precio_factor,
 * dsc_aplicado per cod_articulo) after asignarporcentajes has applied the card and incremento
 * percentages and capped the results; ColocarNewPrecios writes such a table into the grid's pvf
 * and pvfAux cells. The grid-writing methods then run in a fixed order: a per-line pass
 * (calcularTotalPCadena or calcularTotalPVP) fills vt and the taxed columns, calcularTotales sums
 * them into the public text fields, and calcularTarjetas recomputes card prices. Each per-line
 * pass counts units as cantidad times valor_pos plus fraccion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using LogicaNegociosPV.Proxy;

namespace FormasPago.Clases
{
    public class clsProforma
    {

        /// <summary>
        /// Opened in the constructor on ipOficina. Queries use it instead of facturaPV whenever
        /// autorizacionProf is true, except the card percentage that ColocarNewPrecios reads.
        /// </summary>
        clsConexion conexionFarmacia;
        /// <summary>
        /// formaPagoProforma holds payment codes. ColocarNewPrecios tests it with Contains for TAR,
        /// CHQ, CORP and CONV, while the repricing compares the same value exactly through
        /// formaPagoRecuperada.
        /// </summary>
        string ipOficina = "", UbicacionLogicaNegocios = null, formaPagoProforma = ""; object Conexion = null;
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV = null;
        /// <summary>
        /// Set by calcularTotales to the sum of the two discount amounts, unrounded.
        /// </summary>
        decimal DESCUENTOREAL = 0;

        /// <summary>
        /// Unrounded sums of vt for taxed (iva S) rows and for all other rows; calcularTotales
        /// resets both to zero at its start.
        /// </summary>
        decimal SUBTOTALIVA = 0;
        decimal SUBTOTALNOIVA = 0;
        /// <summary>
        /// Tax on the discounted taxed subtotal, without the 4-place rounding that ivaText uses.
        /// </summary>
        decimal IVAREAL = 0;
        /// <summary>
        /// Sum of each row's vtotalPVP (list price with tax), the source of PvPText.
        /// </summary>
        decimal valorPVP = 0;
        /// <summary>
        /// Any value set here is replaced by porcentajeProformaInicial each time calcularTotales
        /// runs. It is the percentage discount applied to both subtotals.
        /// </summary>
        public decimal valorDescuento = 0;
        /// <summary>
        /// An amount, not a percentage. calcularTotales subtracts it only from the displayed
        /// untaxed subtotal and shows it in DescPromText when no percentage discount applies;
        /// totalText and VarTOTALFACT do not include it.
        /// </summary>
        public decimal descuentoPromocion = 0;
        decimal varTOTALFACT = 0;
        decimal porcentajeProformaInicial = 0;
        string formaPago = "";

        /// <summary>
        /// When true, asignarporcentajes copies the grid's column 6 discount into dsc_aplicado. For
        /// lines already on the quotation, the repricing then uses current price-list rows instead
        /// of the stored detail whenever listaPreciosCargada differs from listaselect.
        /// </summary>
        public bool PAF = false;
        bool autorizacionProforma = false;
        /// <summary>
        /// Price list the quotation was loaded with. It is the SUCURSAL filter on the
        /// autorizacionProf path, and the repricing tests it for TAR and PVP.
        /// </summary>
        string listaPreciosCargada = null;

        /// <summary>
        /// Compared by value with listaPreciosCargada, and read only when PAF is true.
        /// </summary>
        public string listaselect;

        /// <summary>
        /// IVA1 is a tax percentage; for example, 12 turns 100 into 112. incrementoConv keeps the
        /// last incremento passed to a GenerarDTNuevosPrecios method.
        /// </summary>
        decimal IVA1 = 0, incrementoConv = 0;
        /// <summary>
        /// Output strings filled by calcularTotales. totalText and PvPText are rounded to 2 places,
        /// DescPromText is not rounded, and the rest are rounded to 4.
        /// </summary>
        public string subTotalnoivaText;
        public string subtotalivaText;
        public string ivaText;
        public string DescuentoText;
        public string totalText;
        public string DescPromText;
        public string PvPText;
        // The recovered quotation's form of payment, which the caller gives as FormaPagoProforma;
        // the repricing compares it with the codes EFE, COV and TAR.
        string formaPagoRecuperada { get { return formaPagoProforma; } }
        /// <summary>
        /// Price list used on the proxy path and for the card percentage lookup. The value PVP
        /// makes card pricing read article pvp directly instead of list rows.
        /// </summary>
        string sucursalPrecios = null;

        public string SucursalPrecios
        {
            get { return sucursalPrecios; }
            set { sucursalPrecios = value; }
        }

        /// <summary>
        /// Moves queries from facturaPV to conexionFarmacia and changes several pricing branches.
        /// It can be set through AutorizacionProf.
        /// </summary>
        bool autorizacionProf = false;
        /// <summary>
        /// Set only by the constructor. When true, ColocarNewPrecios skips the card surcharge and
        /// calcularTarjetas overlays prices from the stored quotation.
        /// </summary>
        bool proformaRecuperada = false;

        public string FormaPagoProforma
        {
            get { return formaPagoProforma; }
            set { formaPagoProforma = value; }
        }
        string sucursal = null;
        public decimal VarTOTALFACT
        {
            get { return varTOTALFACT; }
            set { varTOTALFACT = value; }
        }

        /// <summary>
        /// Exposes DsctoProformaText, which calcularTotales writes.
        /// </summary>
        public string DsctoProformaText1
        {
            get { return DsctoProformaText; }
            set { DsctoProformaText = value; }
        }

        /// <summary>
        /// Concatenated unquoted into the PV_PROFORMA_DETALLE queries, and paired with each article
        /// code as the lookup key into dtproformadet.
        /// </summary>
        int num_proforma = 0;
        /// <summary>
        /// Must be set through Dtproformadet before GenerarDTNuevosPreciosArticulosNuevos runs:
        /// that method keys it on numero_proforma plus codigo, and the TAR branches read
        /// porcentajeAumento from its first row.
        /// </summary>
        DataTable dtproformadet = null;
        /// <summary>
        /// The caller's grid object. Every calculation reads and writes its cells, mostly by column
        /// name and in a few places by index (6, 7 and 12), so each change made here shows in the
        /// caller's grid.
        /// </summary>
        DataGridView dgDetalle = null;
        string DsctoProformaText;

        public DataTable Dtproformadet
        {
            get { return dtproformadet; }
            set { dtproformadet = value; }
        }

        public bool AutorizacionProf
        {
            get { return autorizacionProf; }
            set { autorizacionProf = value; }
        }

        public bool AutorizacionProforma
        {
            get { return autorizacionProforma; }
            set { autorizacionProforma = value; }
        }

        public int Num_proforma
        {
            get { return num_proforma; }
            set { num_proforma = value; }
        }

        public string DescPromText1
        {
            get { return DescPromText; }
            set { DescPromText = value; }
        }

        public string TotalText
        {
            get { return totalText; }
            set { totalText = value; }
        }

        public string DescuentoText1
        {
            get { return DescuentoText; }
            set { DescuentoText = value; }
        }

        public string IvaText
        {
            get { return ivaText; }
            set { ivaText = value; }
        }

        public string SubtotalivaText
        {
            get { return subtotalivaText; }
            set { subtotalivaText = value; }
        }

        public string SubTotalnoivaText
        {
            get { return subTotalnoivaText; }
            set { subTotalnoivaText = value; }
        }

        /// <summary>
        /// Only stores the arguments and creates both data sources; no query runs here. The
        /// database user and password come from the UsuarioBdd and ClaveBdd application settings.
        /// </summary>
        public clsProforma(string UbicacionLogicaNegocios, object Conexion, string ipOficina, string listaPreciosCargada, string sucursalPrecios, decimal IVA1, ref DataGridView dgDetalle,string sucursal,bool proformaRecuperada, decimal porcentajeProformaInicial)
        {
            this.UbicacionLogicaNegocios = UbicacionLogicaNegocios; this.Conexion = Conexion;
            this.ipOficina = ipOficina; this.listaPreciosCargada = listaPreciosCargada;
            this.sucursalPrecios = sucursalPrecios; this.IVA1 = IVA1; this.sucursal = sucursal;
            this.porcentajeProformaInicial = porcentajeProformaInicial;
            this.proformaRecuperada = proformaRecuperada;
            conexionFarmacia = new clsConexion(ipOficina, "EasyGestionEmpresarial", System.Configuration.ConfigurationManager.AppSettings["UsuarioBdd"], System.Configuration.ConfigurationManager.AppSettings["ClaveBdd"]);
            this.dgDetalle = dgDetalle;
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null stays null, and concatenating a null string adds nothing.
        /// </summary>
        static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Returns a table of package prices for every code in dgProductosFact under listaPrecio,
        /// with percentages applied by asignarporcentajes. Only the PVP branch also rewrites
        /// dgDetalle and the totals. The other branch leaves the grid unchanged, and its table has
        /// the columns that ColocarNewPrecios reads.
        /// </summary>
        public DataTable GenerarDTNuevosPrecios(DataGridView dgProductosFact, string listaPrecio, decimal incremento)
        {
            DataTable dtNuevosArticulos = new DataTable();
            formaPago = listaPrecio;

            // PVP prices come from dbo.tbl_articulos instead of TBL_PRECIOS_SUCURSALES.
            if (!listaPrecio.Equals("PVP"))
            {
                // Builds the IN list with a leading empty item. Codes A and B give '','A','B,
                // which becomes in ('','A','B') after the closing ') added in the query. With no
                // rows the list is in (''), which is still valid SQL.
                string listaArticulos = "'";
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    listaArticulos = listaArticulos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }

                // The authorized path always filters by listaPreciosCargada. The proxy path uses
                // sucursalPrecios for TAR and the list name itself otherwise.
                if (autorizacionProf)
                {
                    dtNuevosArticulos = conexionFarmacia.EjecutarConsulta(ListaPreciosArticulos("cod_articulo in (" + listaArticulos + "') AND SUCURSAL='" + EscaparSql(listaPrecio.Equals("TAR") ? listaPreciosCargada : listaPreciosCargada) + "'"));
                }
                else
                {
                    dtNuevosArticulos = facturaPV.ListaPreciosArticulos("cod_articulo in (" + listaArticulos + "') AND SUCURSAL='" + EscaparSql(listaPrecio.Equals("TAR") ? sucursalPrecios : listaPrecio) + "'");
                }
                // A card sale on a branch priced at PVP discards the price-list result and uses
                // article pvp rows instead, with dsc_aplicado 0.00 and precio_act equal to
                // precio_factor equal to pvp.
                if (listaPrecio.Equals("TAR"))
                    if (sucursalPrecios.Equals("PVP"))
                    {
                        if (autorizacionProf)
                        {
                            dtNuevosArticulos = conexionFarmacia.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticulos + "')");
                        }
                        else
                        {
                            dtNuevosArticulos = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticulos + "')");
                        }
                    }

                // Card sales add the percentage stored for forma_pago 3 on the list. With no such
                // row the percentage is 0, so only the cap in asignarporcentajes has an effect.
                if (listaPrecio.Equals("TAR"))
                {
                    DataTable dtPorcentajeTarjeta = new DataTable();
                    if(autorizacionProf)
                        dtPorcentajeTarjeta = conexionFarmacia.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(listaPreciosCargada) + "'");
                    else
                        dtPorcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");

                    decimal porcentajeaum = new decimal(0);

                    if (dtPorcentajeTarjeta != null && dtPorcentajeTarjeta.Rows.Count != 0)
                        porcentajeaum = Convert.ToDecimal(dtPorcentajeTarjeta.Rows[0][0]);

                    // asignarporcentajes also caps each price at the grid's column 7 value times
                    // valor_pos.
                    dtNuevosArticulos = asignarporcentajes(dtNuevosArticulos, porcentajeaum);
                }
                // incremento is applied on top of the card percentage, so for TAR the two
                // compound. For example, 10.00 raised by 5 and then by 2 becomes 10.50 and then
                // 10.71, unless the grid cap is lower.
                dtNuevosArticulos = asignarporcentajes(dtNuevosArticulos, incremento);
                incrementoConv = incremento;
                return dtNuevosArticulos;
            }
            else
            {
                string listaArticulos = "'";
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    listaArticulos = listaArticulos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }


                // Uses the same IN list. PVP rows come from the article table on either source,
                // with zero discount.
                if (autorizacionProf)
                {
                    dtNuevosArticulos = conexionFarmacia.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticulos + "')");
                }
                else
                {
                    dtNuevosArticulos = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticulos + "')");
                }
                // After the incremento, the grid is switched to list prices: calcularTotalPVP sets
                // pvf to vu and rebuilds the line totals, and calcularTotales and calcularTarjetas
                // then work from those totals.
                dtNuevosArticulos = asignarporcentajes(dtNuevosArticulos, incremento);
                calcularTotalPVP();
                calcularTotales();
                calcularTarjetas();
                incrementoConv = incremento;
                return dtNuevosArticulos;
            }
        }
        /// <summary>
        /// Builds the TBL_PRECIOS_SUCURSALES query for the conexionFarmacia path. An empty Where
        /// returns the bare select, and a null Where throws at Equals.
        /// </summary>
        string ListaPreciosArticulos(string Where)
        {
            string sel = "select * from dbo.TBL_PRECIOS_SUCURSALES with (nolock)";
            if (!Where.Equals(""))
                sel = sel + " where " + Where;
            return sel;
        }

        /// <summary>
        /// Writes the package prices of dtNewPrecios into matching grid lines as per-unit prices,
        /// then recomputes line totals, text totals and card prices. A null or empty table changes
        /// nothing, and lines whose code has no row keep their prices. Any exception, including one
        /// from the card percentage query, is shown in a message box and does not propagate.
        /// </summary>
        public void ColocarNewPrecios(DataTable dtNewPrecios)
        {
            try
            {
                // Always read through facturaPV, whatever autorizacionProf is. It runs before the
                // table check, so the query happens even when nothing is applied.
                DataTable dtPorcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT * FROM PV_Lista_FormasPago where forma_pago='3' and lista_precio='" + EscaparSql(sucursalPrecios) + "'");

                if (dtNewPrecios != null && dtNewPrecios.Rows.Count > 0)
                {
                    DataRow dtRow = null;
                    // The cod_articulo key lets Rows.Find match each grid line by codarticulo.
                    // Duplicate codes in dtNewPrecios make setting the key throw, and the catch
                    // reports it.
                    dtNewPrecios.PrimaryKey = new System.Data.DataColumn[] { dtNewPrecios.Columns["cod_articulo"] };

                    foreach (DataGridViewRow dgRow in dgDetalle.Rows)
                    {
                        dtRow = dtNewPrecios.Rows.Find(dgRow.Cells["codarticulo"].Value);
                    
                        decimal vpos = new decimal(0);
                        // valor_pos is the number of units per package, and prices are divided by
                        // it. A 0 here throws a division error when a row matches, and the catch
                        // reports it.
                        vpos = Convert.ToInt32(dgRow.Cells["valor_pos"].Value.ToString());
                        if (dtRow != null)
                        {
                                // Card or cheque payments on a quotation that is neither recovered
                                // nor authorized get the card surcharge in pvfaux. Other payments
                                // leave pvfaux alone except for CORP and CONV.
                                if ((formaPagoProforma.Contains("TAR") || formaPagoProforma.Contains("CHQ")) && !proformaRecuperada && !autorizacionProf)
                                {
                                    decimal pvf = Convert.ToDecimal(dtRow["precio_act"]);
                                    decimal porcentajeaum = new decimal(0);
                                    if (dtPorcentajeTarjeta.Rows.Count > 0)
                                        porcentajeaum = Convert.ToDecimal(dtPorcentajeTarjeta.Rows[0]["porcentaje"]);
                                    // Example: precio_act 12.00 with a surcharge of 5 and
                                    // valor_pos 2 gives 12.60, then 6.30 per unit in pvfaux.
                                    pvf = pvf + ((pvf * porcentajeaum) / 100);
                                    pvf = pvf / vpos;

                                    dgRow.Cells["pvfaux"].Value = Math.Round(pvf, 4);
                                    // pvf is the per-unit price less the line's descArticulo
                                    // percentage, without the surcharge. For example, 12.00 over 2
                                    // is 6.0000, and less 10% it is 5.4000.
                                    dgRow.Cells["pvf"].Value = Math.Round(((Math.Round(Convert.ToDecimal(dtRow["precio_act"]) / vpos, 4) - Math.Round((Convert.ToDecimal(dtRow["precio_act"]) / vpos), 4) * (Convert.ToDecimal(dgRow.Cells["descArticulo"].Value) / 100))), 4);
                                }
                                else
                                {
                                    if (formaPagoProforma.Contains("CORP") || formaPagoProforma.Contains("CONV"))
                                    {
                                        decimal pvfAux = Convert.ToDecimal(dtRow["precio_factor"]);

                                        // Here precio_factor is stored as it comes, not divided by
                                        // valor_pos as in the card branch above.
                                        dgRow.Cells["pvfAux"].Value = Math.Round(Convert.ToDecimal(pvfAux), 4);
                                    }
                                    dgRow.Cells["pvf"].Value = Math.Round(((Math.Round(Convert.ToDecimal(dtRow["precio_act"]) / vpos, 4) - Math.Round((Convert.ToDecimal(dtRow["precio_act"]) / vpos), 4) * (Convert.ToDecimal(dgRow.Cells["descArticulo"].Value) / 100))), 4);
                                }
                        }
                    }

                    // Order matters: line totals are built from the new pvf first, then summed,
                    // then card prices are recomputed.
                    calcularTotalPCadena();
                    calcularTotales();
                    calcularTarjetas();
                }
            }
            catch (Exception ex)
            {
                // Cells updated before the error keep their new values.
                MessageBox.Show("Error: " + ex.Message, "ERROR:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recomputes each line's totals from pvf. Example: cantidad 2, valor_pos 10 and fraccion 3
        /// give 23 units; with pvf 0.5, vt is 11.5000, and with IVA1 12 a taxed line gets vtotalI
        /// 12.8800.
        /// </summary>
        public void calcularTotalPCadena()
        {
            int vpos = 0;
            decimal cantidad = new decimal(0);
            decimal fraccion = new decimal(0);
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                vpos = 0;
                cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                vpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());

                // cantidad counts whole packages and fraccion counts loose units, so the line's
                // unit count is cantidad times valor_pos plus fraccion.
                cantidad = cantidad * vpos;
                fraccion = fraccion + cantidad;

                // Only this pass rounds vt (4 places, midpoints away from zero); calcularTotalPVP
                // and RegresarTotalPCadena leave it unrounded.
                decimal vTotal = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells["pvf"].Value.ToString()) * fraccion, 4, MidpointRounding.AwayFromZero);
                decimal vTotalPVP = Convert.ToDecimal(dgDetalle.Rows[i].Cells["vu"].Value.ToString()) * fraccion;

                dgDetalle.Rows[i].Cells["vt"].Value = Math.Round(vTotal, 4, MidpointRounding.AwayFromZero);
                dgDetalle.Rows[i].Cells["vDescuento"].Value = vTotal;
                // Only iva N skips the tax, so any other value is taxed. vtotalPVP is the same
                // calculation on the list price vu.
                dgDetalle.Rows[i].Cells["vtotalI"].Value = dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? vTotal : Math.Round(vTotal + (vTotal * IVA1 / 100), 4);
                dgDetalle.Rows[i].Cells["vtotalPVP"].Value = dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? vTotalPVP : Math.Round(vTotalPVP + ((vTotalPVP * IVA1) / 100), 4);
            }

        }
        /// <summary>
        /// Sums the grid into the public text fields. It must run after a per-line pass has filled
        /// vt and vtotalPVP, and it ends by locking fraccion on single-unit lines. Example with
        /// sIva 100, sinIva 50, a discount of 10 and IVA1 12: the subtotals are 100 and 50, the
        /// discount 15, the tax 10.8 and the total 145.80.
        /// </summary>
        public void calcularTotales()
        {
            decimal valorPVPNoConvenio = new decimal(0), valorPVPConvenio = new decimal(0), sIva = new decimal(0), cIva = new decimal(0), siva = new decimal(0), sinIva = new decimal(0), valorRound = new decimal(0);
            valorPVP = valorPVPNoConvenio = valorPVPConvenio = valorRound = sIva = cIva = siva = sinIva = 0;
            SUBTOTALIVA = 0;
            SUBTOTALNOIVA = 0;

            valorDescuento = porcentajeProformaInicial;

            foreach (DataGridViewRow dgRow in dgDetalle.Rows)
            {
                
                // Rows whose iva is not exactly S count as untaxed here, while the per-line passes
                // tax everything except N.
                if (dgRow.Cells["iva"].Value.ToString().Equals("S"))
                {
                    sIva = sIva + Math.Round(Convert.ToDecimal(dgRow.Cells["vt"].Value), 4);
                    SUBTOTALIVA += Convert.ToDecimal(dgRow.Cells["vt"].Value);
                }
                else
                {
                    sinIva = sinIva + Math.Round(Convert.ToDecimal(dgRow.Cells["vt"].Value), 4);
                    SUBTOTALNOIVA +=  Convert.ToDecimal(dgRow.Cells["vt"].Value);
                }
                valorPVP = valorPVP + Math.Round(Convert.ToDecimal(dgRow.Cells["vtotalPVP"].Value), 4);
            }

            // Tax is charged on the taxed subtotal after the percentage discount, not on the gross
            // amount.
            siva = Math.Round((sIva - ((sIva * valorDescuento) / 100)) * IVA1 / 100, 4);
            IVAREAL = ((sIva - ((sIva * valorDescuento) / 100)) * IVA1 / 100);

            // subtotalivaText shows the gross taxed subtotal, before the discount that the tax and
            // the total use.
            this.subTotalnoivaText = Math.Round(Convert.ToDecimal(sinIva - descuentoPromocion), 4).ToString();
            this.subtotalivaText = Math.Round(sIva, 4).ToString();
            this.ivaText = Math.Round(siva, 4).ToString();

            // The discount amount on both subtotals at valorDescuento percent.
            valorRound = sinIva * valorDescuento / 100 + sIva * valorDescuento / 100;
            // descuentoP applies the same percentage to the same subtotals, so it equals
            // valorRound, and DESCUENTOREAL is the sum of the two.
            decimal descuentoP = Convert.ToDecimal(porcentajeProformaInicial == 0 ? 0 : porcentajeProformaInicial);
            descuentoP = (sinIva * descuentoP) / 100 + (sIva * descuentoP) / 100;

            DESCUENTOREAL = valorRound + descuentoP;
            this.DescuentoText = Math.Round(valorRound, 4).ToString();
            // DescPromText is set only here, and only when a promotion exists with no percentage
            // discount; otherwise it keeps its earlier value.
            if (descuentoPromocion > 0 && valorRound == 0)
                DescPromText = descuentoPromocion.ToString();
            this.DsctoProformaText = Math.Round(descuentoP, 4).ToString();
            // varTOTALFACT keeps full precision. totalText is the same sum rounded to 2 places
            // with midpoints away from zero, so 145.805 becomes 145.81.
            varTOTALFACT = (sIva - ((sIva * valorDescuento) / 100)) + ((sinIva - ((sinIva * valorDescuento) / 100)) + siva);
            cIva = Math.Round((sIva - ((sIva * valorDescuento) / 100)) + ((sinIva - ((sinIva * valorDescuento) / 100)) + siva), 2, MidpointRounding.AwayFromZero);
            this.totalText = Math.Round(cIva, 2, MidpointRounding.AwayFromZero).ToString();
            // PvPText uses Math.Round's default midpoint-to-even rounding, so 10.125 becomes
            // 10.12, unlike totalText.
            this.PvPText = Math.Round(valorPVP, 2).ToString();

            desactivarPos();
        }

        /// <summary>
        /// Makes fraccion read-only on lines whose valor_pos is 1. It never clears ReadOnly on
        /// other lines.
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
        /// Recomputes card prices for the grid's articles in local tables. It takes list prices for
        /// each code, optionally overlays prices from the stored quotation, raises them by the card
        /// percentage with the grid cap, then totals each line with its discount. It reads the grid
        /// but writes no grid cell.
        /// </summary>
        private void calcularTarjetas()
        {
            string listaArticulos = "'";
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                listaArticulos = listaArticulos + "','" + EscaparSql(dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString());
            }
            DataTable dtNuevosArt = new DataTable(), dtPorcentajeTarjeta = new DataTable();
            // Both the list rows and the card percentage follow the same source choice as the
            // other methods.
            if (autorizacionProf)
            {
                dtNuevosArt = conexionFarmacia.EjecutarConsulta(ListaPreciosArticulos("cod_articulo in (" + listaArticulos + "') AND SUCURSAL='" + EscaparSql(listaPreciosCargada) + "'"));

                dtPorcentajeTarjeta = conexionFarmacia.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(listaPreciosCargada) + "'");
            }
            else
            {
                dtNuevosArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + listaArticulos + "') AND SUCURSAL='" + EscaparSql(sucursalPrecios) + "'");
                dtPorcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");
            }

            DataTable dsctoArt = null;
            // Only recovered or authorized quotations overlay stored prices. Otherwise dsctoArt
            // stays null and the overlay below is skipped.
            if (proformaRecuperada||autorizacionProf)
            {
                string query = "";
                if (PAF)
                {
                    // With PAF and a list different from listaselect, current price-list rows are
                    // used; otherwise the stored quotation detail supplies the prices and the
                    // saved dsctoArticulo.
                    if (listaPreciosCargada != listaselect)
                    {
                        if (autorizacionProf)
                        {

                            dsctoArt = conexionFarmacia.EjecutarConsulta(ListaPreciosArticulos("cod_articulo in (" + listaArticulos + "') AND SUCURSAL='" + EscaparSql(listaPreciosCargada.Equals("TAR") ? listaPreciosCargada : listaPreciosCargada) + "'"));


                        }
                        else
                        {
                            dsctoArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + listaArticulos + "') AND SUCURSAL='" + EscaparSql(listaPreciosCargada.Equals("TAR") ? sucursalPrecios : listaPreciosCargada) + "'");
                        }

                    }
                    else
                    {
                        
                        // PV_PROFORMA_DETALLE keeps per-unit prices, so multiplying by valor_pos
                        // gives the package price that the other tables use.
                        query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticulos + "')";

                        if (autorizacionProf)
                            dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                        else
                            dsctoArt = facturaPV.EjecutarConsulta(query);
                    }
                }
                else
                {
                    query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticulos + "')";

                    if (autorizacionProf)
                        dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                    else
                        dsctoArt = facturaPV.EjecutarConsulta(query);
                }
                // For a TAR list, a quotation saved as TAR reuses its saved porcentajeAumento from
                // the first dtproformadet row, so that table must be set and non-empty. Any other
                // saved payment takes the current forma_pago 3 percentage, which also replaces
                // dtPorcentajeTarjeta for the step below.
                if (listaPreciosCargada.Equals("TAR"))
                {
                    if (formaPagoRecuperada.Equals("TAR"))
                    {
                        decimal porcentajeaum = Convert.ToDecimal(dtproformadet.Rows[0]["porcentajeAumento"].ToString());
                        dsctoArt = asignarporcentajes(dsctoArt, porcentajeaum);
                    }
                    else
                    {
                        if (autorizacionProf)
                            dtPorcentajeTarjeta = conexionFarmacia.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(listaPreciosCargada) + "'");
                        else
                            dtPorcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");

                        decimal porcentajeaum = new decimal(0);

                        if (dtPorcentajeTarjeta != null && dtPorcentajeTarjeta.Rows.Count != 0)
                            porcentajeaum = Convert.ToDecimal(dtPorcentajeTarjeta.Rows[0][0]);

                        dsctoArt = asignarporcentajes(dsctoArt, porcentajeaum);
                    }
                }
            }

            // Stored prices and discounts replace the list values for codes present in both
            // tables; codes found only in dsctoArt are ignored.
            if (dsctoArt != null && dsctoArt.Rows.Count > 0)
            {
                dtNuevosArt.PrimaryKey = new System.Data.DataColumn[] { dtNuevosArt.Columns["cod_articulo"] };
                foreach (DataRow drowDsctos in dsctoArt.Rows)
                {
                    DataRow drowNewArtValores = dtNuevosArt.Rows.Find(drowDsctos["cod_articulo"]);
                    if (drowNewArtValores != null)
                    {
                        drowNewArtValores["precio_act"] = drowDsctos["precio_act"];
                        drowNewArtValores["dsc_aplicado"] = drowDsctos["dsc_aplicado"];
                    }
                }
            }
            decimal porcentajeaumt = new decimal(0);

            if (dtPorcentajeTarjeta != null && dtPorcentajeTarjeta.Rows.Count != 0)
                porcentajeaumt = Convert.ToDecimal(dtPorcentajeTarjeta.Rows[0][0]);

            // Applies the card percentage, and the grid cap, to every row, including rows overlaid
            // from dsctoArt.
            dtNuevosArt = asignarporcentajes(dtNuevosArt, porcentajeaumt);

            decimal vTotal = new decimal(0);
            decimal valorTotalRecuperar = new decimal(0);
            bool condicion = false;

            foreach (DataRow dtRow in dtNuevosArt.Rows)
            {
                string articulo = dtRow["cod_articulo"].ToString();
                decimal cantidad = new decimal(0);
                decimal fraccion = new decimal(0);
                decimal vpos = new decimal(0);
                decimal descuentoArticulo = new decimal(0);
                string IvaS = "";

                // condicion starts from the list discount, but when the code is found it is
                // overwritten by the grid line's descArticulo.
                if (Convert.ToDecimal(dtRow["dsc_aplicado"].ToString()) > 0)
                    condicion = true;

                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    if (dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString().Equals(articulo))
                    {
                        cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                        fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                        vpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                        descuentoArticulo = Convert.ToDecimal(dgDetalle.Rows[i].Cells["descArticulo"].Value.ToString());

                        if (descuentoArticulo > 0)
                            condicion = true;
                        else
                            condicion = false;

                        cantidad = cantidad * vpos;
                        fraccion = fraccion + cantidad;
                        IvaS = dgDetalle.Rows[i].Cells["iva"].Value.ToString();

                        // pruPVP is the line amount at this package price. For example, precio_act
                        // 20 with valor_pos 10 and 23 units gives 46.
                        decimal pruPVP = (fraccion * Convert.ToDecimal(dtRow["precio_act"])) / vpos;

                        // If the grid's column 12 value is below that amount (taxed on taxed
                        // lines), precio_act falls back to column 7 times valor_pos.
                        if (Convert.ToDecimal(dgDetalle.Rows[i].Cells[12].Value) < (dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("S") ? pruPVP + Math.Round((pruPVP * IVA1) / 100, 4) : pruPVP))
                        {
                            dtRow["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[7].Value) * vpos, 4);
                        }
                        // Only the first grid line with the code is used.
                        break;
                    }
                }


                // vpos stays 0 when no grid line has the code, and this division then throws.
                vTotal = Math.Round(Convert.ToDecimal(dtRow["precio_act"]) / vpos * fraccion, 4);

                // A saved payment of EFE, COV or empty always takes the line discount; any other
                // payment takes it only when descArticulo is positive.
                if (!formaPagoRecuperada.Equals("EFE")&&!formaPagoRecuperada.Equals("COV")&&!formaPagoRecuperada.Equals(""))
                {
                    if (condicion)
                        vTotal -= vTotal * (descuentoArticulo / 100);
                }
                else
                    if (formaPagoRecuperada.Equals("EFE") || formaPagoRecuperada.Equals("COV"))
                    {
                        vTotal -= vTotal * (descuentoArticulo / 100);
                    }
                    else
                        if (formaPagoRecuperada.Equals(""))
                        vTotal -= vTotal * (descuentoArticulo / 100);

                // Adds the line with tax unless iva is N.
                valorTotalRecuperar += IvaS.Equals("N") ? vTotal : Math.Round((vTotal + (vTotal * IVA1 / 100)), 4);
            }
        }
        /// <summary>
        /// Raises precio_act on every row by porcentajeaum percent (rounded to 4 places). It then
        /// caps the price at the grid's column 7 value times valor_pos for each grid line whose
        /// codarticulo equals the trimmed cod_articulo. Example: 10.00 raised by 5 becomes 10.5000,
        /// and a column 7 value of 1.00 with valor_pos 10 caps it at 10.0000. The table is changed
        /// in place and returned, and a null table throws.
        /// </summary>
        public DataTable asignarporcentajes(DataTable dtNuevosArt, decimal porcentajeaum)
        {
            int vpos = 0;
            foreach (DataRow drNuevosArt in dtNuevosArt.Rows)
            {
                drNuevosArt["precio_act"] = Math.Round((Convert.ToDecimal(drNuevosArt["precio_act"]) + Convert.ToDecimal(drNuevosArt["precio_act"]) * porcentajeaum / 100), 4);
                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    if (dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString().Equals(drNuevosArt["cod_articulo"].ToString().Trim()))
                    {
                        vpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                        // With PAF, the discount in grid column 6 replaces dsc_aplicado, rounded
                        // to 2 places.
                        if (PAF)
                            drNuevosArt["dsc_aplicado"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value), 2);

                        // The cap runs after the increase, so even with a zero percentage it
                        // lowers prices above the grid value.
                        if (Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[7].Value) * vpos, 4) < Math.Round(Convert.ToDecimal(drNuevosArt["precio_act"]), 4))
                        {
                            drNuevosArt["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[7].Value) * vpos, 4);
                        }
                    }
                }

            }
            return dtNuevosArt;
        }

        /// <summary>
        /// Sets every line's pvf to its list price vu and recomputes unrounded vt, vDescuento,
        /// vtotalI and vtotalPVP from it.
        /// </summary>
        public void calcularTotalPVP()
        {
            int vpos = 0;
            decimal cantidad = new decimal(0);
            decimal fraccion = new decimal(0);
            // RegresarTotalPCadena reads pvfAux on every line before this loop runs, so that cell
            // must hold a number on each line.
            RegresarTotalPCadena();
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                vpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                cantidad = cantidad * vpos;
                fraccion = fraccion + cantidad;


                dgDetalle.Rows[i].Cells["pvf"].Value = dgDetalle.Rows[i].Cells["vu"].Value;

                decimal vTotal = Convert.ToDecimal(dgDetalle.Rows[i].Cells["pvf"].Value.ToString()) * fraccion;
                decimal vTotalPVP = Convert.ToDecimal(dgDetalle.Rows[i].Cells["vu"].Value.ToString()) * fraccion;

                dgDetalle.Rows[i].Cells["vt"].Value = vTotal;
                dgDetalle.Rows[i].Cells["vDescuento"].Value = vTotal;
                dgDetalle.Rows[i].Cells["vtotalI"].Value = dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? vTotal : Math.Round(vTotal + (vTotal * IVA1 / 100), 4);
                dgDetalle.Rows[i].Cells["vtotalPVP"].Value = dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? vTotalPVP : Math.Round((vTotalPVP + ((vTotalPVP * IVA1) / 100)), 4);
            }

        }


        /// <summary>
        /// Restores pvf from pvfAux on every line and recomputes the same totals as
        /// calcularTotalPVP, unrounded, with vtotalPVP still taken from vu.
        /// </summary>
        public void RegresarTotalPCadena()
        {
            int vpos = 0;
            decimal cantidad = new decimal(0);
            decimal fraccion = new decimal(0);
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                cantidad = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                fraccion = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                vpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                cantidad = cantidad * vpos;
                fraccion = fraccion + cantidad;

                dgDetalle.Rows[i].Cells["pvf"].Value = dgDetalle.Rows[i].Cells["pvfAux"].Value;
                decimal vTotal = Convert.ToDecimal(dgDetalle.Rows[i].Cells["pvfAux"].Value.ToString()) * fraccion;
                decimal vTotalPVP = Convert.ToDecimal(dgDetalle.Rows[i].Cells["vu"].Value.ToString()) * fraccion;

                dgDetalle.Rows[i].Cells["vt"].Value = vTotal;
                dgDetalle.Rows[i].Cells["vDescuento"].Value = vTotal;
                dgDetalle.Rows[i].Cells["vtotalI"].Value = dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? vTotal : Math.Round(vTotal + (vTotal * IVA1 / 100), 4);
                dgDetalle.Rows[i].Cells["vtotalPVP"].Value = dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("N") ? vTotalPVP : Math.Round((vTotalPVP + ((vTotalPVP * IVA1) / 100)), 4);
            }
        }

        /// <summary>
        /// Works like GenerarDTNuevosPrecios, but splits the grid's codes by whether dtproformadet
        /// already holds them for num_proforma. Codes not on the quotation are priced from the
        /// current list, codes on it from the stored detail or the list rules below, and both sets
        /// are merged into one returned table.
        /// </summary>
        public DataTable GenerarDTNuevosPreciosArticulosNuevos(DataGridView dgProductosFact, string listaPrecio, decimal incremento)
        {
            formaPago = listaPrecio;
            if (!listaPrecio.Equals("PVP"))
            {
                string listaArticuloAgregados = "'", listaArticuloNuevos = "'";
                DataRow dr = null;
                // The two-column key must match the lookup below. Setting it throws if
                // dtproformadet holds duplicate numero_proforma and codigo pairs.
                dtproformadet.PrimaryKey = new System.Data.DataColumn[] { dtproformadet.Columns["numero_proforma"], dtproformadet.Columns["codigo"] };
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    // An empty detail table puts every code in the new list.
                    if (dtproformadet.Rows.Count > 0)
                    {
                        dr = dtproformadet.Rows.Find(new object[] { num_proforma, dgProductosFact.Rows[i].Cells["codarticulo"].Value });
                        if (dr != null)
                            listaArticuloAgregados = listaArticuloAgregados + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                        else
                            listaArticuloNuevos = listaArticuloNuevos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                    }
                    else
                        listaArticuloNuevos = listaArticuloNuevos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }

                DataTable dtNuevosArt = new DataTable();
                // New codes are priced exactly as in GenerarDTNuevosPrecios.
                if (autorizacionProf)
                {
                    dtNuevosArt = conexionFarmacia.EjecutarConsulta(ListaPreciosArticulos("cod_articulo in (" + listaArticuloNuevos + "') AND SUCURSAL='" + EscaparSql(listaPrecio.Equals("TAR") ? listaPreciosCargada : listaPreciosCargada) + "'"));

                }
                else
                {
                    dtNuevosArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + listaArticuloNuevos + "') AND SUCURSAL='" + EscaparSql(listaPrecio.Equals("TAR") ? sucursalPrecios : listaPrecio) + "'");

                }
                if (listaPrecio.Equals("TAR"))
                    if (sucursalPrecios.Equals("PVP"))
                    {
                        if (autorizacionProf)
                        {
                            dtNuevosArt = conexionFarmacia.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticuloNuevos + "')");
                        }
                        else
                        {
                            dtNuevosArt = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticuloNuevos + "')");
                        }
                    }

                if (listaPrecio.Equals("TAR"))
                {
                    DataTable dtPorcentajeTarjeta = new DataTable();
                    if (autorizacionProf)
                        dtPorcentajeTarjeta = conexionFarmacia.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(listaPreciosCargada) + "'");
                    else
                        dtPorcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");

                    decimal porcentajeaum = new decimal(0);

                    if (dtPorcentajeTarjeta != null && dtPorcentajeTarjeta.Rows.Count != 0)
                        porcentajeaum = Convert.ToDecimal(dtPorcentajeTarjeta.Rows[0][0]);
                    dtNuevosArt = asignarporcentajes(dtNuevosArt, porcentajeaum);
                }
                dtNuevosArt = asignarporcentajes(dtNuevosArt, incremento);

                DataTable dsctoArt = new DataTable();

                string query = "";

                // For codes already on the quotation: with PAF and a changed list, current list
                // rows are used; otherwise the stored detail is used.
                if (PAF)
                {
                    if (listaPreciosCargada != listaselect)
                    {
                        if (autorizacionProf)
                        {
                            dsctoArt = conexionFarmacia.EjecutarConsulta(ListaPreciosArticulos("cod_articulo in (" + listaArticuloAgregados + "') AND SUCURSAL='" + EscaparSql(listaPrecio.Equals("TAR") ? listaPreciosCargada : listaPreciosCargada) + "'"));
                        }
                        else
                        {
                            dsctoArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + listaArticuloAgregados + "') AND SUCURSAL='" + EscaparSql(listaPrecio.Equals("TAR") ? sucursalPrecios : listaPreciosCargada) + "'");
                        }
                    }
                    else
                    {
                        // Authorized PVP lists take pvpsindscto as precio_act; every other case
                        // uses pcadenasindscto.
                        if (listaPreciosCargada.Equals("PVP") && autorizacionProf)
                        {
                            query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pd.pvpsindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";
                        }
                        else
                        {
                            query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";
                        }
                        if (autorizacionProf)
                            dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                        else
                            dsctoArt = facturaPV.EjecutarConsulta(query);
                    }

                }
                else
                {
                    query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";

                    if (autorizacionProf)
                        dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                    else
                        dsctoArt = facturaPV.EjecutarConsulta(query);
                }
                // Same TAR rule as in calcularTarjetas: a saved TAR payment reuses
                // porcentajeAumento, and any other payment takes the current card percentage.
                if (listaPrecio.Equals("TAR"))
                {
                    if (formaPagoRecuperada.Equals("TAR"))
                    {
                        decimal porcentajeaum = Convert.ToDecimal(dtproformadet.Rows[0]["porcentajeAumento"].ToString());
                        dsctoArt = asignarporcentajes(dsctoArt, porcentajeaum);
                    }
                    else
                    {
                        DataTable dtPorcentajeTarjeta = new DataTable();
                        if (autorizacionProf)
                            dtPorcentajeTarjeta = conexionFarmacia.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(listaPreciosCargada) + "'");
                        else
                            dtPorcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");

                        decimal porcentajeaum = new decimal(0);

                        if (dtPorcentajeTarjeta != null && dtPorcentajeTarjeta.Rows.Count != 0)
                            porcentajeaum = Convert.ToDecimal(dtPorcentajeTarjeta.Rows[0][0]);

                        dsctoArt = asignarporcentajes(dsctoArt, porcentajeaum);
                    }
                }
                // The stored-detail rows also get incremento.
                dsctoArt = asignarporcentajes(dsctoArt, incremento);

                // Merge adds the existing codes' rows to the new codes' table. Columns in dsctoArt
                // that dtNuevosArt lacks are ignored.
                if (dsctoArt != null && dsctoArt.Rows.Count > 0)
                    dtNuevosArt.Merge(dsctoArt, true, MissingSchemaAction.Ignore);

                incrementoConv = incremento;

                return dtNuevosArt;

            }
            else
            {

                // In the PVP branch the split is the same, but new codes are priced at article
                // pvp.
                string listaArticuloAgregados = "'", listaArticuloNuevos = "'", query = "";
                DataTable dsctoArt = new DataTable();
                DataRow dr = null;
                dtproformadet.PrimaryKey = new System.Data.DataColumn[] { dtproformadet.Columns["numero_proforma"], dtproformadet.Columns["codigo"] };
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    if (dtproformadet.Rows.Count > 0)
                    {

                        dr = dtproformadet.Rows.Find(new object[] { num_proforma, dgProductosFact.Rows[i].Cells["codarticulo"].Value });
                        if (dr != null)
                            listaArticuloAgregados = listaArticuloAgregados + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                        else
                            listaArticuloNuevos = listaArticuloNuevos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                    }
                    else
                        listaArticuloNuevos = listaArticuloNuevos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }


                DataTable dtNuevosArt = new DataTable();
                if (autorizacionProf)
                {
                    dtNuevosArt = conexionFarmacia.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticuloNuevos + "')");
                }
                else
                {
                    dtNuevosArt = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(sucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + listaArticuloNuevos + "')");
                }
                dtNuevosArt = asignarporcentajes(dtNuevosArt, incremento);

                // For existing codes, precio_act is the saved pvp times valor_pos when PAF is set.
                // Otherwise it is pcadenasindscto or pcadena times valor_pos, depending on the
                // saved payment.
                if (PAF)
                {

                    if (listaPreciosCargada != listaselect)
                    {
                        dsctoArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + listaArticuloAgregados + "') AND SUCURSAL='" + EscaparSql(listaPrecio) + "'");
                        query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pd.pvp*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";

                        if (autorizacionProf)
                            dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                        else
                            dsctoArt = facturaPV.EjecutarConsulta(query);
                    }
                    else
                    {
                        query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pd.pvp*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";

                        if (autorizacionProf)
                            dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                        else
                            dsctoArt = facturaPV.EjecutarConsulta(query);
                    }

                }
                else
                {
                    // Saved payments other than EFE and COV use pcadenasindscto; EFE and COV use
                    // pcadena.
                    if (!formaPagoRecuperada.Equals("EFE")&&!formaPagoRecuperada.Equals("COV"))
                    {

                        query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";

                        
                        if (autorizacionProf)
                            dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                        else
                            dsctoArt = facturaPV.EjecutarConsulta(query);
                    }
                    else
                    {

                        query = "select compania,'" + EscaparSql(sucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) "+
                                                                " inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + listaArticuloAgregados + "')";
                        
                        if (autorizacionProf)
                            dsctoArt = conexionFarmacia.EjecutarConsulta(query);
                        else
                            dsctoArt = facturaPV.EjecutarConsulta(query);
                    }




                }
                // incremento applies to both sets before they are merged.
                dsctoArt = asignarporcentajes(dsctoArt, incremento);
                if (dsctoArt != null && dsctoArt.Rows.Count > 0)
                    dtNuevosArt.Merge(dsctoArt, true, MissingSchemaAction.Ignore);
                // The grid is then switched to list prices and re-totalled, as in the PVP branch
                // of GenerarDTNuevosPrecios.
                calcularTotalPVP();
                calcularTotales();
                calcularTarjetas();
                incrementoConv = incremento;
                return dtNuevosArt;

            }
        }
    }
}

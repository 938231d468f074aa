/*
 * Checks a prescription against a pharmacy's stock, validates and dispenses it, and runs assorted
 * lookups for articles, transfers and planning setup. The three dispensing entry points share one
 * step: they read the active web-service URL for the agreement from PV_PAR_ClaveRecetaElectronica
 * and hand it to a new DispensarProducto. validarStockProductosDispensacion then checks that the
 * office may serve the prescribing establishment. It matches every prescribed line against stock
 * rows from pv.SP_StockProductoDispensario and may run validarPrecio over the result. The
 * remaining methods each build one SQL text or SOAP call, run it through EjecutarConsulta or
 * ws_pventaSoapClient, and return the result unchanged or mapped to a status string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy.ws_pventa;
using LogicaNegocios_PV;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Returns the prescription data with a third table, ValidarStock, holding one or more rows
        /// per prescribed product and an observacion for each. The stock table is returned with
        /// rows only when every prescription line was accounted for. Otherwise the caller gets its
        /// empty schema. An office not listed for the establishment gets a one-table DataSet with a
        /// tipo/mensaje ERROR row instead. When no active URL row exists for the agreement, an
        /// empty DataSet is returned.
        /// </summary>
        public DataSet validarStockProductosDispensacion(int id_convenio, string receta, string lista_Precio, string valida_precio, string oficina)
        {
            DataSet ds = new DataSet();
            string url = "";
            // Only the first matching row is used, so if several CONFIRMAR/CONSULTAR rows are
            // active for the agreement, the one that comes first decides the URL.
            string sentencia = "select * from [dbo].[PV_PAR_ClaveRecetaElectronica] with(nolock) where cre_tipo in ('CONFIRMAR','CONSULTAR') and cre_estado='Activo' and cre_id_convenio=" + id_convenio;
            DataTable dt = EjecutarConsulta(sentencia);
            if (dt != null && dt.Rows.Count > 0)
            {
                url = dt.Rows[0]["cre_url_wservices"].ToString();
                // obtenerTablasReceta supplies the data this method relies on. Table 0 must carry
                // establecimiento_id in its first row, and table 1 holds the prescribed lines with
                // at least codigo_externo, cantidad and precio.
                DispensarProducto consultaConvenio = new DispensarProducto(UbicacionLogicaNegocio, null, url, id_convenio,oficina);
                ds = consultaConvenio.obtenerTablasReceta(receta);
                System.Text.StringBuilder codigos = new System.Text.StringBuilder();
                // Seeds the IN list with one quoted entry so that every prescribed code below can
                // simply be appended with a leading comma.
                codigos.Append("''''");
                // With one table or none (typically an error or empty reply from the service), the
                // service's DataSet is returned untouched.
                if(ds.Tables.Count>1)
                {
                    string establecimiento = "";
                    bool establecimientoParametrizado = false;
                    DataTable dtCliente = ds.Tables[0];
                    establecimiento = dtCliente.Rows[0]["establecimiento_id"].ToString();
                    string nombreEstablecimiento = "NO parametrizado";
                    // The establishment row lists in efd_farmacias the offices allowed to dispense
                    // its prescriptions, and efd_nombre_establecimiento is used only in the
                    // rejection message.
                    string consulta = "select * from [EasyGestionEmpresarial].[pv].[tbl_EstablecimientoFarmaciaDispensacion] where efd_id_convenio="+ id_convenio.ToString()+ " and efd_id_establecimiento='" + EscaparValorSql(establecimiento) +"'";
                    DataTable dtEstablecimiento = EjecutarConsulta(consulta);
                    if (dtEstablecimiento != null && dtEstablecimiento.Rows.Count>0)
                    {
                        string farmaciasParam = dtEstablecimiento.Rows[0]["efd_farmacias"].ToString();
                        // Matching is an exact, case-sensitive string comparison with no trimming.
                        // With efd_farmacias "101,102" office "102" matches, but "101, 102" would
                        // not, because the second entry keeps its leading space.
                        string[] farmacias = farmaciasParam.Split(',');
                        nombreEstablecimiento = dtEstablecimiento.Rows[0]["efd_nombre_establecimiento"].ToString();
                        for (int i=0;i< farmacias.Length;i++)
                        {
                            if(oficina.Equals(farmacias[i]))
                            {
                                establecimientoParametrizado = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        establecimientoParametrizado = false;
                    }
                    if (!establecimientoParametrizado)
                    {
                        // The service's tables are discarded so that the caller sees only the
                        // message table, and the prescription is not returned at all in this case.
                        ds = new DataSet();
                        ds.Tables.Clear();
                        DataTable dtmensaje = new DataTable();
                        dtmensaje.Columns.Add(new DataColumn("tipo"));
                        dtmensaje.Columns.Add(new DataColumn("mensaje"));
                        DataRow dtrow = dtmensaje.NewRow();
                        try
                        {
                            dtrow["tipo"] = "ERROR";
                            dtrow["mensaje"] = "Estimado usuario, la farmacia no puede entregar recetas del establecimiento: " + establecimiento + " - "+ nombreEstablecimiento + ". Establecimiento no adherido al convenio.";
                        }
                        catch (Exception e1)
                        {

                        }
                        dtmensaje.Rows.Add(dtrow);
                        ds.Tables.Add(dtmensaje);
                    }
                    else
                    {
                        // Each prescription line's outcome increments productosValidosStock once;
                        // the final comparison with the prescription row count depends on that.
                        DataTable dtProductosReceta = ds.Tables[1];
                        int productosValidosStock = 0;
                        foreach (DataRow dtrw in dtProductosReceta.Rows)
                        {
                            // Each code is escaped twice and wrapped in doubled quotes because it
                            // ends up inside a quoted literal that is itself part of the quoted
                            // third argument of the procedure call.
                            codigos.Append(",''" + EscaparValorSql(EscaparValorSql(dtrw["codigo_externo"].ToString())) + "''");
                        }
                        // For agreement 5, price list A and codes X and Y this yields: exec
                        // pv.SP_StockProductoDispensario '''5''','''A''',' in('''',''X'',''Y'')'
                        // so the procedure receives the text " in('','X','Y')" as a ready-made
                        // filter.
                        sentencia = "exec pv.SP_StockProductoDispensario '''" + id_convenio.ToString() + "''','''" + EscaparValorSql(EscaparValorSql(lista_Precio)) + "''',' in(" + codigos.ToString() + ")'";
                        DataTable dtProductos = EjecutarConsulta(sentencia);
                        // dtFiltrado keeps only rows with positive existenciak. The unfiltered
                        // dtProductos is still consulted later to tell a known product with no
                        // stock from one with no match at all.
                        dtProductos.DefaultView.RowFilter = "existenciak >0";
                        DataTable dtFiltrado = dtProductos.DefaultView.ToTable();
                        // Cloning keeps the prescription columns (codigo_externo, cantidad, precio
                        // and any others) and adds the stock columns; every result row below is
                        // created from this schema.
                        DataTable dtStockProductos = dtProductosReceta.Clone();
                        dtStockProductos.Columns.Add("codigo_barra");
                        dtStockProductos.Columns.Add("codigo");
                        dtStockProductos.Columns.Add("descripcion");
                        dtStockProductos.Columns.Add("entero");
                        dtStockProductos.Columns.Add("unidad");
                        dtStockProductos.Columns.Add("prioridad");
                        dtStockProductos.Columns.Add("observacion");
                        dtStockProductos.Columns.Add("nombre_externo");
                        dtStockProductos.Columns.Add("pvp");
                        dtStockProductos.Columns.Add("pvp1");
                        dtStockProductos.TableName = "ValidarStock";
                        if (dtFiltrado != null && dtFiltrado.Rows.Count > 0)
                        {//HAY PRODUCTOS POSIBLES PARA DISPENSAR
                            foreach (DataRow dtrw in dtProductosReceta.Rows)
                            {//RECORRES LOS PRODUCTOS
                                // Lowest pvf among the stock rows visited for this product,
                                // written back to the prescription line's precio at the end of the
                                // try block. Zero doubles as "not yet set", so it stays 0 when no
                                // stock row matches.
                                decimal preciomenor = 0;
                                try
                                {
                                    int cantidad = int.Parse(dtrw["cantidad"].ToString());//LA CANTIDAD DE PRODUCTOS QUE SE PIDE
                                    // A product can have several stock rows (different states or
                                    // configurations); they are consumed in the order returned by
                                    // the procedure.
                                    DataRow[] dtrstock = dtFiltrado.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                    if (dtrstock != null && dtrstock.Length > 0)
                                    {//verificar que se encuentre en el filtrado
                                        for (int i = 0; i < dtrstock.Length; i++)
                                        {//PUEDE SER QUE HAYAN PRODUCTOS CON DIFERENTES ESTADOS O EN DIFERENTES CONFIGURACIONES
                                            // The loop can break after the first row that covers
                                            // the whole quantity, so the minimum only covers rows
                                            // visited up to that point.
                                            if (preciomenor == 0)//COMPARAR DE TODOS LOS PRODUCTOS
                                                preciomenor = decimal.Parse(dtrstock[i]["pvf"].ToString());
                                            else
                                            {
                                                if (decimal.Parse(dtrstock[i]["pvf"].ToString()) < preciomenor)
                                                {
                                                    preciomenor = decimal.Parse(dtrstock[i]["pvf"].ToString());
                                                }
                                            }
                                            if (cantidad > 0)
                                            {
                                                // Full fill from a single row. With cantidad 25,
                                                // existenciak 30 and valor_pos 10 this gives entero
                                                // 2 and unidad 5, meaning two whole packs of 10 plus
                                                // 5 loose units.
                                                if (!(int.Parse(dtrstock[i]["existenciak"].ToString()) < cantidad))
                                                {
                                                    int entero = cantidad / int.Parse(dtrstock[i]["valor_pos"].ToString());
                                                    int unidades = cantidad - ((cantidad / int.Parse(dtrstock[i]["valor_pos"].ToString())) * int.Parse(dtrstock[i]["valor_pos"].ToString()));
                                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                                    dtnewrow["nombre_externo"] = dtrstock[i]["nombre_externo"];
                                                    dtnewrow["cantidad"] = cantidad;
                                                    dtnewrow["precio"] = dtrstock[i]["pvf"];
                                                    dtnewrow["pvp"] = dtrstock[i]["pvp"];
                                                    dtnewrow["pvp1"] = dtrstock[i]["pvp1"];
                                                    dtnewrow["codigo_barra"] = dtrstock[i]["codigo_barra"];
                                                    dtnewrow["codigo"] = dtrstock[i]["codigo"];
                                                    dtnewrow["descripcion"] = dtrstock[i]["descripcion"];
                                                    dtnewrow["entero"] = entero;
                                                    dtnewrow["unidad"] = unidades;
                                                    dtnewrow["prioridad"] = dtrstock[i]["prioridad"];
                                                    dtnewrow["observacion"] = "OK";
                                                    dtStockProductos.Rows.Add(dtnewrow);
                                                    // Zeroing the quantity and breaking stops later
                                                    // stock rows for the same product from adding more
                                                    // result rows.
                                                    cantidad = 0;
                                                    productosValidosStock++;
                                                    break;
                                                }
                                                else
                                                {
                                                    // Partial fill. With cantidad 25, existenciak 12 and
                                                    // valor_pos 10 the row gets entero 1 and unidad 2,
                                                    // which is what this row can supply.
                                                    if (cantidad > int.Parse(dtrstock[i]["existenciak"].ToString()))
                                                    {
                                                        int entero = int.Parse(dtrstock[i]["existenciak"].ToString()) / int.Parse(dtrstock[i]["valor_pos"].ToString());
                                                        int unidades = int.Parse(dtrstock[i]["existenciak"].ToString()) - (entero * int.Parse(dtrstock[i]["valor_pos"].ToString()));
                                                        DataRow dtnewrow = dtStockProductos.NewRow();
                                                        dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                                        dtnewrow["nombre_externo"] = dtrstock[i]["nombre_externo"];
                                                        // cantidad here is the quantity still outstanding
                                                        // before this row, not the amount this row supplies;
                                                        // that amount is entero*valor_pos+unidad.
                                                        dtnewrow["cantidad"] = cantidad;
                                                        dtnewrow["precio"] = dtrstock[i]["pvf"];
                                                        dtnewrow["pvp"] = dtrstock[i]["pvp"];
                                                        dtnewrow["pvp1"] = dtrstock[i]["pvp1"];
                                                        dtnewrow["codigo_barra"] = dtrstock[i]["codigo_barra"];
                                                        dtnewrow["codigo"] = dtrstock[i]["codigo"];
                                                        dtnewrow["descripcion"] = dtrstock[i]["descripcion"];
                                                        dtnewrow["entero"] = entero;
                                                        dtnewrow["unidad"] = unidades;
                                                        dtnewrow["prioridad"] = dtrstock[i]["prioridad"];
                                                        dtnewrow["observacion"] = "OK";
                                                        dtStockProductos.Rows.Add(dtnewrow);
                                                        // The expression reduces to cantidad minus
                                                        // existenciak. In the example, 25 becomes 13 and the
                                                        // next stock row is tried for the rest.
                                                        cantidad = cantidad - (((int.Parse(dtrstock[i]["existenciak"].ToString()) / int.Parse(dtrstock[i]["valor_pos"].ToString())) * int.Parse(dtrstock[i]["valor_pos"].ToString())) + int.Parse(dtrstock[i]["existenciak"].ToString()) - ((int.Parse(dtrstock[i]["existenciak"].ToString()) / int.Parse(dtrstock[i]["valor_pos"].ToString())) * int.Parse(dtrstock[i]["valor_pos"].ToString())));
                                                        if (cantidad == 0)
                                                            productosValidosStock++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        // Stock rows ran out before the quantity was covered, so
                                        // the shortfall is reported on the first result row
                                        // already written for this product.
                                        if (cantidad > 0)
                                        {
                                            DataRow[] dtrStockProductos = dtStockProductos.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                            if (dtrStockProductos != null && dtrStockProductos.Length > 0)
                                            {
                                                // With the figures above and no further stock row,
                                                // the observation reads "Falta 13 ..." and replaces
                                                // the "OK" set on that row.
                                                dtrStockProductos[0]["observacion"] = "Falta " + cantidad.ToString() + " en stock para completar el pedido del producto ";
                                                productosValidosStock++;
                                            }
                                            else
                                            {
                                                // Falls back to the unfiltered procedure result so
                                                // the product's catalogue data can still be shown
                                                // with zero packs and units.
                                                DataRow[] dtrProductos = dtProductos.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                                if (dtrProductos != null && dtrProductos.Length > 0)
                                                {
                                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                                    dtnewrow["nombre_externo"] = dtrProductos[0]["nombre_externo"];
                                                    dtnewrow["cantidad"] = cantidad;
                                                    dtnewrow["precio"] = dtrProductos[0]["pvf"];
                                                    dtnewrow["pvp"] = dtrProductos[0]["pvp"];
                                                    dtnewrow["pvp1"] = dtrProductos[0]["pvp1"];
                                                    dtnewrow["codigo_barra"] = dtrProductos[0]["codigo_barra"];
                                                    dtnewrow["codigo"] = dtrProductos[0]["codigo"];
                                                    dtnewrow["descripcion"] = dtrProductos[0]["descripcion"];
                                                    dtnewrow["entero"] = 0;
                                                    dtnewrow["unidad"] = 0;
                                                    dtnewrow["prioridad"] = dtrstock[0]["prioridad"];
                                                    dtnewrow["observacion"] = "No existe stock para el producto ";
                                                    dtStockProductos.Rows.Add(dtnewrow);
                                                    productosValidosStock++;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {

                                        // No stock row for this code; this path covers products
                                        // the procedure returned with zero stock and products it
                                        // did not return at all.
                                        if (cantidad > 0)
                                        {
                                            // A result row can already exist when the same
                                            // codigo_externo appears more than once in the
                                            // prescription. In that case the earlier row gets the
                                            // shortfall note instead of a second row.
                                            DataRow[] dtrStockProductos = dtStockProductos.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                            if (dtrStockProductos != null && dtrStockProductos.Length > 0)
                                            {
                                                dtrStockProductos[0]["observacion"] = "Falta " + cantidad.ToString() + " en stock para completar el pedido del producto ";
                                                productosValidosStock++;
                                            }
                                            else
                                            {
                                                //EN CASO QUE NO SE ENCUENTRE ENTONCES USANDO LA CONDICION ANTERIOR DE BUSQUEDA DE PRODUCTOS SE BUSCARÍA EN LA CONSULTA ORIGINAL PARA VALIDAR SI CONTIENE PRODUCTOS, ESO ES SEGURAMENTE CON PRODUCTOS CON 0 STOcK
                                                DataRow[] dtrProductos = dtProductos.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                                if (dtrProductos != null && dtrProductos.Length > 0)
                                                {
                                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                                    dtnewrow["nombre_externo"] = dtrProductos[0]["nombre_externo"];
                                                    dtnewrow["cantidad"] = cantidad;
                                                    dtnewrow["precio"] = dtrProductos[0]["pvf"];
                                                    dtnewrow["pvp"] = dtrProductos[0]["pvp"];
                                                    dtnewrow["pvp1"] = dtrProductos[0]["pvp1"];
                                                    dtnewrow["codigo_barra"] = dtrProductos[0]["codigo_barra"];
                                                    dtnewrow["codigo"] = dtrProductos[0]["codigo"];
                                                    dtnewrow["descripcion"] = dtrProductos[0]["descripcion"];
                                                    dtnewrow["entero"] = 0;
                                                    dtnewrow["unidad"] = 0;
                                                    dtnewrow["prioridad"] = dtrProductos[0]["prioridad"];
                                                    dtnewrow["observacion"] = "No existe stock para el producto ";
                                                    dtStockProductos.Rows.Add(dtnewrow);
                                                    productosValidosStock++;
                                                }
                                                else
                                                {
                                                    // Placeholder row for a code the procedure did not
                                                    // return. Prices and counts are zero and
                                                    // nombre_externo stays empty.
                                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                                    dtnewrow["cantidad"] = cantidad;
                                                    dtnewrow["precio"] = 0;
                                                    dtnewrow["pvp"] = 0;
                                                    dtnewrow["pvp1"] = 0;
                                                    dtnewrow["codigo_barra"] = "";
                                                    dtnewrow["codigo"] = "";
                                                    dtnewrow["descripcion"] = "";
                                                    dtnewrow["entero"] = 0;
                                                    dtnewrow["unidad"] = 0;
                                                    dtnewrow["prioridad"] = 0;
                                                    dtnewrow["observacion"] = "No se encuentra homologado el producto ";
                                                    dtStockProductos.Rows.Add(dtnewrow);
                                                    productosValidosStock++;
                                                }
                                            }
                                        }
                                    }
                                    // Writes the lowest price found back into the prescription
                                    // table, which is returned to the caller as the second table.
                                    dtrw["precio"] = preciomenor;
                                }
                                catch (Exception e1)
                                {
                                    // Any parse or column failure for this line is turned into a
                                    // zero-valued placeholder row, so the loop moves on to the
                                    // next product and the line is still counted.
                                    int cantidad = int.Parse(dtrw["cantidad"].ToString());
                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                    dtnewrow["cantidad"] = cantidad;
                                    dtnewrow["precio"] = 0;
                                    dtnewrow["pvp"] = 0;
                                    dtnewrow["pvp1"] = 0;
                                    dtnewrow["codigo_barra"] = "";
                                    dtnewrow["codigo"] = "";
                                    dtnewrow["descripcion"] = "";
                                    dtnewrow["entero"] = 0;
                                    dtnewrow["unidad"] = 0;
                                    dtnewrow["prioridad"] = 0;
                                    dtnewrow["observacion"] = "No se obtuvo lista de precios o código de barras ";
                                    dtStockProductos.Rows.Add(dtnewrow);
                                    productosValidosStock++;
                                }
                            }
                            // Adds a placeholder for every prescribed code that still has no
                            // result row. A line with cantidad 0 or less takes this path, because
                            // the stock loop breaks at once and adds nothing.
                            foreach (DataRow dtrw in dtProductosReceta.Rows)
                            {
                                int cantidad = int.Parse(dtrw["cantidad"].ToString());
                                bool existe = false;
                                DataRow[] dtrStockProductos = dtStockProductos.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                if (dtrStockProductos != null && dtrStockProductos.Length > 0)
                                {
                                    existe = true;
                                }
                                if (!existe)
                                {
                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                    dtnewrow["cantidad"] = cantidad;
                                    dtnewrow["precio"] = 0;
                                    dtnewrow["pvp"] = 0;
                                    dtnewrow["pvp1"] = 0;
                                    dtnewrow["codigo_barra"] = "";
                                    dtnewrow["codigo"] = "";
                                    dtnewrow["descripcion"] = "";
                                    dtnewrow["entero"] = 0;
                                    dtnewrow["unidad"] = 0;
                                    dtnewrow["prioridad"] = 0;
                                    dtnewrow["observacion"] = "No se encuentra homologado el producto ";
                                    dtStockProductos.Rows.Add(dtnewrow);
                                    productosValidosStock++;
                                }
                            }
                            // Price checks run only when valida_precio is "S" in any letter case,
                            // and only in the branch where some stock exists.
                            if (valida_precio.ToUpper().Equals("S"))
                                dtStockProductos = validarPrecio(dtProductosReceta, dtStockProductos);
                            foreach (DataRow dtrw in dtProductosReceta.Rows)
                            {
                                // Runs after validarPrecio, so the restriction message overwrites
                                // any price or stock observation on the same row.
                                DataRow[] dtrfilter = dtFiltrado.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "' and RESTRINGIDO_INVENTARIO='S'");
                                if ((dtrfilter != null && dtrfilter.Length > 0))
                                {
                                    //RECORRERSE
                                    for (int i = 0; i < dtrfilter.Length; i++)
                                    {
                                        // Restricted rows are matched by the internal codigo, so
                                        // only the first result row carrying that code is marked.
                                        DataRow[] dtrstockrestringido = dtStockProductos.Select("codigo = '" + (dtrfilter[i]["codigo"]) + "'");
                                        if (dtrstockrestringido != null && dtrstockrestringido.Length > 0)
                                        {
                                            dtrstockrestringido[0]["observacion"] = "El producto se encuentra restringido por inventario ";
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No stocked row exists for any prescribed code. Every line gets a "No
                            // existe stock" placeholder without checking whether the product is
                            // catalogued.
                            foreach (DataRow dtrw in dtProductosReceta.Rows)
                            {
                                int cantidad = int.Parse(dtrw["cantidad"].ToString());
                                bool existe = false;
                                DataRow[] dtrStockProductos = dtStockProductos.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                                if (dtrStockProductos != null && dtrStockProductos.Length > 0)
                                {
                                    existe = true;
                                }
                                if (!existe)
                                {
                                    DataRow dtnewrow = dtStockProductos.NewRow();
                                    dtnewrow["codigo_externo"] = dtrw["codigo_externo"];
                                    dtnewrow["cantidad"] = cantidad;
                                    dtnewrow["precio"] = 0;
                                    dtnewrow["pvp"] = 0;
                                    dtnewrow["pvp1"] = 0;
                                    dtnewrow["codigo_barra"] = "";
                                    dtnewrow["codigo"] = "";
                                    dtnewrow["descripcion"] = "";
                                    dtnewrow["entero"] = 0;
                                    dtnewrow["unidad"] = 0;
                                    dtnewrow["prioridad"] = 0;
                                    dtnewrow["observacion"] = "No existe stock para el producto ";
                                    dtStockProductos.Rows.Add(dtnewrow);
                                    productosValidosStock++;
                                }
                            }
                        }
                        // The DataSet is rebuilt in a fixed order: prescription header copy,
                        // prescription lines (with the updated precio), then the stock table.
                        DataTable dtcopiaProducto = ds.Tables[0].Copy();
                        ds = new DataSet();
                        ds.Tables.Add(dtcopiaProducto);
                        ds.Tables.Add(dtProductosReceta.Copy());
                        // For example, 3 prescription lines and a counter of 3 return the full
                        // table. Any other count returns the ValidarStock schema with no rows, and
                        // the caller then has nothing to dispense.
                        if (dtProductosReceta.Rows.Count == productosValidosStock)
                            ds.Tables.Add(dtStockProductos);
                        else
                            ds.Tables.Add(dtStockProductos.Clone());
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// Checks prices on the stock result rows for each prescribed product and writes its
        /// findings into observacion. It changes dtstock in place and returns that same instance.
        /// </summary>
        private DataTable validarPrecio(DataTable dtproductos, DataTable dtstock)
        {
            foreach (DataRow dtrw in dtproductos.Rows)
            {
                decimal preciomenor = 0;
                bool diferentes = false;
                DataRow[] dtrstock = dtstock.Select("codigo_externo = '" + (dtrw["codigo_externo"]) + "'");
                if (dtrstock != null && dtrstock.Length > 0)
                {
                    bool okprecio = true;
                    for (int i = 0; i < dtrstock.Length; i++)
                    {
                        // A list price (pvp1) above the retail price (pvp) flags only that row. A
                        // blank value in either column makes decimal.Parse throw, and nothing in
                        // this method catches it.
                        if (decimal.Parse(dtrstock[i]["pvp1"].ToString()) > decimal.Parse(dtrstock[i]["pvp"].ToString()))
                        {
                            dtrstock[i]["observacion"] = "Lista de precios mayor al pvp del producto ";
                            okprecio = false;
                        }
                    }
                    // The consistency check is skipped for a product once any of its rows has the
                    // list-price flag, so those flags are not overwritten.
                    if (okprecio)
                    {
                        for (int i = 0; i < dtrstock.Length; i++)
                        {
                            if (preciomenor == 0)//COMPARAR DE TODOS LOS PRODUCTOS
                            {
                                preciomenor = decimal.Parse(dtrstock[i]["precio"].ToString());
                            }
                            else
                            {
                                // This is a plain inequality test. preciomenor tracks the last
                                // price seen, and a leading 0 is treated as unset, so prices 0
                                // then 1.20 do not count as a difference.
                                if (preciomenor > decimal.Parse(dtrstock[i]["precio"].ToString()) || preciomenor < decimal.Parse(dtrstock[i]["precio"].ToString()))
                                {
                                    preciomenor = decimal.Parse(dtrstock[i]["precio"].ToString());
                                    diferentes = true;
                                }
                            }
                        }
                        // With prices 1.20, 1.20 and 1.35 the third row differs, so all three rows
                        // of the product are flagged, including any that read "OK".
                        if (diferentes)
                        {
                            for (int i = 0; i < dtrstock.Length; i++)
                            {
                                dtrstock[i]["observacion"] = "Precios de homologación no coinciden";
                            }
                        }
                    }
                }
            }
            return dtstock;
        }

        /// <summary>
        /// Runs the same URL lookup as the stock check and delegates the validation of the selected
        /// products to DispensarProducto.validarReceta. It returns null when the agreement has no
        /// active URL row.
        /// </summary>
        public DataTable validarRecetaDispensacion(int id_convenio, string receta, int farmacia, DataTable dt_productos, string oficina)
        {
            DataSet ds = new DataSet();
            string url = "";
            string sentencia = "select * from [dbo].[PV_PAR_ClaveRecetaElectronica] with(nolock) where cre_tipo in ('CONFIRMAR','CONSULTAR') and cre_estado='Activo' and cre_id_convenio=" + id_convenio;
            DataTable dt = EjecutarConsulta(sentencia);
            if (dt != null && dt.Rows.Count > 0)
            {
                url = dt.Rows[0]["cre_url_wservices"].ToString();
                DispensarProducto consultaConvenio = new DispensarProducto(UbicacionLogicaNegocio, null, url, id_convenio,oficina);
                return consultaConvenio.validarReceta(receta, farmacia, dt_productos);
            }
            return null;
        }

        /// <summary>
        /// Confirms the dispensing through DispensarProducto.dispensarRecetaReceta, passing the
        /// cashier, receiver and total through unchanged. It returns null when the agreement has no
        /// active URL row.
        /// </summary>
        public DataTable dispensarReceta(int id_convenio, string receta, int autorizacion, int farmacia_id, string numero_orden, string cedula_cajero, string cajero, string observacion, int fuente_datos, string cedula_receptor, string receptor, decimal valor_total, string oficina)
        {
            DataSet ds = new DataSet();
            string url = "";
            string sentencia = "select * from [dbo].[PV_PAR_ClaveRecetaElectronica] with(nolock) where cre_tipo in ('CONFIRMAR','CONSULTAR') and cre_estado='Activo' and cre_id_convenio=" + id_convenio;
            DataTable dt = EjecutarConsulta(sentencia);
            if (dt != null && dt.Rows.Count > 0)
            {
                url = dt.Rows[0]["cre_url_wservices"].ToString();
                DispensarProducto consultaConvenio = new DispensarProducto(UbicacionLogicaNegocio, null, url, id_convenio,oficina);
                return consultaConvenio.dispensarRecetaReceta(receta, autorizacion, farmacia_id, numero_orden, cedula_cajero, cajero, observacion, fuente_datos, cedula_receptor, receptor, valor_total);
            }
            return null; ;
        }

        /// <summary>
        /// Saves the dispensing movement and its tables. Where this runs decides the path.
        /// </summary>
        public bool guardardispensacion(string id_mov_dispensacion, DataSet Tablas)
        {
            // "LOCAL" runs the save in-process through LN_Promociones. Any other value sends it
            // through the SOAP service.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Promociones().ln_guardardispensacion(id_mov_dispensacion, Tablas);
            else
            {
                ws_pventaSoapClient Proxy = new ws_pventaSoapClient();
                return Proxy.ln_guardardispensacion(id_mov_dispensacion, Tablas);
            }
        }

        /// <summary>
        /// Returns one row with region, province, city, branch and office identifiers and names for
        /// the given office code.
        /// </summary>
        public DataTable ObtenerDatosOficinaMF(string ofi)
        {
            // Left joins keep the office row even when a region, zone, city or branch code has no
            // match; the missing names then come back as null.
            string sentencia = @"select r.region as id_region,r.descripcion as region, o.provincia as id_provincia, 
                            prov.descripcion as provincia,o.canton as id_ciudad, c.descripcion as ciudad, 
                            s.Sucursal as id_sucursal, s.Nombre as sucursal, o.oficina as id_oficina,o.nombre as oficina
                            FROM [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) 
                            left join [EasyGestionEmpresarial].[dbo].[tbl_zona] prov with(nolock) on  o.provincia = prov.zona 
                            left join [EasyGestionEmpresarial].[dbo].[tbl_ciudad] c with(nolock) on o.canton = c.ciudad
                            left join [EasyGestionEmpresarial].[dbo].[tbl_region] r with(nolock) on o.region = r.region
                            left join [EasyGestionEmpresarial].[dbo].[Sucursal] s with(nolock) on o.sucursal = s.sucursal
                            where o.oficina = '" + EscaparValorSql(ofi) + "'";
            // Unlike most lookups here, this query is always sent through the SOAP service,
            // whatever UbicacionLogicaNegocio holds, and the result table is named tbl_consulta.
            ws_pventaSoapClient Proxy = new ws_pventaSoapClient();
            return Proxy.EjecutarConsultaNombreTabla(sentencia, "tbl_consulta");
        }

        /// <summary>
        /// codigos is placed verbatim inside IN(...), so the caller must pass an already quoted,
        /// comma-separated list such as 'A1','B2'. An empty string produces "in ()", which SQL
        /// Server rejects.
        /// </summary>
        public DataTable obtenerArticulosEsPsicotropico(string codigos)
        {
            try
            {
                string sentencia = "select * from EasyGestionEmpresarial.dbo.tbl_articulos with(nolock) where es_psicotropico = 'S' and codigo in ("+ codigos + ") ";
                return EjecutarConsulta(sentencia);
            }catch(Exception e)
            {
                // Failures propagate to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Same contract as the psychotropic lookup, but against SI_Articulo_Complemento flagged
        /// with arc_precursor = 'S'.
        /// </summary>
        public DataTable obtenerArticulosEsPrecursor(string codigos)
        {
            try
            {
                string sentencia = "select * from EasyGestionEmpresarial.dbo.SI_Articulo_Complemento with(nolock) where arc_precursor = 'S' and arc_codigo in ("+ codigos + ") ";
                return EjecutarConsulta(sentencia);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// whereNivel must be a complete SQL predicate over the art and niv aliases, appended after
        /// "and"; codigos follows the same ready-made list rule as above.
        /// </summary>
        public DataTable ObtenerArticulosCodBarrasNivel(string codigos,string whereNivel)
        {
            try
            {
                string sentencia = @"select art.* from EasyGestionEmpresarial.dbo.tbl_articulos as art with(nolock) 
                                inner join EasyGestionEmpresarial.dbo.tbl_Niveles as niv with(nolock) on niv.cod_nivel_segmento = art.cod_nivel 
                                where art.codigo in (" + codigos + ") and "+ whereNivel;
                return EjecutarConsulta(sentencia);
            }
            catch (Exception e)
            {
                // Errors are swallowed: the caller gets an empty table with no columns and cannot
                // tell a failed query from a filter with no matches.
                return new DataTable();
            }
        }

        /// <summary>
        /// Sends the bonus account data in ds to the service's guardarCuentaBonos and returns its
        /// reply string. cel is not passed on.
        /// </summary>
        public string generarPagoBono(string cel, DataSet ds)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.guardarCuentaBonos(ds);
        }

        /// <summary>
        /// Asks the service for the state of a payment transaction, passing timeup through
        /// unchanged.
        /// </summary>
        public string ObtenerProcesoPago(string id_transaccion, int timeup)
        {
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.ObtenerProcesoPago(id_transaccion, timeup);
        }

        public string EnviarSmsGenerico(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina,
            string serie_factura, string nombreCorporativo, string estado, string nombreSucursal)
        {
            // Pure forwarder to the service's EnviarSmsGenerico; every argument goes through in
            // the same order.
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            return ws.EnviarSmsGenerico(telefono, mensaje, numero_idcliente, tipo_idcliente, oficina, serie_factura, nombreCorporativo, estado, nombreSucursal);
        }

        /// <summary>
        /// Returns commercial category levels from AI_CategoriaIMSArticulo with columns aliased as
        /// cod_nivel, cod_Padre, numero_nivel, profundidad and so on. With both arguments empty
        /// every row is returned.
        /// </summary>
        public DataTable obtenerNivelesComercial(string nivelprofundida, string nivelpadre)
        {
            string sentencia = @"Select cia_codNivel as cod_nivel,cia_codPadre as cod_Padre,cia_numeroNivel as numero_nivel, cia_profundidad as profundidad,cia_descripcion as descripcion,cia_criterio as criterio, ENVIO_POS  from AI_CategoriaIMSArticulo with (nolock) ";
            // nivelprofundida is inserted unquoted after 0, so it must be numeric text such as
            // "1,2". Depth 0 is always included.
            if (nivelprofundida != "")
                sentencia += "where profundidad in (0," + nivelprofundida + ")";
            // nivelpadre must be a numeric code. It selects every level that tbl_niveles lists as
            // a level-2 to level-5 descendant of that level-1 code, plus level 1 and the parent
            // itself.
            if (nivelpadre != "")
                sentencia += @"where cod_nivel in(  select distinct cod_nivel2 from (  Select cod_nivel2 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + @" union all  Select cod_nivel3 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + @" union all  Select cod_nivel4 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + @" union all  Select cod_nivel5 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + @" ) as B) or cod_nivel in(1," + nivelpadre + ")";

            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerCategoriasPI()
        {
            // Only ACTIVO categories are returned, aliased codigo, descripcion and estado.
            string sentencia = "Select ccc_codigoCat codigo,ccc_descripcion descripcion, ccc_estado estado from inv.tbl_ConfiguracionCategoriaCat with (nolock) where ccc_estado = 'ACTIVO'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfigCategoriaCLTTV(string cod_categoria)
        {
            // Detail options of a category joined with their active discrimination details. Rows
            // match on option, category and source code together.
            string sentencia = @"select * from [inv].[tbl_ConfiguracionCategoriaDet] confCatDet with (nolock) 
                                inner join [inv].[tbl_DiscriminacionCategoriaDet] discCatdet on confCatDet.ccd_codigoOpcion = discCatdet.dcd_codigoOpcion and confCatDet.ccd_codigoCat = discCatdet.dcd_codigoCat and confCatDet.ccd_codigoFuente = discCatdet.dcd_codigoFuente 
                                where confCatDet.ccd_codigoCat = '" + EscaparValorSql(cod_categoria) + "' and discCatdet.dcd_estado = 'ACTIVO'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfigCategoriaCNTTV(string cod_categoria)
        {
            // Same detail rows as the previous method, but joined with active detail options from
            // tbl_ConfiguracionDetalleOpcion on the same three keys.
            string sentencia = @"select * from [inv].[tbl_ConfiguracionCategoriaDet] confCatDet with (nolock) 
                                inner join [inv].[tbl_ConfiguracionDetalleOpcion] condDetOpc on confCatDet.ccd_codigoOpcion = condDetOpc.cdo_codigoOpcion and confCatDet.ccd_codigoCat = condDetOpc.cdo_codigoCat and confCatDet.ccd_codigoFuente = condDetOpc.cdo_codigoFuente  
                                where confCatDet.ccd_codigoCat = '" + EscaparValorSql(cod_categoria) + "' and condDetOpc.cdo_estado = 'ACTIVO'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable cargarLabs()
        {
            // Returns every class as codigo/descripcion, sorted by description.
            string sentencia = "select clase codigo,descripcion from tbl_clases with(nolock) order by descripcion asc";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfigCategoriaCatPorCodigo(string codCat)
        {
            // The four lookups below each return all columns of one configuration table for a
            // category code, with no state filter.
            string sentencia = "select * from inv.tbl_ConfiguracionCategoriaCat with(nolock) where ccc_codigoCat='" + EscaparValorSql(codCat) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfiguracionCategoriaDetPorCodigo(string codCat)
        {
            string sentencia = "select * from inv.tbl_ConfiguracionCategoriaDet with(nolock) where ccd_codigoCat='" + EscaparValorSql(codCat) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerDiscriminacionCategoriaDetPorCodigo(string codCat)
        {
            string sentencia = "select * from inv.tbl_DiscriminacionCategoriaDet with(nolock) where dcd_codigoCat='" + EscaparValorSql(codCat) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfiguracionDetalleOpcionPorCodigo(string codCat)
        {
            string sentencia = "select * from inv.tbl_ConfiguracionDetalleOpcion with(nolock) where cdo_codigoCat='" + EscaparValorSql(codCat) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerSecuenciaConfiguracionCategoriaCat()
        {
            // Next category code as max+1, or 1 on an empty table. The number is only computed
            // here, not reserved, so it reflects the rows present when it is read.
            string sentencia = "select(isnull(Max(ccc_codigoCat), 0) + 1)cont from[inv].[tbl_ConfiguracionCategoriaCat]";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerCabeceraConfigGeneralPlani()
        {
            // "top 0" returns no rows but the full column schema. Callers get an empty table
            // shaped for new planning rows.
            string sentencia = "select top 0 * from [inv].[tbl_ConfiguracionGeneralPlanificacion]";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerSecuenciaConfiguracionGeneralPlanificacion()
        {
            // Next general-planning code, computed the same way: max+1, or 1 when the table is
            // empty.
            string sentencia = "select (isnull(Max(cgp_codigo),0)+1)cont from [inv].[tbl_ConfiguracionGeneralPlanificacion]";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfiguracionGeneralPlanificacionPorCodigo(string codPG)
        {
            string sentencia = "select * from [inv].[tbl_ConfiguracionGeneralPlanificacion] with(nolock) where cgp_codigo = '" + EscaparValorSql(codPG) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfiguracionPlanificacionAutomaticaPorCodigo(string codPG)
        {
            string sentencia = "select * from [inv].[tbl_ConfiguracionPlanificacionAutomatica] with(nolock) where cpa_codigo='" + EscaparValorSql(codPG) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfiguracionPlanificacionAutomaticaResumen(string cpaCod)
        {
            // Returns one summary row for an active automatic-planning entry. descDia comes back
            // as an empty column for the caller to fill. The inner join drops entries whose
            // category no longer exists.
            string sentencia = @"select cpa_codigo codigo,cpa_codigoCat categoria,isnull(ccc_descripcion,'') descripcion,cpa_fechaDesde fini,cpa_fechaHasta ffin,cpa_prioridad prioridad,cpa_diaSemana dia,''descDia, cpa_estado estado from [inv].[tbl_ConfiguracionPlanificacionAutomatica] with(nolock) inner join inv.tbl_ConfiguracionCategoriaCat on cpa_codigoCat=ccc_codigoCat where cpa_codigo='" + EscaparValorSql(cpaCod) + "' and cpa_estado='ACTIVO'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerConfiguracionGeneralPlanificacionResumen(string comprobante)
        {
            // Substring search on code or description, ordered by period start. An empty search
            // term matches every row.
            string sentencia = "select " +
            " cgp_codigo,cgp_descripcion,cgp_periodoDesde,cgp_peiodoHasta from inv.tbl_ConfiguracionGeneralPlanificacion with(nolock) where cgp_codigo like('%" + EscaparValorSql(comprobante) + "%') or cgp_descripcion like('%" + EscaparValorSql(comprobante) + "%') order by cgp_periodoDesde asc";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerPa_CalendarioPlanificacion(string fechad, string fechah, string prediccion)
        {
            // Dates and prediction are passed as quoted strings; their expected format is whatever
            // the procedure accepts.
            string sentencia = "exec inv.pa_CalendarioPlanificacion '" + EscaparValorSql(fechad) + "','" + EscaparValorSql(fechah) + "','" + EscaparValorSql(prediccion) + "'";
            return EjecutarConsulta(sentencia);
        }

        public DataTable obtenerPa_ObtenerDatosConfiguracionGeneral(string tipo, string comprobante, string fechad, string fechah)
        {
            // Passes the four arguments, each quoted, in the procedure's positional order.
            string sentencia = "exec inv.pa_ObtenerDatosConfiguracionGeneral '" + EscaparValorSql(tipo) + "','" + EscaparValorSql(comprobante) + "','" + EscaparValorSql(fechad) + "','" + EscaparValorSql(fechah) + "'";
            return EjecutarConsulta(sentencia);
        }

        public string validarExcluidosTransferencias(string codProd)
        {
            try
            {
                // Any active exclusion row for the product blocks its transfer.
                string sentencia = "select * from EasyGestionEmpresarial.par.[tbl_TransferenciaProductosExcluidos] with(nolock) where tpe_estado = 'ACTIVO' and tpe_codigo_prod = '" + EscaparValorSql(codProd) + "'";
                DataTable dt = EjecutarConsulta(sentencia);
                // The result is a status string for the caller to split on "|": "NO|" plus the
                // product description, or "OK".
                if (dt != null && dt.Rows.Count > 0)
                    return "NO|" + dt.Rows[0]["tpe_descripcion_prod"].ToString();
                else
                    return "OK";
            }
            catch
            {
                // Any failure, including a lookup error, is reported only as "Error".
                return "Error";
            }
        }

        /// <summary>
        /// Checks whether the article's current status is configured as blocking a transfer. It
        /// returns "NO|article description|state description", "OK", or "Error" on any exception.
        /// </summary>
        public string validarEstadosTransferencias(string codProd,string tipoTransf)
        {
            try
            {
                // States are matched on the article's status column, and only the first matching
                // row is reported.
                string sentencia = "select * from EasyGestionEmpresarial.par.[tbl_TransferenciaEstadosProductos] as tep with(nolock) "+
                  " inner join EasyGestionEmpresarial.dbo.tbl_articulos as art with(nolock) on art.status = tep.tep_estado "+ 
                  " where art.codigo='"+ EscaparValorSql(codProd) + "' ";
                // "A" keeps only states where automatic transfer is 0 and "M" only where manual
                // transfer is 0. Any other value adds no filter, so any configured state for the
                // status blocks.
                if (tipoTransf.Equals("A"))
                    sentencia += " and tep_transf_automatica = 0 ";
                else if (tipoTransf.Equals("M"))
                    sentencia += " and tep_transf_manual = 0 ";
                DataTable dt = EjecutarConsulta(sentencia);
                if (dt != null && dt.Rows.Count > 0)
                    return "NO|" + dt.Rows[0]["descripcion"].ToString() + "|" + dt.Rows[0]["tep_descripcion_estado"].ToString();
                else
                    return "OK";
            }
            catch
            {
                return "Error";
            }
        }

    }
}

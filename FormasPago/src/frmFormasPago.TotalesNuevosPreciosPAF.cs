/*
 * Reprices the invoice detail grid for a chosen price list. It applies card surcharges and an
 * extra increment, and combines catalogue prices for newly added articles with prices stored in
 * the loaded quotation detail. GenerarDTNuevosPreciosArticulosNuevosPAF splits the grid's article
 * codes into quotation and new ones, builds a price table for each group through facturaPV queries
 * and asignarporcentajes, and merges them; on the PVP list it then runs calcularTotales and
 * calcularTarjetas. calcularTarjetas rebuilds a card-list price table and caps prices against grid
 * values, while calcularTotalPCadena recomputes each row's totals from its own cells. Form flags
 * (PAF, esProforma, proformaRecuperada, listaPreciosCargada, FormaPagoRecuperadaProformaFact)
 * choose which quotation price column is read, and string values placed inside quoted SQL literals
 * are passed through Escapar.
 */
using LogicaNegociosPV.Proxy;
using modClientes;
using Promociones;
using System;
using System.Data;
using System.Windows.Forms;

#nullable disable
namespace FormasPago;

public partial class frmFormasPago : Form
{
  /// <summary>
  /// Doubles each single quote so the value can sit inside a quoted SQL literal; a null input gives
  /// null back, which concatenates as an empty string.
  /// </summary>
  private static string Escapar(string valor) => valor?.Replace("'", "''");

  /// <summary>
  /// Recomputes the total columns of each detail row from that row's own quantity and price cells,
  /// with no database access. Units are fraccion plus cantidad times valor_pos: cantidad 2,
  /// valor_pos 10 and fraccion 3 give 23 units. With pvf 0.5 that is 11.50 in vt and vDescuento;
  /// with IVA1 at 12 and iva not "N", vtotalI becomes 11.50 + 1.38 = 12.88.
  /// </summary>
  public void calcularTotalPCadena()
  {
    int valorPos = 0;
    decimal cantidad = 0M;
    decimal fraccion = 0M;
    // A null in any of the cantidad, fraccion, valor_pos, pvf, vu or iva cells makes ToString
    // throw, so every row needs them filled.
    for (int index = 0; index < this.dgDetalle.Rows.Count; ++index)
    {
      valorPos = 0;
      cantidad = Convert.ToDecimal(this.dgDetalle.Rows[index].Cells["cantidad"].Value.ToString());
      fraccion = Convert.ToDecimal(this.dgDetalle.Rows[index].Cells["fraccion"].Value.ToString());
      valorPos = Convert.ToInt32(this.dgDetalle.Rows[index].Cells["valor_pos"].Value.ToString());
      decimal cantidadUnidades = cantidad * valorPos;
      decimal unidades = fraccion + cantidadUnidades;
      // This rounding is away from zero, while the IVA lines below use Math.Round(value, 4), whose
      // default midpoint rule rounds to even.
      decimal valorTotal = Math.Round(Convert.ToDecimal(this.dgDetalle.Rows[index].Cells["pvf"].Value.ToString()) * unidades, 4, MidpointRounding.AwayFromZero);
      decimal valorPVP = Convert.ToDecimal(this.dgDetalle.Rows[index].Cells["vu"].Value.ToString()) * unidades;
      this.dgDetalle.Rows[index].Cells["vt"].Value = Math.Round(valorTotal, 4, MidpointRounding.AwayFromZero);
      this.dgDetalle.Rows[index].Cells["vDescuento"].Value = valorTotal;
      // Any iva flag other than exactly "N" counts as taxable, and IVA1 is read as a percentage
      // added on top of the amount.
      this.dgDetalle.Rows[index].Cells["vtotalI"].Value = !this.dgDetalle.Rows[index].Cells["iva"].Value.ToString().Equals("N") ? Math.Round(valorTotal + valorTotal * this.IVA1 / 100M, 4) : valorTotal;
      // Same tax rule as vtotalI, but the base is the vu price instead of pvf, and that base is
      // not rounded before tax is added.
      this.dgDetalle.Rows[index].Cells["vtotalPVP"].Value = this.dgDetalle.Rows[index].Cells["iva"].Value.ToString().Equals("N") ? valorPVP : Math.Round(valorPVP + valorPVP * this.IVA1 / 100M, 4);
    }
  }

  /// <summary>
  /// Builds the card-payment price table for the grid's articles: list prices for sucursalPrecios,
  /// overlaid with prices from a recovered quotation, surcharged with the card percentage, then
  /// capped per article against grid values.
  /// </summary>
  private void calcularTarjetas()
  {
    // Starting with one quote and prefixing each code with "','" makes "in (" + codigos + "')"
    // read as ('','A','B'); the leading empty literal keeps the list valid when the grid has no
    // rows.
    string codigos = "'";
    for (int index = 0; index < this.dgDetalle.Rows.Count; ++index)
      codigos = codigos + "','" + Escapar(this.dgDetalle.Rows[index].Cells["codarticulo"].Value.ToString());
    DataTable preciosArticulos = this.facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigos + "') AND SUCURSAL='" + Escapar(this.sucursalPrecios) + "'");
    // Card surcharge percentage for forma_pago '3' on the branch list, limited to ACTIVO rows;
    // only the first row's first column is read later.
    DataTable porcentajeTarjeta = this.facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + Escapar(this.sucursalPrecios) + "'  and estado='ACTIVO' ");
    DataTable preciosProforma = null;
    // Quotation prices are fetched only when a quotation was recovered; otherwise preciosProforma
    // stays null and both overlay steps below are skipped.
    if (this.proformaRecuperada)
    {
      if (this.PAF)
      {
        // When the list loaded on the quotation differs from the one now selected, prices come
        // from that loaded list, with sucursalPrecios standing in for TAR. Otherwise the stored
        // pcadena is grossed back up by its article discount: pcadena 9, valor_pos 1 and
        // dsctoArticulo 10 give 9 × 100 / 90 = 10.
        if (this.listaPreciosCargada != this.listaselect)
          preciosProforma = this.facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigos + "') AND SUCURSAL='" + Escapar(this.listaPreciosCargada.Equals("TAR") ? this.sucursalPrecios : this.listaPreciosCargada) + "'");
        else
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pcadena*pd.valor_pos)*100/(100- dsctoArticulo) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigos + "')");
      }
      else
      {
        // Payment forms other than EFE and COV always read the undiscounted pcadenasindscto. For
        // EFE or COV, the undiscounted price is used only when cantidadDiferente is set, and the
        // discounted pcadena otherwise. precio_factor is the undiscounted price in both queries.
        bool usarPrecioSinDescuento;
        if (!this.FormaPagoRecuperadaProformaFact.Equals("EFE") && !this.FormaPagoRecuperadaProformaFact.Equals("COV"))
          usarPrecioSinDescuento = true;
        else
          usarPrecioSinDescuento = this.cantidadDiferente;
        if (usarPrecioSinDescuento)
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigos + "')");
        else
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadena*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigos + "')");
      }
      // On a quotation loaded with the card list, the quotation prices get a surcharge here, and
      // the plain list prices also get the card list percentage.
      if (this.listaPreciosCargada.Equals("TAR"))
      {
        if (this.FormaPagoRecuperadaProformaFact.Equals("TAR"))
        {
          // A quotation whose recovered payment form is TAR reuses the surcharge stored with it,
          // read from the first detail row, rather than the current list percentage.
          decimal porcentaje = Convert.ToDecimal(this.dtproformadet.Rows[0]["porcentajeAumento"].ToString());
          preciosProforma = this.asignarporcentajes(preciosProforma, porcentaje);
        }
        else
        {
          // This query has no estado filter and replaces porcentajeTarjeta, so the percentages
          // used for preciosArticulos just below and for porcentajeAumento later come from it. A
          // missing row leaves the percentage at 0.
          porcentajeTarjeta = this.facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + Escapar(this.sucursalPrecios) + "'");
          decimal porcentajeLista = 0M;
          if (porcentajeTarjeta != null && porcentajeTarjeta.Rows.Count != 0)
            porcentajeLista = Convert.ToDecimal(porcentajeTarjeta.Rows[0][0]);
          preciosProforma = this.asignarporcentajes(preciosProforma, porcentajeLista);
        }
        decimal porcentajeListaTarjeta = 0M;
        if (porcentajeTarjeta != null && porcentajeTarjeta.Rows.Count != 0)
          porcentajeListaTarjeta = Convert.ToDecimal(porcentajeTarjeta.Rows[0][0]);
        preciosArticulos = this.asignarporcentajes(preciosArticulos, porcentajeListaTarjeta);
      }
    }
    // The primary key on cod_articulo lets Rows.Find match each quotation row to its list row,
    // whose precio_act is then replaced by the quotation price. Setting the key throws if the list
    // table holds duplicate codes.
    if (preciosProforma != null && preciosProforma.Rows.Count > 0)
    {
      preciosArticulos.PrimaryKey = new DataColumn[1]
      {
        preciosArticulos.Columns["cod_articulo"]
      };
      foreach (DataRow filaProforma in preciosProforma.Rows)
      {
        // Codes listed in articuloEliminados keep their list price, and quotation codes absent
        // from the list table are skipped.
        if (!this.articuloEliminados.Contains(filaProforma["cod_articulo"].ToString()))
        {
          DataRow filaArticulo = preciosArticulos.Rows.Find(filaProforma["cod_articulo"]);
          if (filaArticulo != null)
            filaArticulo["precio_act"] = filaProforma["precio_act"];
        }
      }
    }
    // When the list query returned no rows at all, the quotation rows are merged in as the price
    // table; columns the list table lacks are dropped by MissingSchemaAction.Ignore.
    if (preciosArticulos.Rows.Count == 0 && preciosProforma != null && preciosProforma.Rows.Count > 0)
      preciosArticulos.Merge(preciosProforma, true, MissingSchemaAction.Ignore);
    // The percentage comes from whichever porcentajeTarjeta query ran last; with no row it stays
    // 0.
    decimal porcentajeAumento = 0M;
    if (porcentajeTarjeta != null && porcentajeTarjeta.Rows.Count != 0)
      porcentajeAumento = Convert.ToDecimal(porcentajeTarjeta.Rows[0][0]);
    // A quotation loaded on the card list already carries its surcharge, so only the grid-price
    // cap is applied to it here.
    DataTable preciosAjustados = !this.proformaRecuperada ? this.asignarporcentajes(preciosArticulos, porcentajeAumento) : this.asignarporcentajes(preciosArticulos, this.listaPreciosCargada.Equals("TAR") ? 0M : porcentajeAumento);
    // For each priced article, the first grid row with the same code supplies quantity, pack size
    // and tax flag; a code with no grid row keeps the zero and empty defaults.
    decimal total = 0M;
    foreach (DataRow filaPrecio in preciosAjustados.Rows)
    {
      string codArticulo = filaPrecio["cod_articulo"].ToString();
      decimal cantidad = 0.0M;
      decimal unidades = 0.0M;
      decimal valorPos = 0.0M;
      string iva = "";
      for (int index = 0; index < this.dgDetalle.Rows.Count; ++index)
      {
        if (this.dgDetalle.Rows[index].Cells["codarticulo"].Value.ToString().Equals(codArticulo))
        {
          cantidad = Convert.ToDecimal(this.dgDetalle.Rows[index].Cells["cantidad"].Value.ToString());
          unidades = Convert.ToDecimal(this.dgDetalle.Rows[index].Cells["fraccion"].Value.ToString());
          valorPos = Convert.ToInt32(this.dgDetalle.Rows[index].Cells["valor_pos"].Value.ToString());
          cantidad *= valorPos;
          unidades += cantidad;
          iva = this.dgDetalle.Rows[index].Cells["iva"].Value.ToString();
          // precio_act is per valor_pos units, so dividing by valor_pos gives a unit price: 23
          // units at precio_act 5 with valor_pos 10 give 11.50.
          decimal precioUnidades = unidades * Convert.ToDecimal(filaPrecio["precio_act"]) / valorPos;
          // For articles not in the quotation, grid cell 11 is compared with the computed amount,
          // taxed only when iva is "S"; if the grid amount is lower, the price becomes cell 6
          // times valor_pos. Quotation articles take cell 6 times valor_pos whenever that is below
          // the current price, with both sides rounded to four decimals, so their price can only
          // be lowered here.
          if (!this.gen.ArticuloEnProforma(this.dgDetalle.Rows[index].Cells["codarticulo"].Value.ToString(), this.dtproformadet))
          {
            if (Convert.ToDecimal(this.dgDetalle.Rows[index].Cells[11].Value) < (this.dgDetalle.Rows[index].Cells["iva"].Value.ToString().Equals("S") ? precioUnidades + Math.Round(precioUnidades * this.IVA1 / 100M, 4) : precioUnidades))
              filaPrecio["precio_act"] = Math.Round(Convert.ToDecimal(this.dgDetalle.Rows[index].Cells[6].Value) * valorPos, 4);
          }
          else if (Math.Round(Convert.ToDecimal(this.dgDetalle.Rows[index].Cells[6].Value) * valorPos, 4) < Math.Round(Convert.ToDecimal(filaPrecio["precio_act"]), 4))
            filaPrecio["precio_act"] = Math.Round(Convert.ToDecimal(this.dgDetalle.Rows[index].Cells[6].Value) * valorPos, 4);
          // Only the first matching grid row is used, so a code repeated in the grid is not
          // summed.
          break;
        }
      }
      // The line value is recomputed from the possibly capped precio_act and is taxed at IVA1
      // unless iva is exactly "N".
      decimal valorArticulo = Math.Round(Convert.ToDecimal(filaPrecio["precio_act"]) / valorPos * unidades, 4);
      total += iva.Equals("N") ? valorArticulo : Math.Round(valorArticulo + valorArticulo * this.IVA1 / 100M, 4);
    }
  }

  /// <summary>
  /// Returns the price table for listaPrecio over the articles in dgProductosFact, with incremento
  /// applied through asignarporcentajes to both new and quotation prices, and stores listaPrecio in
  /// sd_PreciosSucursal and formaPago. Codes are split by whether dtproformadet has a row for
  /// num_proforma and that code. Found codes are priced from PV_PROFORMA_DETALLE, and the rest from
  /// the price list or, for PVP, from tbl_articulos.pvp. The quotation table is merged into the
  /// new-article table, which is returned.
  /// </summary>
  public DataTable GenerarDTNuevosPreciosArticulosNuevosPAF(
    DataGridView dgProductosFact,
    string listaPrecio,
    decimal incremento)
  {
    DataTable preciosArticulos;
    // Every list except PVP takes this branch.
    if (!listaPrecio.Equals("PVP"))
    {
      this.sd_PreciosSucursal = listaPrecio;
      this.formaPago = listaPrecio;
      string codigosNuevos = "'";
      string codigosProforma = "'";
      DataRow filaProforma = null;
      // The composite key on numero_proforma and codigo lets Rows.Find below look a row up by that
      // pair; setting it throws if dtproformadet holds duplicate pairs.
      this.dtproformadet.PrimaryKey = new DataColumn[2]
      {
        this.dtproformadet.Columns["numero_proforma"],
        this.dtproformadet.Columns["codigo"]
      };
      // Each grid code lands in exactly one of the two IN lists, both built with the same leading
      // empty literal as in calcularTarjetas.
      for (int index = 0; index < dgProductosFact.Rows.Count; ++index)
      {
        filaProforma = this.dtproformadet.Rows.Find(new object[2]
        {
          this.num_proforma,
          dgProductosFact.Rows[index].Cells["codarticulo"].Value
        });
        if (filaProforma != null)
          codigosProforma = codigosProforma + "','" + Escapar(dgProductosFact.Rows[index].Cells["codarticulo"].Value.ToString());
        else
          codigosNuevos = codigosNuevos + "','" + Escapar(dgProductosFact.Rows[index].Cells["codarticulo"].Value.ToString());
      }
      // New articles are priced from listaPrecio itself, except for TAR, which reads the branch
      // list sucursalPrecios.
      preciosArticulos = this.facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigosNuevos + "') AND SUCURSAL='" + Escapar(listaPrecio.Equals("TAR") ? this.sucursalPrecios : listaPrecio) + "'");
      if (listaPrecio.Equals("TAR"))
      {
        // When sucursalPrecios is PVP, new TAR articles take the catalogue pvp from tbl_articulos
        // with dsc_aplicado 0, replacing the list result.
        if (this.sucursalPrecios.Equals("PVP"))
          preciosArticulos = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + codigosNuevos + "')");
      }
      // The card surcharge is applied first and incremento afterwards, in two separate
      // asignarporcentajes passes. This query has no estado filter, and a missing row means 0.
      if (listaPrecio.Equals("TAR"))
      {
        DataTable porcentajeTarjeta = this.facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + Escapar(this.sucursalPrecios) + "'");
        decimal porcentajeLista = 0M;
        if (porcentajeTarjeta != null && porcentajeTarjeta.Rows.Count != 0)
          porcentajeLista = Convert.ToDecimal(porcentajeTarjeta.Rows[0][0]);
        preciosArticulos = this.asignarporcentajes(preciosArticulos, porcentajeLista);
      }
      DataTable preciosNuevos = this.asignarporcentajes(preciosArticulos, incremento);
      DataTable preciosProforma = new DataTable();
      // With esProforma, a PAF quotation reads the discounted pcadena. A non-PAF one reads
      // pcadenasindscto unless the recovered payment form is EFE or COV, in which case it reads
      // pcadena.
      if (this.esProforma)
      {
        if (this.PAF)
        {
          if (this.listaPreciosCargada != this.listaselect)
          {
            preciosProforma = this.facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigosProforma + "') AND SUCURSAL='" + Escapar(listaPrecio.Equals("TAR") ? this.sucursalPrecios : this.listaPreciosCargada) + "'");
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pcadena*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
          }
          else
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pcadena*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        }
        else
        {
          bool usarPrecioSinDescuento;
          if (!this.FormaPagoRecuperadaProformaFact.Equals("EFE") && !this.FormaPagoRecuperadaProformaFact.Equals("COV"))
            usarPrecioSinDescuento = true;
          else
            usarPrecioSinDescuento = false;
          if (usarPrecioSinDescuento)
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
          else
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        }
      }
      else
      {
        // Outside esProforma, the payment-form rule applies only to a recovered PAF quotation;
        // every other case reads pcadena.
        if (this.proformaRecuperada && this.PAF)
        {
          bool usarPrecioSinDescuento;
          if (!this.FormaPagoRecuperadaProformaFact.Equals("EFE") && !this.FormaPagoRecuperadaProformaFact.Equals("COV"))
            usarPrecioSinDescuento = true;
          else
            usarPrecioSinDescuento = false;
          if (usarPrecioSinDescuento)
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
          else
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        }
        else
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
      }
      // On the card list, quotation prices get the surcharge stored on the first dtproformadet row
      // when the recovered payment form is neither EFE nor COV; otherwise they get the card list
      // percentage, or 0 when no row is found.
      if (listaPrecio.Equals("TAR"))
      {
        decimal porcentajeAumento;
        if (!this.FormaPagoRecuperadaProformaFact.Equals("EFE") && !this.FormaPagoRecuperadaProformaFact.Equals("COV"))
        {
          porcentajeAumento = Convert.ToDecimal(this.dtproformadet.Rows[0]["porcentajeAumento"].ToString());
          preciosProforma = this.asignarporcentajes(preciosProforma, porcentajeAumento);
        }
        else
        {
          DataTable porcentajeTarjeta = this.facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + Escapar(this.sucursalPrecios) + "'");
          porcentajeAumento = 0M;
          if (porcentajeTarjeta != null && porcentajeTarjeta.Rows.Count != 0)
            porcentajeAumento = Convert.ToDecimal(porcentajeTarjeta.Rows[0][0]);
          preciosProforma = this.asignarporcentajes(preciosProforma, porcentajeAumento);
        }
      }
      // incremento reaches quotation prices after any card surcharge, the same order used for new
      // articles above.
      preciosProforma = this.asignarporcentajes(preciosProforma, incremento);
      // Quotation rows are merged into the new-article table without importing columns it lacks; a
      // null or empty quotation table leaves it as it is.
      if (preciosProforma != null && preciosProforma.Rows.Count > 0)
        preciosNuevos.Merge(preciosProforma, true, MissingSchemaAction.Ignore);
      preciosArticulos = preciosNuevos;
    }
    else
    {
      // PVP branch: codes are split the same way, but new articles always take tbl_articulos.pvp
      // and no card surcharge is applied.
      this.sd_PreciosSucursal = listaPrecio;
      this.formaPago = listaPrecio;
      string codigosNuevos = "'";
      string codigosProforma = "'";
      DataTable preciosProforma = new DataTable();
      DataRow filaProforma = null;
      this.dtproformadet.PrimaryKey = new DataColumn[2]
      {
        this.dtproformadet.Columns["numero_proforma"],
        this.dtproformadet.Columns["codigo"]
      };
      for (int index = 0; index < dgProductosFact.Rows.Count; ++index)
      {
        // With an empty dtproformadet, every code is treated as new and Find is not called.
        if (this.dtproformadet.Rows.Count > 0)
        {
          filaProforma = this.dtproformadet.Rows.Find(new object[2]
          {
            this.num_proforma,
            dgProductosFact.Rows[index].Cells["codarticulo"].Value
          });
          if (filaProforma == null)
            codigosNuevos = codigosNuevos + "','" + Escapar(dgProductosFact.Rows[index].Cells["codarticulo"].Value.ToString());
          else
            codigosProforma = codigosProforma + "','" + Escapar(dgProductosFact.Rows[index].Cells["codarticulo"].Value.ToString());
        }
        else
          codigosNuevos = codigosNuevos + "','" + Escapar(dgProductosFact.Rows[index].Cells["codarticulo"].Value.ToString());
      }
      // dsc_aplicado is fixed at 0.00, and both precio_act and precio_factor are the catalogue
      // pvp.
      DataTable preciosPVP = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + codigosNuevos + "')");
      preciosPVP = this.asignarporcentajes(preciosPVP, incremento);
      // With esProforma, a PAF quotation's precio_act is its stored pvp times valor_pos, while
      // precio_factor keeps pcadena. Non-PAF quotations pick pcadenasindscto or pcadena by payment
      // form, as on the other branch.
      if (this.esProforma)
      {
        if (this.PAF)
        {
          if (this.listaPreciosCargada != this.listaselect)
          {
            preciosProforma = this.facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigosProforma + "') AND SUCURSAL='" + Escapar(listaPrecio.Equals("TAR") ? this.sucursalPrecios : this.listaPreciosCargada) + "'");
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pd.pvp*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
          }
          else
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,(pd.pvp*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        }
        else if (!this.FormaPagoRecuperadaProformaFact.Equals("EFE") && !this.FormaPagoRecuperadaProformaFact.Equals("COV"))
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        else
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        // On this path incremento reaches quotation prices in this branch and in the else branch
        // below.
        preciosProforma = this.asignarporcentajes(preciosProforma, incremento);
      }
      else
      {
        // A recovered PAF quotation changes only precio_factor by payment form; precio_act is the
        // stored pvp times valor_pos in every query of this branch.
        if (this.proformaRecuperada && this.PAF)
        {
          if (!this.FormaPagoRecuperadaProformaFact.Equals("EFE") && !this.FormaPagoRecuperadaProformaFact.Equals("COV"))
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pd.pvp*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
          else
            preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pd.pvp*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        }
        else
          preciosProforma = this.facturaPV.EjecutarConsulta("select compania,'" + Escapar(this.strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,pd.pvp*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock)  inner join tbl_articulos a with(nolock)  on pd.codigo=a.codigo where pd.numero_proforma=" + this.num_proforma + " and pd.codigo in (" + codigosProforma + "')");
        preciosProforma = this.asignarporcentajes(preciosProforma, incremento);
      }
      // As on the other branch, quotation rows are merged into the catalogue-priced table, and
      // columns it lacks are ignored.
      if (preciosProforma != null && preciosProforma.Rows.Count > 0)
        preciosPVP.Merge(preciosProforma, true, MissingSchemaAction.Ignore);
      // Totals and the card table are recomputed only on the PVP list, after sd_PreciosSucursal
      // and formaPago have been set; calcularTarjetas reads dgDetalle, not the dgProductosFact
      // argument.
      this.calcularTotales();
      this.calcularTarjetas();
      preciosArticulos = preciosPVP;
    }
    // Both branches return the new-article table with any quotation rows merged in.
    return preciosArticulos;
  }
}

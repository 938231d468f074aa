using System;
using System.Data;


namespace LogicaNegocios_NC
{
	/// <summary>
	/// Facade over the data layer for credit notes: every method hands its arguments straight to
	/// one data-layer object and returns its result unchanged, with no validation, caching or
	/// transformation, so empty or null arguments reach the query as given.
	/// </summary>
	public class LN_NotasCredito
	{
#region "Variables Internas"

		LogicaDatos_NC.LD_Clientes ld_cli;
		
		LogicaDatos_NC.LD_Facturacion ld_fact;
		
		LogicaDatos_NC.LD_MedicacionFrecuente ld_mf;
		
		LogicaDatos_NC.LD_NotasCredito ld_nc;
		
		LogicaDatos_NC.LD_RecetasElectronicas ld_re;
		
		LogicaDatos_NC.LD_Servicios ld_ser;
		
		LogicaDatos_NC.LD_General ld_gen;
		
		LogicaDatos_NC.LD_Promociones ld_promo;
		
#endregion

#region "Constructores"

		/// <summary>
		/// Every data-layer object is built from the same location and connection, so all queries
		/// made through one instance share that connection; the connection is passed on as object
		/// and its type is never checked here.
		/// </summary>
		public LN_NotasCredito(string UbicacionLogicaNegocios, object Conexion )
		{
			// The order of construction carries no dependency; each data-layer object receives
			// only the two constructor arguments.
			ld_nc = new LogicaDatos_NC.LD_NotasCredito(UbicacionLogicaNegocios, Conexion);
			
			ld_cli = new LogicaDatos_NC.LD_Clientes(UbicacionLogicaNegocios, Conexion);
			
			ld_fact = new LogicaDatos_NC.LD_Facturacion(UbicacionLogicaNegocios, Conexion);
			
			ld_mf = new LogicaDatos_NC.LD_MedicacionFrecuente(UbicacionLogicaNegocios, Conexion);
			
			ld_re = new LogicaDatos_NC.LD_RecetasElectronicas(UbicacionLogicaNegocios, Conexion);
			
			ld_ser = new LogicaDatos_NC.LD_Servicios(UbicacionLogicaNegocios, Conexion);
			
			ld_gen = new LogicaDatos_NC.LD_General(UbicacionLogicaNegocios, Conexion);
			
			ld_promo = new LogicaDatos_NC.LD_Promociones(UbicacionLogicaNegocios, Conexion);
			
		}
		
		/// <summary>
		/// The parameterless constructor leaves every data-layer field null, so any method called
		/// on an instance built this way throws NullReferenceException; use it only where no query
		/// will be made.
		/// </summary>
		public LN_NotasCredito()
		{
		}
#endregion

#region "Métodos"

		/// <summary>
		/// Both quota queries go to the client data layer with the identifier as a string; any
		/// checking of its format is left to that layer.
		/// </summary>
		public DataTable Obtener_ClientesCuposCompania(string idcliente)
		{
			return ld_cli.Obtener_ClientesCuposCompania(idcliente);
		}

		public DataTable Obtener_ClientesCuposTotales(string idcliente)
		{
			return ld_cli.Obtener_ClientesCuposTotales(idcliente);
		}

		/// <summary>
		/// Sales are filtered by branch, office and user together; all three go through untouched.
		/// </summary>
		public DataTable Obtener_FacturacionVentas(string sucursal, string oficina, string usuario)
		{
			return ld_fact.Obtener_FacturacionVentas(sucursal, oficina, usuario);
		}

		public DataTable Obtener_MaestroFact(string serie_factura)
		{
			return ld_fact.Obtener_MaestroFact(serie_factura);
		}

		public DataTable Obtener_MaestroMovinvent(string serie_factura)
		{
			return ld_fact.Obtener_MaestroMovinvent(serie_factura);
		}

		public DataTable Obtener_MaestroFactEstatus(string tipoDocumento)
		{
			return ld_fact.Obtener_MaestroFactEstatus(tipoDocumento);
		}

		public DataTable SacarFacturaCab(string tipoDocumento, string serie_factura)
		{
			return ld_fact.SacarFacturaCab(tipoDocumento, serie_factura);
		}

		/// <summary>
		/// Same lookup as SacarFacturaCab but routed to the historical query, so the caller picks
		/// which one to use when the invoice is not found in the current data.
		/// </summary>
		public DataTable SacarFacturaCabHistorico(string tipoDocumento, string serie_factura)
		{
			return ld_fact.SacarFacturaCabHistorico(tipoDocumento, serie_factura);
		}

		public DataTable SacarTotalesFactura(string serie_factura)
		{
			return ld_fact.SacarTotalesFactura(serie_factura);
		}

		public String DescripcionPremio(string codigo)
		{
			return ld_fact.DescripcionPremio(codigo);
		}

		/// <summary>
		/// Invoice detail and redemption lookups are served by the recurring-medication data layer,
		/// not by the billing one.
		/// </summary>
		public DataTable Obtener_DetalleFact(string serie_factura)
		{
			return ld_mf.Obtener_DetalleFact(serie_factura);
		}

		public DataTable Obtener_DetalleFactCanjes(string serie_factura)
		{
			return ld_mf.Obtener_DetalleFactCanjes(serie_factura);
		}

		public DataTable Obtener_ReimprMedFrecuente(string serie_facturaOriginal, string codigo)
		{
			return ld_mf.Obtener_ReimprMedFrecuente(serie_facturaOriginal, codigo);
		}

		public DataTable Obtener_MaestroFactAuxiliarCanjeLocal(string serie_factura)
		{
			return ld_mf.Obtener_MaestroFactAuxiliarCanjeLocal(serie_factura);
		}

		public DataTable Obtener_MaestroFactAuxiliarCanjeMatriz(string serie_factura)
		{
			return ld_mf.Obtener_MaestroFactAuxiliarCanjeMatriz(serie_factura);
		}

		public DataTable Obtener_MaestroFactAuxiliarCuponLocal(string serie_factura)
		{
			return ld_mf.Obtener_MaestroFactAuxiliarCuponLocal(serie_factura);
		}

		public DataTable Obtener_MaestroFactAuxiliarCuponMatriz(string serie_factura)
		{
			return ld_mf.Obtener_MaestroFactAuxiliarCuponMatriz(serie_factura);
		}

		/// <summary>
		/// Takes several invoices in one string; how they are separated is set by the data layer,
		/// not here.
		/// </summary>
		public DataTable Obtener_MaestroFactAuxiliarCanjeLocalVariasFact(string facturas)
		{
			return ld_mf.Obtener_MaestroFactAuxiliarCanjeLocalVariasFact(facturas);
		}

		public DataTable Obtener_MaestroFactAuxiliarCanjeMatrizVariasFact(string facturas)
		{
			return ld_mf.Obtener_MaestroFactAuxiliarCanjeMatrizVariasFact(facturas);
		}

		public DataTable Obtener_AutorizacionSalud(string numFactura)
		{
			return ld_mf.Obtener_AutorizacionSalud(numFactura);
		}

		/// <summary>
		/// Returns an Int32 straight from the data layer, so whatever value it uses for a missing
		/// product reaches the caller as is.
		/// </summary>
		public Int32 Obtener_SecuencialProductoMF(string facturaOriginal, string codigoProducto)
		{
			return ld_mf.Obtener_SecuencialProductoMF(facturaOriginal, codigoProducto);
		}

		public DataTable Obtener_ArticulosDelivery(string codigo)
		{
			return ld_nc.Obtener_ArticulosDelivery(codigo);
		}

		public DataTable Obtener_RMOficinaDev(string oficina)
		{
			return ld_nc.Obtener_RMOficinaDev(oficina);
		}

		/// <summary>
		/// The validity period comes back as a String, not a number; callers must convert it
		/// themselves.
		/// </summary>
		public String Obtener_DiasVigenciaNC()
		{
			return ld_nc.Obtener_DiasVigenciaNC();
		}

		/// <summary>
		/// Permite obtener el mensaje en base a la 
		/// fecha pasada por parámetros.
		/// </summary>
		public DataTable Obtener_MensajeImpresionPorFecha(string fechaActual, string sucursal, string oficina)
		{
			return ld_nc.Obtener_MensajeImpresionPorFecha(fechaActual, sucursal, oficina);
		}

		/// <summary>
		/// Obtiene el mensaje de impresión según la oficina.
		/// </summary>
		public DataTable Obtener_MensajeImpresionPorOficina(string sucursal, string oficina)
		{
			return ld_nc.Obtener_MensajeImpresionPorOficina(sucursal, oficina);
		}

		/// <summary>
		/// Obtiene las facturas con productos psicotrópicos.
		/// </summary>
		public DataTable Obtener_FacturasPsicotropicos(string serie_factura, string numero_idcliente)
		{
			return ld_nc.Obtener_FacturasPsicotropicos(serie_factura, numero_idcliente);
		}

		/// <summary>
		/// Indica si es factura de pedido o no.
		/// </summary>
		/// <returns>true si es y false en caso contrario.</returns>
		public bool EsFacturaPedido(string serie_factura)
		{
			return ld_nc.EsFacturaPedido(serie_factura);
		}

		/// <summary>
		/// Obtiene los parámetros de consulta - Clave de Acceso de la Receta Electronica
		/// </summary>
		public DataTable Obtener_ClaveRecetaElectronica()
		{
			return ld_re.Obtener_ClaveRecetaElectronica();
		}

		/// <summary>
		/// Obtiene la cabecera de la receta electronica.
		/// </summary>
		public DataTable Obtener_RecetaElectronicaCab(string serie_facturaOriginal)
		{
			return ld_re.Obtener_RecetaElectronicaCab(serie_facturaOriginal);
		}

		/// <summary>
		/// Obtiene el schema de la cabecera de la receta electrónica.
		/// </summary>
		public DataTable Obtener_SchemaRecetaElectronicaCab()
		{
			return ld_re.Obtener_SchemaRecetaElectronicaCab();
		}

		/// <summary>
		/// Obtiene el schema del detalle de la receta electrónica.
		/// </summary>
		public DataTable Obtener_SchemaRecetaElectronicaDet()
		{
			return ld_re.Obtener_SchemaRecetaElectronicaDet();
		}

		/// <summary>
		/// Obtiene los datos de la receta electronica.
		/// </summary>
		public DataTable Obtener_RecetaElectronicaFactura(string factura)
		{
			return ld_re.Obtener_RecetaElectronicaFactura(factura);
		}

		/// <summary>
		/// Obtiene las garantias en moviminetos_sai.
		/// </summary>
		public DataTable Obtener_GarantiasServicos(string numFactura)
		{
			return ld_ser.Obtener_GarantiasServicos(numFactura);
		}

		/// <summary>
		/// Obtiene el schema c_movimientosalquiler
		/// </summary>
		public DataTable Obtener_SchemaMovimientosAlquiler()
		{
			return ld_ser.Obtener_SchemaMovimientosAlquiler();
		}

		/// <summary>
		/// Obtiene el Schema c_movimientos_sai.
		/// </summary>
		public DataTable Obtener_SchemaC_Movimientos()
		{
			return ld_ser.Obtener_SchemaC_Movimientos();
		}

		/// <summary>
		/// Obtiene el tipo de causa.
		/// </summary>
		public DataTable Obtener_TipoCausa()
		{
			return ld_gen.Obtener_TipoCausa();
		}

		/// <summary>
		/// Obtiene la oficina de novartis
		/// </summary>
		public DataTable Obtener_OficinaNovartis(string oficina)
		{
			return ld_gen.Obtener_OficinaNovartis(oficina);
		}

		/// <summary>
		/// Obtiene los parámetros de la tabla tbl_tablas
		/// </summary>
		public DataTable Obtener_EasyGestionTblTablas()
		{
			return ld_gen.Obtener_EasyGestionTblTablas();
		}

		/// <summary>
		/// Obtiene los parámetros de la tabla tbl_tablas
		/// </summary>
		public DataTable Obtener_EasyFacturasTblTablas()
		{
			return ld_gen.Obtener_EasyFacturasTblTablas();
		}

		/// <summary>
		/// Obtiene la sucursal.
		/// </summary>
		public DataTable Obtener_Sucursal(string sucursal)
		{
			return ld_gen.Obtener_Sucursal(sucursal);
		}

		/// <summary>
		/// Obtiene las promociones ganadoras para una factura basada en ART-REALES.
		/// </summary>
		public DataTable Obtener_PromocionesGanadoresFacturaArtReales(string txtFactura)
		{
			return ld_promo.Obtener_PromocionesGanadoresFacturaArtReales(txtFactura);
		}

		/// <summary>
		/// Obtiene las promociones ganadorass para una factura basada en ART-VIRTUAL.
		/// </summary>
		public DataTable Obtener_PromocionesGanadoresFacturaArtVirtual(string txtFactura)
		{
			return ld_promo.Obtener_PromocionesGanadoresFacturaArtVirtual(txtFactura);
		}

		/// <summary>
		/// Obtiene las promociones en y permite filtrar por el cliente factura y 
		/// la id de la promoción.
		/// </summary>
		public DataTable Obtener_PromocionesMovPremios(string numero_idcliente, string idPromociones)
		{
			return ld_promo.Obtener_PromocionesMovPremios(numero_idcliente, idPromociones);
		}

		/// <summary>
		/// Obtiene las promociones de una factura.
		///Precondiciones: Estar conectados.
		/// </summary>
		/// <returns>Devuelve las promociones de una factura.</returns>
		public DataTable Obtener_PromocionesFactura(string facturaOriginal)
		{
			return ld_promo.Obtener_PromocionesFactura(facturaOriginal);
		}

		/// <summary>
		/// Obtiene el schema de promoone_movpremios
		/// </summary>
		/// <returns>Devuelve el schema de promoone_movpremios</returns>
		public DataTable Obtener_SchemaPromocionesMovPremios()
		{
			return ld_promo.Obtener_SchemaPromocionesMovPremios();
		}

		/// <summary>
		/// Obtiene las promociones de una NotaCredito.
		///Precondiciones: Estar conectados.
		/// </summary>
		/// <returns>Devuelve las promociones de una NotaCredito.</returns>
		public DataTable Obtener_PromocionesNotasCredito(string serie_factura)
		{
			return ld_promo.Obtener_PromocionesNotasCredito(serie_factura);
		}

		/// <summary>
		/// Obtiene las promociones en y permite filtrar por el cliente factura y 
		/// la factura original
		/// </summary>
		public DataTable Obtener_PromocionesMovBoletos(string numero_idcliente, string facturaOriginal)
		{
			return ld_promo.Obtener_PromocionesMovBoletos(numero_idcliente, facturaOriginal);
		}

		/// <summary>
		/// Obtiene el schema de PROMOTODO_MOVBOLETOS
		/// </summary>
		public DataTable Obtener_SchemaPromocionesMovBoletos()
		{
			return ld_promo.Obtener_SchemaPromocionesMovBoletos();
		}

#endregion

	}
}

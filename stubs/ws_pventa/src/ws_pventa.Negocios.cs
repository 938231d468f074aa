// Part of the ws_pventa web service replacement (see ws_pventa.cs): the point-of-sale business classes (LN_*).
using System;
using System.Data;
using System.Web.Services;
using LogicaNegocios_PV;
using Farma_Convenio;

namespace WsPventa
{
    // The point-of-sale business classes (LogicaNegocios_PV.LN_*, 013's Convenio_Farma): each operation runs
    // what the facade's LOCAL branch runs.
    public partial class ws_pventa
    {
        [WebMethod]
        public DataTable FE_ObtenerClientePortalFactElectronica(string numero_idcliente, string tipo_idcliente)
        {
            return new LN_CLIENTE().ObtenerClientePortalFactElectronica(numero_idcliente, tipo_idcliente);
        }

        [WebMethod]
        public DataTable LN_Articulos_EjecutarConsulta(string sql)
        {
            return new LN_Articulos().EjecutarConsulta(sql);
        }

        [WebMethod]
        public DataTable LN_Articulos_ListaPreciosArticulos(string Where)
        {
            return new LN_Articulos().ListaPreciosArticulos(Where);
        }

        [WebMethod]
        public string LN_Articulos_ModificarArticulos(string where, string restringido, DataSet dsPlanificacion)
        {
            return new LN_Articulos().ModificarArticulos(where, restringido, dsPlanificacion);
        }

        [WebMethod]
        public string LN_Articulos_ModificarRestringidoInventario(DataTable dtArt, string restringido)
        {
            return new LN_Articulos().ModificarRestringidoInventario(dtArt, restringido);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenArticulos(string tipo, string dato, string sucursal, string bodega)
        {
            return new LN_Articulos().ObtenArticulos(tipo, dato, sucursal, bodega);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal)
        {
            return new LN_Articulos().ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, true);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerArticuloDesc(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal, bool descontinuado)
        {
            return new LN_Articulos().ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, descontinuado);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerArticulos(string Where)
        {
            return new LN_Articulos().ObtenerArticulos(Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerArticulos2(string TOP, string Where)
        {
            return new LN_Articulos().ObtenerArticulos(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerArticulosInventario(string Where)
        {
            return new LN_Articulos().ObtenerArticulosInventario(Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerArticulosSinMF(string andcondicion)
        {
            return new LN_Articulos().ObtenerArticulosSinMF(andcondicion);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerClases(string Where)
        {
            return new LN_Articulos().ObtenerClases(Where);
        }

        [WebMethod]
        public string LN_Articulos_ObtenerConexion()
        {
            return new LN_Articulos().ObtenerConexion();
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerEstadosArticulos()
        {
            return new LN_Articulos().ObtenerEstadosArticulos();
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerLineas(string Where)
        {
            return new LN_Articulos().ObtenerLineas(Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerMarcas(string Where)
        {
            return new LN_Articulos().ObtenerMarcas(Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerSegmentos(string Where)
        {
            return new LN_Articulos().ObtenerSegmentos(Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerTodosArticulos(string Where)
        {
            return new LN_Articulos().ObtenerTodosArticulos(Where);
        }

        [WebMethod]
        public DataTable LN_Articulos_ObtenerUnidadaMedida(string Where)
        {
            return new LN_Articulos().ObtenerUnidadaMedida(Where);
        }

        [WebMethod]
        public DataTable LN_Bodega_EjecutarSQL(string sql)
        {
            return new LN_Bodega().EjecutarSQL(sql);
        }

        [WebMethod]
        public DataTable LN_Bodega_ObtenerTraspasosCabecera(string TOP, string Where)
        {
            return new LN_Bodega().ObtenerTraspasosCabecera(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_Bodega_ObtenerTraspasosDetalle(string TOP, string Where)
        {
            return new LN_Bodega().ObtenerTraspasosDetalle(TOP, Where);
        }

        [WebMethod]
        public string LN_CLIENTE_GrabarCliente(DataSet dsCliente)
        {
            return new LN_CLIENTE().GrabarCliente(dsCliente);
        }

        [WebMethod]
        public DataTable LN_CLIENTE_ObtenerCliente(string tipo_id, string numero_id, string Nombre)
        {
            return new LN_CLIENTE().ObtenerCliente(tipo_id, numero_id, Nombre);
        }

        [WebMethod]
        public DataTable LN_CLIENTE_ObtenerClientePrediccion(string numero_id, string Nombre)
        {
            return new LN_CLIENTE().ObtenerClientePrediccion(numero_id, Nombre);
        }

        [WebMethod]
        public DataTable LN_CLIENTE_ObtenerTipoCliente(string where)
        {
            return new LN_CLIENTE().ObtenerTipoCliente(where);
        }

        [WebMethod]
        public DataTable LN_CLIENTE_SchemaClientes()
        {
            return new LN_CLIENTE().SchemaClientes();
        }

        [WebMethod]
        public DataTable LN_CLIENTE_SchemaDirecciones()
        {
            return new LN_CLIENTE().SchemaDirecciones();
        }

        [WebMethod]
        public DataTable LN_CONTABILIDAD_EjecutarSQL(string sql)
        {
            return new LN_CONTABILIDAD().EjecutarSQL(sql);
        }

        [WebMethod]
        public DataTable LN_CONTABILIDAD_ObtenerBancos(string Where)
        {
            return new LN_CONTABILIDAD().ObtenerBancos(Where);
        }

        [WebMethod]
        public DataTable LN_CONTABILIDAD_ObtenerCuentas(string Where)
        {
            return new LN_CONTABILIDAD().ObtenerCuentas(Where);
        }

        [WebMethod]
        public DataTable LN_Cliente_ObtenerClienteExportador(string numero_idcliente, string tipo_idcliente)
        {
            return new LN_CLIENTE().ObtenerClienteExportador(numero_idcliente, tipo_idcliente);
        }

        [WebMethod]
        public string LN_Convenios_GrabarBarrasDescuento(DataSet dsBarras)
        {
            return new LN_Convenios().GrabarBarrasDescuento(dsBarras);
        }

        [WebMethod]
        public string LN_Convenios_GrabarConvenio(DataSet dsConvenio)
        {
            return new LN_Convenios().GrabarConvenio(dsConvenio);
        }

        [WebMethod]
        public string LN_Convenios_ModificarEstadoPedidoCalravex(string numeroPedido, string estadoPedido)
        {
            return new LN_Convenios().ModificarEstadoPedidoCalravex(numeroPedido, estadoPedido);
        }

        [WebMethod]
        public DataTable LN_Convenios_ObtenerConvenio(string Where, string TOP)
        {
            return new LN_Convenios().ObtenerConvenio(Where, TOP);
        }

        [WebMethod]
        public DataTable LN_Convenios_ObtenerConvenioART(string Where)
        {
            return new LN_Convenios().ObtenerConvenioART(Where);
        }

        [WebMethod]
        public DataTable LN_Convenios_ObtenerConvenioFormaPago(string Where)
        {
            return new LN_Convenios().ObtenerConvenioFormaPago(Where);
        }

        [WebMethod]
        public DataTable LN_Convenios_ObtenerConvenioMF(string Where)
        {
            return new LN_Convenios().ObtenerConvenioMF(Where);
        }

        [WebMethod]
        public DataTable LN_Convenios_ObtenerConvenioOficinas(string Where)
        {
            return new Convenio_Farma().ObtenerConvenioOficinas(Where);
        }

        [WebMethod]
        public DataTable LN_Convenios_ObtenerConvenioPromociones(string Where)
        {
            return new LN_Convenios().ObtenerConvenioPromocion(Where);
        }

        [WebMethod]
        public DataTable LN_Devoluciones_ObtenerCabDevolucion(string idDevolucion)
        {
            return new LN_Devoluciones().ObtenerCabDevolucion(idDevolucion);
        }

        [WebMethod]
        public DataTable LN_Devoluciones_ObtenerCodDevolucion()
        {
            return new LN_Devoluciones().ObtenerCodDevolucion();
        }

        [WebMethod]
        public DataTable LN_Devoluciones_ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov)
        {
            return new LN_Devoluciones().ObtenerDatosDevolucion(tipo, numDocumento, fechaInic, fechaFin, causa, TipoMov);
        }

        [WebMethod]
        public DataTable LN_Devoluciones_ObtenerDetDevolucion(string idDevolucion)
        {
            return new LN_Devoluciones().ObtenerDetDevolucion(idDevolucion);
        }

        [WebMethod]
        public DataTable LN_Devoluciones_ObtenerPorcentajeFactura(string serie_factura)
        {
            return new LN_Devoluciones().ObtenerPorcentajeFactura(serie_factura);
        }

        [WebMethod]
        public DataTable LN_Devoluciones_ObtenerValorDescuento(string idDevolucion, int secuencia)
        {
            return new LN_Devoluciones().ObtenerValorDescuento(idDevolucion, secuencia);
        }

        [WebMethod]
        public DataTable LN_Empleados_ObtenerEmpleados(string Where)
        {
            return new LN_Empleados().ObtenerEmpleados(Where);
        }

        [WebMethod]
        public DataTable LN_Empleados_ObtenerEmpleadosCentroCosto(string Where)
        {
            return new LN_Empleados().ObtenerEmpleadosCentroCosto(Where);
        }

        [WebMethod]
        public DataTable LN_Empresas_ObtenerEmpresas(string filtro)
        {
            return new LN_Empresas().ObtenerEmpresas(filtro);
        }

        [WebMethod]
        public DataTable LN_Empresas_ObtenerEmpresasIpServicios(string codigoEmpresa, string nombreBdd, string filtroAdicional)
        {
            return new LN_Empresas().ObtenerEmpresasIpServicios(codigoEmpresa, nombreBdd, filtroAdicional);
        }

        [WebMethod]
        public string LN_GENERAL_AnularFacturar(DataSet Tablas)
        {
            return new LN_GENERAL().AnularFacturar(Tablas);
        }

        [WebMethod]
        public object[] LN_GENERAL_DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {
            return new LN_GENERAL().DatosBDD_LOGIN_PASSWORD(App, Clave);
        }

        [WebMethod]
        public string LN_GENERAL_DatosEsyCash(string App, string Clave)
        {
            return new LN_GENERAL().DatosEsyCash(App, Clave);
        }

        [WebMethod]
        public string LN_GENERAL_GrabarOficinas(DataSet dsOficina)
        {
            return new LN_GENERAL().GrabarOficinas(dsOficina);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerDatos(string TableName, string Top, string Where)
        {
            return new LN_GENERAL().ObtenerDatos(TableName, Top, Where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerDatosCompania(string where)
        {
            return new LN_GENERAL().ObtenerDatosCompania(where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerDatosOficina(string where)
        {
            return new LN_GENERAL().ObtenerDatosOficina(where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerDesgloseCanc(string Where)
        {
            return new LN_GENERAL().ObtenerDesgloseCanc(Where);
        }

        [WebMethod]
        public DateTime LN_GENERAL_ObtenerFecha()
        {
            return new LN_GENERAL().ObtenerFecha();
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerFormaPago(string TOP, string Where)
        {
            return new LN_GENERAL().ObtenerFormaPago(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerOficinas(string TOP, string Where)
        {
            return new LN_GENERAL().ObtenerOficinas(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerSucursales(string TOP, string Where)
        {
            return new LN_GENERAL().ObtenerSucursales(TOP, Where);
        }

        [WebMethod]
        public DataSet LN_GENERAL_ObtenerTablasAnulacion(string TOP, string Where)
        {
            return new LN_GENERAL().ObtenerTablasAnulacion(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_ObtenerTarjetas(string TOP, string Where)
        {
            return new LN_GENERAL().ObtenerTarjetas(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_GENERAL_SacarOficinaFranquiciado()
        {
            return new LN_GENERAL().SacarOficinaFranquiciado();
        }

        [WebMethod]
        public DataTable LN_MedicacionFrecuente_ObtenerPromocionesMF()
        {
            return new LN_MedicacionFrecuente().ObtenerPromocionesMF();
        }

        [WebMethod]
        public DataTable LN_PedidosDif_EjecturaSQL(string SQLQUERY, string tabla)
        {
            return new LN_PedidosCalravex().EjecturaSQL(SQLQUERY, tabla);
        }

        [WebMethod]
        public string LN_PedidosDif_ObtenerConexion()
        {
            return new LN_PedidosCalravex().ObtenerConexion();
        }

        [WebMethod]
        public DataTable LN_PedidosDif_Restriccion_Clientes(string filtro, string order)
        {
            return new LN_PedidosCalravex().Restriccion_Clientes(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_Restricciones(string filtro, string order)
        {
            return new LN_PedidosCalravex().Restricciones(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_ambiente(string filtro, string order)
        {
            return new LN_PedidosCalravex().ambiente(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_articulos(string filtro, string order)
        {
            return new LN_PedidosCalravex().articulos(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_bonificaciones(string filtro, string order)
        {
            return new LN_PedidosCalravex().bonificaciones(filtro, order);
        }

        [WebMethod]
        public string LN_PedidosDif_cambiarestado(string estado)
        {
            return new LN_PedidosCalravex().cambiarestado(estado);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_clases(string filtro, string order)
        {
            return new LN_PedidosCalravex().clases(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_clientes(string filtro, string order)
        {
            return new LN_PedidosCalravex().clientes(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_descuentos(string filtro, string order)
        {
            return new LN_PedidosCalravex().descuentos(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_descuentos_cliente(string filtro, string order)
        {
            return new LN_PedidosCalravex().descuentos_cliente(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_detalleRestriccion(string filtro, string order)
        {
            return new LN_PedidosCalravex().detalleRestriccion(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_detalle_Descuento(string filtro, string order)
        {
            return new LN_PedidosCalravex().detalle_Descuento(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_direcciones(string filtro, string order)
        {
            return new LN_PedidosCalravex().direcciones(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_estadopedidos()
        {
            return new LN_PedidosCalravex().estadopedidos();
        }

        [WebMethod]
        public string LN_PedidosDif_grabarpedido(DataSet ds, string direccion, string codvendedor, string observacionaut, string obsevacionfact, decimal IVA, long numpedido, string ipservidor)
        {
            return new LN_PedidosCalravex().grabarpedido(ds, direccion, codvendedor, observacionaut, obsevacionfact, IVA, numpedido, ipservidor);
        }

        [WebMethod]
        public string LN_PedidosDif_guardarvariastablas(DataSet dstablas, bool[] nuevos, long pedido)
        {
            return new LN_PedidosCalravex().guardarvariastablas(dstablas, nuevos, pedido);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_pedidocab(string filtro, string order)
        {
            return new LN_PedidosCalravex().pedidocab(filtro, order);
        }

        [WebMethod]
        public DataTable LN_PedidosDif_pedidodet(string filtro, string order)
        {
            return new LN_PedidosCalravex().pedidodet(filtro, order);
        }

        [WebMethod]
        public string LN_PlanInventario_GrabarPlanInventario(DataSet dsPlanInventario, DataSet dsKardex)
        {
            return new LN_PlanInventario().GrabarPlanInventario(dsPlanInventario, dsKardex);
        }

        [WebMethod]
        public string LN_PlanInventario_GuardarPlanDescuentos(DataSet dsPlanDescuentos)
        {
            return new LN_PlanInventario().GuardarPlanDescuentos(dsPlanDescuentos);
        }

        [WebMethod]
        public string LN_PlanInventario_ModificarPlanArticulo(DataSet dsPlanArticulo)
        {
            return new LN_PlanInventario().ModificarPlanArticulo(dsPlanArticulo);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerCausa(string where)
        {
            return new LN_PlanInventario().ObtenerCausa(where);
        }

        [WebMethod]
        public long LN_PlanInventario_ObtenerIdPlan(string oficina)
        {
            return new LN_PlanInventario().ObtenerIdPlan(oficina);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO)
        {
            return new LN_PlanInventario().ObtenerImprimirPlan(ID_PLAN, OFICINA, ESTADO);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanArticulos(string TOP, string where)
        {
            return new LN_PlanInventario().ObtenerPlanArticulos(TOP, where);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanDescuentoCabecera(string TOP, string Where)
        {
            return new LN_PlanInventario().ObtenerPlanDescuentoCabecera(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanDescuentoDetalle(string TOP, string Where)
        {
            return new LN_PlanInventario().ObtenerPlanDescuentoDetalle(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanFacturacion(string Oficina, string id_plan)
        {
            return new LN_PlanInventario().ObtenerPlanFacturacion(Oficina, id_plan);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanInventario(string TOP, string where)
        {
            return new LN_PlanInventario().ObtenerPlanInventario(TOP, where);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanOficinas(string TOP, string where)
        {
            return new LN_PlanInventario().ObtenerPlanOficinas(TOP, where);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerPlanificacionesXDia(string Oficina)
        {
            return new LN_PlanInventario().ObtenerPlanificacionesXDia(Oficina);
        }

        [WebMethod]
        public DataTable LN_PlanInventario_ObtenerValorDescuento(string TOP, string Where)
        {
            return new LN_PlanInventario().ObtenerValorDescuento(TOP, Where);
        }

        [WebMethod]
        public bool LN_Promociones_ActualizaClientesMatriz(DataSet dsClientes)
        {
            return new LN_Promociones().ActualizarClientesMatriz(dsClientes);
        }

        [WebMethod]
        public DataTable LN_Promociones_ObtenerFormasPago()
        {
            return new LN_Promociones().ObtenerFormasPago();
        }

        [WebMethod]
        public string LN_Repositorio_deleteRegistroRepositorio(string cadenaRepositorio, string numero_id)
        {
            return new LN_Repositorio(cadenaRepositorio).EjecutarDeleteSqlServer(numero_id);
        }

        [WebMethod]
        public DataTable LN_Repositorio_getClienteRepositorio(string cadenaRepositorio, string numero_id)
        {
            return new LN_Repositorio(cadenaRepositorio).getClienteRepositorio(numero_id);
        }

        [WebMethod]
        public object[] LN_Seguridad_DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {
            return new LN_Seguridad().DatosBDD_LOGIN_PASSWORD(App, Clave);
        }

        [WebMethod]
        public DataTable LN_Seguridad_EjecutarSQL(string sql)
        {
            return new LN_Seguridad().EjecutarSQL(sql);
        }

        [WebMethod]
        public DataSet LN_Seguridad_ObtenerAccesos(string Aplicacion, string usuario)
        {
            return new LN_Seguridad().ObtenerAccesos(Aplicacion, usuario);
        }

        [WebMethod]
        public DataTable LN_Seguridad_ObtenerDatosCompania(string where)
        {
            return new LN_Seguridad().ObtenerDatosCompania(where);
        }

        [WebMethod]
        public DataTable LN_Seguridad_ObtenerDatosOficina(string where)
        {
            return new LN_Seguridad().ObtenerDatosOficina(where);
        }

        [WebMethod]
        public DataTable LN_Seguridad_ObtenerOficinas(string TOP, string Where)
        {
            return new LN_Seguridad().ObtenerOficinas(TOP, Where);
        }

        [WebMethod]
        public DataTable LN_Seguridad_ObtenerSucursales(string TOP, string Where)
        {
            return new LN_Seguridad().ObtenerSucursales(TOP, Where);
        }

        [WebMethod]
        public long ObtenerAmbiente_Secuencial(string nombre_secuencia)
        {
            return new LN_DineroElectronico().obtenerSecuencial(nombre_secuencia);
        }

        [WebMethod]
        public DataTable ObtenerAreas(string oficina, bool todos)
        {
            return new LN_GENERAL().ObtenerAreas(oficina, todos);
        }

        [WebMethod]
        public DataTable ObtenerClienteMatriz(string numero_idcliente)
        {
            return new Convenio_Farma().obtenerClienteConvenio(numero_idcliente);
        }

        [WebMethod]
        public int ObtenerCodigoDocumentoValija()
        {
            return new LN_GENERAL().ObtenerCodigoDocumentoValija();
        }

        [WebMethod]
        public DataTable ObtenerConvenioBeneficioCliente(string id_cliente)
        {
            return new Convenio_Farma().ObtenerConvenioBeneficioCliente(id_cliente);
        }

        [WebMethod]
        public DataTable ObtenerConvenioFormasPagoMatriz()
        {
            return new Convenio_Farma().ObtenerConvenioFormasPagoMatriz();
        }

        [WebMethod]
        public DataTable ObtenerConveniosAll(string oficina)
        {
            return new Convenio_Farma().ObtenerConveniosAll(oficina);
        }

        [WebMethod]
        public DataTable ObtenerDeparatamento(bool todos)
        {
            return new LN_GENERAL().ObtenerDeparatamento(todos);
        }

        [WebMethod]
        public DataTable ObtenerDiferidosConvenios(long idconvenio, string montoMinimoDif)
        {
            return new Convenio_Farma().ObtenerDiferidosConvenios(idconvenio, montoMinimoDif);
        }

        [WebMethod]
        public DataTable ObtenerDocumentoValija(int top, string id)
        {
            return new LN_GENERAL().ObtenerDocumentoValija(top, id);
        }

        [WebMethod]
        public DataTable ObtenerDocumentosValijasParametrizados(string idtipoDocumento, string codigodepartamento, string codigoarea, string cedularesponsable, string nombreDocumento, string idDocumentoValija)
        {
            return new LN_GENERAL().ObtenerDocumentosValijasParametrizados(idtipoDocumento, codigodepartamento, codigoarea, cedularesponsable, nombreDocumento, idDocumentoValija);
        }

        [WebMethod]
        public DataTable ObtenerFormaPagoConvenios(string oficina)
        {
            return new Convenio_Farma().ObtenerConvenioFormasPago(oficina);
        }

        [WebMethod]
        public DataTable ObtenerResponsable(string centrocosto, bool todos)
        {
            return new LN_Empleados().ObtenerResponsable(centrocosto, todos);
        }

        [WebMethod]
        public DataTable ObtenerTipoDocumentoEnvioMatriz(bool todos)
        {
            return new LN_GENERAL().ObtenerTipoDocumentoEnvioMatriz(todos);
        }

        [WebMethod]
        public string TR_ActualizarCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado)
        {
            return new LN_TarjetaRegalo().ActualizarCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
        }

        [WebMethod]
        public DataTable TR_BuscarCodigosCabTarjetaRegalo(string codigo, string descripcion, string fecha_inicio, string fecha_fin)
        {
            return new LN_TarjetaRegalo().BuscarCodigosCabTarjetaRegalo(codigo, descripcion, fecha_inicio, fecha_fin);
        }

        [WebMethod]
        public DataTable TR_BuscarCodigosDetTarjetaRegalo(string codigoCab)
        {
            return new LN_TarjetaRegalo().BuscarCodigosDetTarjetaRegalo(codigoCab);
        }

        [WebMethod]
        public string TR_CrearCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado)
        {
            return new LN_TarjetaRegalo().CrearCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
        }

        [WebMethod]
        public string TR_GrabarDataSet(DataSet ds)
        {
            return new LN_TarjetaRegalo().GrabarDataSet(ds);
        }

        [WebMethod]
        public DataTable TR_ObtenerTarjetaRegaloTipo()
        {
            return new LN_TarjetaRegalo().ObtenerTarjetaRegaloTipo();
        }

        [WebMethod]
        public string TR_SecuencialCodigoTarjetasRegalo()
        {
            return new LN_TarjetaRegalo().SecuencialCodigoTarjetasRegalo();
        }

        [WebMethod]
        public bool VerificarConexionBDD()
        {
            return new LN_Promociones().VerificarConexionBDD();
        }

        [WebMethod]
        public DataSet cargarArticulosConvenio(long idconvenio)
        {
            return new Convenio_Farma().cargarArticulosConvenio(idconvenio);
        }

        [WebMethod]
        public DataTable obtenerConvenioOficinaMatriz()
        {
            return new Convenio_Farma().obtenerConvenioOficinaMatriz();
        }

        [WebMethod]
        public ResultadoConvenio validarArticulosConvenioFarma(long idConvenio, DataTable dtCodigosArtGrid)
        {
            return new Convenio_Farma().validarArticulos(idConvenio, dtCodigosArtGrid);
        }

        [WebMethod]
        public ResultadoConvenio validarArticulosMFConvenio(long idConvenio, DataTable dtCodigosArtGrid)
        {
            return new Convenio_Farma().validarArticulosMedicacionFrecuenteConvenio(idConvenio, dtCodigosArtGrid);
        }

        [WebMethod]
        public DataTable ObtenerConvenioART(string where, string top)
        {
            return new LN_Convenios().ObtenerConvenioART(where, top);
        }

        [WebMethod]
        public DataTable ObtenerPAR_DiagnosticosConvenios(long idConvenio, string diag_codigo, string diag_nombre_diagnostico, string diag_estado, string diag_grupo)
        {
            return new LN_Convenios().ObtenerDiagnosticosConvenios(idConvenio, diag_codigo, diag_nombre_diagnostico, diag_estado, diag_grupo);
        }

        [WebMethod]
        public DataTable ObtenerPrecioArticuloConvenio(string codigoArticulo)
        {
            return new LN_Convenios().obtenerPrecioArticuloConvenio(codigoArticulo);
        }

        [WebMethod]
        public DataTable obtenerEsquemaC_Movimientos()
        {
            return new LN_DineroElectronico().obtenerEsquemaC_Movimientos();
        }
    }
}

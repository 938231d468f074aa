namespace LogicaNegociosPV.Proxy.ws_pventa {
    using System.Data;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ws_pventaSoapClient : System.ServiceModel.ClientBase<LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoap>, LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoap {
        
        public ws_pventaSoapClient() {
        }
        
        public ws_pventaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ws_pventaSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ws_pventaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ws_pventaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool ln_guardardispensacion(string id_mov_dispensacion, System.Data.DataSet Tablas) {
            return base.Channel.ln_guardardispensacion(id_mov_dispensacion, Tablas);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaResponse LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoap.ejecutarMetodoPrestacionExterna(LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaRequest request) {
            return base.Channel.ejecutarMetodoPrestacionExterna(request);
        }

        public System.Data.DataTable[] ejecutarMetodoPrestacionExterna(string nombreMetodo, string referencia, System.Data.DataTable dt_reemplazos, System.Data.DataTable dt_cabeceras_nuevas, System.Data.DataTable dt_parametros_nuevos) {
            LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaRequest inValue = new LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaRequest();
            inValue.nombreMetodo = nombreMetodo;
            inValue.referencia = referencia;
            inValue.dt_reemplazos = dt_reemplazos;
            inValue.dt_cabeceras_nuevas = dt_cabeceras_nuevas;
            inValue.dt_parametros_nuevos = dt_parametros_nuevos;
            LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaResponse retVal = ((LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoap)(this)).ejecutarMetodoPrestacionExterna(inValue);
            return retVal.ejecutarMetodoPrestacionExternaResult;
        }
        
        public string guardarCuentaBonos(System.Data.DataSet ds) {
            return base.Channel.guardarCuentaBonos(ds);
        }
        
        public string ObtenerProcesoPago(string id_transaccion, int timeup) {
            return base.Channel.ObtenerProcesoPago(id_transaccion, timeup);
        }
        
        public string EnviarSmsGenerico(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, string nombreCorporativo, string estado, string nombreSucursal) {
            return base.Channel.EnviarSmsGenerico(telefono, mensaje, numero_idcliente, tipo_idcliente, oficina, serie_factura, nombreCorporativo, estado, nombreSucursal);
        }
        
        public string ConsultaPagoDeUna(string idTransacionReference, string idType, string strSucursal, string strOficina, string strCaja, string serieFactura) {
            return base.Channel.ConsultaPagoDeUna(idTransacionReference, idType, strSucursal, strOficina, strCaja, serieFactura);
        }
        
        public string PeticionPagoDeUna(string qrTypeDeUna, decimal amount, string detail, string formatEnvioTypeDeUna, string strSucursal, string strOficina, string strCaja, string strNombreOficina) {
            return base.Channel.PeticionPagoDeUna(qrTypeDeUna, amount, detail, formatEnvioTypeDeUna, strSucursal, strOficina, strCaja, strNombreOficina);
        }
        
        public string validarNumeroTransferencia(string numeroTransf, string strOficina, string strCaja, string serieFact) {
            return base.Channel.validarNumeroTransferencia(numeroTransf, strOficina, strCaja, serieFact);
        }
        
        public string ReversoPagoDeUna(string serieFactura, string oficina) {
            return base.Channel.ReversoPagoDeUna(serieFactura, oficina);
        }
        
        public string ingresoRenvovelTransferencia(string Url, string datosLogin) {
            return base.Channel.ingresoRenvovelTransferencia(Url, datosLogin);
        }
        
        public string crearDomicilioTransferencia(string Url, string jwtToken, string datosDomicilio) {
            return base.Channel.crearDomicilioTransferencia(Url, jwtToken, datosDomicilio);
        }
        
        public string consultarOrdenTransferencia(string Url, string jwtToken, string datosOrdenCon) {
            return base.Channel.consultarOrdenTransferencia(Url, jwtToken, datosOrdenCon);
        }
        
        public string cancelarOrdenTransferencia(string Url, string jwtToken, string datosOrdenCan) {
            return base.Channel.cancelarOrdenTransferencia(Url, jwtToken, datosOrdenCan);
        }
        
        public System.Data.DataTable ObtenerResponsable(string centrocosto, bool todos) {
            return base.Channel.ObtenerResponsable(centrocosto, todos);
        }
        
        public int ObtenerCodigoDocumentoValija() {
            return base.Channel.ObtenerCodigoDocumentoValija();
        }
        
        public System.Data.DataTable ObtenerDocumentoValija(int top, string id) {
            return base.Channel.ObtenerDocumentoValija(top, id);
        }
        
        public string WS_GrabarDataSet(System.Data.DataSet ds) {
            return base.Channel.WS_GrabarDataSet(ds);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.ResultadoConvenio validarArticulosConvenioFarma(long idConvenio, System.Data.DataTable dtCodigosArtGrid) {
            return base.Channel.validarArticulosConvenioFarma(idConvenio, dtCodigosArtGrid);
        }
        
        public System.Data.DataTable ObtenerConveniosAll(string oficina) {
            return base.Channel.ObtenerConveniosAll(oficina);
        }
        
        public System.Data.DataTable obtenerConvenioOficinaMatriz() {
            return base.Channel.obtenerConvenioOficinaMatriz();
        }
        
        public System.Data.DataSet cargarArticulosConvenio(long idconvenio) {
            return base.Channel.cargarArticulosConvenio(idconvenio);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.ResultadoConvenio validarArticulosMFConvenio(long idConvenio, System.Data.DataTable dtCodigosArtGrid) {
            return base.Channel.validarArticulosMFConvenio(idConvenio, dtCodigosArtGrid);
        }
        
        public System.Data.DataTable ObtenerFormaPagoConvenios(string oficina) {
            return base.Channel.ObtenerFormaPagoConvenios(oficina);
        }
        
        public System.Data.DataTable ObtenerClienteMatriz(string numero_idcliente) {
            return base.Channel.ObtenerClienteMatriz(numero_idcliente);
        }
        
        public System.Data.DataTable ObtenerDiferidosConvenios(long idconvenio, string montoMinimoDif) {
            return base.Channel.ObtenerDiferidosConvenios(idconvenio, montoMinimoDif);
        }
        
        public System.Data.DataTable ObtenerConvenioBeneficioCliente(string id_cliente) {
            return base.Channel.ObtenerConvenioBeneficioCliente(id_cliente);
        }
        
        public System.Data.DataTable ObtenerConvenioART(string where, string top) {
            return base.Channel.ObtenerConvenioART(where, top);
        }
        
        public System.Data.DataTable ObtenerPrecioArticuloConvenio(string codigoArticulo) {
            return base.Channel.ObtenerPrecioArticuloConvenio(codigoArticulo);
        }
        
        public long ObtenerAmbiente_Secuencial(string nombre_secuencia) {
            return base.Channel.ObtenerAmbiente_Secuencial(nombre_secuencia);
        }
        
        public System.Data.DataTable obtenerEsquemaC_Movimientos() {
            return base.Channel.obtenerEsquemaC_Movimientos();
        }
        
        public string DE_CargarCashIN(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero) {
            return base.Channel.DE_CargarCashIN(numeroIDCliente, numeroCelular, monto, sucursal, oficina, numCaja, cajero);
        }
        
        public string DE_DescargarCashOut_Pre(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero) {
            return base.Channel.DE_DescargarCashOut_Pre(numeroIDCliente, numeroCelular, monto, sucursal, oficina, numCaja, cajero);
        }
        
        public string DE_DescargarCashOut_Confirm(string numeroIDCliente, string numeroCelular, double monto, string optTransaccion, string sucursal, string oficina, string numCaja, string cajero) {
            return base.Channel.DE_DescargarCashOut_Confirm(numeroIDCliente, numeroCelular, monto, optTransaccion, sucursal, oficina, numCaja, cajero);
        }
        
        public string DE_CobroCash_Confirm(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero) {
            return base.Channel.DE_CobroCash_Confirm(numeroIDCliente, numeroCelular, monto, sucursal, oficina, numCaja, cajero);
        }
        
        public string CTV_EnviarSmsConsumo(string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, double valorTotalFact, double valorCreditoCorp, string nombreCorporativo, string estado, string nombreSucursal) {
            return base.Channel.CTV_EnviarSmsConsumo(numero_idcliente, tipo_idcliente, oficina, serie_factura, valorTotalFact, valorCreditoCorp, nombreCorporativo, estado, nombreSucursal);
        }
        
        public string enviarWhastappSms(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, double TotalPuntos, double puntosFactura, string nombreCorporativo, string estado, string nombreSucursal) {
            return base.Channel.enviarWhastappSms(telefono, mensaje, numero_idcliente, tipo_idcliente, oficina, serie_factura, TotalPuntos, puntosFactura, nombreCorporativo, estado, nombreSucursal);
        }
        
        public string enviarWhastappSms1800(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string nro_pedido, string tipo_envio, string tipo_mensaje, string estado, string nombreSucursal) {
            return base.Channel.enviarWhastappSms1800(telefono, mensaje, numero_idcliente, tipo_idcliente, nro_pedido, tipo_envio, tipo_mensaje, estado, nombreSucursal);
        }
        
        public bool VerificarConexionBDD() {
            return base.Channel.VerificarConexionBDD();
        }
        
        public System.Data.DataTable ObtenerConvenioFormasPagoMatriz() {
            return base.Channel.ObtenerConvenioFormasPagoMatriz();
        }
        
        public string SETEC_ObtenerTiposSeguro(string usuario, string clave) {
            return base.Channel.SETEC_ObtenerTiposSeguro(usuario, clave);
        }
        
        public string SETEC_ObtenerDatosClienteSeguro(string usuario, string clave, string json_cliente) {
            return base.Channel.SETEC_ObtenerDatosClienteSeguro(usuario, clave, json_cliente);
        }
        
        public string SETEC_ConfirmarSeguro(string usuario, string clave, string json_confirm) {
            return base.Channel.SETEC_ConfirmarSeguro(usuario, clave, json_confirm);
        }
        
        public string GEN_EnviarCorreoSimple(string remite, string[] para, string asunto, string texto, string servidor_correo) {
            return base.Channel.GEN_EnviarCorreoSimple(remite, para, asunto, texto, servidor_correo);
        }
        
        public string GEN_EnviarSMS(string empresa, string idcliente, string mensaje, string celular, string codPais, bool flagEnvioMail, string remite, string[] para, string asunto, string servidor_correo) {
            return base.Channel.GEN_EnviarSMS(empresa, idcliente, mensaje, celular, codPais, flagEnvioMail, remite, para, asunto, servidor_correo);
        }
        
        public string AcualizarGrupoCliente(string op_select, System.Data.DataTable dtGrupCli_Cab, System.Data.DataTable dtGrupCli_Det) {
            return base.Channel.AcualizarGrupoCliente(op_select, dtGrupCli_Cab, dtGrupCli_Det);
        }
        
        public System.Data.DataTable EjecutarConsultaMatriz(string sql) {
            return base.Channel.EjecutarConsultaMatriz(sql);
        }
        
        public string Guardar_Articulos_ARCSA(System.Data.DataTable dt_Cab, System.Data.DataTable dt_Det) {
            return base.Channel.Guardar_Articulos_ARCSA(dt_Cab, dt_Det);
        }
        
        public System.Data.DataTable Transf_ObtenerArticuloTransferir_Codigo(string Where) {
            return base.Channel.Transf_ObtenerArticuloTransferir_Codigo(Where);
        }
        
        public System.Data.DataTable Transf_obtenerArticuloTransferir(string Where) {
            return base.Channel.Transf_obtenerArticuloTransferir(Where);
        }
        
        public System.Data.DataTable Transf_CargarEmpresa() {
            return base.Channel.Transf_CargarEmpresa();
        }
        
        public System.Data.DataTable Transf_CargarBodegas() {
            return base.Channel.Transf_CargarBodegas();
        }
        
        public System.Data.DataTable Transf_CargarTipoEmpresa() {
            return base.Channel.Transf_CargarTipoEmpresa();
        }
        
        public System.Data.DataTable Transf_stockProductos(string codigoArticulos, string oficina, string sucursal, string idBodega) {
            return base.Channel.Transf_stockProductos(codigoArticulos, oficina, sucursal, idBodega);
        }
        
        public long Transf_stockProductoRemoto(string codigoArticulo, string oficina, string sucursal, string idBodega, string ipWebService) {
            return base.Channel.Transf_stockProductoRemoto(codigoArticulo, oficina, sucursal, idBodega, ipWebService);
        }
        
        public long Transf_valor_Pos_ArticuloRemoto(string codigoArticulo, string ipWebService) {
            return base.Channel.Transf_valor_Pos_ArticuloRemoto(codigoArticulo, ipWebService);
        }
        
        public string Transf_GrabarTablas(System.Data.DataSet dsTablas) {
            return base.Channel.Transf_GrabarTablas(dsTablas);
        }
        
        public System.Data.DataTable Transf_ObtnerArticulosDevolucion(string Where) {
            return base.Channel.Transf_ObtnerArticulosDevolucion(Where);
        }
        
        public System.DateTime Transf_fechaActualServidor25() {
            return base.Channel.Transf_fechaActualServidor25();
        }
        
        public System.Data.DataSet Transf_obtenerEstructuraTablas(string[] nombreTablas) {
            return base.Channel.Transf_obtenerEstructuraTablas(nombreTablas);
        }
        
        public string Transf_guardarTransferenciaSinKardex(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet) {
            return base.Channel.Transf_guardarTransferenciaSinKardex(dtDevolucionesCab, dtDevolucionesDet);
        }
        
        public string Transf_guardarTransferenciaSinKardex_Easy(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet, string ipwsbodega) {
            return base.Channel.Transf_guardarTransferenciaSinKardex_Easy(dtDevolucionesCab, dtDevolucionesDet, ipwsbodega);
        }
        
        public string Transf_guardarTransferenciaKardex(System.Data.DataTable dtTablaCab, System.Data.DataTable dtTablaDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos) {
            return base.Channel.Transf_guardarTransferenciaKardex(dtTablaCab, dtTablaDet, dtParametros, dtArticulosValorPos);
        }
        
        public string Transf_guardarTransferenciaKardex_Easy(System.Data.DataTable dtTablaCab, System.Data.DataTable dtTablaDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos, string ipwsbodega, string wsPuntoVenta) {
            return base.Channel.Transf_guardarTransferenciaKardex_Easy(dtTablaCab, dtTablaDet, dtParametros, dtArticulosValorPos, ipwsbodega, wsPuntoVenta);
        }
        
        public System.Data.DataTable Transf_getDevolucionDetalleTransferencias(string nodevolucion) {
            return base.Channel.Transf_getDevolucionDetalleTransferencias(nodevolucion);
        }
        
        public System.Data.DataTable Transf_BuscarDevolucion(string fechadesde, string fechahasta, string nodevolucion) {
            return base.Channel.Transf_BuscarDevolucion(fechadesde, fechahasta, nodevolucion);
        }
        
        public System.Data.DataTable Transf_ObtenerArticulosTransferenciasMasivas_Remoto(string idBodega, string codigosArticulos, string ipwebservice) {
            return base.Channel.Transf_ObtenerArticulosTransferenciasMasivas_Remoto(idBodega, codigosArticulos, ipwebservice);
        }
        
        public string Transf_ObtenerCodigoBarra(string codArticulo) {
            return base.Channel.Transf_ObtenerCodigoBarra(codArticulo);
        }
        
        public System.Data.DataTable Transf_ObtenerDevolucionCab(string TOP, string Where) {
            return base.Channel.Transf_ObtenerDevolucionCab(TOP, Where);
        }
        
        public System.Data.DataTable Transf_ObtenerDevolucionDet(string TOP, string Where) {
            return base.Channel.Transf_ObtenerDevolucionDet(TOP, Where);
        }
        
        public string Transf_moverKardex_RemotoPicking(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos, bool insertarPicking) {
            return base.Channel.Transf_moverKardex_RemotoPicking(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos, insertarPicking);
        }
        
        public string transf_nombreUsuario(string nombreCorto) {
            return base.Channel.transf_nombreUsuario(nombreCorto);
        }
        
        public string transf_obtenerEmail(string nombreCorto) {
            return base.Channel.transf_obtenerEmail(nombreCorto);
        }
        
        public string transf_obtenerNombreBodega(string idBodega, string sucursal, string oficina) {
            return base.Channel.transf_obtenerNombreBodega(idBodega, sucursal, oficina);
        }
        
        public string Transf_moverKardex_Remoto(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos) {
            return base.Channel.Transf_moverKardex_Remoto(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos);
        }
        
        public System.Data.DataTable Transf_StockProductos_Remoto(string codigoArticulos, string oficina, string sucursal, string idBodega) {
            return base.Channel.Transf_StockProductos_Remoto(codigoArticulos, oficina, sucursal, idBodega);
        }
        
        public System.Data.DataTable Transf_CargarBodegaTodos() {
            return base.Channel.Transf_CargarBodegaTodos();
        }
        
        public string[] Wester_Concilia(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, string fecha, string tipo_fecha) {
            return base.Channel.Wester_Concilia(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, trnSequenceGenerator, cwu_username, cwu_usernameremote, cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname, fecha, tipo_fecha);
        }
        
        public string[] Wester_ImpresionPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname) {
            return base.Channel.Wester_ImpresionPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, trnSequenceGenerator, cwu_username, cwu_usernameremote, cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname);
        }
        
        public string[] Wester_CargarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname) {
            return base.Channel.Wester_CargarDatosPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, trnSequenceGenerator, cwu_username, cwu_usernameremote, cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname);
        }
        
        public string Wester_ProcesarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string codigo, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, int secuencial) {
            return base.Channel.Wester_ProcesarDatosPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, codigo, cwu_username, cwu_usernameremote, cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname, secuencial);
        }
        
        public string Wester_ConfirmarPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string codigo, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, int secuencial) {
            return base.Channel.Wester_ConfirmarPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, codigo, cwu_username, cwu_usernameremote, cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname, secuencial);
        }
        
        public string obtenerDatosServicioExterno(string tipoDocumento, string documento, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, int convenio) {
            return base.Channel.obtenerDatosServicioExterno(tipoDocumento, documento, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, convenio);
        }
        
        public string devolverTokenConvenio(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio) {
            return base.Channel.devolverTokenConvenio(numeroMetodo, urlMetodo, tipoMetodo, dt_parametros, dt_cabeceras, urlServicio);
        }
        
        public void obtenerToken(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio) {
            base.Channel.obtenerToken(numeroMetodo, urlMetodo, tipoMetodo, dt_parametros, dt_cabeceras, urlServicio);
        }
        
        public string VerificarVenta(System.Data.DataTable dt_productos, System.Data.DataTable dt_diagnosticos, int numero_convenio, int codigoContrato, int numeroPersona, System.Data.DataTable dt_metodos, System.Data.DataTable dt_delivery, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token, string CodigoPlan) {
            return base.Channel.VerificarVenta(dt_productos, dt_diagnosticos, numero_convenio, codigoContrato, numeroPersona, dt_metodos, dt_delivery, dt_parametros, dt_cabeceras, urlServicio, token, CodigoPlan);
        }
        
        public string ConfirmarVenta(string envioCredito, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token) {
            return base.Channel.ConfirmarVenta(envioCredito, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token);
        }
        
        public string AnularVenta(string envioAnulacion, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token) {
            return base.Channel.AnularVenta(envioAnulacion, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token);
        }
        
        public string ConciliarVentas(string envioAnulacion, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token) {
            return base.Channel.ConciliarVentas(envioAnulacion, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token);
        }
        
        public string obtenerTokenDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio) {
            return base.Channel.obtenerTokenDispensacion(numeroMetodo, urlMetodo, tipoMetodo, dt_parametros, dt_cabeceras, urlServicio);
        }
        
        public string refreshTokenDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio) {
            return base.Channel.refreshTokenDispensacion(numeroMetodo, urlMetodo, tipoMetodo, dt_parametros, dt_cabeceras, urlServicio);
        }
        
        public string obtenerRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, System.Data.DataTable dt_puntos, string urlServicio) {
            return base.Channel.obtenerRecetaDispensacion(numeroMetodo, urlMetodo, tipoMetodo, dt_metodos, dt_parametros, dt_cabeceras, dt_puntos, urlServicio);
        }
        
        public string anularRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio) {
            return base.Channel.anularRecetaDispensacion(numeroMetodo, urlMetodo, tipoMetodo, dt_metodos, dt_parametros, dt_cabeceras, urlServicio);
        }
        
        public string validarRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, System.Data.DataTable dt_puntos, string urlServicio, string datosEnvio) {
            return base.Channel.validarRecetaDispensacion(numeroMetodo, urlMetodo, tipoMetodo, dt_metodos, dt_parametros, dt_cabeceras, dt_puntos, urlServicio, datosEnvio);
        }
        
        public string ConfirmarRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, System.Data.DataTable dt_puntos, string urlServicio, string datosEnvio) {
            return base.Channel.ConfirmarRecetaDispensacion(numeroMetodo, urlMetodo, tipoMetodo, dt_metodos, dt_parametros, dt_cabeceras, dt_puntos, urlServicio, datosEnvio);
        }
        
        public string ConfirmarDetalleReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, int EMEDIC_Principio, double EMEDIC_ValorPrincipio, int EMEDIC_CantidadPrincipio, double EMEDIC_TotalFactura, double EMEDIC_ValorCopago, string EMEDIC_Producto, int EMEDIC_CantidaProducto, double EMEDIC_ValorProducto, int Receta) {
            return base.Channel.ConfirmarDetalleReceta(EMEDIC_Receta, EMEDIC_Convenio, EMEDIC_Contrasenia, EMEDIC_NombreOficina, EMEDIC_NombreSucursal, EMEDIC_NumeroFactura, EMEDIC_FechaFactura, EMEDIC_Principio, EMEDIC_ValorPrincipio, EMEDIC_CantidadPrincipio, EMEDIC_TotalFactura, EMEDIC_ValorCopago, EMEDIC_Producto, EMEDIC_CantidaProducto, EMEDIC_ValorProducto, Receta);
        }
        
        public string ConfirmarCabeceraReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, double EMEDIC_TotalFactura, double EMEDIC_TotalCopago, int Receta) {
            return base.Channel.ConfirmarCabeceraReceta(EMEDIC_Receta, EMEDIC_Convenio, EMEDIC_Contrasenia, EMEDIC_NombreOficina, EMEDIC_NombreSucursal, EMEDIC_NumeroFactura, EMEDIC_FechaFactura, EMEDIC_TotalFactura, EMEDIC_TotalCopago, Receta);
        }
        
        public string ReversarDetalleReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, int EMEDIC_Principio, double EMEDIC_Valor, int EMEDIC_Cantidad, double EMEDIC_TotalFactura, double EMEDIC_ValorCopago, string EMEDIC_Producto, int EMEDIC_CantidaProducto, double EMEDIC_ValorProducto, int Receta) {
            return base.Channel.ReversarDetalleReceta(EMEDIC_Receta, EMEDIC_Convenio, EMEDIC_Contrasenia, EMEDIC_NombreOficina, EMEDIC_NombreSucursal, EMEDIC_NumeroFactura, EMEDIC_FechaFactura, EMEDIC_Principio, EMEDIC_Valor, EMEDIC_Cantidad, EMEDIC_TotalFactura, EMEDIC_ValorCopago, EMEDIC_Producto, EMEDIC_CantidaProducto, EMEDIC_ValorProducto, Receta);
        }
        
        public string ReversarCabeceraReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, double EMEDIC_TotalFactura, double EMEDIC_TotalCopago, int Receta) {
            return base.Channel.ReversarCabeceraReceta(EMEDIC_Receta, EMEDIC_Convenio, EMEDIC_Contrasenia, EMEDIC_NombreOficina, EMEDIC_NombreSucursal, EMEDIC_NumeroFactura, EMEDIC_FechaFactura, EMEDIC_TotalFactura, EMEDIC_TotalCopago, Receta);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.CabeceraReceta ObtenerRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta) {
            return base.Channel.ObtenerRecetaMSP(usuario, contrasena, usuario_ext, contrasena_ext, ruc, num_establecimiento, receta);
        }
        
        public string ConfirmarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string aplicaexoneracion, string token) {
            return base.Channel.ConfirmarRecetaMSP(usuario, contrasena, usuario_ext, contrasena_ext, ruc, num_establecimiento, receta, aplicaexoneracion, token);
        }
        
        public string CancelarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string token) {
            return base.Channel.CancelarRecetaMSP(usuario, contrasena, usuario_ext, contrasena_ext, ruc, num_establecimiento, receta, token);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.RecetaGen ConsultaReceta(string numReceta, int idPARInstitucion, int idConvenio) {
            return base.Channel.ConsultaReceta(numReceta, idPARInstitucion, idConvenio);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Result ConfirmacionReceta(LogicaNegociosPV.Proxy.ws_pventa.RecetaGen Data, int idPARInstitucion, int idConvenio, string token) {
            return base.Channel.ConfirmacionReceta(Data, idPARInstitucion, idConvenio, token);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Result AnulacionReceta(LogicaNegociosPV.Proxy.ws_pventa.Result Data, int idPARInstitucion, int idConvenio) {
            return base.Channel.AnulacionReceta(Data, idPARInstitucion, idConvenio);
        }
        
        public System.Data.DataTable ObtenerPAR_DiagnosticosConvenios(long idConvenio, string diag_codigo, string diag_nombre_diagnostico, string diag_estado, string diag_grupo) {
            return base.Channel.ObtenerPAR_DiagnosticosConvenios(idConvenio, diag_codigo, diag_nombre_diagnostico, diag_estado, diag_grupo);
        }
        
        public string AutorizacionCheque(string user, string passwd, string tipocedula, string cedula, int annac, int banco, string numerocuenta, string numerocheque, decimal monto, string codigoestablecimiento, int sexo, string telefono) {
            return base.Channel.AutorizacionCheque(user, passwd, tipocedula, cedula, annac, banco, numerocuenta, numerocheque, monto, codigoestablecimiento, sexo, telefono);
        }
        
        public string ConfirmaAutorizacionCheque(string user, string passwd, string cedulac, int bancoc, string numerocuentac, string numerochequec, string resultadoc, string codigoc) {
            return base.Channel.ConfirmaAutorizacionCheque(user, passwd, cedulac, bancoc, numerocuentac, numerochequec, resultadoc, codigoc);
        }
        
        public string AnulaAutorizacionCheque(string user, string passwd, string cedulac, string numerocuentac, string numerochequec, string resultadoc, string codigoc) {
            return base.Channel.AnulaAutorizacionCheque(user, passwd, cedulac, numerocuentac, numerochequec, resultadoc, codigoc);
        }
        
        public System.Data.DataTable TraerDatosRecargas(string serie_factura) {
            return base.Channel.TraerDatosRecargas(serie_factura);
        }
        
        public string ProcesarPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombre_cliente, string apellido_cliente, string pedido, string nombreFarmacia, decimal total, decimal subtotalBase_12, decimal subtotal, decimal base_12, decimal iva_porcentaje, string oficina, string sucursal, string compania, string caja, string tipo_envio, int tipo_diferido, string banco, string tarjeta) {
            return base.Channel.ProcesarPaymentez(id_cliente, email_cliente, tlf_cliente, nombre_cliente, apellido_cliente, pedido, nombreFarmacia, total, subtotalBase_12, subtotal, base_12, iva_porcentaje, oficina, sucursal, compania, caja, tipo_envio, tipo_diferido, banco, tarjeta);
        }
        
        public string ReenvioLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombreFarmacia, decimal total, string oficina, string sucursal, string compania, string caja, string tipo_envio, string codigo_pay, string link_pay) {
            return base.Channel.ReenvioLinkPaymentez(id_cliente, email_cliente, tlf_cliente, nombreFarmacia, total, oficina, sucursal, compania, caja, tipo_envio, codigo_pay, link_pay);
        }
        
        public string RegenerarLinkPaymentez(string id_cliente, string email_cliente, string nombre_cliente, string apellido_cliente, string tlf_cliente, string tipo_envio, string codigo_pay, string link_pay, int tipo_diferido, string banco, string tarjeta) {
            return base.Channel.RegenerarLinkPaymentez(id_cliente, email_cliente, nombre_cliente, apellido_cliente, tlf_cliente, tipo_envio, codigo_pay, link_pay, tipo_diferido, banco, tarjeta);
        }
        
        public System.Data.DataTable SolicitudDiferidosPaymentez() {
            return base.Channel.SolicitudDiferidosPaymentez();
        }
        
        public string InactivaLinkPaymentez(string codigo_pay, string link_pay) {
            return base.Channel.InactivaLinkPaymentez(codigo_pay, link_pay);
        }
        
        public string AnularLinkPaymentez(string codigo_pay, string link_pay) {
            return base.Channel.AnularLinkPaymentez(codigo_pay, link_pay);
        }
        
        public string ProcesarPayPhone(string numero_telefono, string codigo_pais, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, string oficina, string sucursal, string compania, string serie_factura) {
            return base.Channel.ProcesarPayPhone(numero_telefono, codigo_pais, Total, SubtotalBase_12, Subtotal, Base_12, oficina, sucursal, compania, serie_factura);
        }
        
        public string AnularPayPhone(string id_transaccion, string oficina, string sucursal, string compania, decimal total, string telefono, string autorizacion) {
            return base.Channel.AnularPayPhone(id_transaccion, oficina, sucursal, compania, total, telefono, autorizacion);
        }
        
        public string CambiarEstadoRecarga(string numero_registro) {
            return base.Channel.CambiarEstadoRecarga(numero_registro);
        }
        
        public string ValidarCupon(string sucursal, string oficina, string caja, string cupon, string serie_factura) {
            return base.Channel.ValidarCupon(sucursal, oficina, caja, cupon, serie_factura);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.PV_IPCLIENTES[] Cajas_ObtenerDatosServidor(string ipMaquina) {
            return base.Channel.Cajas_ObtenerDatosServidor(ipMaquina);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Usuario[] Cajas_ObtenerDatosUsuario(string usuario) {
            return base.Channel.Cajas_ObtenerDatosUsuario(usuario);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] Cajas_CajaAbiertaUsuario(string usuario, string sucursal, string oficina, string estadoCaja) {
            return base.Channel.Cajas_CajaAbiertaUsuario(usuario, sucursal, oficina, estadoCaja);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerAvancesPendientes(string oficina, string estadoAvance, System.DateTime fechaInicio, System.DateTime fechaFin) {
            return base.Channel.Cajas_ObtenerAvancesPendientes(oficina, estadoAvance, fechaInicio, fechaFin);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Usuario[] Cajas_ObtenerUsuarioOficina(string oficina) {
            return base.Channel.Cajas_ObtenerUsuarioOficina(oficina);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Oficina[] Cajas_ObtenerOficinas() {
            return base.Channel.Cajas_ObtenerOficinas();
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] Cajas_CajasAbiertasFechas(string estadoCaja, string sucursal, string oficina, System.DateTime fechaApertura, System.DateTime fechaCiere) {
            return base.Channel.Cajas_CajasAbiertasFechas(estadoCaja, sucursal, oficina, fechaApertura, fechaCiere);
        }
        
        public decimal Cajas_ObtenerValorAperturaEfectivo(string estadoCaja, string serieMovimiento, string oficina) {
            return base.Channel.Cajas_ObtenerValorAperturaEfectivo(estadoCaja, serieMovimiento, oficina);
        }
        
        public decimal Cajas_ObtenerValorAperturaCheque(string estadoCaja, string serieMovimiento, string oficina) {
            return base.Channel.Cajas_ObtenerValorAperturaCheque(estadoCaja, serieMovimiento, oficina);
        }
        
        public decimal Cajas_ObtenerValorApertura(string estadoCaja, string serieMovimiento, string oficina) {
            return base.Channel.Cajas_ObtenerValorApertura(estadoCaja, serieMovimiento, oficina);
        }
        
        public decimal Cajas_ObtenerVentasPorTipoTransaccion(System.DateTime fechaApertura, System.DateTime fechaCierre, string usuario, string sucursal, string oficina, string codigoMovimiento, string observacioncaja, string tipoOperacion, string formaPago) {
            return base.Channel.Cajas_ObtenerVentasPorTipoTransaccion(fechaApertura, fechaCierre, usuario, sucursal, oficina, codigoMovimiento, observacioncaja, tipoOperacion, formaPago);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientosCajaReporte(System.DateTime fechaApertura, System.DateTime fechaCierre, string oficina) {
            return base.Channel.Cajas_ObtenerMovimientosCajaReporte(fechaApertura, fechaCierre, oficina);
        }
        
        public decimal Cajas_ObtenerVentasCierreCaja(System.DateTime fechaApertura, System.DateTime fechaCierre, string usuario, string sucursal, string oficina, string formaPago, string visualizaResumenV) {
            return base.Channel.Cajas_ObtenerVentasCierreCaja(fechaApertura, fechaCierre, usuario, sucursal, oficina, formaPago, visualizaResumenV);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientoPorSerie(string oficina, string serieMovimiento) {
            return base.Channel.Cajas_ObtenerMovimientoPorSerie(oficina, serieMovimiento);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Response Cajas_GuardarDescuentoCaja(string serieMovimiento, string descuentoAplicado, string observacionSobrantes, string observacionCaja, bool esDescuentoCaja) {
            return base.Channel.Cajas_GuardarDescuentoCaja(serieMovimiento, descuentoAplicado, observacionSobrantes, observacionCaja, esDescuentoCaja);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] Cajas_CajasAbiertas(string estadoCaja, string sucursal, string oficina, System.DateTime fechaApertura, System.DateTime fechaCierre) {
            return base.Channel.Cajas_CajasAbiertas(estadoCaja, sucursal, oficina, fechaApertura, fechaCierre);
        }
        
        public bool Cajas_ValidarCustodio(string oficina, string sucursal) {
            return base.Channel.Cajas_ValidarCustodio(oficina, sucursal);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientosApertura(string estadoCaja, string sucursal, string oficina, System.DateTime fechaApertura, System.DateTime fechaCierre) {
            return base.Channel.Cajas_ObtenerMovimientosApertura(estadoCaja, sucursal, oficina, fechaApertura, fechaCierre);
        }
        
        public decimal Cajas_ObtenerVentasCierreCajaGeneral(System.DateTime fechaApertura, System.DateTime fechaCierre, string sucursal, string oficina, string formaPago, string visualizaResumenV) {
            return base.Channel.Cajas_ObtenerVentasCierreCajaGeneral(fechaApertura, fechaCierre, sucursal, oficina, formaPago, visualizaResumenV);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.Response Cajas_GuardarListCaja(LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] BC_Cajas) {
            return base.Channel.Cajas_GuardarListCaja(BC_Cajas);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_REL_TipoProcesoMovimientos[] Cajas_ObtenerTipoProcesosMovimiento() {
            return base.Channel.Cajas_ObtenerTipoProcesosMovimiento();
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_PAR_Custodios[] Cajas_ObtenerCustodioOficina(string sucursal, string oficina) {
            return base.Channel.Cajas_ObtenerCustodioOficina(sucursal, oficina);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosBoveda_Cab[] Cajas_ObtenerDepositosFecha(System.DateTime fechaMovimiento) {
            return base.Channel.Cajas_ObtenerDepositosFecha(fechaMovimiento);
        }
        
        public System.Data.DataTable SolicitudesporCancelar(string numero_idproveedor) {
            return base.Channel.SolicitudesporCancelar(numero_idproveedor);
        }
        
        public bool ActualizarSolicitudPagado(string codigo_solicitud, string observaciones) {
            return base.Channel.ActualizarSolicitudPagado(codigo_solicitud, observaciones);
        }
        
        public System.Data.DataTable OficinasPago(string oficina) {
            return base.Channel.OficinasPago(oficina);
        }
        
        public string PagarSolicitudLiquidacion(string codigo, string sucursal, string oficina, int caja, string cajero, string bodega, string centrocosto, string ipcaja) {
            return base.Channel.PagarSolicitudLiquidacion(codigo, sucursal, oficina, caja, cajero, bodega, centrocosto, ipcaja);
        }
        
        public string LN_PedidosDif_ObtenerConexion() {
            return base.Channel.LN_PedidosDif_ObtenerConexion();
        }
        
        public System.Data.DataTable LN_PedidosDif_EjecturaSQL(string SQLQUERY, string tabla) {
            return base.Channel.LN_PedidosDif_EjecturaSQL(SQLQUERY, tabla);
        }
        
        public System.Data.DataTable LN_PedidosDif_pedidocab(string filtro, string order) {
            return base.Channel.LN_PedidosDif_pedidocab(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_pedidodet(string filtro, string order) {
            return base.Channel.LN_PedidosDif_pedidodet(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_ambiente(string filtro, string order) {
            return base.Channel.LN_PedidosDif_ambiente(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_direcciones(string filtro, string order) {
            return base.Channel.LN_PedidosDif_direcciones(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_Restricciones(string filtro, string order) {
            return base.Channel.LN_PedidosDif_Restricciones(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_Restriccion_Clientes(string filtro, string order) {
            return base.Channel.LN_PedidosDif_Restriccion_Clientes(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_detalleRestriccion(string filtro, string order) {
            return base.Channel.LN_PedidosDif_detalleRestriccion(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_detalle_Descuento(string filtro, string order) {
            return base.Channel.LN_PedidosDif_detalle_Descuento(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_descuentos_cliente(string filtro, string order) {
            return base.Channel.LN_PedidosDif_descuentos_cliente(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_descuentos(string filtro, string order) {
            return base.Channel.LN_PedidosDif_descuentos(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_clientes(string filtro, string order) {
            return base.Channel.LN_PedidosDif_clientes(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_articulos(string filtro, string order) {
            return base.Channel.LN_PedidosDif_articulos(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_clases(string filtro, string order) {
            return base.Channel.LN_PedidosDif_clases(filtro, order);
        }
        
        public System.Data.DataTable LN_PedidosDif_bonificaciones(string filtro, string order) {
            return base.Channel.LN_PedidosDif_bonificaciones(filtro, order);
        }
        
        public string LN_PedidosDif_guardarvariastablas(System.Data.DataSet dstablas, bool[] nuevos, long pedido) {
            return base.Channel.LN_PedidosDif_guardarvariastablas(dstablas, nuevos, pedido);
        }
        
        public string LN_PedidosDif_grabarpedido(System.Data.DataSet ds, string direccion, string codvendedor, string observacionaut, string obsevacionfact, decimal IVA, long numpedido, string ipservidor) {
            return base.Channel.LN_PedidosDif_grabarpedido(ds, direccion, codvendedor, observacionaut, obsevacionfact, IVA, numpedido, ipservidor);
        }
        
        public System.Data.DataTable LN_PedidosDif_estadopedidos() {
            return base.Channel.LN_PedidosDif_estadopedidos();
        }
        
        public string LN_PedidosDif_cambiarestado(string estado) {
            return base.Channel.LN_PedidosDif_cambiarestado(estado);
        }
        
        public System.Data.DataTable FE_ObtenerCodigoDocumento(string abreviatura) {
            return base.Channel.FE_ObtenerCodigoDocumento(abreviatura);
        }
        
        public System.Data.DataTable FE_ObtenerClientePortalFactElectronica(string numero_idcliente, string tipo_idcliente) {
            return base.Channel.FE_ObtenerClientePortalFactElectronica(numero_idcliente, tipo_idcliente);
        }
        
        public System.Data.DataTable FE_ObtenerDireccionPortalFactElectronica(string sucursal) {
            return base.Channel.FE_ObtenerDireccionPortalFactElectronica(sucursal);
        }
        
        public System.Data.DataTable LN_Empresas_ObtenerEmpresas(string filtro) {
            return base.Channel.LN_Empresas_ObtenerEmpresas(filtro);
        }
        
        public System.Data.DataTable LN_Empresas_ObtenerEmpresasIpServicios(string codigoEmpresa, string nombreBdd, string filtroAdicional) {
            return base.Channel.LN_Empresas_ObtenerEmpresasIpServicios(codigoEmpresa, nombreBdd, filtroAdicional);
        }
        
        public void Humana() {
            base.Channel.Humana();
        }
        
        public bool LN_Promociones_guardarAperturaCajaRecetaElectr(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result) {
            return base.Channel.LN_Promociones_guardarAperturaCajaRecetaElectr(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente, ref result);
        }
        
        public LogicaNegociosPV.Proxy.ws_pventa.CabeceraReceta ValidarOrdenAtencionInmedical(string cedulacliente, int ordenatencion, string[] listproductos) {
            return base.Channel.ValidarOrdenAtencionInmedical(cedulacliente, ordenatencion, listproductos);
        }
        
        public string ConfirmarOrdenAtencionInmedical(int ordenatencion, string codautorizacion, string nro_factura, string nro_autorizacion, string direccionfarmacia, decimal totalfactura, LogicaNegociosPV.Proxy.ws_pventa.DetalleReceta[] listadetalle) {
            return base.Channel.ConfirmarOrdenAtencionInmedical(ordenatencion, codautorizacion, nro_factura, nro_autorizacion, direccionfarmacia, totalfactura, listadetalle);
        }
        
        public System.Data.DataTable ObtenerTipoDocumentoEnvioMatriz(bool todos) {
            return base.Channel.ObtenerTipoDocumentoEnvioMatriz(todos);
        }
        
        public System.Data.DataTable ObtenerDeparatamento(bool todos) {
            return base.Channel.ObtenerDeparatamento(todos);
        }
        
        public System.Data.DataTable ObtenerAreas(string oficina, bool todos) {
            return base.Channel.ObtenerAreas(oficina, todos);
        }
        
        public System.Data.DataTable ObtenerDocumentosValijasParametrizados(string idtipoDocumento, string codigodepartamento, string codigoarea, string cedularesponsable, string nombreDocumento, string idDocumentoValija) {
            return base.Channel.ObtenerDocumentosValijasParametrizados(idtipoDocumento, codigodepartamento, codigoarea, cedularesponsable, nombreDocumento, idDocumentoValija);
        }
        
        public string TR_CrearCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado) {
            return base.Channel.TR_CrearCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
        }
        
        public System.Data.DataTable TR_ObtenerTarjetaRegaloTipo() {
            return base.Channel.TR_ObtenerTarjetaRegaloTipo();
        }
        
        public string TR_ActualizarCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado) {
            return base.Channel.TR_ActualizarCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
        }
        
        public bool LN_TR_guardarAperturaCaja(System.Data.DataSet dsTablas, System.Data.DataSet dsKardex, ref string result) {
            return base.Channel.LN_TR_guardarAperturaCaja(dsTablas, dsKardex, ref result);
        }
        
        public System.Data.DataTable BuscarTransaccionesAprobadasTarjeta(string lote, string mid, string tid, string num_tarjeta) {
            return base.Channel.BuscarTransaccionesAprobadasTarjeta(lote, mid, tid, num_tarjeta);
        }
        
        public string BuscarTransaccionesAtada(string lote, string mid, string tid, string secuencial, string autorizacion, string num_tarjeta) {
            return base.Channel.BuscarTransaccionesAtada(lote, mid, tid, secuencial, autorizacion, num_tarjeta);
        }
        
        public System.Data.DataTable BuscarTramasPendiente(string lote, string mid, string tid) {
            return base.Channel.BuscarTramasPendiente(lote, mid, tid);
        }
        
        public string ModificarEstadoTramaFactura(string lote, string mid, string tid, string serieFactura, string nuevoEstado) {
            return base.Channel.ModificarEstadoTramaFactura(lote, mid, tid, serieFactura, nuevoEstado);
        }
        
        public string ModificarEstadoTrama(string autorizacion, string secuencial, string mid, string tid, string nuevoEstado) {
            return base.Channel.ModificarEstadoTrama(autorizacion, secuencial, mid, tid, nuevoEstado);
        }
        
        public string Grabar_md_Tramas(System.Data.DataTable md_TRAMAS) {
            return base.Channel.Grabar_md_Tramas(md_TRAMAS);
        }
        
        public System.Data.DataTable ObtenerTramaPagoTarjeta(string fecha, string numero_tarjeta, string numero_autorizacion) {
            return base.Channel.ObtenerTramaPagoTarjeta(fecha, numero_tarjeta, numero_autorizacion);
        }
        
        public System.Data.DataTable ObtenerParametrosCompania(string oficina) {
            return base.Channel.ObtenerParametrosCompania(oficina);
        }
        
        public System.Data.DataTable ObtenerParametrosCaja(string oficina, string caja) {
            return base.Channel.ObtenerParametrosCaja(oficina, caja);
        }
        
        public System.Data.DataTable ObtenerEstructuraTabla(string nombre_tabla) {
            return base.Channel.ObtenerEstructuraTabla(nombre_tabla);
        }
        
        public string ObtenerSiguienteSecuenciaTrama(string mid, string tid) {
            return base.Channel.ObtenerSiguienteSecuenciaTrama(mid, tid);
        }
        
        public System.Data.DataTable ObtenerCajasPinpad(string ipPinpad, string tid) {
            return base.Channel.ObtenerCajasPinpad(ipPinpad, tid);
        }
        
        public string EjecutoProcesoControl(string lote, string terminales) {
            return base.Channel.EjecutoProcesoControl(lote, terminales);
        }
        
        public string ObtenerSiguienteSecuenciaProcesoControl(string mid, string terminales) {
            return base.Channel.ObtenerSiguienteSecuenciaProcesoControl(mid, terminales);
        }
        
        public System.Data.DataTable ObtenerTramaParaAnulacion(string mid, string tid, string secuencial, string autorizacion, string lote) {
            return base.Channel.ObtenerTramaParaAnulacion(mid, tid, secuencial, autorizacion, lote);
        }
        
        public System.Data.DataTable ObtenerDesglosecanDeTrama(string numeroTarjeta, string autorizacion) {
            return base.Channel.ObtenerDesglosecanDeTrama(numeroTarjeta, autorizacion);
        }
        
        public System.Data.DataTable ObtenerBancosConFrecuencuenciaPago() {
            return base.Channel.ObtenerBancosConFrecuencuenciaPago();
        }
        
        public System.Data.DataTable ObtenerTarjetasConFrecuencuenciaPago(string codigo_banco) {
            return base.Channel.ObtenerTarjetasConFrecuencuenciaPago(codigo_banco);
        }
        
        public System.Data.DataTable ObtenerTipoCreditoDeTarjeta(string codigo_banco, string Financiadora) {
            return base.Channel.ObtenerTipoCreditoDeTarjeta(codigo_banco, Financiadora);
        }
        
        public System.Data.DataTable ObtenerTipoCreditoDeBin(string codigo_fiannciadora) {
            return base.Channel.ObtenerTipoCreditoDeBin(codigo_fiannciadora);
        }
        
        public System.Data.DataTable ObtenerPlazoDeTipoCredito(string codigo_banco, string Financiadora, string tipoCredito) {
            return base.Channel.ObtenerPlazoDeTipoCredito(codigo_banco, Financiadora, tipoCredito);
        }
        
        public System.Data.DataTable ObtenerFrecienciaPagoPayphone(string codigo_financiadora, string codigo_medianet) {
            return base.Channel.ObtenerFrecienciaPagoPayphone(codigo_financiadora, codigo_medianet);
        }
        
        public System.Data.DataTable ObtenerVTCBines(string bin_tarjeta) {
            return base.Channel.ObtenerVTCBines(bin_tarjeta);
        }
        
        public System.Data.DataTable DF_Requerimiento_autorizacion(string codigo_local, string numero_caja, string direccion_servidor, string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion) {
            return base.Channel.DF_Requerimiento_autorizacion(codigo_local, numero_caja, direccion_servidor, trama, total, tipo_diferido, numero_meses, iva, codigo_verificacion);
        }
        
        public System.Data.DataTable DF_Requerimiento_anulazion(string codigo_local, string numero_caja, string direccion_servidor, string numero_auditoria, string numero_autorizacion) {
            return base.Channel.DF_Requerimiento_anulazion(codigo_local, numero_caja, direccion_servidor, numero_auditoria, numero_autorizacion);
        }
        
        public void DF_GenerarResumenVentasAutomatico(string codigo_local, string numero_caja, string direccion_servidor) {
            base.Channel.DF_GenerarResumenVentasAutomatico(codigo_local, numero_caja, direccion_servidor);
        }
        
        public void DF_GenerarResumenVentasManual(string codigo_local, string numero_caja, string direccion_servidor, System.DateTime fecha) {
            base.Channel.DF_GenerarResumenVentasManual(codigo_local, numero_caja, direccion_servidor, fecha);
        }
        
        public System.Data.DataTable DF_ObtenerDatosMid(string compania, string oficina) {
            return base.Channel.DF_ObtenerDatosMid(compania, oficina);
        }
        
        public System.Data.DataTable DF_ObtenerDatosTid(string oficina) {
            return base.Channel.DF_ObtenerDatosTid(oficina);
        }
        
        public System.Data.DataTable DF_ObtenerCajasporOficina(string compania, string sucursal, string oficina) {
            return base.Channel.DF_ObtenerCajasporOficina(compania, sucursal, oficina);
        }
        
        public System.Data.DataTable DF_ObtenerRespuestas() {
            return base.Channel.DF_ObtenerRespuestas();
        }
        
        public bool DF_GrabarCambios(System.Data.DataSet dsMidTid) {
            return base.Channel.DF_GrabarCambios(dsMidTid);
        }
        
        public string LN_LOG_GrabarLOG(System.Data.DataSet dsLogs, string Usuario, string estacionID, string Tipo, string numFact, string OFicina, string Sucursal, string TipoDoc) {
            return base.Channel.LN_LOG_GrabarLOG(dsLogs, Usuario, estacionID, Tipo, numFact, OFicina, Sucursal, TipoDoc);
        }
        
        public System.Data.DataTable ObtenerDatosAPLICACION(string Where) {
            return base.Channel.ObtenerDatosAPLICACION(Where);
        }
        
        public System.Data.DataTable ObtenerDatosMODULOS(string Where) {
            return base.Channel.ObtenerDatosMODULOS(Where);
        }
        
        public System.Data.DataTable ObtenerDatosTRANSACCIONES(string Where) {
            return base.Channel.ObtenerDatosTRANSACCIONES(Where);
        }
        
        public System.Data.DataTable ObtenerOFICINAPARAMETRIZACION(string Where) {
            return base.Channel.ObtenerOFICINAPARAMETRIZACION(Where);
        }
        
        public object GrabarSeguridad(System.Data.DataTable dtaplicacion, System.Data.DataTable dtusuario, System.Data.DataTable dtmodulos, System.Data.DataTable dttransacciones, System.Data.DataTable dtatribuciones) {
            return base.Channel.GrabarSeguridad(dtaplicacion, dtusuario, dtmodulos, dttransacciones, dtatribuciones);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina) {
            return base.Channel.LN_ACCAJA_ObtenerUsuarios(fechaTransaccion, sucursal, Oficina);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerCierresCaja(string fechaTransaccion, string usuario) {
            return base.Channel.LN_ACCAJA_ObtenerCierresCaja(fechaTransaccion, usuario);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerAperturaCaja(string Id_Log) {
            return base.Channel.LN_ACCAJA_ObtenerAperturaCaja(Id_Log);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado) {
            return base.Channel.LN_ACCAJA_ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerAperturaCajas(string fechaDesde, string FechaHasta, string sucursal, string oficina) {
            return base.Channel.LN_ACCAJA_ObtenerAperturaCajas(fechaDesde, FechaHasta, sucursal, oficina);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta) {
            return base.Channel.LN_ACCAJA_ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerTodosDsctosCaja(string fechaHasta) {
            return base.Channel.LN_ACCAJA_ObtenerTodosDsctosCaja(fechaHasta);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerAperturaAnterior(string userID, string fechaFactura) {
            return base.Channel.LN_ACCAJA_ObtenerAperturaAnterior(userID, fechaFactura);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerCierreCajaSiguiente(string Id_Log) {
            return base.Channel.LN_ACCAJA_ObtenerCierreCajaSiguiente(Id_Log);
        }
        
        public System.Data.DataTable LN_ACCAJA_ObtenerMovAnular(string SerieFactura) {
            return base.Channel.LN_ACCAJA_ObtenerMovAnular(SerieFactura);
        }
        
        public System.Data.DataTable ObtenerUbicacionPL(string codigosTrans) {
            return base.Channel.ObtenerUbicacionPL(codigosTrans);
        }
        
        public System.Data.DataTable sacarMailsOficinas(string oficina, string sucursal) {
            return base.Channel.sacarMailsOficinas(oficina, sucursal);
        }
        
        public string abrirArchivo(System.Data.DataTable dtExcel, string url, string bodegaEnvia, string sucursalEnvia, string oficinaEnvia, string bodegaRecibe, string Usuario, string idTraspaso, System.DateTime fecha, string mailUsuario, string Observaciones) {
            return base.Channel.abrirArchivo(dtExcel, url, bodegaEnvia, sucursalEnvia, oficinaEnvia, bodegaRecibe, Usuario, idTraspaso, fecha, mailUsuario, Observaciones);
        }
        
        public string obtenerClienteServicioSalud(string RUC, string TipoID, string Identificacion) {
            return base.Channel.obtenerClienteServicioSalud(RUC, TipoID, Identificacion);
        }
        
        public string validarClienteServicio(string xml) {
            return base.Channel.validarClienteServicio(xml);
        }
        
        public string actualizarDetalleAutorizacion(string xml) {
            return base.Channel.actualizarDetalleAutorizacion(xml);
        }
        
        public string insertaActualizarCliente(string xml) {
            return base.Channel.insertaActualizarCliente(xml);
        }
        
        public System.Data.DataSet getDSNovartis_Tarjeta(string tracktarjeta, string userId, string caja, string codFarmaciaNovartis, ref string xmlenvio, ref string xmlretorno) {
            return base.Channel.getDSNovartis_Tarjeta(tracktarjeta, userId, caja, codFarmaciaNovartis, ref xmlenvio, ref xmlretorno);
        }
        
        public System.Data.DataSet getDSVenta_Novartis(ref string msg, string UserId, string PuntoVenta, string autorizacionSRI, string numeroFactura, string SerieFactura, System.Data.DataSet dsPromo, System.Data.DataTable dtArticulos, string tipoMFN, int secuencial) {
            return base.Channel.getDSVenta_Novartis(ref msg, UserId, PuntoVenta, autorizacionSRI, numeroFactura, SerieFactura, dsPromo, dtArticulos, tipoMFN, secuencial);
        }
        
        public string Devolucion_MedicacionFrecuente_Novartis(ref string msg, string UserId, string PuntoVenta, string numeroFactura, string SerieFactura, string numeroDevolucion, string SerieDevolucion, System.Data.DataSet dsNovartis, System.Data.DataSet dsVentas) {
            return base.Channel.Devolucion_MedicacionFrecuente_Novartis(ref msg, UserId, PuntoVenta, numeroFactura, SerieFactura, numeroDevolucion, SerieDevolucion, dsNovartis, dsVentas);
        }
        
        public string GrabarVenta_MFNovartis(System.Data.DataSet dsVenta) {
            return base.Channel.GrabarVenta_MFNovartis(dsVenta);
        }
        
        public System.Data.DataSet ProcesarCompra(System.Data.DataTable DatosCabecera, System.Data.DataTable DatosArticulos) {
            return base.Channel.ProcesarCompra(DatosCabecera, DatosArticulos);
        }
        
        public System.Data.DataSet ConsultarTarjeta(System.Data.DataTable DatosCabecera) {
            return base.Channel.ConsultarTarjeta(DatosCabecera);
        }
        
        public string CerrarCompra(string CotizacionId, string Tarjeta) {
            return base.Channel.CerrarCompra(CotizacionId, Tarjeta);
        }
        
        public string CancelarCompra(string CotizacionId, string Tarjeta) {
            return base.Channel.CancelarCompra(CotizacionId, Tarjeta);
        }
        
        public System.Data.DataSet DevolverCompra(System.Data.DataTable DatosCabecera, System.Data.DataTable DatosArticulos) {
            return base.Channel.DevolverCompra(DatosCabecera, DatosArticulos);
        }
        
        public System.Data.DataTable getSchemaDatosCabecera() {
            return base.Channel.getSchemaDatosCabecera();
        }
        
        public System.Data.DataTable getSchemaDatosDetalle() {
            return base.Channel.getSchemaDatosDetalle();
        }
        
        public System.Data.DataTable EjecutarConsultaNombreTabla(string sql, string nombre_tabla) {
            return base.Channel.EjecutarConsultaNombreTabla(sql, nombre_tabla);
        }
        
        public System.Data.DataTable SacaTipoDevClientes(string tipo) {
            return base.Channel.SacaTipoDevClientes(tipo);
        }
        
        public System.Data.DataTable SacaTipoCausa(string abreviatura) {
            return base.Channel.SacaTipoCausa(abreviatura);
        }
        
        public System.DateTime ObtenerFecha() {
            return base.Channel.ObtenerFecha();
        }
        
        public System.Data.DataTable SacarFacturaCab(string factura, string tipoDocumento, string tipo_idcliente, string numero_idcliente) {
            return base.Channel.SacarFacturaCab(factura, tipoDocumento, tipo_idcliente, numero_idcliente);
        }
        
        public System.Data.DataTable SacarFacturaDet(string factura) {
            return base.Channel.SacarFacturaDet(factura);
        }
        
        public System.Data.DataTable SacarFacturaDetCalravex(string factura) {
            return base.Channel.SacarFacturaDetCalravex(factura);
        }
        
        public System.Data.DataTable SacarFacturaDetCanje(string factura) {
            return base.Channel.SacarFacturaDetCanje(factura);
        }
        
        public System.Data.DataTable SacarFacturaDetArticulo(string codigo, string nivel_bonificacion) {
            return base.Channel.SacarFacturaDetArticulo(codigo, nivel_bonificacion);
        }
        
        public System.Data.DataTable SacarUltimaFacturaCliente(string numero_idcliente) {
            return base.Channel.SacarUltimaFacturaCliente(numero_idcliente);
        }
        
        public bool GrabarUnaTabla(System.Data.DataTable dt) {
            return base.Channel.GrabarUnaTabla(dt);
        }
        
        public bool GrabarDataSet(System.Data.DataSet ds) {
            return base.Channel.GrabarDataSet(ds);
        }
        
        public string ConsultaProductosReceta(int numReceta, string rucReceta, string clave, int Receta) {
            return base.Channel.ConsultaProductosReceta(numReceta, rucReceta, clave, Receta);
        }
        
        public string EstadoWebServiceReceta(int numReceta, string rucReceta, string clave, int Receta) {
            return base.Channel.EstadoWebServiceReceta(numReceta, rucReceta, clave, Receta);
        }
        
        public System.Data.DataSet TablasRecetas(int numReceta, string rucReceta, string clave, int Receta) {
            return base.Channel.TablasRecetas(numReceta, rucReceta, clave, Receta);
        }
        
        public System.Data.DataTable ADMRP_RC_formaspagos(string forma_pago) {
            return base.Channel.ADMRP_RC_formaspagos(forma_pago);
        }
        
        public System.Data.DataTable ADMRP_RC_tarjeta(string tarjeta) {
            return base.Channel.ADMRP_RC_tarjeta(tarjeta);
        }
        
        public System.Data.DataTable ADMRP_RC_estados() {
            return base.Channel.ADMRP_RC_estados();
        }
        
        public System.Data.DataTable ADMRP_RC_BuscarOC(string proveedor, string oc) {
            return base.Channel.ADMRP_RC_BuscarOC(proveedor, oc);
        }
        
        public System.Data.DataTable ADMRP_RC_TodosLosTurnos() {
            return base.Channel.ADMRP_RC_TodosLosTurnos();
        }
        
        public System.Data.DataTable ADMRP_RC_Clases(string clase) {
            return base.Channel.ADMRP_RC_Clases(clase);
        }
        
        public System.Data.DataTable ADMRP_RC_Lineas(string clase) {
            return base.Channel.ADMRP_RC_Lineas(clase);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarArticulosB(string compania) {
            return base.Channel.ADMRP_RC_SacarArticulosB(compania);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarArticulos5(string descrip, string codigo, string cla, string lin, bool kit) {
            return base.Channel.ADMRP_RC_SacarArticulos5(descrip, codigo, cla, lin, kit);
        }
        
        public System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos2(string codigo, string caja) {
            return base.Channel.ADMRP_RC_CodigoBarrasArticulos2(codigo, caja);
        }
        
        public System.Data.DataTable ADMRP_RC_caja() {
            return base.Channel.ADMRP_RC_caja();
        }
        
        public System.Data.DataTable ADMRP_RC_sacarcausas3(string cod_causa, string descripcion, string abrebviatura) {
            return base.Channel.ADMRP_RC_sacarcausas3(cod_causa, descripcion, abrebviatura);
        }
        
        public System.Data.DataTable ADMRP_RC_Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar, string turno, string estado) {
            return base.Channel.ADMRP_RC_Turno(proveedor, documento, codigo, fecha, fechaf, hangar, turno, estado);
        }
        
        public System.Data.DataTable ADMRP_RC_Turno1(string turno) {
            return base.Channel.ADMRP_RC_Turno1(turno);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarcausas(string mov) {
            return base.Channel.ADMRP_RC_sacarcausas(mov);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarKardexCaus(string caus) {
            return base.Channel.ADMRP_RC_SacarKardexCaus(caus);
        }
        
        public bool ADMRP_RC_grabar(System.Data.DataTable dtTable) {
            return base.Channel.ADMRP_RC_grabar(dtTable);
        }
        
        public bool ADMRP_RC_grabards(System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabards(obj);
        }
        
        public bool ADMRP_RC_grabarOficinas(System.Data.DataTable dtTable) {
            return base.Channel.ADMRP_RC_grabarOficinas(dtTable);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarOrdenCompraCab(string orden) {
            return base.Channel.ADMRP_RC_sacarOrdenCompraCab(orden);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarOrdenCompraDet(string orden) {
            return base.Channel.ADMRP_RC_sacarOrdenCompraDet(orden);
        }
        
        public System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos(string codigobarra) {
            return base.Channel.ADMRP_RC_CodigoBarrasArticulos(codigobarra);
        }
        
        public int ADMRP_RC_SacarUltimoidRecibirCabecera() {
            return base.Channel.ADMRP_RC_SacarUltimoidRecibirCabecera();
        }
        
        public System.Data.DataTable ADMRP_RC_SacarRecibirDetalle(string id) {
            return base.Channel.ADMRP_RC_SacarRecibirDetalle(id);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarRecibirCabecera(string id) {
            return base.Channel.ADMRP_RC_SacarRecibirCabecera(id);
        }
        
        public bool ADMRP_RC_grabar3(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabar3(dtTableCab, dtTableDet, obj);
        }
        
        public bool ADMRP_RC_grabark(System.Data.DataTable dtTable, System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabark(dtTable, obj);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarOficinasDev(string oficina) {
            return base.Channel.ADMRP_RC_SacarOficinasDev(oficina);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarOficinasTOD(string oficina) {
            return base.Channel.ADMRP_RC_SacarOficinasTOD(oficina);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarBodegasTOD(string oficina) {
            return base.Channel.ADMRP_RC_SacarBodegasTOD(oficina);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarKardexMov(string mov) {
            return base.Channel.ADMRP_RC_SacarKardexMov(mov);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarOficinas4(string sucursal, string descripcion, string oficinas, string oficinano) {
            return base.Channel.ADMRP_RC_SacarOficinas4(sucursal, descripcion, oficinas, oficinano);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarOficinas(string sucursal, string oficina, string idbodega) {
            return base.Channel.ADMRP_RC_SacarOficinas(sucursal, oficina, idbodega);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarSucursales() {
            return base.Channel.ADMRP_RC_SacarSucursales();
        }
        
        public string ADMRP_RC_SacarSiguienteidDesgCanc() {
            return base.Channel.ADMRP_RC_SacarSiguienteidDesgCanc();
        }
        
        public string ADMRP_RC_SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega) {
            return base.Channel.ADMRP_RC_SacarSiguienteidDev(oficina, compania, sucursal, idpunto, idbodega);
        }
        
        public bool ADMRP_RC_grabars(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet) {
            return base.Channel.ADMRP_RC_grabars(dtTableCab, dtTableDet);
        }
        
        public System.Data.DataTable ADMRP_RC_BuscarOCEas(string proveedor, string oc) {
            return base.Channel.ADMRP_RC_BuscarOCEas(proveedor, oc);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarAmbiente() {
            return base.Channel.ADMRP_RC_SacarAmbiente();
        }
        
        public bool ADMRP_RC_grabardev(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataTable dtUbicacion, System.Data.DataSet obj) {
            return base.Channel.ADMRP_RC_grabardev(dtTableCab, dtTableDet, dtUbicacion, obj);
        }
        
        public System.Data.DataTable ADMRP_RC_ObtenerArticulosBodegaProductos(string idBodega, string Oficina, string Sucursal, string codigos) {
            return base.Channel.ADMRP_RC_ObtenerArticulosBodegaProductos(idBodega, Oficina, Sucursal, codigos);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarArticulosExistentes(string compania, string codigos) {
            return base.Channel.ADMRP_RC_SacarArticulosExistentes(compania, codigos);
        }
        
        public bool ADMRP_RC_grabarPedidosValravioValdaLor(System.Data.DataSet dsPedido, System.Data.DataSet dsArtElimi) {
            return base.Channel.ADMRP_RC_grabarPedidosValravioValdaLor(dsPedido, dsArtElimi);
        }
        
        public int ADMRP_RC_sacarUltimoIdPedidoPuntualAUT() {
            return base.Channel.ADMRP_RC_sacarUltimoIdPedidoPuntualAUT();
        }
        
        public System.Data.DataTable ADMRP_RC_sacarPedidoPuntualnumero(string numerocompra) {
            return base.Channel.ADMRP_RC_sacarPedidoPuntualnumero(numerocompra);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarPedidoPuntualDetalle(string numerocompra) {
            return base.Channel.ADMRP_RC_sacarPedidoPuntualDetalle(numerocompra);
        }
        
        public int ADMRP_RC_sacarUltimoIdPedidoPuntualDetalle() {
            return base.Channel.ADMRP_RC_sacarUltimoIdPedidoPuntualDetalle();
        }
        
        public bool ADMRP_RC_grabarconTRCDP(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, string[] xml, string ipserver) {
            return base.Channel.ADMRP_RC_grabarconTRCDP(bddeasy, bddCDP, xml, ipserver);
        }
        
        public bool ADMRP_RC_grabarconTRCDPATR(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, System.Data.DataTable dtarticulos, string[] xml, string ipserver) {
            return base.Channel.ADMRP_RC_grabarconTRCDPATR(bddeasy, bddCDP, dtarticulos, xml, ipserver);
        }
        
        public string ADMRP_RC_grabarconTRCDPstr(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, string[] xml, string ipserver) {
            return base.Channel.ADMRP_RC_grabarconTRCDPstr(bddeasy, bddCDP, xml, ipserver);
        }
        
        public string ADMRP_RC_grabarconTRCDPATRstr(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, System.Data.DataTable dtarticulos, string[] xml, string ipserver) {
            return base.Channel.ADMRP_RC_grabarconTRCDPATRstr(bddeasy, bddCDP, dtarticulos, xml, ipserver);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos) {
            return base.Channel.ADMRP_RC_sacarBodegaProducto(compania, sucursal, oficina, idbodega, articulos);
        }
        
        public System.Data.DataTable ADMU_RC_Usuario(string cedula) {
            return base.Channel.ADMU_RC_Usuario(cedula);
        }
        
        public System.Data.DataTable ADMT_RC_sacargrupos() {
            return base.Channel.ADMT_RC_sacargrupos();
        }
        
        public System.Data.DataTable ADMT_RC_sacarubicaciongrupos(string codigos) {
            return base.Channel.ADMT_RC_sacarubicaciongrupos(codigos);
        }
        
        public System.Data.DataTable ADMRP_RC_TodosLosTurnosT(string ocs) {
            return base.Channel.ADMRP_RC_TodosLosTurnosT(ocs);
        }
        
        public System.Data.DataTable ADMRP_RC_BuscarOCT(string proveedor, string oc) {
            return base.Channel.ADMRP_RC_BuscarOCT(proveedor, oc);
        }
        
        public bool ADMT_RC_grabar(System.Data.DataSet obj) {
            return base.Channel.ADMT_RC_grabar(obj);
        }
        
        public System.Data.DataTable ADMT_RC_EjecutarSql(string sentence, string tabla) {
            return base.Channel.ADMT_RC_EjecutarSql(sentence, tabla);
        }
        
        public bool ADMRP_RC_guardarCambioFact(System.Data.DataTable dtrecdetfact) {
            return base.Channel.ADMRP_RC_guardarCambioFact(dtrecdetfact);
        }
        
        public System.Data.DataTable KP_RC_crearCabeceraK(string aplicacion) {
            return base.Channel.KP_RC_crearCabeceraK(aplicacion);
        }
        
        public System.Data.DataTable KP_RC_crearDetalleK(string aplicacion) {
            return base.Channel.KP_RC_crearDetalleK(aplicacion);
        }
        
        public System.Data.DataSet KP_RC_TablasKardex(System.Data.DataTable dtCabMovInvent, System.Data.DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega, string compania, string sucursal, bool farmacia, string aplicacion) {
            return base.Channel.KP_RC_TablasKardex(dtCabMovInvent, dtDetMovInvent, cargarini, oficina, idbodega, compania, sucursal, farmacia, aplicacion);
        }
        
        public System.Data.DataTable KP_RC_sacarcausas(string cod_causa, string descripcion, string abrebviatura, string aplicacion) {
            return base.Channel.KP_RC_sacarcausas(cod_causa, descripcion, abrebviatura, aplicacion);
        }
        
        public System.Data.DataTable KP_RC_sacarMovimientos(string tipo_movimiento, string aplicacion) {
            return base.Channel.KP_RC_sacarMovimientos(tipo_movimiento, aplicacion);
        }
        
        public System.Data.DataTable KP_RC_SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal, string aplicacion) {
            return base.Channel.KP_RC_SacarKardexArt(articulos, oficina, idbodega, compania, sucursal, aplicacion);
        }
        
        public long KP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega, string aplicacion) {
            return base.Channel.KP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega, aplicacion);
        }
        
        public long KP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov, string aplicacion) {
            return base.Channel.KP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov, aplicacion);
        }
        
        public System.Data.DataTable ADMU_RC_SacarPerfilUsuario(string usuario) {
            return base.Channel.ADMU_RC_SacarPerfilUsuario(usuario);
        }
        
        public System.Data.DataTable ADMT_RC_sacargrupo(string id) {
            return base.Channel.ADMT_RC_sacargrupo(id);
        }
        
        public System.Data.DataTable ADMT_RC_ubicacionART(string codigo) {
            return base.Channel.ADMT_RC_ubicacionART(codigo);
        }
        
        public long ADMT_RC_SacarIdIngresoCab(string usuario) {
            return base.Channel.ADMT_RC_SacarIdIngresoCab(usuario);
        }
        
        public System.Data.DataTable ADMT_RC_sacarIngreso_Det(string coding, string usuario) {
            return base.Channel.ADMT_RC_sacarIngreso_Det(coding, usuario);
        }
        
        public System.Data.DataTable ADMT_RC_sacarIngreso_Cab(string coding, string usuario) {
            return base.Channel.ADMT_RC_sacarIngreso_Cab(coding, usuario);
        }
        
        public System.Data.DataTable ADMT_RC_ubicacionARTS(string codigos) {
            return base.Channel.ADMT_RC_ubicacionARTS(codigos);
        }
        
        public System.Data.DataTable ADMTU_RC_Turno(string turno) {
            return base.Channel.ADMTU_RC_Turno(turno);
        }
        
        public System.Data.DataTable ADMTU_RC_TurnoDetalle(string turno) {
            return base.Channel.ADMTU_RC_TurnoDetalle(turno);
        }
        
        public bool ADMTU_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet) {
            return base.Channel.ADMTU_RC_grabar(dtTableCab, dtTableDet);
        }
        
        public bool ADMTU_RC_grabar1(System.Data.DataTable dtTable) {
            return base.Channel.ADMTU_RC_grabar1(dtTable);
        }
        
        public System.Data.DataTable ADMCPD_RC_EjecutarSQL(string sentence, string tabla) {
            return base.Channel.ADMCPD_RC_EjecutarSQL(sentence, tabla);
        }
        
        public bool ADMCPD_RC_grabar(System.Data.DataSet obj) {
            return base.Channel.ADMCPD_RC_grabar(obj);
        }
        
        public string TR_SecuencialCodigoTarjetasRegalo() {
            return base.Channel.TR_SecuencialCodigoTarjetasRegalo();
        }
        
        public string TR_GrabarDataSet(System.Data.DataSet ds) {
            return base.Channel.TR_GrabarDataSet(ds);
        }
        
        public System.Data.DataTable TR_BuscarCodigosCabTarjetaRegalo(string codigo, string descripcion, string fecha_inicio, string fecha_fin) {
            return base.Channel.TR_BuscarCodigosCabTarjetaRegalo(codigo, descripcion, fecha_inicio, fecha_fin);
        }
        
        public System.Data.DataTable TR_BuscarCodigosDetTarjetaRegalo(string codigoCab) {
            return base.Channel.TR_BuscarCodigosDetTarjetaRegalo(codigoCab);
        }
        
        public System.Data.DataTable LN_PuntoVenta_obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal) {
            return base.Channel.LN_PuntoVenta_obtenerValorFactura(oficina, idCajaReg, usuario, sucursal);
        }
        
        public System.Data.DataTable LN_PuntoVenta_obtenerUsuariosOficina(string oficina, string sucursal) {
            return base.Channel.LN_PuntoVenta_obtenerUsuariosOficina(oficina, sucursal);
        }
        
        public System.Data.DataTable LN_PuntoVenta_obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina) {
            return base.Channel.LN_PuntoVenta_obtenerAvancesOficina(oficina, sucursal, fechaOficina);
        }
        
        public System.Data.DataTable LN_PuntoVenta_obtenerAvancesCaducados(string fechaFin) {
            return base.Channel.LN_PuntoVenta_obtenerAvancesCaducados(fechaFin);
        }
        
        public System.Data.DataTable LN_PuntoVenta_obtenerNumeroFactura() {
            return base.Channel.LN_PuntoVenta_obtenerNumeroFactura();
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturas(string Where) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturas(Where);
        }
        
        public System.Data.DataTable LN_PuntoVenta_SacaCajasActivasUsuario(string usuario, string fecha_factura) {
            return base.Channel.LN_PuntoVenta_SacaCajasActivasUsuario(usuario, fecha_factura);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerDetalleFacturas(string Where) {
            return base.Channel.LN_PuntoVenta_ObtenerDetalleFacturas(Where);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerArticulos(string codigos) {
            return base.Channel.LN_PuntoVenta_ObtenerArticulos(codigos);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerCODMedicos() {
            return base.Channel.LN_PuntoVenta_ObtenerCODMedicos();
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstrMedicos() {
            return base.Channel.LN_PuntoVenta_ObtenerEstrMedicos();
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc) {
            return base.Channel.LN_PuntoVenta_ObtenerSecuencialFarm(Compania, Sucursal, Oficina, estacionId, Fecha, TipoDoc);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturasPsicotropicos(FechaDesde, fechaHasta, estacionId, tipoMedico, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerMaxCabeceraDcto(string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerMaxCabeceraDcto(sucursal, oficina);
        }
        
        public string LN_PuntoVenta_guardarDescuentosCaja(System.Data.DataSet dsDescuentosCaja) {
            return base.Channel.LN_PuntoVenta_guardarDescuentosCaja(dsDescuentosCaja);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturasPromociones(FechaDesde, fechaHasta, estacionId, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFPagoSinConvenios(string where) {
            return base.Channel.LN_PuntoVenta_ObtenerFPagoSinConvenios(where);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerCabReceta(string where) {
            return base.Channel.LN_PuntoVenta_ObtenerCabReceta(where);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerDetReceta(string where) {
            return base.Channel.LN_PuntoVenta_ObtenerDetReceta(where);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo) {
            return base.Channel.LN_PuntoVenta_ObtenerArticulosReceta(cedula, fechaInic, fechaFin, Articulo);
        }
        
        public string[] archivossistemas(string direccion) {
            return base.Channel.archivossistemas(direccion);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogicaNegociosPV.Proxy.ws_pventa.getfilesResponse LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoap.getfiles(LogicaNegociosPV.Proxy.ws_pventa.getfilesRequest request) {
            return base.Channel.getfiles(request);
        }

        public byte[] getfiles(string rootCompleted, string nombrearchivo, string extencion) {
            LogicaNegociosPV.Proxy.ws_pventa.getfilesRequest inValue = new LogicaNegociosPV.Proxy.ws_pventa.getfilesRequest();
            inValue.rootCompleted = rootCompleted;
            inValue.nombrearchivo = nombrearchivo;
            inValue.extencion = extencion;
            LogicaNegociosPV.Proxy.ws_pventa.getfilesResponse retVal = ((LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoap)(this)).getfiles(inValue);
            return retVal.getfilesResult;
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiariasSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasDiariasSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiariasSinSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasDiariasSinSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }
        
        public System.Data.DataTable LN_Punto_ObtenerDatosRetencion(string where, string top) {
            return base.Channel.LN_Punto_ObtenerDatosRetencion(where, top);
        }
        
        public System.Data.DataTable LN_Punto_ObtenerPARComprobantesRetencion(string where, string top) {
            return base.Channel.LN_Punto_ObtenerPARComprobantesRetencion(where, top);
        }
        
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(serieFactura);
        }
        
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(serieFactura);
        }
        
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDetallesFact(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrDetallesFact(serieFactura);
        }
        
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrFormaPago(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrFormaPago(serieFactura);
        }
        
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDescuentos(string serieFactura) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrDescuentos(serieFactura);
        }
        
        public System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrPorFechas(string fechaDesde, string fechaHasta) {
            return base.Channel.LN_ReimprimirFacturas_ObtenerEstrPorFechas(fechaDesde, fechaHasta);
        }
        
        public System.Data.DataTable LN_Seguridad_ObtenerDatosOficina(string where) {
            return base.Channel.LN_Seguridad_ObtenerDatosOficina(where);
        }
        
        public System.Data.DataTable LN_Seguridad_ObtenerDatosCompania(string where) {
            return base.Channel.LN_Seguridad_ObtenerDatosCompania(where);
        }
        
        public object[] LN_Seguridad_DatosBDD_LOGIN_PASSWORD(string App, string Clave) {
            return base.Channel.LN_Seguridad_DatosBDD_LOGIN_PASSWORD(App, Clave);
        }
        
        public System.Data.DataTable LN_Seguridad_ObtenerSucursales(string TOP, string Where) {
            return base.Channel.LN_Seguridad_ObtenerSucursales(TOP, Where);
        }
        
        public System.Data.DataTable LN_Seguridad_ObtenerOficinas(string TOP, string Where) {
            return base.Channel.LN_Seguridad_ObtenerOficinas(TOP, Where);
        }
        
        public System.Data.DataSet LN_Seguridad_ObtenerAccesos(string Aplicacion, string usuario) {
            return base.Channel.LN_Seguridad_ObtenerAccesos(Aplicacion, usuario);
        }
        
        public System.Data.DataTable LN_Seguridad_EjecutarSQL(string sql) {
            return base.Channel.LN_Seguridad_EjecutarSQL(sql);
        }
        
        public System.Data.DataTable MF_Saca_Promocion_Premios(string id_art_promocion, string opcion) {
            return base.Channel.MF_Saca_Promocion_Premios(id_art_promocion, opcion);
        }
        
        public System.Data.DataTable MF_Buscar_Clientes(string codigo, string descripcion) {
            return base.Channel.MF_Buscar_Clientes(codigo, descripcion);
        }
        
        public System.Data.DataTable MF_Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion) {
            return base.Channel.MF_Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales, ubicacion);
        }
        
        public bool MF_Buscar_NotaCredito(string serie_factura, string numero_id, string codigo_producto) {
            return base.Channel.MF_Buscar_NotaCredito(serie_factura, numero_id, codigo_producto);
        }
        
        public System.Data.DataTable MF_Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales) {
            return base.Channel.MF_Factura_Cliente_Producto(numero_idcliente, codigo_producto, bodega, numero_facturas_virtuales);
        }
        
        public System.Data.DataTable MF_Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas) {
            return base.Channel.MF_Saca_Promociones_Codigo(codigo, cantidad, bodega, es_acumulable, oficinas_facturas, cantidad_facturas);
        }
        
        public string MF_ValidarIP(string ip) {
            return base.Channel.MF_ValidarIP(ip);
        }
        
        public int MF_Modificar_Facturas(System.Data.DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio) {
            return base.Channel.MF_Modificar_Facturas(dtFacturas, oficina, num_fact_canjeadas, id_articulos_promocion, id_premio);
        }
        
        public bool MF_Reverso_Autorizacion(int numero_autorizacion) {
            return base.Channel.MF_Reverso_Autorizacion(numero_autorizacion);
        }
        
        public bool MF_Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id) {
            return base.Channel.MF_Guarda_Ingreso_Facturas(compania, sucursal, oficina, id_bodega, sri, num_factura, numero_idcliente, nombre_cli, cod_art, cantidad, usuario, tipo_id);
        }
        
        public System.Data.DataTable MF_Saca_Promociones(int id_articulo_promocion) {
            return base.Channel.MF_Saca_Promociones(id_articulo_promocion);
        }
        
        public System.Data.DataTable MF_Saca_PromocionesFarmacias(string codigo_producto, int cantidad) {
            return base.Channel.MF_Saca_PromocionesFarmacias(codigo_producto, cantidad);
        }
        
        public System.Data.DataTable MF_EjecutarConsulta(string sql, string nombre_tabla, string ubicacion) {
            return base.Channel.MF_EjecutarConsulta(sql, nombre_tabla, ubicacion);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarArticulosCodigoBarra(string descrip, string codigo, string cla, string lin, bool kit, string codigoBarra) {
            return base.Channel.ADMRP_RC_SacarArticulosCodigoBarra(descrip, codigo, cla, lin, kit, codigoBarra);
        }
        
        public System.Data.DataTable ADMPVP_RC_sacarprovincias() {
            return base.Channel.ADMPVP_RC_sacarprovincias();
        }
        
        public System.Data.DataTable ADMPVP_RC_sacarciudad() {
            return base.Channel.ADMPVP_RC_sacarciudad();
        }
        
        public string ADMPVP_RC_ObtenerFecha() {
            return base.Channel.ADMPVP_RC_ObtenerFecha();
        }
        
        public System.Data.DataTable ADMPVP_RC_tipos() {
            return base.Channel.ADMPVP_RC_tipos();
        }
        
        public System.Data.DataTable ADMPVP_RC_estados() {
            return base.Channel.ADMPVP_RC_estados();
        }
        
        public System.Data.DataTable ADMPVP_RC_sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo) {
            return base.Channel.ADMPVP_RC_sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }
        
        public System.Data.DataTable ADMPVP_RC_sacaravancesdet(string idavance) {
            return base.Channel.ADMPVP_RC_sacaravancesdet(idavance);
        }
        
        public System.Data.DataTable ADMPVP_RC_sacaravancescab(string idavance, string descripcion) {
            return base.Channel.ADMPVP_RC_sacaravancescab(idavance, descripcion);
        }
        
        public string ADMPVP_RC_sacarultimoidavance() {
            return base.Channel.ADMPVP_RC_sacarultimoidavance();
        }
        
        public System.Data.DataTable ADMPVP_RC_sacaroficinasavances(string fechainicio, string fechafin, string idavance) {
            return base.Channel.ADMPVP_RC_sacaroficinasavances(fechainicio, fechafin, idavance);
        }
        
        public bool ADMPVP_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet) {
            return base.Channel.ADMPVP_RC_grabar(dtTableCab, dtTableDet);
        }
        
        public System.Data.DataTable ADMRP_RC_Proveedores() {
            return base.Channel.ADMRP_RC_Proveedores();
        }
        
        public System.Data.DataTable ADMRP_EjecutarSQL(string sentence, string tabla) {
            return base.Channel.ADMRP_EjecutarSQL(sentence, tabla);
        }
        
        public System.Data.DataTable ADMRP_RC_Hangar(string hangar, string todos, string estado) {
            return base.Channel.ADMRP_RC_Hangar(hangar, todos, estado);
        }
        
        public System.Data.DataTable ADMRP_RC_Documetos(string t, string oc) {
            return base.Channel.ADMRP_RC_Documetos(t, oc);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarMovimientos(string tipo_movimiento) {
            return base.Channel.ADMRP_RC_sacarMovimientos(tipo_movimiento);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarMovimientosChbox(string tipo_movimiento) {
            return base.Channel.ADMRP_RC_SacarMovimientosChbox(tipo_movimiento);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarMovimientos2(string tipo_movimiento, string descripcion) {
            return base.Channel.ADMRP_RC_sacarMovimientos2(tipo_movimiento, descripcion);
        }
        
        public System.Data.DataTable ADMRP_RC_estado() {
            return base.Channel.ADMRP_RC_estado();
        }
        
        public System.Data.DataTable ADMRP_RC_TipoID() {
            return base.Channel.ADMRP_RC_TipoID();
        }
        
        public System.Data.DataTable ADMRP_RC_SacarFacturaDet(string factura) {
            return base.Channel.ADMRP_RC_SacarFacturaDet(factura);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarMovimentoKardex(string compania, string sucursal, string oficina, string id_bodega, string movimiento, string fechai, string fechaf, string articulo) {
            return base.Channel.ADMRP_RC_SacarMovimentoKardex(compania, sucursal, oficina, id_bodega, movimiento, fechai, fechaf, articulo);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarMotivomov(string causa) {
            return base.Channel.ADMRP_RC_sacarMotivomov(causa);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarArticulosKit(string compania, string articulo) {
            return base.Channel.ADMRP_RC_sacarArticulosKit(compania, articulo);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarArticulosNoKit(string articulo) {
            return base.Channel.ADMRP_RC_sacarArticulosNoKit(articulo);
        }
        
        public System.Data.DataTable ADMRP_RC_sacarArticulos(string compania, string articulos) {
            return base.Channel.ADMRP_RC_sacarArticulos(compania, articulos);
        }
        
        public long ADMRP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega) {
            return base.Channel.ADMRP_RC_SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }
        
        public long ADMRP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov) {
            return base.Channel.ADMRP_RC_SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarCliente(string cedula) {
            return base.Channel.ADMRP_RC_SacarCliente(cedula);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarFacturaCab(string factura, string tipoDocumento) {
            return base.Channel.ADMRP_RC_SacarFacturaCab(factura, tipoDocumento);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarDesglosecanc(string factura) {
            return base.Channel.ADMRP_RC_SacarDesglosecanc(factura);
        }
        
        public System.Data.DataTable ADMRP_RC_SacarDetallecanc(string factura) {
            return base.Channel.ADMRP_RC_SacarDetallecanc(factura);
        }
        
        public System.Data.DataTable LN_Convenios_ObtenerConvenioFormaPago(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioFormaPago(Where);
        }
        
        public System.Data.DataTable LN_Convenios_ObtenerConvenio(string Where, string TOP) {
            return base.Channel.LN_Convenios_ObtenerConvenio(Where, TOP);
        }
        
        public string LN_Convenios_GrabarConvenio(System.Data.DataSet dsConvenio) {
            return base.Channel.LN_Convenios_GrabarConvenio(dsConvenio);
        }
        
        public System.Data.DataTable LN_Convenios_ObtenerConvenioOficinas(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioOficinas(Where);
        }
        
        public System.Data.DataTable LN_Convenios_ObtenerConvenioMF(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioMF(Where);
        }
        
        public System.Data.DataTable LN_Convenios_ObtenerConvenioART(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioART(Where);
        }
        
        public string LN_Convenios_GrabarBarrasDescuento(System.Data.DataSet dsBarras) {
            return base.Channel.LN_Convenios_GrabarBarrasDescuento(dsBarras);
        }
        
        public string LN_Convenios_ModificarEstadoPedidoCalravex(string numeroPedido, string estadoPedido) {
            return base.Channel.LN_Convenios_ModificarEstadoPedidoCalravex(numeroPedido, estadoPedido);
        }
        
        public System.Data.DataTable LN_Empleados_ObtenerEmpleadosCentroCosto(string Where) {
            return base.Channel.LN_Empleados_ObtenerEmpleadosCentroCosto(Where);
        }
        
        public System.Data.DataTable LN_Empleados_ObtenerEmpleados(string Where) {
            return base.Channel.LN_Empleados_ObtenerEmpleados(Where);
        }
        
        public System.Data.DataTable LN_Bodega_EjecutarSQL(string sql) {
            return base.Channel.LN_Bodega_EjecutarSQL(sql);
        }
        
        public System.Data.DataTable LN_Bodega_ObtenerTraspasosCabecera(string TOP, string Where) {
            return base.Channel.LN_Bodega_ObtenerTraspasosCabecera(TOP, Where);
        }
        
        public System.Data.DataTable LN_Bodega_ObtenerTraspasosDetalle(string TOP, string Where) {
            return base.Channel.LN_Bodega_ObtenerTraspasosDetalle(TOP, Where);
        }
        
        public System.Data.DataTable LN_CONTABILIDAD_EjecutarSQL(string sql) {
            return base.Channel.LN_CONTABILIDAD_EjecutarSQL(sql);
        }
        
        public System.Data.DataTable LN_CONTABILIDAD_ObtenerBancos(string Where) {
            return base.Channel.LN_CONTABILIDAD_ObtenerBancos(Where);
        }
        
        public System.Data.DataTable LN_CONTABILIDAD_ObtenerCuentas(string Where) {
            return base.Channel.LN_CONTABILIDAD_ObtenerCuentas(Where);
        }
        
        public System.Data.DataTable LN_CONTABILIDAD_ObtenerDepositosPapeleta(string Where) {
            return base.Channel.LN_CONTABILIDAD_ObtenerDepositosPapeleta(Where);
        }
        
        public System.Data.DataTable LN_Devoluciones_ObtenerCodDevolucion() {
            return base.Channel.LN_Devoluciones_ObtenerCodDevolucion();
        }
        
        public System.Data.DataTable LN_Devoluciones_ObtenerCabDevolucion(string idDevolucion) {
            return base.Channel.LN_Devoluciones_ObtenerCabDevolucion(idDevolucion);
        }
        
        public System.Data.DataTable LN_Devoluciones_ObtenerDetDevolucion(string idDevolucion) {
            return base.Channel.LN_Devoluciones_ObtenerDetDevolucion(idDevolucion);
        }
        
        public System.Data.DataTable LN_Devoluciones_ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov) {
            return base.Channel.LN_Devoluciones_ObtenerDatosDevolucion(tipo, numDocumento, fechaInic, fechaFin, causa, TipoMov);
        }
        
        public System.Data.DataTable LN_Devoluciones_ObtenerValorDescuento(string idDevolucion, int secuencia) {
            return base.Channel.LN_Devoluciones_ObtenerValorDescuento(idDevolucion, secuencia);
        }
        
        public System.Data.DataTable LN_Devoluciones_ObtenerPorcentajeFactura(string serie_factura) {
            return base.Channel.LN_Devoluciones_ObtenerPorcentajeFactura(serie_factura);
        }
        
        public System.DateTime LN_GENERAL_ObtenerFecha() {
            return base.Channel.LN_GENERAL_ObtenerFecha();
        }
        
        public int LN_GENERAL_EjecutarNonQuery(string sql) {
            return base.Channel.LN_GENERAL_EjecutarNonQuery(sql);
        }
        
        public System.Data.DataTable LN_GENERAL_EjecutarSQL(string sql, string NameTable) {
            return base.Channel.LN_GENERAL_EjecutarSQL(sql, NameTable);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerDatos(string TableName, string Top, string Where) {
            return base.Channel.LN_GENERAL_ObtenerDatos(TableName, Top, Where);
        }
        
        public string LN_GENERAL_DatosEsyCash(string App, string Clave) {
            return base.Channel.LN_GENERAL_DatosEsyCash(App, Clave);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerDatosOficina(string where) {
            return base.Channel.LN_GENERAL_ObtenerDatosOficina(where);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerDatosCompania(string where) {
            return base.Channel.LN_GENERAL_ObtenerDatosCompania(where);
        }
        
        public object[] LN_GENERAL_DatosBDD_LOGIN_PASSWORD(string App, string Clave) {
            return base.Channel.LN_GENERAL_DatosBDD_LOGIN_PASSWORD(App, Clave);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerSucursales(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerSucursales(TOP, Where);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerOficinas(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerOficinas(TOP, Where);
        }
        
        public System.Data.DataSet LN_GENERAL_ObtenerTablasAnulacion(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerTablasAnulacion(TOP, Where);
        }
        
        public string LN_GENERAL_AnularFacturar(System.Data.DataSet Tablas) {
            return base.Channel.LN_GENERAL_AnularFacturar(Tablas);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerFormaPago(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerFormaPago(TOP, Where);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerTarjetas(string TOP, string Where) {
            return base.Channel.LN_GENERAL_ObtenerTarjetas(TOP, Where);
        }
        
        public System.Data.DataTable LN_GENERAL_ObtenerDesgloseCanc(string Where) {
            return base.Channel.LN_GENERAL_ObtenerDesgloseCanc(Where);
        }
        
        public System.Data.DataTable LN_GENERAL_SacarOficinaFranquiciado() {
            return base.Channel.LN_GENERAL_SacarOficinaFranquiciado();
        }
        
        public string LN_GENERAL_GrabarOficinas(System.Data.DataSet dsOficina) {
            return base.Channel.LN_GENERAL_GrabarOficinas(dsOficina);
        }
        
        public System.Data.DataTable LN_MedicacionFrecuente_ObtenerPromocionesMF() {
            return base.Channel.LN_MedicacionFrecuente_ObtenerPromocionesMF();
        }
        
        public long LN_PlanInventario_ObtenerIdPlan(string oficina) {
            return base.Channel.LN_PlanInventario_ObtenerIdPlan(oficina);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanInventario(string TOP, string where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanInventario(TOP, where);
        }
        
        public string LN_PlanInventario_GrabarPlanInventario(System.Data.DataSet dsPlanInventario, System.Data.DataSet dsKardex) {
            return base.Channel.LN_PlanInventario_GrabarPlanInventario(dsPlanInventario, dsKardex);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanArticulos(string TOP, string where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanArticulos(TOP, where);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanOficinas(string TOP, string where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanOficinas(TOP, where);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerCausa(string where) {
            return base.Channel.LN_PlanInventario_ObtenerCausa(where);
        }
        
        public string LN_PlanInventario_ModificarPlanArticulo(System.Data.DataSet dsPlanArticulo) {
            return base.Channel.LN_PlanInventario_ModificarPlanArticulo(dsPlanArticulo);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO) {
            return base.Channel.LN_PlanInventario_ObtenerImprimirPlan(ID_PLAN, OFICINA, ESTADO);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoCabecera(string TOP, string Where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanDescuentoCabecera(TOP, Where);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoDetalle(string TOP, string Where) {
            return base.Channel.LN_PlanInventario_ObtenerPlanDescuentoDetalle(TOP, Where);
        }
        
        public string LN_PlanInventario_GuardarPlanDescuentos(System.Data.DataSet dsPlanDescuentos) {
            return base.Channel.LN_PlanInventario_GuardarPlanDescuentos(dsPlanDescuentos);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanificacionesXDia(string Oficina) {
            return base.Channel.LN_PlanInventario_ObtenerPlanificacionesXDia(Oficina);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerPlanFacturacion(string Oficina, string id_plan) {
            return base.Channel.LN_PlanInventario_ObtenerPlanFacturacion(Oficina, id_plan);
        }
        
        public System.Data.DataTable LN_PlanInventario_ObtenerValorDescuento(string TOP, string Where) {
            return base.Channel.LN_PlanInventario_ObtenerValorDescuento(TOP, Where);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerDenominacion() {
            return base.Channel.LN_PuntoVenta_ObtenerDenominacion();
        }
        
        public string LN_PuntoVenta_ObtenerConexion() {
            return base.Channel.LN_PuntoVenta_ObtenerConexion();
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerEstructura(TIPO, oficina, sucursal, fecha, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerCabAvances(fechaInic, fechaFin, sucursal, oficina);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerResumenDiarioVentas(fechaInic, fechaFin, sucursal, oficina);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasPines(fechaInic, fechaFin, sucursal, oficina, prods, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerProdsPines() {
            return base.Channel.LN_PuntoVenta_ObtenerProdsPines();
        }
        
        public bool LN_PuntoVenta_guardarAperturaCaja(System.Data.DataSet dsAperturaCaja) {
            return base.Channel.LN_PuntoVenta_guardarAperturaCaja(dsAperturaCaja);
        }
        
        public bool LN_PuntoVenta_borrarDetallesAperturaCaja(System.Data.DataSet dsDetApertura) {
            return base.Channel.LN_PuntoVenta_borrarDetallesAperturaCaja(dsDetApertura);
        }
        
        public long LN_PuntoVenta_ObtenerCodigo() {
            return base.Channel.LN_PuntoVenta_ObtenerCodigo();
        }
        
        public System.Data.DataTable LN_PuntoVenta_EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja) {
            return base.Channel.LN_PuntoVenta_EstadoCaja(oficina, sucursal, fecha, usuario, codCaja);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja) {
            return base.Channel.LN_PuntoVenta_ObtenerAvances(oficina, sucursal, fecha, usuario, codCaja);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerDetallesAvances(long IDAPERTURACAJA) {
            return base.Channel.LN_PuntoVenta_ObtenerDetallesAvances(IDAPERTURACAJA);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasDiarias(fechaInic, fechaFin, sucursal, oficina, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago2(string Where, string Oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerFormaPago2(Where, Oficina);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDesc(string Oficina, string Sucursal) {
            return base.Channel.LN_PuntoVenta_ObtenerBarrasDesc(Oficina, Sucursal);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDescSinCon(string oficina, string Sucursal) {
            return base.Channel.LN_PuntoVenta_ObtenerBarrasDescSinCon(oficina, Sucursal);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago(string Oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerFormaPago(Oficina);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasTarjetas(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago) {
            return base.Channel.LN_PuntoVenta_ObtenerVentasConvSeg(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario, formapago);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario) {
            return base.Channel.LN_PuntoVenta_ObtenerFacturasFPago(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstrDepositos() {
            return base.Channel.LN_PuntoVenta_ObtenerEstrDepositos();
        }
        
        public bool LN_PuntoVenta_guardarDepositos(System.Data.DataSet dsDeposito) {
            return base.Channel.LN_PuntoVenta_guardarDepositos(dsDeposito);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerCabecera(long IDAPERTURACAJA) {
            return base.Channel.LN_PuntoVenta_ObtenerCabecera(IDAPERTURACAJA);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja) {
            return base.Channel.LN_PuntoVenta_ObtenerEstrDifCajas(sucursal, oficina, fecha, usuario, codcaja);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerMargenPorFarmacia(string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerMargenPorFarmacia(sucursal, oficina);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerReimprFacts(string sucursal, string oficina) {
            return base.Channel.LN_PuntoVenta_ObtenerReimprFacts(sucursal, oficina);
        }
        
        public string LN_PuntoVenta_esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario) {
            return base.Channel.LN_PuntoVenta_esCajaAbierta(oficina, fecha, idCajaReg, usuario);
        }
        
        public decimal LN_PuntoVenta_valEfectivo(string oficina, string fecha, int idCajaReg, string usuario) {
            return base.Channel.LN_PuntoVenta_valEfectivo(oficina, fecha, idCajaReg, usuario);
        }
        
        public System.Data.DataTable LN_PuntoVenta_obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal) {
            return base.Channel.LN_PuntoVenta_obtenerTodosDetalles(oficina, fecha, idCajaReg, usuario, sucursal);
        }
        
        public string HolaMundo() {
            return base.Channel.HolaMundo();
        }
        
        public string LN_Facturacion_GrabarUnaTabla(System.Data.DataTable dtTable) {
            return base.Channel.LN_Facturacion_GrabarUnaTabla(dtTable);
        }
        
        public string LN_Facturacion_ObtenerXMLFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP) {
            return base.Channel.LN_Facturacion_ObtenerXMLFactura(dtCab, dtDet, dtFP);
        }
        
        public System.Data.DataTable LN_Facturacion_SchemaCabecera() {
            return base.Channel.LN_Facturacion_SchemaCabecera();
        }
        
        public System.Data.DataTable LN_Facturacion_SchemaDetalle() {
            return base.Channel.LN_Facturacion_SchemaDetalle();
        }
        
        public System.Data.DataTable LN_Facturacion_SchemaFormaPago() {
            return base.Channel.LN_Facturacion_SchemaFormaPago();
        }
        
        public object[] LN_Facturacion_ObtenerArgumentosFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP) {
            return base.Channel.LN_Facturacion_ObtenerArgumentosFactura(dtCab, dtDet, dtFP);
        }
        
        public object[] LN_Facturacion_ObtenerArgumentosFacturaXML(string XML) {
            return base.Channel.LN_Facturacion_ObtenerArgumentosFacturaXML(XML);
        }
        
        public string LN_Facturacion_GrabarFactura(object[] Arg, string Nombre_Ip_Server) {
            return base.Channel.LN_Facturacion_GrabarFactura(Arg, Nombre_Ip_Server);
        }
        
        public string LN_Facturacion_GrabarFacturaXML(object XML, string Nombre_Ip_Server, string GeneraSecuencial, string ip_cliente) {
            return base.Channel.LN_Facturacion_GrabarFacturaXML(XML, Nombre_Ip_Server, GeneraSecuencial, ip_cliente);
        }
        
        public string LN_Facturacion_GetParametroAccesPoint(string App, string Clave) {
            return base.Channel.LN_Facturacion_GetParametroAccesPoint(App, Clave);
        }
        
        public string LN_Facturacion_AsignarGeneraSecuencia(string GeneraSecuencial) {
            return base.Channel.LN_Facturacion_AsignarGeneraSecuencia(GeneraSecuencial);
        }
        
        public string LN_Facturacion_SchemaUNAMaestroFactura(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle, System.Data.DataTable dtFormaPago) {
            return base.Channel.LN_Facturacion_SchemaUNAMaestroFactura(dtCabecera, dtDetalle, dtFormaPago);
        }
        
        public string LN_Facturacion_SchemaMaestroFactura2(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle) {
            return base.Channel.LN_Facturacion_SchemaMaestroFactura2(dtCabecera, dtDetalle);
        }
        
        public string[] LN_Facturacion_SchemaFormaPago1(System.Data.DataTable dtFormaPago) {
            return base.Channel.LN_Facturacion_SchemaFormaPago1(dtFormaPago);
        }
        
        public string LN_Facturacion_SchemaParametro(System.Data.DataTable dtParmaetro) {
            return base.Channel.LN_Facturacion_SchemaParametro(dtParmaetro);
        }
        
        public string LN_Facturacion_SchemaMaestroFactura() {
            return base.Channel.LN_Facturacion_SchemaMaestroFactura();
        }
        
        public bool LN_Facturacion_ComprimirGrupo() {
            return base.Channel.LN_Facturacion_ComprimirGrupo();
        }
        
        public string LN_Facturacion_FacturaUna() {
            return base.Channel.LN_Facturacion_FacturaUna();
        }
        
        public bool LN_Facturacion_Comprimir(string DirArchivoZIP, string DirArchivoAComprimir) {
            return base.Channel.LN_Facturacion_Comprimir(DirArchivoZIP, DirArchivoAComprimir);
        }
        
        public string LN_Facturacion_GenerarMaestroFactura(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF) {
            return base.Channel.LN_Facturacion_GenerarMaestroFactura(IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF, autorizacion_MF, aplica_MF);
        }
        
        public string LN_Facturacion_GenerarDetalleFactura(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string Serie_Factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF) {
            return base.Channel.LN_Facturacion_GenerarDetalleFactura(Compania, Sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }
        
        public string LN_Facturacion_GenerarFormaPagoFactura(string NumeroTransaccion, string TipoPago, string Serie_Factura, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio, string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string Comentario, string NumeroRetencion, string RetencionBienServicio) {
            return base.Channel.LN_Facturacion_GenerarFormaPagoFactura(NumeroTransaccion, TipoPago, Serie_Factura, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio, tipo, motivo_retencion, base_imponible, porcentaje, valor_retencion, Comentario, NumeroRetencion, RetencionBienServicio);
        }
        
        public string LN_Facturacion_Eliminar_Caracteres_Especiales(string cadCE, int estOtros) {
            return base.Channel.LN_Facturacion_Eliminar_Caracteres_Especiales(cadCE, estOtros);
        }
        
        public string LN_Facturacion_RetornarTipoPago(string TipoP) {
            return base.Channel.LN_Facturacion_RetornarTipoPago(TipoP);
        }
        
        public string LN_Facturacion_GenerarMaestroFacturaGuardar(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF) {
            return base.Channel.LN_Facturacion_GenerarMaestroFacturaGuardar(IdCompania, IdServicio, Compania, Sucursal, Oficina, tipo_documento, numero_factura, tipo_idcliente, numero_idcliente, fecha_factura, subtotalventa, subtotal, subtotal_noiva, iva, descuento, totalfactura, subtotalIce, moneda, formapago, estatus, direccion, saldofactura, plazo, estatuspago, codigo_vendedor, comision_ventas, codigo_entrega, tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision, flete, NombreTransporte, NumeroBultos, EstacionId, UserId, FechaRegistro, impreso, comentario, oldFormaPago, oldTotalFactura, CentrodeCosto, Multiplereferencia, SecuencialBanco, TipoComprobante, NumeroComprobante, OrdenInstalacion, NombreRazon, Serie_Factura, AutorizacionSRI, CaducidadAutSRI, Descuento_Factura, ValorIva, CaducidadMF, AutorizacionMF, NoFacturaReferenciaMF, codigo_medicoMF, autorizacion_MF, aplica_MF);
        }
        
        public string LN_Facturacion_GenerarDetalleFacturaGuardar(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF) {
            return base.Channel.LN_Facturacion_GenerarDetalleFacturaGuardar(Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, comision, codigo_motivo, cantidad_devuelta, cantidad_entregada, excento_iva, costo, tipoproducto, descripcion, IngresoPorRangos, IngresoPorRangos_Referencia, ValorIce, ValorIVA, Tipo, Total_Ice_Item, Total_Iva_Item, Observacion_det, autorizacion_MF, tipo_MF, estado_MF, saldo_MF, devolucion_MF, fecha_canje_MF, numero_factura_canje_MF, id_articulos_promocion_MF, id_premio_MF, auxiliar_MF);
        }
        
        public string LN_Facturacion_RetornarSChemaFormaPago() {
            return base.Channel.LN_Facturacion_RetornarSChemaFormaPago();
        }
        
        public string LN_Facturacion_RetornarDatosFormasPago(string NumeroTransaccion, string TipoPago, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio) {
            return base.Channel.LN_Facturacion_RetornarDatosFormasPago(NumeroTransaccion, TipoPago, TipoCuenta, NumeroCuenta, CodigoEmisor, NombreEmisor, NumeroDocumento, ValorDocumento, Referencia, Estado, DiasRetencion, CodigoMoneda, FechaEnvioCobro, Dias_Float, FechaDocumento, ValorCambio);
        }
        
        public string LN_Facturacion_RetornarSchemaDetalleDesglose() {
            return base.Channel.LN_Facturacion_RetornarSchemaDetalleDesglose();
        }
        
        public string LN_Facturacion_RetornarDetalleDesglose(string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string comentario, string NumeroRetencion, string RetencionBienServicio) {
            return base.Channel.LN_Facturacion_RetornarDetalleDesglose(tipo, motivo_retencion, base_imponible, porcentaje, valor_retencion, comentario, NumeroRetencion, RetencionBienServicio);
        }
        
        public string LN_Facturacion_RetornarSchemaParametros() {
            return base.Channel.LN_Facturacion_RetornarSchemaParametros();
        }
        
        public string LN_Facturacion_RetornarParametros(string CodigoBanco, string CodigoSucursal, string NombreSucursal, string CodigoAgencia, string CodigoCaja, string Id_Caja, string Computador, string Usuario, string CodigoDepartamento, string Mensaje, string OrigenTercero, string CodigoTercero, string Codigo_Trans_Tercero, string Canal) {
            return base.Channel.LN_Facturacion_RetornarParametros(CodigoBanco, CodigoSucursal, NombreSucursal, CodigoAgencia, CodigoCaja, Id_Caja, Computador, Usuario, CodigoDepartamento, Mensaje, OrigenTercero, CodigoTercero, Codigo_Trans_Tercero, Canal);
        }
        
        public void LN_Facturacion_CrearTBLDocumento() {
            base.Channel.LN_Facturacion_CrearTBLDocumento();
        }
        
        public void LN_Facturacion_CrearTBLDetalle() {
            base.Channel.LN_Facturacion_CrearTBLDetalle();
        }
        
        public void LN_Facturacion_CrearTBLPagos() {
            base.Channel.LN_Facturacion_CrearTBLPagos();
        }
        
        public System.Data.DataTable LN_Facturacion_CrearTBLParametros() {
            return base.Channel.LN_Facturacion_CrearTBLParametros();
        }
        
        public string LN_Facturacion_VerificarOficina(string Ofi) {
            return base.Channel.LN_Facturacion_VerificarOficina(Ofi);
        }
        
        public bool LN_Facturacion_Validar_Cedula_Ruc(string CPR) {
            return base.Channel.LN_Facturacion_Validar_Cedula_Ruc(CPR);
        }
        
        public System.Data.DataTable LN_Promociones_ObtenerFormasPago() {
            return base.Channel.LN_Promociones_ObtenerFormasPago();
        }
        
        public System.Data.DataTable LN_Promociones_GuardarDevoluciones(System.Data.DataSet dsKardex) {
            return base.Channel.LN_Promociones_GuardarDevoluciones(dsKardex);
        }
        
        public System.Data.DataTable LN_Promociones_GuardarDevolucionesGR(System.Data.DataSet dsKardex, bool gr) {
            return base.Channel.LN_Promociones_GuardarDevolucionesGR(dsKardex, gr);
        }
        
        public System.Data.DataTable LN_Promociones_GuardarDevolucionesTR(System.Data.DataSet dsKardex) {
            return base.Channel.LN_Promociones_GuardarDevolucionesTR(dsKardex);
        }
        
        public System.Data.DataTable LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(System.Data.DataSet dsKardex, System.DateTime fecha) {
            return base.Channel.LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(dsKardex, fecha);
        }
        
        public System.Data.DataTable LN_Promociones_GuardarTransferenciaAutomaticaBC(System.Data.DataSet dsKardex, System.DateTime fecha) {
            return base.Channel.LN_Promociones_GuardarTransferenciaAutomaticaBC(dsKardex, fecha);
        }
        
        public System.Data.DataTable LN_Promociones_GuardarDevolucionesFarmacias(System.Data.DataSet dsKardex) {
            return base.Channel.LN_Promociones_GuardarDevolucionesFarmacias(dsKardex);
        }
        
        public bool LN_Promociones_guardarAperturaCaja(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result) {
            return base.Channel.LN_Promociones_guardarAperturaCaja(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente, ref result);
        }
        
        public bool LN_Promociones_guardarCruces(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente) {
            return base.Channel.LN_Promociones_guardarCruces(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente);
        }
        
        public bool LN_Promociones_guardarDevolucionesClientes(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente) {
            return base.Channel.LN_Promociones_guardarDevolucionesClientes(dsFactura, dsKardex, esFacturacion, stripServer, notacred, ip_cliente);
        }
        
        public bool LN_Promociones_GuardarNotaCreditoFactura(System.Data.DataSet dsPuntoVenta, System.Data.DataSet dsNotaCredito, System.Data.DataSet dsFactura, string stripServer, string ip_cliente) {
            return base.Channel.LN_Promociones_GuardarNotaCreditoFactura(dsPuntoVenta, dsNotaCredito, dsFactura, stripServer, ip_cliente);
        }
        
        public bool LN_Promociones_grabarAjustesMatriz(System.Data.DataSet dsKardex) {
            return base.Channel.LN_Promociones_grabarAjustesMatriz(dsKardex);
        }
        
        public bool LN_Promociones_ActualizaClientesMatriz(System.Data.DataSet dsClientes) {
            return base.Channel.LN_Promociones_ActualizaClientesMatriz(dsClientes);
        }
        
        public System.Data.DataTable LN_CLIENTE_EjecutarConsulta(string sql) {
            return base.Channel.LN_CLIENTE_EjecutarConsulta(sql);
        }
        
        public System.Data.DataTable LN_CLIENTE_SchemaClientes() {
            return base.Channel.LN_CLIENTE_SchemaClientes();
        }
        
        public System.Data.DataTable LN_CLIENTE_SchemaDirecciones() {
            return base.Channel.LN_CLIENTE_SchemaDirecciones();
        }
        
        public string LN_CLIENTE_GrabarCliente(System.Data.DataSet dsCliente) {
            return base.Channel.LN_CLIENTE_GrabarCliente(dsCliente);
        }
        
        public System.Data.DataTable LN_CLIENTE_ObtenerTipoCliente(string where) {
            return base.Channel.LN_CLIENTE_ObtenerTipoCliente(where);
        }
        
        public System.Data.DataTable LN_CLIENTE_ObtenerCliente(string tipo_id, string numero_id, string Nombre) {
            return base.Channel.LN_CLIENTE_ObtenerCliente(tipo_id, numero_id, Nombre);
        }
        
        public System.Data.DataTable LN_CLIENTE_ObtenerClientePrediccion(string numero_id, string Nombre) {
            return base.Channel.LN_CLIENTE_ObtenerClientePrediccion(numero_id, Nombre);
        }
        
        public System.Data.DataTable LN_Repositorio_getClienteRepositorio(string cadenaRepositorio, string numero_id) {
            return base.Channel.LN_Repositorio_getClienteRepositorio(cadenaRepositorio, numero_id);
        }
        
        public string LN_Repositorio_deleteRegistroRepositorio(string cadenaRepositorio, string numero_id) {
            return base.Channel.LN_Repositorio_deleteRegistroRepositorio(cadenaRepositorio, numero_id);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerCreacionClientesCab(string Where, string TOP) {
            return base.Channel.LN_PuntoVenta_ObtenerCreacionClientesCab(Where, TOP);
        }
        
        public System.Data.DataTable LN_PuntoVenta_ObtenerCreacionClientesDet(string Where) {
            return base.Channel.LN_PuntoVenta_ObtenerCreacionClientesDet(Where);
        }
        
        public System.Data.DataTable LN_Cliente_ObtenerClienteExportador(string numero_idcliente, string tipo_idcliente) {
            return base.Channel.LN_Cliente_ObtenerClienteExportador(numero_idcliente, tipo_idcliente);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerArticuloDesc(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal, bool descontinuado) {
            return base.Channel.LN_Articulos_ObtenerArticuloDesc(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal, descontinuado);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal) {
            return base.Channel.LN_Articulos_ObtenerArticulo(cod_articulo, cod_barra, Nombre, Oficina, esPsicotropico, Sucursal);
        }
        
        public string LN_Articulos_ObtenerConexion() {
            return base.Channel.LN_Articulos_ObtenerConexion();
        }
        
        public System.Data.DataTable LN_Articulos_ObtenArticulos(string tipo, string dato, string sucursal, string bodega) {
            return base.Channel.LN_Articulos_ObtenArticulos(tipo, dato, sucursal, bodega);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerArticulos(string Where) {
            return base.Channel.LN_Articulos_ObtenerArticulos(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerArticulosInventario(string Where) {
            return base.Channel.LN_Articulos_ObtenerArticulosInventario(Where);
        }
        
        public string LN_Articulos_ModificarRestringidoInventario(System.Data.DataTable dtArt, string restringido) {
            return base.Channel.LN_Articulos_ModificarRestringidoInventario(dtArt, restringido);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerArticulosSinMF(string andcondicion) {
            return base.Channel.LN_Articulos_ObtenerArticulosSinMF(andcondicion);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerClases(string Where) {
            return base.Channel.LN_Articulos_ObtenerClases(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerEstadosArticulos() {
            return base.Channel.LN_Articulos_ObtenerEstadosArticulos();
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerLineas(string Where) {
            return base.Channel.LN_Articulos_ObtenerLineas(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerSegmentos(string Where) {
            return base.Channel.LN_Articulos_ObtenerSegmentos(Where);
        }
        
        public string LN_Articulos_ModificarArticulos(string where, string restringido, System.Data.DataSet dsPlanificacion) {
            return base.Channel.LN_Articulos_ModificarArticulos(where, restringido, dsPlanificacion);
        }
        
        public System.Data.DataTable LN_Articulos_ListaPreciosArticulos(string Where) {
            return base.Channel.LN_Articulos_ListaPreciosArticulos(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerUnidadaMedida(string Where) {
            return base.Channel.LN_Articulos_ObtenerUnidadaMedida(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerTodosArticulos(string Where) {
            return base.Channel.LN_Articulos_ObtenerTodosArticulos(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerMarcas(string Where) {
            return base.Channel.LN_Articulos_ObtenerMarcas(Where);
        }
        
        public System.Data.DataTable LN_Articulos_ObtenerArticulos2(string TOP, string Where) {
            return base.Channel.LN_Articulos_ObtenerArticulos2(TOP, Where);
        }
        
        public System.Data.DataTable LN_Articulos_EjecutarConsulta(string sql) {
            return base.Channel.LN_Articulos_EjecutarConsulta(sql);
        }
        
        public System.Data.DataTable LN_Convenios_ObtenerConvenioPromociones(string Where) {
            return base.Channel.LN_Convenios_ObtenerConvenioPromociones(Where);
        }
    }
}

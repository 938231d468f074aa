namespace LogicaNegociosPV.Proxy.ws_pventa {
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ws_pventa.ws_pventaSoap")]
    public interface ws_pventaSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ln_guardardispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ln_guardardispensacion(string id_mov_dispensacion, System.Data.DataSet Tablas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ejecutarMetodoPrestacionExterna", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaResponse ejecutarMetodoPrestacionExterna(LogicaNegociosPV.Proxy.ws_pventa.ejecutarMetodoPrestacionExternaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/guardarCuentaBonos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string guardarCuentaBonos(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerProcesoPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ObtenerProcesoPago(string id_transaccion, int timeup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EnviarSmsGenerico", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string EnviarSmsGenerico(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, string nombreCorporativo, string estado, string nombreSucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConsultaPagoDeUna", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConsultaPagoDeUna(string idTransacionReference, string idType, string strSucursal, string strOficina, string strCaja, string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PeticionPagoDeUna", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string PeticionPagoDeUna(string qrTypeDeUna, decimal amount, string detail, string formatEnvioTypeDeUna, string strSucursal, string strOficina, string strCaja, string strNombreOficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/validarNumeroTransferencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string validarNumeroTransferencia(string numeroTransf, string strOficina, string strCaja, string serieFact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReversoPagoDeUna", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ReversoPagoDeUna(string serieFactura, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ingresoRenvovelTransferencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ingresoRenvovelTransferencia(string Url, string datosLogin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/crearDomicilioTransferencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string crearDomicilioTransferencia(string Url, string jwtToken, string datosDomicilio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/consultarOrdenTransferencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string consultarOrdenTransferencia(string Url, string jwtToken, string datosOrdenCon);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/cancelarOrdenTransferencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string cancelarOrdenTransferencia(string Url, string jwtToken, string datosOrdenCan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerResponsable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerResponsable(string centrocosto, bool todos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerCodigoDocumentoValija", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int ObtenerCodigoDocumentoValija();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDocumentoValija", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDocumentoValija(int top, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS_GrabarDataSet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string WS_GrabarDataSet(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/validarArticulosConvenioFarma", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.ResultadoConvenio validarArticulosConvenioFarma(long idConvenio, System.Data.DataTable dtCodigosArtGrid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerConveniosAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerConveniosAll(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerConvenioOficinaMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable obtenerConvenioOficinaMatriz();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/cargarArticulosConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet cargarArticulosConvenio(long idconvenio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/validarArticulosMFConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.ResultadoConvenio validarArticulosMFConvenio(long idConvenio, System.Data.DataTable dtCodigosArtGrid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerFormaPagoConvenios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerFormaPagoConvenios(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerClienteMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerClienteMatriz(string numero_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDiferidosConvenios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDiferidosConvenios(long idconvenio, string montoMinimoDif);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerConvenioBeneficioCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerConvenioBeneficioCliente(string id_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerConvenioART", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerConvenioART(string where, string top);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerPrecioArticuloConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerPrecioArticuloConvenio(string codigoArticulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerAmbiente_Secuencial", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long ObtenerAmbiente_Secuencial(string nombre_secuencia);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerEsquemaC_Movimientos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable obtenerEsquemaC_Movimientos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DE_CargarCashIN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DE_CargarCashIN(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DE_DescargarCashOut_Pre", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DE_DescargarCashOut_Pre(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DE_DescargarCashOut_Confirm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DE_DescargarCashOut_Confirm(string numeroIDCliente, string numeroCelular, double monto, string optTransaccion, string sucursal, string oficina, string numCaja, string cajero);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DE_CobroCash_Confirm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DE_CobroCash_Confirm(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CTV_EnviarSmsConsumo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CTV_EnviarSmsConsumo(string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, double valorTotalFact, double valorCreditoCorp, string nombreCorporativo, string estado, string nombreSucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/enviarWhastappSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string enviarWhastappSms(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura, double TotalPuntos, double puntosFactura, string nombreCorporativo, string estado, string nombreSucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/enviarWhastappSms1800", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string enviarWhastappSms1800(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string nro_pedido, string tipo_envio, string tipo_mensaje, string estado, string nombreSucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarConexionBDD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool VerificarConexionBDD();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerConvenioFormasPagoMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerConvenioFormasPagoMatriz();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SETEC_ObtenerTiposSeguro", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SETEC_ObtenerTiposSeguro(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SETEC_ObtenerDatosClienteSeguro", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SETEC_ObtenerDatosClienteSeguro(string usuario, string clave, string json_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SETEC_ConfirmarSeguro", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SETEC_ConfirmarSeguro(string usuario, string clave, string json_confirm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GEN_EnviarCorreoSimple", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GEN_EnviarCorreoSimple(string remite, string[] para, string asunto, string texto, string servidor_correo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GEN_EnviarSMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GEN_EnviarSMS(string empresa, string idcliente, string mensaje, string celular, string codPais, bool flagEnvioMail, string remite, string[] para, string asunto, string servidor_correo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AcualizarGrupoCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AcualizarGrupoCliente(string op_select, System.Data.DataTable dtGrupCli_Cab, System.Data.DataTable dtGrupCli_Det);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EjecutarConsultaMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable EjecutarConsultaMatriz(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Guardar_Articulos_ARCSA", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Guardar_Articulos_ARCSA(System.Data.DataTable dt_Cab, System.Data.DataTable dt_Det);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_ObtenerArticuloTransferir_Codigo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_ObtenerArticuloTransferir_Codigo(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_obtenerArticuloTransferir", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_obtenerArticuloTransferir(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_CargarEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_CargarEmpresa();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_CargarBodegas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_CargarBodegas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_CargarTipoEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_CargarTipoEmpresa();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_stockProductos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_stockProductos(string codigoArticulos, string oficina, string sucursal, string idBodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_stockProductoRemoto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long Transf_stockProductoRemoto(string codigoArticulo, string oficina, string sucursal, string idBodega, string ipWebService);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_valor_Pos_ArticuloRemoto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long Transf_valor_Pos_ArticuloRemoto(string codigoArticulo, string ipWebService);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_GrabarTablas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_GrabarTablas(System.Data.DataSet dsTablas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_ObtnerArticulosDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_ObtnerArticulosDevolucion(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_fechaActualServidor25", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime Transf_fechaActualServidor25();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_obtenerEstructuraTablas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet Transf_obtenerEstructuraTablas(string[] nombreTablas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_guardarTransferenciaSinKardex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_guardarTransferenciaSinKardex(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_guardarTransferenciaSinKardex_Easy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_guardarTransferenciaSinKardex_Easy(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet, string ipwsbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_guardarTransferenciaKardex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_guardarTransferenciaKardex(System.Data.DataTable dtTablaCab, System.Data.DataTable dtTablaDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_guardarTransferenciaKardex_Easy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_guardarTransferenciaKardex_Easy(System.Data.DataTable dtTablaCab, System.Data.DataTable dtTablaDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos, string ipwsbodega, string wsPuntoVenta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_getDevolucionDetalleTransferencias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_getDevolucionDetalleTransferencias(string nodevolucion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_BuscarDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_BuscarDevolucion(string fechadesde, string fechahasta, string nodevolucion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_ObtenerArticulosTransferenciasMasivas_Remoto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_ObtenerArticulosTransferenciasMasivas_Remoto(string idBodega, string codigosArticulos, string ipwebservice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_ObtenerCodigoBarra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_ObtenerCodigoBarra(string codArticulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_ObtenerDevolucionCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_ObtenerDevolucionCab(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_ObtenerDevolucionDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_ObtenerDevolucionDet(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_moverKardex_RemotoPicking", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_moverKardex_RemotoPicking(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos, bool insertarPicking);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/transf_nombreUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string transf_nombreUsuario(string nombreCorto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/transf_obtenerEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string transf_obtenerEmail(string nombreCorto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/transf_obtenerNombreBodega", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string transf_obtenerNombreBodega(string idBodega, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_moverKardex_Remoto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Transf_moverKardex_Remoto(System.Data.DataTable dtDevolucionesCab, System.Data.DataTable dtDevolucionesDet, System.Data.DataTable dtParametros, System.Data.DataTable dtArticulosValorPos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_StockProductos_Remoto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_StockProductos_Remoto(string codigoArticulos, string oficina, string sucursal, string idBodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Transf_CargarBodegaTodos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable Transf_CargarBodegaTodos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Wester_Concilia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] Wester_Concilia(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, string fecha, string tipo_fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Wester_ImpresionPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] Wester_ImpresionPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Wester_CargarDatosPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] Wester_CargarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Wester_ProcesarDatosPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Wester_ProcesarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string codigo, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, int secuencial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Wester_ConfirmarPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Wester_ConfirmarPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string codigo, string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, int secuencial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerDatosServicioExterno", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string obtenerDatosServicioExterno(string tipoDocumento, string documento, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, int convenio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/devolverTokenConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string devolverTokenConvenio(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void obtenerToken(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarVenta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string VerificarVenta(System.Data.DataTable dt_productos, System.Data.DataTable dt_diagnosticos, int numero_convenio, int codigoContrato, int numeroPersona, System.Data.DataTable dt_metodos, System.Data.DataTable dt_delivery, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token, string CodigoPlan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarVenta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmarVenta(string envioCredito, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AnularVenta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AnularVenta(string envioAnulacion, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConciliarVentas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConciliarVentas(string envioAnulacion, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerTokenDispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string obtenerTokenDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/refreshTokenDispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string refreshTokenDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerRecetaDispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string obtenerRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, System.Data.DataTable dt_puntos, string urlServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/anularRecetaDispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string anularRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, string urlServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/validarRecetaDispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string validarRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, System.Data.DataTable dt_puntos, string urlServicio, string datosEnvio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarRecetaDispensacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmarRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, System.Data.DataTable dt_metodos, System.Data.DataTable dt_parametros, System.Data.DataTable dt_cabeceras, System.Data.DataTable dt_puntos, string urlServicio, string datosEnvio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarDetalleReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmarDetalleReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, int EMEDIC_Principio, double EMEDIC_ValorPrincipio, int EMEDIC_CantidadPrincipio, double EMEDIC_TotalFactura, double EMEDIC_ValorCopago, string EMEDIC_Producto, int EMEDIC_CantidaProducto, double EMEDIC_ValorProducto, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarCabeceraReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmarCabeceraReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, double EMEDIC_TotalFactura, double EMEDIC_TotalCopago, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReversarDetalleReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ReversarDetalleReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, int EMEDIC_Principio, double EMEDIC_Valor, int EMEDIC_Cantidad, double EMEDIC_TotalFactura, double EMEDIC_ValorCopago, string EMEDIC_Producto, int EMEDIC_CantidaProducto, double EMEDIC_ValorProducto, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReversarCabeceraReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ReversarCabeceraReceta(int EMEDIC_Receta, string EMEDIC_Convenio, string EMEDIC_Contrasenia, string EMEDIC_NombreOficina, string EMEDIC_NombreSucursal, string EMEDIC_NumeroFactura, string EMEDIC_FechaFactura, double EMEDIC_TotalFactura, double EMEDIC_TotalCopago, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerRecetaMSP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.CabeceraReceta ObtenerRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarRecetaMSP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string aplicaexoneracion, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CancelarRecetaMSP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CancelarRecetaMSP(string usuario, string contrasena, string usuario_ext, string contrasena_ext, string ruc, string num_establecimiento, string receta, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConsultaReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.RecetaGen ConsultaReceta(string numReceta, int idPARInstitucion, int idConvenio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmacionReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Result ConfirmacionReceta(LogicaNegociosPV.Proxy.ws_pventa.RecetaGen Data, int idPARInstitucion, int idConvenio, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AnulacionReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Result AnulacionReceta(LogicaNegociosPV.Proxy.ws_pventa.Result Data, int idPARInstitucion, int idConvenio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerPAR_DiagnosticosConvenios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerPAR_DiagnosticosConvenios(long idConvenio, string diag_codigo, string diag_nombre_diagnostico, string diag_estado, string diag_grupo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AutorizacionCheque", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AutorizacionCheque(string user, string passwd, string tipocedula, string cedula, int annac, int banco, string numerocuenta, string numerocheque, decimal monto, string codigoestablecimiento, int sexo, string telefono);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmaAutorizacionCheque", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmaAutorizacionCheque(string user, string passwd, string cedulac, int bancoc, string numerocuentac, string numerochequec, string resultadoc, string codigoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AnulaAutorizacionCheque", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AnulaAutorizacionCheque(string user, string passwd, string cedulac, string numerocuentac, string numerochequec, string resultadoc, string codigoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TraerDatosRecargas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TraerDatosRecargas(string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ProcesarPaymentez", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ProcesarPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombre_cliente, string apellido_cliente, string pedido, string nombreFarmacia, decimal total, decimal subtotalBase_12, decimal subtotal, decimal base_12, decimal iva_porcentaje, string oficina, string sucursal, string compania, string caja, string tipo_envio, int tipo_diferido, string banco, string tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReenvioLinkPaymentez", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ReenvioLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombreFarmacia, decimal total, string oficina, string sucursal, string compania, string caja, string tipo_envio, string codigo_pay, string link_pay);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RegenerarLinkPaymentez", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string RegenerarLinkPaymentez(string id_cliente, string email_cliente, string nombre_cliente, string apellido_cliente, string tlf_cliente, string tipo_envio, string codigo_pay, string link_pay, int tipo_diferido, string banco, string tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SolicitudDiferidosPaymentez", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SolicitudDiferidosPaymentez();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InactivaLinkPaymentez", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string InactivaLinkPaymentez(string codigo_pay, string link_pay);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AnularLinkPaymentez", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AnularLinkPaymentez(string codigo_pay, string link_pay);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ProcesarPayPhone", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ProcesarPayPhone(string numero_telefono, string codigo_pais, decimal Total, decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, string oficina, string sucursal, string compania, string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AnularPayPhone", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AnularPayPhone(string id_transaccion, string oficina, string sucursal, string compania, decimal total, string telefono, string autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CambiarEstadoRecarga", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CambiarEstadoRecarga(string numero_registro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarCupon", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ValidarCupon(string sucursal, string oficina, string caja, string cupon, string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerDatosServidor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.PV_IPCLIENTES[] Cajas_ObtenerDatosServidor(string ipMaquina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerDatosUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Usuario[] Cajas_ObtenerDatosUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_CajaAbiertaUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] Cajas_CajaAbiertaUsuario(string usuario, string sucursal, string oficina, string estadoCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerAvancesPendientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerAvancesPendientes(string oficina, string estadoAvance, System.DateTime fechaInicio, System.DateTime fechaFin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerUsuarioOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Usuario[] Cajas_ObtenerUsuarioOficina(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Oficina[] Cajas_ObtenerOficinas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_CajasAbiertasFechas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] Cajas_CajasAbiertasFechas(string estadoCaja, string sucursal, string oficina, System.DateTime fechaApertura, System.DateTime fechaCiere);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerValorAperturaEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal Cajas_ObtenerValorAperturaEfectivo(string estadoCaja, string serieMovimiento, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerValorAperturaCheque", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal Cajas_ObtenerValorAperturaCheque(string estadoCaja, string serieMovimiento, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerValorApertura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal Cajas_ObtenerValorApertura(string estadoCaja, string serieMovimiento, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerVentasPorTipoTransaccion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal Cajas_ObtenerVentasPorTipoTransaccion(System.DateTime fechaApertura, System.DateTime fechaCierre, string usuario, string sucursal, string oficina, string codigoMovimiento, string observacioncaja, string tipoOperacion, string formaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerMovimientosCajaReporte", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientosCajaReporte(System.DateTime fechaApertura, System.DateTime fechaCierre, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerVentasCierreCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal Cajas_ObtenerVentasCierreCaja(System.DateTime fechaApertura, System.DateTime fechaCierre, string usuario, string sucursal, string oficina, string formaPago, string visualizaResumenV);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerMovimientoPorSerie", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientoPorSerie(string oficina, string serieMovimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_GuardarDescuentoCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Response Cajas_GuardarDescuentoCaja(string serieMovimiento, string descuentoAplicado, string observacionSobrantes, string observacionCaja, bool esDescuentoCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_CajasAbiertas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] Cajas_CajasAbiertas(string estadoCaja, string sucursal, string oficina, System.DateTime fechaApertura, System.DateTime fechaCierre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ValidarCustodio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Cajas_ValidarCustodio(string oficina, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerMovimientosApertura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientosApertura(string estadoCaja, string sucursal, string oficina, System.DateTime fechaApertura, System.DateTime fechaCierre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerVentasCierreCajaGeneral", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal Cajas_ObtenerVentasCierreCajaGeneral(System.DateTime fechaApertura, System.DateTime fechaCierre, string sucursal, string oficina, string formaPago, string visualizaResumenV);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_GuardarListCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.Response Cajas_GuardarListCaja(LogicaNegociosPV.Proxy.ws_pventa.BC_Cajas[] BC_Cajas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerTipoProcesosMovimiento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_REL_TipoProcesoMovimientos[] Cajas_ObtenerTipoProcesosMovimiento();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerCustodioOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_PAR_Custodios[] Cajas_ObtenerCustodioOficina(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cajas_ObtenerDepositosFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.BC_MovimientosBoveda_Cab[] Cajas_ObtenerDepositosFecha(System.DateTime fechaMovimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SolicitudesporCancelar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SolicitudesporCancelar(string numero_idproveedor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActualizarSolicitudPagado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ActualizarSolicitudPagado(string codigo_solicitud, string observaciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OficinasPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable OficinasPago(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PagarSolicitudLiquidacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string PagarSolicitudLiquidacion(string codigo, string sucursal, string oficina, int caja, string cajero, string bodega, string centrocosto, string ipcaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_ObtenerConexion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PedidosDif_ObtenerConexion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_EjecturaSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_EjecturaSQL(string SQLQUERY, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_pedidocab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_pedidocab(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_pedidodet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_pedidodet(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_ambiente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_ambiente(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_direcciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_direcciones(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_Restricciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_Restricciones(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_Restriccion_Clientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_Restriccion_Clientes(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_detalleRestriccion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_detalleRestriccion(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_detalle_Descuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_detalle_Descuento(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_descuentos_cliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_descuentos_cliente(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_descuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_descuentos(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_clientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_clientes(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_articulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_articulos(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_clases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_clases(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_bonificaciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_bonificaciones(string filtro, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_guardarvariastablas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PedidosDif_guardarvariastablas(System.Data.DataSet dstablas, bool[] nuevos, long pedido);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_grabarpedido", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PedidosDif_grabarpedido(System.Data.DataSet ds, string direccion, string codvendedor, string observacionaut, string obsevacionfact, decimal IVA, long numpedido, string ipservidor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_estadopedidos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PedidosDif_estadopedidos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PedidosDif_cambiarestado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PedidosDif_cambiarestado(string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FE_ObtenerCodigoDocumento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable FE_ObtenerCodigoDocumento(string abreviatura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FE_ObtenerClientePortalFactElectronica", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable FE_ObtenerClientePortalFactElectronica(string numero_idcliente, string tipo_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FE_ObtenerDireccionPortalFactElectronica", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable FE_ObtenerDireccionPortalFactElectronica(string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Empresas_ObtenerEmpresas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Empresas_ObtenerEmpresas(string filtro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Empresas_ObtenerEmpresasIpServicios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Empresas_ObtenerEmpresasIpServicios(string codigoEmpresa, string nombreBdd, string filtroAdicional);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Humana", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Humana();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarAperturaCajaRecetaElectr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_guardarAperturaCajaRecetaElectr(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarOrdenAtencionInmedical", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.CabeceraReceta ValidarOrdenAtencionInmedical(string cedulacliente, int ordenatencion, string[] listproductos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmarOrdenAtencionInmedical", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConfirmarOrdenAtencionInmedical(int ordenatencion, string codautorizacion, string nro_factura, string nro_autorizacion, string direccionfarmacia, decimal totalfactura, LogicaNegociosPV.Proxy.ws_pventa.DetalleReceta[] listadetalle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerTipoDocumentoEnvioMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerTipoDocumentoEnvioMatriz(bool todos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDeparatamento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDeparatamento(bool todos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerAreas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerAreas(string oficina, bool todos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDocumentosValijasParametrizados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDocumentosValijasParametrizados(string idtipoDocumento, string codigodepartamento, string codigoarea, string cedularesponsable, string nombreDocumento, string idDocumentoValija);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_CrearCupoCaducidad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TR_CrearCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_ObtenerTarjetaRegaloTipo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TR_ObtenerTarjetaRegaloTipo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_ActualizarCupoCaducidad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TR_ActualizarCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_TR_guardarAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_TR_guardarAperturaCaja(System.Data.DataSet dsTablas, System.Data.DataSet dsKardex, ref string result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuscarTransaccionesAprobadasTarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable BuscarTransaccionesAprobadasTarjeta(string lote, string mid, string tid, string num_tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuscarTransaccionesAtada", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string BuscarTransaccionesAtada(string lote, string mid, string tid, string secuencial, string autorizacion, string num_tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BuscarTramasPendiente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable BuscarTramasPendiente(string lote, string mid, string tid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ModificarEstadoTramaFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ModificarEstadoTramaFactura(string lote, string mid, string tid, string serieFactura, string nuevoEstado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ModificarEstadoTrama", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ModificarEstadoTrama(string autorizacion, string secuencial, string mid, string tid, string nuevoEstado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Grabar_md_Tramas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Grabar_md_Tramas(System.Data.DataTable md_TRAMAS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerTramaPagoTarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerTramaPagoTarjeta(string fecha, string numero_tarjeta, string numero_autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerParametrosCompania", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerParametrosCompania(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerParametrosCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerParametrosCaja(string oficina, string caja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerEstructuraTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerEstructuraTabla(string nombre_tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerSiguienteSecuenciaTrama", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ObtenerSiguienteSecuenciaTrama(string mid, string tid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerCajasPinpad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerCajasPinpad(string ipPinpad, string tid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EjecutoProcesoControl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string EjecutoProcesoControl(string lote, string terminales);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerSiguienteSecuenciaProcesoControl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ObtenerSiguienteSecuenciaProcesoControl(string mid, string terminales);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerTramaParaAnulacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerTramaParaAnulacion(string mid, string tid, string secuencial, string autorizacion, string lote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDesglosecanDeTrama", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDesglosecanDeTrama(string numeroTarjeta, string autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerBancosConFrecuencuenciaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerBancosConFrecuencuenciaPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerTarjetasConFrecuencuenciaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerTarjetasConFrecuencuenciaPago(string codigo_banco);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerTipoCreditoDeTarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerTipoCreditoDeTarjeta(string codigo_banco, string Financiadora);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerTipoCreditoDeBin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerTipoCreditoDeBin(string codigo_fiannciadora);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerPlazoDeTipoCredito", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerPlazoDeTipoCredito(string codigo_banco, string Financiadora, string tipoCredito);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerFrecienciaPagoPayphone", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerFrecienciaPagoPayphone(string codigo_financiadora, string codigo_medianet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerVTCBines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerVTCBines(string bin_tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_Requerimiento_autorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable DF_Requerimiento_autorizacion(string codigo_local, string numero_caja, string direccion_servidor, string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_Requerimiento_anulazion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable DF_Requerimiento_anulazion(string codigo_local, string numero_caja, string direccion_servidor, string numero_auditoria, string numero_autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_GenerarResumenVentasAutomatico", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DF_GenerarResumenVentasAutomatico(string codigo_local, string numero_caja, string direccion_servidor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_GenerarResumenVentasManual", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DF_GenerarResumenVentasManual(string codigo_local, string numero_caja, string direccion_servidor, System.DateTime fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerDatosMid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable DF_ObtenerDatosMid(string compania, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerDatosTid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable DF_ObtenerDatosTid(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerCajasporOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable DF_ObtenerCajasporOficina(string compania, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerRespuestas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable DF_ObtenerRespuestas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_GrabarCambios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DF_GrabarCambios(System.Data.DataSet dsMidTid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_LOG_GrabarLOG", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_LOG_GrabarLOG(System.Data.DataSet dsLogs, string Usuario, string estacionID, string Tipo, string numFact, string OFicina, string Sucursal, string TipoDoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDatosAPLICACION", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDatosAPLICACION(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDatosMODULOS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDatosMODULOS(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDatosTRANSACCIONES", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerDatosTRANSACCIONES(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerOFICINAPARAMETRIZACION", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerOFICINAPARAMETRIZACION(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarSeguridad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object GrabarSeguridad(System.Data.DataTable dtaplicacion, System.Data.DataTable dtusuario, System.Data.DataTable dtmodulos, System.Data.DataTable dttransacciones, System.Data.DataTable dtatribuciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerUsuarios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerCierresCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerCierresCaja(string fechaTransaccion, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerAperturaCaja(string Id_Log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAvancesEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAperturaCajas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerAperturaCajas(string fechaDesde, string FechaHasta, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerTodosCierresCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerTodosDsctosCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerTodosDsctosCaja(string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAperturaAnterior", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerAperturaAnterior(string userID, string fechaFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerCierreCajaSiguiente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerCierreCajaSiguiente(string Id_Log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerMovAnular", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ACCAJA_ObtenerMovAnular(string SerieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerUbicacionPL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ObtenerUbicacionPL(string codigosTrans);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/sacarMailsOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable sacarMailsOficinas(string oficina, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/abrirArchivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string abrirArchivo(System.Data.DataTable dtExcel, string url, string bodegaEnvia, string sucursalEnvia, string oficinaEnvia, string bodegaRecibe, string Usuario, string idTraspaso, System.DateTime fecha, string mailUsuario, string Observaciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenerClienteServicioSalud", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string obtenerClienteServicioSalud(string RUC, string TipoID, string Identificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/validarClienteServicio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string validarClienteServicio(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/actualizarDetalleAutorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string actualizarDetalleAutorizacion(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/insertaActualizarCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string insertaActualizarCliente(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getDSNovartis_Tarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getDSNovartis_Tarjeta(string tracktarjeta, string userId, string caja, string codFarmaciaNovartis, ref string xmlenvio, ref string xmlretorno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getDSVenta_Novartis", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getDSVenta_Novartis(ref string msg, string UserId, string PuntoVenta, string autorizacionSRI, string numeroFactura, string SerieFactura, System.Data.DataSet dsPromo, System.Data.DataTable dtArticulos, string tipoMFN, int secuencial);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Devolucion_MedicacionFrecuente_Novartis", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Devolucion_MedicacionFrecuente_Novartis(ref string msg, string UserId, string PuntoVenta, string numeroFactura, string SerieFactura, string numeroDevolucion, string SerieDevolucion, System.Data.DataSet dsNovartis, System.Data.DataSet dsVentas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarVenta_MFNovartis", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GrabarVenta_MFNovartis(System.Data.DataSet dsVenta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ProcesarCompra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ProcesarCompra(System.Data.DataTable DatosCabecera, System.Data.DataTable DatosArticulos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConsultarTarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ConsultarTarjeta(System.Data.DataTable DatosCabecera);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CerrarCompra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CerrarCompra(string CotizacionId, string Tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CancelarCompra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CancelarCompra(string CotizacionId, string Tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DevolverCompra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet DevolverCompra(System.Data.DataTable DatosCabecera, System.Data.DataTable DatosArticulos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getSchemaDatosCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable getSchemaDatosCabecera();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getSchemaDatosDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable getSchemaDatosDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EjecutarConsultaNombreTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable EjecutarConsultaNombreTabla(string sql, string nombre_tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacaTipoDevClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacaTipoDevClientes(string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacaTipoCausa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacaTipoCausa(string abreviatura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime ObtenerFecha();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacarFacturaCab(string factura, string tipoDocumento, string tipo_idcliente, string numero_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacarFacturaDet(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDetCalravex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacarFacturaDetCalravex(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDetCanje", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacarFacturaDetCanje(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDetArticulo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacarFacturaDetArticulo(string codigo, string nivel_bonificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarUltimaFacturaCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable SacarUltimaFacturaCliente(string numero_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarUnaTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GrabarUnaTabla(System.Data.DataTable dt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarDataSet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GrabarDataSet(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConsultaProductosReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ConsultaProductosReceta(int numReceta, string rucReceta, string clave, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EstadoWebServiceReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string EstadoWebServiceReceta(int numReceta, string rucReceta, string clave, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TablasRecetas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet TablasRecetas(int numReceta, string rucReceta, string clave, int Receta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_formaspagos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_formaspagos(string forma_pago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_tarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_tarjeta(string tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_estados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_estados();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_BuscarOC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_BuscarOC(string proveedor, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_TodosLosTurnos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_TodosLosTurnos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Clases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Clases(string clase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Lineas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Lineas(string clase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulosB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarArticulosB(string compania);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulos5", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarArticulos5(string descrip, string codigo, string cla, string lin, bool kit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_CodigoBarrasArticulos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos2(string codigo, string caja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_caja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_caja();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarcausas3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarcausas3(string cod_causa, string descripcion, string abrebviatura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Turno", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar, string turno, string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Turno1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Turno1(string turno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarcausas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarcausas(string mov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarKardexCaus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarKardexCaus(string caus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabar(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabards", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabards(System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabarOficinas(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarOrdenCompraCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarOrdenCompraCab(string orden);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarOrdenCompraDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarOrdenCompraDet(string orden);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_CodigoBarrasArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos(string codigobarra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarUltimoidRecibirCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int ADMRP_RC_SacarUltimoidRecibirCabecera();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarRecibirDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarRecibirDetalle(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarRecibirCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarRecibirCabecera(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabar3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabar3(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabark", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabark(System.Data.DataTable dtTable, System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinasDev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarOficinasDev(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinasTOD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarOficinasTOD(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarBodegasTOD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarBodegasTOD(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarKardexMov", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarKardexMov(string mov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinas4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarOficinas4(string sucursal, string descripcion, string oficinas, string oficinano);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarOficinas(string sucursal, string oficina, string idbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSucursales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarSucursales();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSiguienteidDesgCanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ADMRP_RC_SacarSiguienteidDesgCanc();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSiguienteidDev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ADMRP_RC_SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabars", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabars(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_BuscarOCEas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_BuscarOCEas(string proveedor, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarAmbiente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarAmbiente();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabardev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabardev(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataTable dtUbicacion, System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_ObtenerArticulosBodegaProductos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_ObtenerArticulosBodegaProductos(string idBodega, string Oficina, string Sucursal, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulosExistentes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarArticulosExistentes(string compania, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarPedidosValravioValdaLor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabarPedidosValravioValdaLor(System.Data.DataSet dsPedido, System.Data.DataSet dsArtElimi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarUltimoIdPedidoPuntualAUT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int ADMRP_RC_sacarUltimoIdPedidoPuntualAUT();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarPedidoPuntualnumero", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarPedidoPuntualnumero(string numerocompra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarPedidoPuntualDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarPedidoPuntualDetalle(string numerocompra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarUltimoIdPedidoPuntualDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int ADMRP_RC_sacarUltimoIdPedidoPuntualDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarconTRCDP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabarconTRCDP(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, string[] xml, string ipserver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarconTRCDPATR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_grabarconTRCDPATR(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, System.Data.DataTable dtarticulos, string[] xml, string ipserver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarconTRCDPstr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ADMRP_RC_grabarconTRCDPstr(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, string[] xml, string ipserver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarconTRCDPATRstr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ADMRP_RC_grabarconTRCDPATRstr(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, System.Data.DataTable dtarticulos, string[] xml, string ipserver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarBodegaProducto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMU_RC_Usuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMU_RC_Usuario(string cedula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacargrupos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_sacargrupos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacarubicaciongrupos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_sacarubicaciongrupos(string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_TodosLosTurnosT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_TodosLosTurnosT(string ocs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_BuscarOCT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_BuscarOCT(string proveedor, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMT_RC_grabar(System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_EjecutarSql", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_EjecutarSql(string sentence, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_guardarCambioFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMRP_RC_guardarCambioFact(System.Data.DataTable dtrecdetfact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_crearCabeceraK", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable KP_RC_crearCabeceraK(string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_crearDetalleK", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable KP_RC_crearDetalleK(string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_TablasKardex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet KP_RC_TablasKardex(System.Data.DataTable dtCabMovInvent, System.Data.DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega, string compania, string sucursal, bool farmacia, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_sacarcausas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable KP_RC_sacarcausas(string cod_causa, string descripcion, string abrebviatura, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_sacarMovimientos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable KP_RC_sacarMovimientos(string tipo_movimiento, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_SacarKardexArt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable KP_RC_SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_SacarSecuenciaMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long KP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_SacarNumMaestroMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long KP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMU_RC_SacarPerfilUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMU_RC_SacarPerfilUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacargrupo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_sacargrupo(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_ubicacionART", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_ubicacionART(string codigo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_SacarIdIngresoCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long ADMT_RC_SacarIdIngresoCab(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacarIngreso_Det", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_sacarIngreso_Det(string coding, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacarIngreso_Cab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_sacarIngreso_Cab(string coding, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_ubicacionARTS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMT_RC_ubicacionARTS(string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_Turno", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMTU_RC_Turno(string turno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_TurnoDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMTU_RC_TurnoDetalle(string turno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMTU_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_grabar1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMTU_RC_grabar1(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMCPD_RC_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMCPD_RC_EjecutarSQL(string sentence, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMCPD_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMCPD_RC_grabar(System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_SecuencialCodigoTarjetasRegalo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TR_SecuencialCodigoTarjetasRegalo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_GrabarDataSet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TR_GrabarDataSet(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_BuscarCodigosCabTarjetaRegalo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TR_BuscarCodigosCabTarjetaRegalo(string codigo, string descripcion, string fecha_inicio, string fecha_fin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TR_BuscarCodigosDetTarjetaRegalo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TR_BuscarCodigosDetTarjetaRegalo(string codigoCab);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerValorFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerUsuariosOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_obtenerUsuariosOficina(string oficina, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerAvancesOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerAvancesCaducados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_obtenerAvancesCaducados(string fechaFin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerNumeroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_obtenerNumeroFactura();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_SacaCajasActivasUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_SacaCajasActivasUsuario(string usuario, string fecha_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDetalleFacturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerDetalleFacturas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerArticulos(string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCODMedicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerCODMedicos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstrMedicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstrMedicos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerSecuencialFarm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturasPsicotropicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerMaxCabeceraDcto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerMaxCabeceraDcto(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_guardarDescuentosCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PuntoVenta_guardarDescuentosCaja(System.Data.DataSet dsDescuentosCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturasPromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFPagoSinConvenios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFPagoSinConvenios(string where);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCabReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerCabReceta(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDetReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerDetReceta(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerArticulosReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/archivossistemas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] archivossistemas(string direccion);
        
        // CODEGEN: Generating message contract since the operation getfiles is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogicaNegociosPV.Proxy.ws_pventa.getfilesResponse getfiles(LogicaNegociosPV.Proxy.ws_pventa.getfilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasDiariasSD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiariasSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasDiariasSinSD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiariasSinSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Punto_ObtenerDatosRetencion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Punto_ObtenerDatosRetencion(string where, string top);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Punto_ObtenerPARComprobantesRetencion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Punto_ObtenerPARComprobantesRetencion(string where, string top);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrCabeceraFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrDetallesFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDetallesFact(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrFormaPago(string serieFactura);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrDescuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDescuentos(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrPorFechas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrPorFechas(string fechaDesde, string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerDatosOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Seguridad_ObtenerDatosOficina(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerDatosCompania", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Seguridad_ObtenerDatosCompania(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_DatosBDD_LOGIN_PASSWORD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] LN_Seguridad_DatosBDD_LOGIN_PASSWORD(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerSucursales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Seguridad_ObtenerSucursales(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Seguridad_ObtenerOficinas(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerAccesos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LN_Seguridad_ObtenerAccesos(string Aplicacion, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Seguridad_EjecutarSQL(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_Promocion_Premios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Saca_Promocion_Premios(string id_art_promocion, string opcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Buscar_Clientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Buscar_Clientes(string codigo, string descripcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Buscar_Producto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Buscar_NotaCredito", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool MF_Buscar_NotaCredito(string serie_factura, string numero_id, string codigo_producto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Factura_Cliente_Producto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_Promociones_Codigo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_ValidarIP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string MF_ValidarIP(string ip);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Modificar_Facturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int MF_Modificar_Facturas(System.Data.DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Reverso_Autorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool MF_Reverso_Autorizacion(int numero_autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Guarda_Ingreso_Facturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool MF_Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_Promociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Saca_Promociones(int id_articulo_promocion);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_PromocionesFarmacias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_Saca_PromocionesFarmacias(string codigo_producto, int cantidad);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_EjecutarConsulta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable MF_EjecutarConsulta(string sql, string nombre_tabla, string ubicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulosCodigoBarra", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarArticulosCodigoBarra(string descrip, string codigo, string cla, string lin, bool kit, string codigoBarra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacarprovincias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_sacarprovincias();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacarciudad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_sacarciudad();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_ObtenerFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ADMPVP_RC_ObtenerFecha();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_tipos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_tipos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_estados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_estados();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaroficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaravancesdet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_sacaravancesdet(string idavance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaravancescab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_sacaravancescab(string idavance, string descripcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacarultimoidavance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ADMPVP_RC_sacarultimoidavance();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaroficinasavances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMPVP_RC_sacaroficinasavances(string fechainicio, string fechafin, string idavance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ADMPVP_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Proveedores", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Proveedores();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_EjecutarSQL(string sentence, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Hangar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Hangar(string hangar, string todos, string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Documetos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_Documetos(string t, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarMovimientos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarMovimientos(string tipo_movimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarMovimientosChbox", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarMovimientosChbox(string tipo_movimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarMovimientos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarMovimientos2(string tipo_movimiento, string descripcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_estado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_estado();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_TipoID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_TipoID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarFacturaDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarFacturaDet(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarMovimentoKardex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarMovimentoKardex(string compania, string sucursal, string oficina, string id_bodega, string movimiento, string fechai, string fechaf, string articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarMotivomov", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarMotivomov(string causa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarArticulosKit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarArticulosKit(string compania, string articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarArticulosNoKit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarArticulosNoKit(string articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_sacarArticulos(string compania, string articulos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSecuenciaMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long ADMRP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarNumMaestroMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long ADMRP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarCliente(string cedula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarFacturaCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarFacturaCab(string factura, string tipoDocumento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarDesglosecanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarDesglosecanc(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarDetallecanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ADMRP_RC_SacarDetallecanc(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Convenios_ObtenerConvenioFormaPago(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Convenios_ObtenerConvenio(string Where, string TOP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_GrabarConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Convenios_GrabarConvenio(System.Data.DataSet dsConvenio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Convenios_ObtenerConvenioOficinas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Convenios_ObtenerConvenioMF(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioART", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Convenios_ObtenerConvenioART(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_GrabarBarrasDescuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Convenios_GrabarBarrasDescuento(System.Data.DataSet dsBarras);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ModificarEstadoPedidoCalravex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Convenios_ModificarEstadoPedidoCalravex(string numeroPedido, string estadoPedido);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Empleados_ObtenerEmpleadosCentroCosto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Empleados_ObtenerEmpleadosCentroCosto(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Empleados_ObtenerEmpleados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Empleados_ObtenerEmpleados(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Bodega_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Bodega_EjecutarSQL(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Bodega_ObtenerTraspasosCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Bodega_ObtenerTraspasosCabecera(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Bodega_ObtenerTraspasosDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Bodega_ObtenerTraspasosDetalle(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CONTABILIDAD_EjecutarSQL(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_ObtenerBancos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CONTABILIDAD_ObtenerBancos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_ObtenerCuentas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CONTABILIDAD_ObtenerCuentas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_ObtenerDepositosPapeleta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CONTABILIDAD_ObtenerDepositosPapeleta(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerCodDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Devoluciones_ObtenerCodDevolucion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerCabDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Devoluciones_ObtenerCabDevolucion(string idDevolucion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerDetDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Devoluciones_ObtenerDetDevolucion(string idDevolucion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerDatosDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Devoluciones_ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerValorDescuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Devoluciones_ObtenerValorDescuento(string idDevolucion, int secuencia);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerPorcentajeFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Devoluciones_ObtenerPorcentajeFactura(string serie_factura);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime LN_GENERAL_ObtenerFecha();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_EjecutarNonQuery", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int LN_GENERAL_EjecutarNonQuery(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_EjecutarSQL(string sql, string NameTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDatos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerDatos(string TableName, string Top, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_DatosEsyCash", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_GENERAL_DatosEsyCash(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDatosOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerDatosOficina(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDatosCompania", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerDatosCompania(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_DatosBDD_LOGIN_PASSWORD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] LN_GENERAL_DatosBDD_LOGIN_PASSWORD(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerSucursales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerSucursales(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerOficinas(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerTablasAnulacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LN_GENERAL_ObtenerTablasAnulacion(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_AnularFacturar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_GENERAL_AnularFacturar(System.Data.DataSet Tablas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerFormaPago(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerTarjetas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerTarjetas(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDesgloseCanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_ObtenerDesgloseCanc(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_SacarOficinaFranquiciado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_GENERAL_SacarOficinaFranquiciado();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_GrabarOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_GENERAL_GrabarOficinas(System.Data.DataSet dsOficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_MedicacionFrecuente_ObtenerPromocionesMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_MedicacionFrecuente_ObtenerPromocionesMF();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerIdPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long LN_PlanInventario_ObtenerIdPlan(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanInventario(string TOP, string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_GrabarPlanInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PlanInventario_GrabarPlanInventario(System.Data.DataSet dsPlanInventario, System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanArticulos(string TOP, string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanOficinas(string TOP, string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerCausa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerCausa(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ModificarPlanArticulo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PlanInventario_ModificarPlanArticulo(System.Data.DataSet dsPlanArticulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerImprimirPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanDescuentoCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoCabecera(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanDescuentoDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoDetalle(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_GuardarPlanDescuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PlanInventario_GuardarPlanDescuentos(System.Data.DataSet dsPlanDescuentos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanificacionesXDia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanificacionesXDia(string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanFacturacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanFacturacion(string Oficina, string id_plan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerValorDescuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PlanInventario_ObtenerValorDescuento(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDenominacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerDenominacion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerConexion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PuntoVenta_ObtenerConexion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstructura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCabAvances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerResumenDiarioVentas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasPines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerProdsPines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerProdsPines();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_guardarAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_PuntoVenta_guardarAperturaCaja(System.Data.DataSet dsAperturaCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_borrarDetallesAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_PuntoVenta_borrarDetallesAperturaCaja(System.Data.DataSet dsDetApertura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCodigo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long LN_PuntoVenta_ObtenerCodigo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_EstadoCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerAvances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDetallesAvances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerDetallesAvances(long IDAPERTURACAJA);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasDiarias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFormaPago2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago2(string Where, string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerBarrasDesc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDesc(string Oficina, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerBarrasDescSinCon", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDescSinCon(string oficina, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago(string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasTarjetas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasConvSeg", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturasFPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstrDepositos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstrDepositos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_guardarDepositos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_PuntoVenta_guardarDepositos(System.Data.DataSet dsDeposito);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerCabecera(long IDAPERTURACAJA);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstrDifCajas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerMargenPorFarmacia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerMargenPorFarmacia(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerReimprFacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerReimprFacts(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_esCajaAbierta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_PuntoVenta_esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_valEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal LN_PuntoVenta_valEfectivo(string oficina, string fecha, int idCajaReg, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerTodosDetalles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HolaMundo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string HolaMundo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GrabarUnaTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GrabarUnaTabla(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ObtenerXMLFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_ObtenerXMLFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Facturacion_SchemaCabecera();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Facturacion_SchemaDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Facturacion_SchemaFormaPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ObtenerArgumentosFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] LN_Facturacion_ObtenerArgumentosFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ObtenerArgumentosFacturaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] LN_Facturacion_ObtenerArgumentosFacturaXML(string XML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GrabarFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GrabarFactura(object[] Arg, string Nombre_Ip_Server);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GrabarFacturaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GrabarFacturaXML(object XML, string Nombre_Ip_Server, string GeneraSecuencial, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GetParametroAccesPoint", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GetParametroAccesPoint(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_AsignarGeneraSecuencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_AsignarGeneraSecuencia(string GeneraSecuencial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaUNAMaestroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_SchemaUNAMaestroFactura(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle, System.Data.DataTable dtFormaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaMaestroFactura2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_SchemaMaestroFactura2(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaFormaPago1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] LN_Facturacion_SchemaFormaPago1(System.Data.DataTable dtFormaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaParametro", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_SchemaParametro(System.Data.DataTable dtParmaetro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaMaestroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_SchemaMaestroFactura();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ComprimirGrupo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Facturacion_ComprimirGrupo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_FacturaUna", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_FacturaUna();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_Comprimir", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Facturacion_Comprimir(string DirArchivoZIP, string DirArchivoAComprimir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarMaestroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GenerarMaestroFactura(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarDetalleFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GenerarDetalleFactura(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string Serie_Factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarFormaPagoFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GenerarFormaPagoFactura(string NumeroTransaccion, string TipoPago, string Serie_Factura, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio, string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string Comentario, string NumeroRetencion, string RetencionBienServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_Eliminar_Caracteres_Especiales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_Eliminar_Caracteres_Especiales(string cadCE, int estOtros);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarTipoPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarTipoPago(string TipoP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarMaestroFacturaGuardar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GenerarMaestroFacturaGuardar(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarDetalleFacturaGuardar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_GenerarDetalleFacturaGuardar(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarSChemaFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarSChemaFormaPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarDatosFormasPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarDatosFormasPago(string NumeroTransaccion, string TipoPago, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarSchemaDetalleDesglose", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarSchemaDetalleDesglose();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarDetalleDesglose", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarDetalleDesglose(string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string comentario, string NumeroRetencion, string RetencionBienServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarSchemaParametros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarSchemaParametros();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarParametros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_RetornarParametros(string CodigoBanco, string CodigoSucursal, string NombreSucursal, string CodigoAgencia, string CodigoCaja, string Id_Caja, string Computador, string Usuario, string CodigoDepartamento, string Mensaje, string OrigenTercero, string CodigoTercero, string Codigo_Trans_Tercero, string Canal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLDocumento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LN_Facturacion_CrearTBLDocumento();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LN_Facturacion_CrearTBLDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLPagos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LN_Facturacion_CrearTBLPagos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLParametros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Facturacion_CrearTBLParametros();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_VerificarOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Facturacion_VerificarOficina(string Ofi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_Validar_Cedula_Ruc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Facturacion_Validar_Cedula_Ruc(string CPR);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerFormasPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_ObtenerFormasPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevoluciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_GuardarDevoluciones(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevolucionesGR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_GuardarDevolucionesGR(System.Data.DataSet dsKardex, bool gr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevolucionesTR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_GuardarDevolucionesTR(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevolucionesTransferenciaAutomatica", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(System.Data.DataSet dsKardex, System.DateTime fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarTransferenciaAutomaticaBC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_GuardarTransferenciaAutomaticaBC(System.Data.DataSet dsKardex, System.DateTime fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevolucionesFarmacias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Promociones_GuardarDevolucionesFarmacias(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_guardarAperturaCaja(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarCruces", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_guardarCruces(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarDevolucionesClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_guardarDevolucionesClientes(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarNotaCreditoFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_GuardarNotaCreditoFactura(System.Data.DataSet dsPuntoVenta, System.Data.DataSet dsNotaCredito, System.Data.DataSet dsFactura, string stripServer, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_grabarAjustesMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_grabarAjustesMatriz(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ActualizaClientesMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool LN_Promociones_ActualizaClientesMatriz(System.Data.DataSet dsClientes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_EjecutarConsulta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CLIENTE_EjecutarConsulta(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_SchemaClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CLIENTE_SchemaClientes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_SchemaDirecciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CLIENTE_SchemaDirecciones();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_GrabarCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_CLIENTE_GrabarCliente(System.Data.DataSet dsCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_ObtenerTipoCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CLIENTE_ObtenerTipoCliente(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_ObtenerCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CLIENTE_ObtenerCliente(string tipo_id, string numero_id, string Nombre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_ObtenerClientePrediccion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_CLIENTE_ObtenerClientePrediccion(string numero_id, string Nombre);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Repositorio_getClienteRepositorio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Repositorio_getClienteRepositorio(string cadenaRepositorio, string numero_id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Repositorio_deleteRegistroRepositorio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Repositorio_deleteRegistroRepositorio(string cadenaRepositorio, string numero_id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCreacionClientesCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerCreacionClientesCab(string Where, string TOP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCreacionClientesDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_PuntoVenta_ObtenerCreacionClientesDet(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Cliente_ObtenerClienteExportador", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Cliente_ObtenerClienteExportador(string numero_idcliente, string tipo_idcliente);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticuloDesc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerArticuloDesc(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal, bool descontinuado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerConexion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Articulos_ObtenerConexion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenArticulos(string tipo, string dato, string sucursal, string bodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerArticulos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulosInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerArticulosInventario(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ModificarRestringidoInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Articulos_ModificarRestringidoInventario(System.Data.DataTable dtArt, string restringido);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulosSinMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerArticulosSinMF(string andcondicion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerClases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerClases(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerEstadosArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerEstadosArticulos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerLineas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerLineas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerSegmentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerSegmentos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ModificarArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LN_Articulos_ModificarArticulos(string where, string restringido, System.Data.DataSet dsPlanificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ListaPreciosArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ListaPreciosArticulos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerUnidadaMedida", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerUnidadaMedida(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerTodosArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerTodosArticulos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerMarcas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerMarcas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_ObtenerArticulos2(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_EjecutarConsulta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Articulos_EjecutarConsulta(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioPromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LN_Convenios_ObtenerConvenioPromociones(string Where);
    }
}

namespace LogicaNegociosCaja.Proxy.wcfCajas {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wcfCajas.IServiceBox")]
    public interface IServiceBox {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GetFondoInicial", ReplyAction="http://tempuri.org/IServiceBox/GetFondoInicialResponse")]
        decimal GetFondoInicial(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarMovimientoDeposito", ReplyAction="http://tempuri.org/IServiceBox/GuardarMovimientoDepositoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarMovimientoDeposito(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento genM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerDepositos", ReplyAction="http://tempuri.org/IServiceBox/ObtenerDepositosResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosBoveda_Cab> ObtenerDepositos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarMovimientoReversoDeposito", ReplyAction="http://tempuri.org/IServiceBox/GuardarMovimientoReversoDepositoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarMovimientoReversoDeposito(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento genNuevo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerAvancesPendientes", ReplyAction="http://tempuri.org/IServiceBox/ObtenerAvancesPendientesResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerAvancesPendientes(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarRecepcionUltimoAvance", ReplyAction="http://tempuri.org/IServiceBox/GuardarRecepcionUltimoAvanceResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarRecepcionUltimoAvance(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento genM, string tipoAjuste);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarInicioArqueoBoveda", ReplyAction="http://tempuri.org/IServiceBox/GuardarInicioArqueoBovedaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarInicioArqueoBoveda(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento genM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarArqueoBoveda", ReplyAction="http://tempuri.org/IServiceBox/GuardarArqueoBovedaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarArqueoBoveda(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento genM, string operacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerReporteArqueoMapped", ReplyAction="http://tempuri.org/IServiceBox/ObtenerReporteArqueoMappedResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.VTA_BC_ReporteArqueo> ObtenerReporteArqueoMapped();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ReporteFondoInicial", ReplyAction="http://tempuri.org/IServiceBox/ReporteFondoInicialResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.ReporteFondoInicial> ReporteFondoInicial();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ReporteMovimientosBoveda", ReplyAction="http://tempuri.org/IServiceBox/ReporteMovimientosBovedaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.ReporteMovimientoBoveda> ReporteMovimientosBoveda(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/CambioCustodio", ReplyAction="http://tempuri.org/IServiceBox/CambioCustodioResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response CambioCustodio(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP, LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genPNuevo, bool es_nuevo_cambio_custodio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ImprimirCambioCustodio", ReplyAction="http://tempuri.org/IServiceBox/ImprimirCambioCustodioResponse")]
        string ImprimirCambioCustodio(LogicaNegociosCaja.Proxy.wcfCajas.ClsCambioCustodio cambio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerIdDocumentoImpresion", ReplyAction="http://tempuri.org/IServiceBox/ObtenerIdDocumentoImpresionResponse")]
        int ObtenerIdDocumentoImpresion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerDocumentoImpresion", ReplyAction="http://tempuri.org/IServiceBox/ObtenerDocumentoImpresionResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab> ObtenerDocumentoImpresion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerDocumentoImpresionDetalle", ReplyAction="http://tempuri.org/IServiceBox/ObtenerDocumentoImpresionDetalleResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Det> ObtenerDocumentoImpresionDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarDocumentosImpresion", ReplyAction="http://tempuri.org/IServiceBox/InsertarDocumentosImpresionResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarDocumentosImpresion(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarDocumentosImpresion", ReplyAction="http://tempuri.org/IServiceBox/ActualizarDocumentosImpresionResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarDocumentosImpresion(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarDocumentosImpresionDetalle", ReplyAction="http://tempuri.org/IServiceBox/InsertarDocumentosImpresionDetalleResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarDocumentosImpresionDetalle(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarDocumentosImpresionDetalle", ReplyAction="http://tempuri.org/IServiceBox/ActualizarDocumentosImpresionDetalleResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarDocumentosImpresionDetalle(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/IngresarUsuarioArqueo", ReplyAction="http://tempuri.org/IServiceBox/IngresarUsuarioArqueoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response IngresarUsuarioArqueo(LogicaNegociosCaja.Proxy.wcfCajas.clsUsuariosArqueo usu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerUsuariosArqueo", ReplyAction="http://tempuri.org/IServiceBox/ObtenerUsuariosArqueoResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_UsuariosArqueo> ObtenerUsuariosArqueo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerUsuarioArqueo", ReplyAction="http://tempuri.org/IServiceBox/ObtenerUsuarioArqueoResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_UsuariosArqueo> ObtenerUsuarioArqueo(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarUsuarioArqueo", ReplyAction="http://tempuri.org/IServiceBox/ActualizarUsuarioArqueoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarUsuarioArqueo(LogicaNegociosCaja.Proxy.wcfCajas.clsUsuariosArqueo usu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerCamposReporte", ReplyAction="http://tempuri.org/IServiceBox/ObtenerCamposReporteResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.VTA_BC_CamposReporte> ObtenerCamposReporte();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerSecuencia", ReplyAction="http://tempuri.org/IServiceBox/ObtenerSecuenciaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Secuencia> ObtenerSecuencia();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarSecuencia", ReplyAction="http://tempuri.org/IServiceBox/ActualizarSecuenciaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarSecuencia(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarSecuencia", ReplyAction="http://tempuri.org/IServiceBox/InsertarSecuenciaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarSecuencia(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerDatosUsuario", ReplyAction="http://tempuri.org/IServiceBox/ObtenerDatosUsuarioResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.Usuario> ObtenerDatosUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerDatosUsuarioCedula", ReplyAction="http://tempuri.org/IServiceBox/ObtenerDatosUsuarioCedulaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.Usuario> ObtenerDatosUsuarioCedula(string cedula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerUsuarioOficina", ReplyAction="http://tempuri.org/IServiceBox/ObtenerUsuarioOficinaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.Usuario> ObtenerUsuarioOficina(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerDatosServidor", ReplyAction="http://tempuri.org/IServiceBox/ObtenerDatosServidorResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.PV_IPCLIENTES> ObtenerDatosServidor(string IPMaquina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerSucursales", ReplyAction="http://tempuri.org/IServiceBox/ObtenerSucursalesResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.TSucursal> ObtenerSucursales();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerOficinas", ReplyAction="http://tempuri.org/IServiceBox/ObtenerOficinasResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.Oficina> ObtenerOficinas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMinimoAvance", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMinimoAvanceResponse")]
        decimal ObtenerMinimoAvance(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMinimoCaja", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMinimoCajaResponse")]
        decimal ObtenerMinimoCaja(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/FechaServidor", ReplyAction="http://tempuri.org/IServiceBox/FechaServidorResponse")]
        System.DateTime FechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/IngresarMovimientoBoveda", ReplyAction="http://tempuri.org/IServiceBox/IngresarMovimientoBovedaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response IngresarMovimientoBoveda(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento genM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerFondoInicial", ReplyAction="http://tempuri.org/IServiceBox/ObtenerFondoInicialResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosBoveda_Cab> ObtenerFondoInicial(int tprmo_id, string oficina, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarTipoMovimientos", ReplyAction="http://tempuri.org/IServiceBox/ActualizarTipoMovimientosResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarTipoMovimientos(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarTipoMovimientos", ReplyAction="http://tempuri.org/IServiceBox/InsertarTipoMovimientosResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarTipoMovimientos(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerIdTipoDenominacion", ReplyAction="http://tempuri.org/IServiceBox/ObtenerIdTipoDenominacionResponse")]
        int ObtenerIdTipoDenominacion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarTipoDenominacion", ReplyAction="http://tempuri.org/IServiceBox/ActualizarTipoDenominacionResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarTipoDenominacion(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarTipoDenominacion", ReplyAction="http://tempuri.org/IServiceBox/InsertarTipoDenominacionResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarTipoDenominacion(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerIdTipoMoneda", ReplyAction="http://tempuri.org/IServiceBox/ObtenerIdTipoMonedaResponse")]
        int ObtenerIdTipoMoneda();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerTipoMoneda", ReplyAction="http://tempuri.org/IServiceBox/ObtenerTipoMonedaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMoneda> ObtenerTipoMoneda();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarTipoMoneda", ReplyAction="http://tempuri.org/IServiceBox/ActualizarTipoMonedaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarTipoMoneda(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarTipoMoneda", ReplyAction="http://tempuri.org/IServiceBox/InsertarTipoMonedaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarTipoMoneda(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerTipoProcesos", ReplyAction="http://tempuri.org/IServiceBox/ObtenerTipoProcesosResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoProceso> ObtenerTipoProcesos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GetIdTipoProceso", ReplyAction="http://tempuri.org/IServiceBox/GetIdTipoProcesoResponse")]
        int GetIdTipoProceso();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarTipoProceso", ReplyAction="http://tempuri.org/IServiceBox/ActualizarTipoProcesoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarTipoProceso(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarTipoProceso", ReplyAction="http://tempuri.org/IServiceBox/InsertarTipoProcesoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarTipoProceso(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerIdTipoProcesosMovimiento", ReplyAction="http://tempuri.org/IServiceBox/ObtenerIdTipoProcesosMovimientoResponse")]
        int ObtenerIdTipoProcesosMovimiento();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerTipoProcesosMovimiento", ReplyAction="http://tempuri.org/IServiceBox/ObtenerTipoProcesosMovimientoResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos> ObtenerTipoProcesosMovimiento();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarTipoProcesoMovimiento", ReplyAction="http://tempuri.org/IServiceBox/ActualizarTipoProcesoMovimientoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarTipoProcesoMovimiento(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarTipoProcesoMovimiento", ReplyAction="http://tempuri.org/IServiceBox/InsertarTipoProcesoMovimientoResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarTipoProcesoMovimiento(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerChequeMovimiento", ReplyAction="http://tempuri.org/IServiceBox/ObtenerChequeMovimientoResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_RegistroCheques> ObtenerChequeMovimiento(string movimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMonedaActiva", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMonedaActivaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMoneda ObtenerMonedaActiva();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarEstadoAvance", ReplyAction="http://tempuri.org/IServiceBox/ActualizarEstadoAvanceResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarEstadoAvance(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerCustodios", ReplyAction="http://tempuri.org/IServiceBox/ObtenerCustodiosResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Custodios> ObtenerCustodios(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerCustodioPeriodo", ReplyAction="http://tempuri.org/IServiceBox/ObtenerCustodioPeriodoResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_CustodiosPeriodo> ObtenerCustodioPeriodo(string oficina, string sucursal, string usuario_custodio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarPeriodoCustodio", ReplyAction="http://tempuri.org/IServiceBox/InsertarPeriodoCustodioResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarPeriodoCustodio(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarPeriodoCustodio", ReplyAction="http://tempuri.org/IServiceBox/ActualizarPeriodoCustodioResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarPeriodoCustodio(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/InsertarCustodio", ReplyAction="http://tempuri.org/IServiceBox/InsertarCustodioResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response InsertarCustodio(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ActualizarCustodio", ReplyAction="http://tempuri.org/IServiceBox/ActualizarCustodioResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response ActualizarCustodio(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/BusquedaCustodio", ReplyAction="http://tempuri.org/IServiceBox/BusquedaCustodioResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Custodios> BusquedaCustodio(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP, string tipoBusqueda);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/existeCustodios", ReplyAction="http://tempuri.org/IServiceBox/existeCustodiosResponse")]
        bool existeCustodios(LogicaNegociosCaja.Proxy.wcfCajas.GeneralParametrizacion genP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerAvancesPendientesMapped", ReplyAction="http://tempuri.org/IServiceBox/ObtenerAvancesPendientesMappedResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerAvancesPendientesMapped(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/UsuarioConCajaAbierta", ReplyAction="http://tempuri.org/IServiceBox/UsuarioConCajaAbiertaResponse")]
        bool UsuarioConCajaAbierta(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarAperturaCaja", ReplyAction="http://tempuri.org/IServiceBox/GuardarAperturaCajaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas GuardarAperturaCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/CajasAbiertas", ReplyAction="http://tempuri.org/IServiceBox/CajasAbiertasResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas> CajasAbiertas(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMovimientosCaja", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMovimientosCajaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientosCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarMovimientoCaja", ReplyAction="http://tempuri.org/IServiceBox/GuardarMovimientoCajaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarMovimientoCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarUltimoAvance", ReplyAction="http://tempuri.org/IServiceBox/GuardarUltimoAvanceResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarUltimoAvance(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/CadenaImpresion", ReplyAction="http://tempuri.org/IServiceBox/CadenaImpresionResponse")]
        string CadenaImpresion(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/CajaAbiertaUsuario", ReplyAction="http://tempuri.org/IServiceBox/CajaAbiertaUsuarioResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas> CajaAbiertaUsuario(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarUltimoAvance24H", ReplyAction="http://tempuri.org/IServiceBox/GuardarUltimoAvance24HResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarUltimoAvance24H(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarCajaResponse", ReplyAction="http://tempuri.org/IServiceBox/GuardarCajaResponseResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarCajaResponse(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarInicioArqueoCaja", ReplyAction="http://tempuri.org/IServiceBox/GuardarInicioArqueoCajaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarInicioArqueoCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarArqueoCaja", ReplyAction="http://tempuri.org/IServiceBox/GuardarArqueoCajaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarArqueoCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerValorApertura", ReplyAction="http://tempuri.org/IServiceBox/ObtenerValorAperturaResponse")]
        decimal ObtenerValorApertura(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMovimientosCajaReporte", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMovimientosCajaReporteResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientosCajaReporte(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerVentas", ReplyAction="http://tempuri.org/IServiceBox/ObtenerVentasResponse")]
        decimal ObtenerVentas(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen, string formaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerVentasPorTipoTransaccion", ReplyAction="http://tempuri.org/IServiceBox/ObtenerVentasPorTipoTransaccionResponse")]
        decimal ObtenerVentasPorTipoTransaccion(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen, string formaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerVentasCierreCaja", ReplyAction="http://tempuri.org/IServiceBox/ObtenerVentasCierreCajaResponse")]
        decimal ObtenerVentasCierreCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen, string formaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMovimientoPorSerie", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMovimientoPorSerieResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientoPorSerie(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarDescuentoCaja", ReplyAction="http://tempuri.org/IServiceBox/GuardarDescuentoCajaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarDescuentoCaja(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerVentasCierreCajaGeneral", ReplyAction="http://tempuri.org/IServiceBox/ObtenerVentasCierreCajaGeneralResponse")]
        decimal ObtenerVentasCierreCajaGeneral(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen, string formaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/CajasAbiertasFechas", ReplyAction="http://tempuri.org/IServiceBox/CajasAbiertasFechasResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas> CajasAbiertasFechas(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerMovimientosApertura", ReplyAction="http://tempuri.org/IServiceBox/ObtenerMovimientosAperturaResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab> ObtenerMovimientosApertura(LogicaNegociosCaja.Proxy.wcfCajas.GeneralMovimiento gen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/GuardarListCaja", ReplyAction="http://tempuri.org/IServiceBox/GuardarListCajaResponse")]
        LogicaNegociosCaja.Proxy.wcfCajas.Response GuardarListCaja(System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_Cajas> BC_Cajas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerTipoDenominacion", ReplyAction="http://tempuri.org/IServiceBox/ObtenerTipoDenominacionResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoDenominacion> ObtenerTipoDenominacion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerTipoDenominacionMonedas", ReplyAction="http://tempuri.org/IServiceBox/ObtenerTipoDenominacionMonedasResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoDenominacion> ObtenerTipoDenominacionMonedas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerIdTipoMovimientos", ReplyAction="http://tempuri.org/IServiceBox/ObtenerIdTipoMovimientosResponse")]
        int ObtenerIdTipoMovimientos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceBox/ObtenerTipoMovimientos", ReplyAction="http://tempuri.org/IServiceBox/ObtenerTipoMovimientosResponse")]
        System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMovimientos> ObtenerTipoMovimientos();
    }
}

namespace LogicaNegociosAdmGrupos.ws_pventa {
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ws_pventa.ws_pventaSoap")]
    public interface ws_pventaSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_SacarSecuenciaMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long KP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_SacarNumMaestroMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long KP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMU_RC_SacarPerfilUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMU_RC_SacarPerfilUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacargrupo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_sacargrupo(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_ubicacionART", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_ubicacionART(string codigo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_SacarIdIngresoCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long ADMT_RC_SacarIdIngresoCab(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacarIngreso_Det", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_sacarIngreso_Det(string coding, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacarIngreso_Cab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_sacarIngreso_Cab(string coding, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_ubicacionARTS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_ubicacionARTS(string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_Turno", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMTU_RC_Turno(string turno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_TurnoDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMTU_RC_TurnoDetalle(string turno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMTU_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMTU_RC_grabar1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMTU_RC_grabar1(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMCPD_RC_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMCPD_RC_EjecutarSQL(string sentence, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMCPD_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMCPD_RC_grabar(System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_Requerimiento_autorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable DF_Requerimiento_autorizacion(string codigo_local, string numero_caja, string direccion_servidor, string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_Requerimiento_anulazion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable DF_Requerimiento_anulazion(string codigo_local, string numero_caja, string direccion_servidor, string numero_auditoria, string numero_autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_GenerarResumenVentasAutomatico", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DF_GenerarResumenVentasAutomatico(string codigo_local, string numero_caja, string direccion_servidor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_GenerarResumenVentasManual", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DF_GenerarResumenVentasManual(string codigo_local, string numero_caja, string direccion_servidor, System.DateTime fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerDatosMid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable DF_ObtenerDatosMid(string compania, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerDatosTid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable DF_ObtenerDatosTid(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerCajasporOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable DF_ObtenerCajasporOficina(string compania, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_ObtenerRespuestas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable DF_ObtenerRespuestas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DF_GrabarCambios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool DF_GrabarCambios(System.Data.DataSet dsMidTid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_LOG_GrabarLOG", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_LOG_GrabarLOG(System.Data.DataSet dsLogs, string Usuario, string estacionID, string Tipo, string numFact, string OFicina, string Sucursal, string TipoDoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDatosAPLICACION", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerDatosAPLICACION(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDatosMODULOS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerDatosMODULOS(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerDatosTRANSACCIONES", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerDatosTRANSACCIONES(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerOFICINAPARAMETRIZACION", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerOFICINAPARAMETRIZACION(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarSeguridad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        object GrabarSeguridad(System.Data.DataTable dtaplicacion, System.Data.DataTable dtusuario, System.Data.DataTable dtmodulos, System.Data.DataTable dttransacciones, System.Data.DataTable dtatribuciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerUsuarios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerCierresCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerCierresCaja(string fechaTransaccion, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerAperturaCaja(string Id_Log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAvancesEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAperturaCajas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerAperturaCajas(string fechaDesde, string FechaHasta, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerTodosCierresCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerTodosDsctosCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerTodosDsctosCaja(string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerAperturaAnterior", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerAperturaAnterior(string userID, string fechaFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerCierreCajaSiguiente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerCierreCajaSiguiente(string Id_Log);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ACCAJA_ObtenerMovAnular", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ACCAJA_ObtenerMovAnular(string SerieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerUbicacionPL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ObtenerUbicacionPL(string codigosTrans);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/sacarMailsOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable sacarMailsOficinas(string oficina, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/abrirArchivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string abrirArchivo(System.Data.DataTable dtExcel, string url, string bodegaEnvia, string sucursalEnvia, string oficinaEnvia, string bodegaRecibe, string Usuario, string idTraspaso, System.DateTime fecha, string mailUsuario, string Observaciones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EjecutarConsultaNombreTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable EjecutarConsultaNombreTabla(string sql, string nombre_tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacaTipoDevClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacaTipoDevClientes(string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacaTipoCausa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacaTipoCausa(string abreviatura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ObtenerFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.DateTime ObtenerFecha();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacarFacturaCab(string factura, string tipoDocumento, string tipo_idcliente, string numero_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacarFacturaDet(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDetCanje", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacarFacturaDetCanje(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarFacturaDetArticulo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacarFacturaDetArticulo(string codigo, string nivel_bonificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SacarUltimaFacturaCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable SacarUltimaFacturaCliente(string numero_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarUnaTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool GrabarUnaTabla(System.Data.DataTable dt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GrabarDataSet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool GrabarDataSet(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Proveedores", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Proveedores();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_EjecutarSQL(string sentence, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Hangar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Hangar(string hangar, string todos, string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Documetos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Documetos(string t, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarMovimientos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarMovimientos(string tipo_movimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarMovimientosChbox", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarMovimientosChbox(string tipo_movimiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarMovimientos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarMovimientos2(string tipo_movimiento, string descripcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_estado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_estado();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_TipoID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_TipoID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarFacturaDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarFacturaDet(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarMovimentoKardex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarMovimentoKardex(string compania, string sucursal, string oficina, string id_bodega, string movimiento, string fechai, string fechaf, string articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarMotivomov", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarMotivomov(string causa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarArticulosKit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarArticulosKit(string compania, string articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarArticulosNoKit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarArticulosNoKit(string articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarArticulos(string compania, string articulos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSecuenciaMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long ADMRP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarNumMaestroMovInvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long ADMRP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarCliente(string cedula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarFacturaCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarFacturaCab(string factura, string tipoDocumento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarDesglosecanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarDesglosecanc(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarDetallecanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarDetallecanc(string factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_formaspagos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_formaspagos(string forma_pago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_tarjeta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_tarjeta(string tarjeta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_estados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_estados();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_BuscarOC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_BuscarOC(string proveedor, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_TodosLosTurnos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_TodosLosTurnos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Clases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Clases(string clase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Lineas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Lineas(string clase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulosB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarArticulosB(string compania);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulos5", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarArticulos5(string descrip, string codigo, string cla, string lin, bool kit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_CodigoBarrasArticulos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos2(string codigo, string caja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_caja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_caja();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarcausas3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarcausas3(string cod_causa, string descripcion, string abrebviatura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Turno", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar, string turno, string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_Turno1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_Turno1(string turno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarcausas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarcausas(string mov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarKardexCaus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarKardexCaus(string caus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabar(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabards", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabards(System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabarOficinas(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarOrdenCompraCab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarOrdenCompraCab(string orden);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarOrdenCompraDet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarOrdenCompraDet(string orden);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_CodigoBarrasArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_CodigoBarrasArticulos(string codigobarra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarUltimoidRecibirCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int ADMRP_RC_SacarUltimoidRecibirCabecera();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarRecibirDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarRecibirDetalle(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarRecibirCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarRecibirCabecera(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabar3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabar3(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabark", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabark(System.Data.DataTable dtTable, System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinasDev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarOficinasDev(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinasTOD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarOficinasTOD(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarBodegasTOD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarBodegasTOD(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarKardexMov", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarKardexMov(string mov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinas4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarOficinas4(string sucursal, string descripcion, string oficinas, string oficinano);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarOficinas(string sucursal, string oficina, string idbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSucursales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarSucursales();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSiguienteidDesgCanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ADMRP_RC_SacarSiguienteidDesgCanc();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarSiguienteidDev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ADMRP_RC_SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabars", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabars(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_BuscarOCEas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_BuscarOCEas(string proveedor, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarAmbiente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarAmbiente();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabardev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabardev(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet, System.Data.DataTable dtUbicacion, System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_ObtenerArticulosBodegaProductos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_ObtenerArticulosBodegaProductos(string idBodega, string Oficina, string Sucursal, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_SacarArticulosExistentes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_SacarArticulosExistentes(string compania, string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarPedidosValravioEasySoft", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabarPedidosValravioEasySoft(System.Data.DataSet dsPedido, System.Data.DataSet dsArtElimi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarUltimoIdPedidoPuntualAUT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int ADMRP_RC_sacarUltimoIdPedidoPuntualAUT();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarPedidoPuntualnumero", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarPedidoPuntualnumero(string numerocompra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarPedidoPuntualDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarPedidoPuntualDetalle(string numerocompra);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarUltimoIdPedidoPuntualDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int ADMRP_RC_sacarUltimoIdPedidoPuntualDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarconTRCDP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabarconTRCDP(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, string[] xml, string ipserver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_grabarconTRCDPATR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_grabarconTRCDPATR(System.Data.DataSet bddeasy, System.Data.DataSet bddCDP, System.Data.DataTable dtarticulos, string[] xml, string ipserver);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_sacarBodegaProducto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMU_RC_Usuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMU_RC_Usuario(string cedula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacargrupos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_sacargrupos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_sacarubicaciongrupos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_sacarubicaciongrupos(string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_TodosLosTurnosT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_TodosLosTurnosT(string ocs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_BuscarOCT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMRP_RC_BuscarOCT(string proveedor, string oc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMT_RC_grabar(System.Data.DataSet obj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMT_RC_EjecutarSql", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMT_RC_EjecutarSql(string sentence, string tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMRP_RC_guardarCambioFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMRP_RC_guardarCambioFact(System.Data.DataTable dtrecdetfact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_crearCabeceraK", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable KP_RC_crearCabeceraK(string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_crearDetalleK", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable KP_RC_crearDetalleK(string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_TablasKardex", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet KP_RC_TablasKardex(System.Data.DataTable dtCabMovInvent, System.Data.DataTable dtDetMovInvent, bool cargarini, string oficina, string idbodega, string compania, string sucursal, bool farmacia, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_sacarcausas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable KP_RC_sacarcausas(string cod_causa, string descripcion, string abrebviatura, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_sacarMovimientos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable KP_RC_sacarMovimientos(string tipo_movimiento, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KP_RC_SacarKardexArt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable KP_RC_SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal, string aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerConexion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_PuntoVenta_ObtenerConexion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstructura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCabAvances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerResumenDiarioVentas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasPines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerProdsPines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerProdsPines();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_guardarAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_PuntoVenta_guardarAperturaCaja(System.Data.DataSet dsAperturaCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_borrarDetallesAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_PuntoVenta_borrarDetallesAperturaCaja(System.Data.DataSet dsDetApertura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCodigo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long LN_PuntoVenta_ObtenerCodigo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_EstadoCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerAvances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDetallesAvances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerDetallesAvances(long IDAPERTURACAJA);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasDiarias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFormaPago2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago2(string Where, string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerBarrasDesc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDesc(string Oficina, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerBarrasDescSinCon", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerBarrasDescSinCon(string oficina, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFormaPago(string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasTarjetas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerVentasConvSeg", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturasFPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstrDepositos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstrDepositos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_guardarDepositos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_PuntoVenta_guardarDepositos(System.Data.DataSet dsDeposito);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerCabecera(long IDAPERTURACAJA);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstrDifCajas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerMargenPorFarmacia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerMargenPorFarmacia(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerReimprFacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerReimprFacts(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_esCajaAbierta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_PuntoVenta_esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_valEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        decimal LN_PuntoVenta_valEfectivo(string oficina, string fecha, int idCajaReg, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerTodosDetalles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerValorFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerUsuariosOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_obtenerUsuariosOficina(string oficina, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerAvancesOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerAvancesCaducados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_obtenerAvancesCaducados(string fechaFin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_obtenerNumeroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_obtenerNumeroFactura();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_SacaCajasActivasUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_SacaCajasActivasUsuario(string usuario, string fecha_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDetalleFacturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerDetalleFacturas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerArticulos(string codigos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCODMedicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerCODMedicos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerEstrMedicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerEstrMedicos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerSecuencialFarm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturasPsicotropicos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerMaxCabeceraDcto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerMaxCabeceraDcto(string sucursal, string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_guardarDescuentosCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_PuntoVenta_guardarDescuentosCaja(System.Data.DataSet dsDescuentosCaja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFacturasPromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerFPagoSinConvenios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerFPagoSinConvenios(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerCabReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerCabReceta(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDetReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerDetReceta(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerArticulosReceta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrCabeceraFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrDetallesFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDetallesFact(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrFormaPago(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrDescuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrDescuentos(string serieFactura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_ReimprimirFacturas_ObtenerEstrPorFechas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_ReimprimirFacturas_ObtenerEstrPorFechas(string fechaDesde, string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerDatosOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Seguridad_ObtenerDatosOficina(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerDatosCompania", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Seguridad_ObtenerDatosCompania(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_DatosBDD_LOGIN_PASSWORD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        object[] LN_Seguridad_DatosBDD_LOGIN_PASSWORD(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerSucursales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Seguridad_ObtenerSucursales(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Seguridad_ObtenerOficinas(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_ObtenerAccesos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet LN_Seguridad_ObtenerAccesos(string Aplicacion, string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Seguridad_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Seguridad_EjecutarSQL(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_Promocion_Premios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Saca_Promocion_Premios(string id_art_promocion, string opcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Buscar_Clientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Buscar_Clientes(string codigo, string descripcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Buscar_Producto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Factura_Cliente_Producto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_Promociones_Codigo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_ValidarIP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string MF_ValidarIP(string ip);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Modificar_Facturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int MF_Modificar_Facturas(System.Data.DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Reverso_Autorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool MF_Reverso_Autorizacion(int numero_autorizacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Guarda_Ingreso_Facturas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool MF_Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_Promociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Saca_Promociones(int id_articulo_promocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_Saca_PromocionesFarmacias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_Saca_PromocionesFarmacias(string codigo_producto, int cantidad);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MF_EjecutarConsulta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable MF_EjecutarConsulta(string sql, string nombre_tabla, string ubicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacarprovincias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_sacarprovincias();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacarciudad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_sacarciudad();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_ObtenerFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ADMPVP_RC_ObtenerFecha();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_tipos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_tipos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_estados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_estados();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaroficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaravancesdet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_sacaravancesdet(string idavance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaravancescab", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_sacaravancescab(string idavance, string descripcion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacarultimoidavance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ADMPVP_RC_sacarultimoidavance();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_sacaroficinasavances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable ADMPVP_RC_sacaroficinasavances(string fechainicio, string fechafin, string idavance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ADMPVP_RC_grabar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool ADMPVP_RC_grabar(System.Data.DataTable dtTableCab, System.Data.DataTable dtTableDet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromGanadoresIniciado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromGanadoresIniciado(string idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionPorCodPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionPorCodPromocion(string codPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerClientedePromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerClientedePromociones(string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerBoletosPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerBoletosPromocion(string idPromociones);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_grabarAjustesMatriz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Promociones_grabarAjustesMatriz(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_EjecutarConsulta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CLIENTE_EjecutarConsulta(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_SchemaClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CLIENTE_SchemaClientes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_SchemaDirecciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CLIENTE_SchemaDirecciones();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_GrabarCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_CLIENTE_GrabarCliente(System.Data.DataSet dsCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_ObtenerTipoCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CLIENTE_ObtenerTipoCliente(string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CLIENTE_ObtenerCliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CLIENTE_ObtenerCliente(string tipo_id, string numero_id, string Nombre, string TipoCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string Oficina, string esPsicotropico, string Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerConexion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Articulos_ObtenerConexion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenArticulos(string tipo, string dato, string sucursal, string bodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerArticulos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulosInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerArticulosInventario(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ModificarRestringidoInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Articulos_ModificarRestringidoInventario(System.Data.DataTable dtArt, string restringido);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulosSinMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerArticulosSinMF(string andcondicion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerClases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerClases(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerEstadosArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerEstadosArticulos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerLineas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerLineas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerSegmentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerSegmentos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ModificarArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Articulos_ModificarArticulos(string @where, string restringido, System.Data.DataSet dsPlanificacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ListaPreciosArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ListaPreciosArticulos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerUnidadaMedida", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerUnidadaMedida(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerTodosArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerTodosArticulos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerMarcas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerMarcas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_ObtenerArticulos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_ObtenerArticulos2(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Articulos_EjecutarConsulta", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Articulos_EjecutarConsulta(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerPromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerPromociones(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioPromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerConvenioPromociones(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerConvenioFormaPago(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerConvenio(string Where, string TOP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_GrabarConvenio", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Convenios_GrabarConvenio(System.Data.DataSet dsConvenio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerConvenioOficinas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerConvenioMF(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_ObtenerConvenioART", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Convenios_ObtenerConvenioART(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Convenios_GrabarBarrasDescuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Convenios_GrabarBarrasDescuento(System.Data.DataSet dsBarras);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Empleados_ObtenerEmpleadosCentroCosto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Empleados_ObtenerEmpleadosCentroCosto(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Empleados_ObtenerEmpleados", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Empleados_ObtenerEmpleados(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Bodega_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Bodega_EjecutarSQL(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Bodega_ObtenerTraspasosCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Bodega_ObtenerTraspasosCabecera(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Bodega_ObtenerTraspasosDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Bodega_ObtenerTraspasosDetalle(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CONTABILIDAD_EjecutarSQL(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_ObtenerBancos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CONTABILIDAD_ObtenerBancos(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_CONTABILIDAD_ObtenerCuentas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_CONTABILIDAD_ObtenerCuentas(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerCodDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Devoluciones_ObtenerCodDevolucion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerCabDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Devoluciones_ObtenerCabDevolucion(string idDevolucion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerDetDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Devoluciones_ObtenerDetDevolucion(string idDevolucion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerDatosDevolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Devoluciones_ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerValorDescuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Devoluciones_ObtenerValorDescuento(string idDevolucion, int secuencia);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Devoluciones_ObtenerPorcentajeFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Devoluciones_ObtenerPorcentajeFactura(string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.DateTime LN_GENERAL_ObtenerFecha();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_EjecutarNonQuery", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int LN_GENERAL_EjecutarNonQuery(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_EjecutarSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_EjecutarSQL(string sql, string NameTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDatos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerDatos(string TableName, string Top, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_DatosEsyCash", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_GENERAL_DatosEsyCash(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDatosOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerDatosOficina(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDatosCompania", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerDatosCompania(string where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_DatosBDD_LOGIN_PASSWORD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        object[] LN_GENERAL_DatosBDD_LOGIN_PASSWORD(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerSucursales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerSucursales(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerOficinas(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerTablasAnulacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet LN_GENERAL_ObtenerTablasAnulacion(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_AnularFacturar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_GENERAL_AnularFacturar(System.Data.DataSet Tablas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerFormaPago(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerTarjetas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerTarjetas(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_ObtenerDesgloseCanc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_ObtenerDesgloseCanc(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_SacarOficinaFranquiciado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_GENERAL_SacarOficinaFranquiciado();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_GENERAL_GrabarOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_GENERAL_GrabarOficinas(System.Data.DataSet dsOficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_MedicacionFrecuente_ObtenerPromocionesMF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_MedicacionFrecuente_ObtenerPromocionesMF();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerIdPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long LN_PlanInventario_ObtenerIdPlan(string oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanInventario(string TOP, string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_GrabarPlanInventario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_PlanInventario_GrabarPlanInventario(System.Data.DataSet dsPlanInventario, System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanArticulos(string TOP, string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanOficinas(string TOP, string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerCausa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerCausa(string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ModificarPlanArticulo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_PlanInventario_ModificarPlanArticulo(System.Data.DataSet dsPlanArticulo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerImprimirPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanDescuentoCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoCabecera(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanDescuentoDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanDescuentoDetalle(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_GuardarPlanDescuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_PlanInventario_GuardarPlanDescuentos(System.Data.DataSet dsPlanDescuentos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanificacionesXDia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanificacionesXDia(string Oficina);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerPlanFacturacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerPlanFacturacion(string Oficina, string id_plan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PlanInventario_ObtenerValorDescuento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PlanInventario_ObtenerValorDescuento(string TOP, string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_PuntoVenta_ObtenerDenominacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_PuntoVenta_ObtenerDenominacion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HolaMundo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string HolaMundo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GrabarUnaTabla", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GrabarUnaTabla(System.Data.DataTable dtTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ObtenerXMLFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_ObtenerXMLFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaCabecera", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Facturacion_SchemaCabecera();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Facturacion_SchemaDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Facturacion_SchemaFormaPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ObtenerArgumentosFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        object[] LN_Facturacion_ObtenerArgumentosFactura(System.Data.DataTable dtCab, System.Data.DataTable dtDet, System.Data.DataTable dtFP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ObtenerArgumentosFacturaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        object[] LN_Facturacion_ObtenerArgumentosFacturaXML(string XML);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GrabarFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GrabarFactura(object[] Arg, string Nombre_Ip_Server);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GrabarFacturaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GrabarFacturaXML(object XML, string Nombre_Ip_Server, string GeneraSecuencial, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GetParametroAccesPoint", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GetParametroAccesPoint(string App, string Clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_AsignarGeneraSecuencia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_AsignarGeneraSecuencia(string GeneraSecuencial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaUNAMaestroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_SchemaUNAMaestroFactura(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle, System.Data.DataTable dtFormaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaMaestroFactura2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_SchemaMaestroFactura2(System.Data.DataTable dtCabecera, System.Data.DataTable dtDetalle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaFormaPago1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] LN_Facturacion_SchemaFormaPago1(System.Data.DataTable dtFormaPago);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaParametro", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_SchemaParametro(System.Data.DataTable dtParmaetro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_SchemaMaestroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_SchemaMaestroFactura();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_ComprimirGrupo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Facturacion_ComprimirGrupo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_FacturaUna", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_FacturaUna();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_Comprimir", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Facturacion_Comprimir(string DirArchivoZIP, string DirArchivoAComprimir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarMaestroFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GenerarMaestroFactura(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarDetalleFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GenerarDetalleFactura(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string Serie_Factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarFormaPagoFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GenerarFormaPagoFactura(string NumeroTransaccion, string TipoPago, string Serie_Factura, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio, string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string Comentario, string NumeroRetencion, string RetencionBienServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_Eliminar_Caracteres_Especiales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_Eliminar_Caracteres_Especiales(string cadCE, int estOtros);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarTipoPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarTipoPago(string TipoP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarMaestroFacturaGuardar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GenerarMaestroFacturaGuardar(string IdCompania, string IdServicio, string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string tipo_idcliente, string numero_idcliente, string fecha_factura, string subtotalventa, string subtotal, string subtotal_noiva, string iva, string descuento, string totalfactura, string subtotalIce, string moneda, string formapago, string estatus, string direccion, string saldofactura, string plazo, string estatuspago, string codigo_vendedor, string comision_ventas, string codigo_entrega, string tipo_cambio, string lista_precios, string idbodega, string numeropedido, string NumeroGuiaRemision, string flete, string NombreTransporte, string NumeroBultos, string EstacionId, string UserId, string FechaRegistro, string impreso, string comentario, string oldFormaPago, string oldTotalFactura, string CentrodeCosto, string Multiplereferencia, string SecuencialBanco, string TipoComprobante, string NumeroComprobante, string OrdenInstalacion, string NombreRazon, string Serie_Factura, string AutorizacionSRI, string CaducidadAutSRI, string Descuento_Factura, string ValorIva, string CaducidadMF, string AutorizacionMF, string NoFacturaReferenciaMF, string codigo_medicoMF, string autorizacion_MF, string aplica_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_GenerarDetalleFacturaGuardar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_GenerarDetalleFacturaGuardar(string Compania, string Sucursal, string Oficina, string tipo_documento, string numero_factura, string codigo_producto, string secuencial, string cantidad, string precio, string descuento, string precio_total, string comision, string codigo_motivo, string cantidad_devuelta, string cantidad_entregada, string excento_iva, string costo, string tipoproducto, string descripcion, string IngresoPorRangos, string IngresoPorRangos_Referencia, string ValorIce, string ValorIVA, string Tipo, string Total_Ice_Item, string Total_Iva_Item, string Observacion_det, string autorizacion_MF, string tipo_MF, string estado_MF, string saldo_MF, string devolucion_MF, string fecha_canje_MF, string numero_factura_canje_MF, string id_articulos_promocion_MF, string id_premio_MF, string auxiliar_MF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarSChemaFormaPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarSChemaFormaPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarDatosFormasPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarDatosFormasPago(string NumeroTransaccion, string TipoPago, string TipoCuenta, string NumeroCuenta, string CodigoEmisor, string NombreEmisor, string NumeroDocumento, string ValorDocumento, string Referencia, string Estado, string DiasRetencion, string CodigoMoneda, string FechaEnvioCobro, string Dias_Float, string FechaDocumento, string ValorCambio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarSchemaDetalleDesglose", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarSchemaDetalleDesglose();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarDetalleDesglose", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarDetalleDesglose(string tipo, string motivo_retencion, string base_imponible, string porcentaje, string valor_retencion, string comentario, string NumeroRetencion, string RetencionBienServicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarSchemaParametros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarSchemaParametros();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_RetornarParametros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_RetornarParametros(string CodigoBanco, string CodigoSucursal, string NombreSucursal, string CodigoAgencia, string CodigoCaja, string Id_Caja, string Computador, string Usuario, string CodigoDepartamento, string Mensaje, string OrigenTercero, string CodigoTercero, string Codigo_Trans_Tercero, string Canal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLDocumento", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void LN_Facturacion_CrearTBLDocumento();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLDetalle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void LN_Facturacion_CrearTBLDetalle();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLPagos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void LN_Facturacion_CrearTBLPagos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_CrearTBLParametros", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Facturacion_CrearTBLParametros();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_VerificarOficina", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LN_Facturacion_VerificarOficina(string Ofi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Facturacion_Validar_Cedula_Ruc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Facturacion_Validar_Cedula_Ruc(string CPR);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerTipoPromocion2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerTipoPromocion2(string @where, string mostrarInic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrTPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrTPromocion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrDerivada", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrDerivada(string codDerivada);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerFormasPago", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerFormasPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCodTipoProm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long LN_Promociones_ObtenerCodTipoProm();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevoluciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_GuardarDevoluciones(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarDevolucionesFarmacias", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_GuardarDevolucionesFarmacias(System.Data.DataSet dsKardex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarAperturaCaja", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Promociones_guardarAperturaCaja(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarCruces", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Promociones_guardarCruces(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarDevolucionesClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Promociones_guardarDevolucionesClientes(System.Data.DataSet dsFactura, System.Data.DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getArchivosXml", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        object[] getArchivosXml(System.Data.DataSet dsTablas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_GuardarNotaCreditoFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Promociones_GuardarNotaCreditoFactura(System.Data.DataSet dsPuntoVenta, System.Data.DataSet dsNotaCredito, System.Data.DataSet dsFactura, string stripServer, string ip_cliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerSoloTipoPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerSoloTipoPromocion(string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCodigoPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long LN_Promociones_ObtenerCodigoPromocion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPromocion(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrLineas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrLineas(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrClases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrClases(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrArticulos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrArticulos(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrPremios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrPremios(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrOficinas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrOficinas(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrSegmentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrSegmentos(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrClientes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrClientes(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_guardarPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool LN_Promociones_guardarPromocion(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionesPor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionesPor(string @where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionesFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionesFecha(string fechaDesde, string fechaHasta);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionesVigentes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionesVigentes(string oficina, string fechaFarmacia, string esPadre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_PromocionesPara", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_PromocionesPara(string tipo, string idPromocion, string idCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCondicionPromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerCondicionPromociones(string idTipoPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerClientesGanadores", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerClientesGanadores(string idPromocion, string tipoIdCliente, string numero_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerTipoPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerTipoPromocion(string idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerDescuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerDescuentos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPrDescuentos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPrDescuentos(long idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionDerivada", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionDerivada(string idDerivada);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionPorCodDerivada", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionPorCodDerivada(string codDerivada);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocion(string Where);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerPromocionPremios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerPromocionPremios(string Where, string sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerTiposdePromociones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerTiposdePromociones(string WHERE);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCodCondicion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        double LN_Promociones_ObtenerCodCondicion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCondiciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerCondiciones(string codCondicion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstCondiciones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstCondiciones(string codCondicion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCodBoletos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long LN_Promociones_ObtenerCodBoletos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstBoletos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstBoletos(string idPromocion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerEstrPromFact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerEstrPromFact(string WHERE);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCodPromGanadores", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long LN_Promociones_ObtenerCodPromGanadores();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LN_Promociones_ObtenerCondicionesACumplir", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable LN_Promociones_ObtenerCondicionesACumplir(string idPromocion);
    }
}

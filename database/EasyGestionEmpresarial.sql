-- EasyGestionEmpresarial: the point-of-sale and ERP database (articles, kardex, physical inventory, transfers).
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table; views between GO lines.

CREATE TABLE tbl_articulos (codigo varchar(20) NOT NULL PRIMARY KEY, descripcion varchar(200), clase varchar(10), linea int,
    UNIDAD_POS varchar(10), valor_POS int, unidad_proveedor varchar(10), valor_proveedor int, existencias int, status varchar(10),
    ppp decimal(18,4), PVF decimal(18,4), PVP decimal(18,4), RESTRINGIDO_INVENTARIO char(1), es_psicotropico char(1), es_virtual char(1),
    es_generico char(1), iva char(1), fecha_ingreso datetime, fecha_modificacion datetime, idmarca int, marca int, cod_nivel int,
    principio_activo varchar(200), unidadmedida varchar(10), compania varchar(5))

CREATE TABLE tbl_articulos_codigosbarra (codigo varchar(20) NOT NULL, codigo_barra varchar(30) NOT NULL, es_principal char(1), estado char(1), es_caja char(1))

CREATE TABLE tbl_clases (clase varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100))

CREATE TABLE tbl_unidadmedida (idunidadmedida varchar(10) NOT NULL PRIMARY KEY, unidadmedida varchar(50), abreviatura varchar(10))

CREATE TABLE pv_articulos_reservados (codigo varchar(20) NOT NULL, reservado int)

CREATE TABLE tbl_movinvent (compania varchar(5), sucursal varchar(5), oficina varchar(5), idbodega varchar(5), tipo_mov varchar(20), num_mov bigint,
    codigo_producto varchar(20), secuencial int, fecha_mov datetime, cantidad int, precio decimal(18,4), tx_referencia varchar(100), moneda varchar(5),
    estacionid int, userid varchar(30), fechaingreso datetime, fob decimal(18,4), flete decimal(18,4), otros_costos_importacion decimal(18,4),
    costo_importacion_unitario decimal(18,4), idbodegadestino varchar(5), saldoexistencias int, costopromedio decimal(18,4),
    otros_gastos_nacionalizacion decimal(18,4), NumeroSecuencialMovimiento bigint IDENTITY, iva_unitario decimal(18,4), Cantidad_Total int, Estado varchar(10),
    ice_unitario decimal(18,4), serie_factura varchar(30), tipo_causa varchar(20), entero int, fraccion int, costo_inv decimal(18,4),
    costo_total decimal(18,4), costo_unitario decimal(18,4))

GO
CREATE VIEW varticulos_sinprecio AS SELECT * FROM tbl_articulos
GO

CREATE TABLE PV_INVENTARIO_PROCESO (id_proceso int NOT NULL PRIMARY KEY, estado varchar(20))

CREATE TABLE PV_INVENTARIO_TOTAL (cod_inventario int NOT NULL PRIMARY KEY, sucursal varchar(5), oficina varchar(5), idbodega varchar(5), fecha datetime,
    usuario varchar(30), estado varchar(20), descripcion varchar(200), fecha_inicio datetime, fecha_modificacion datetime, tipo varchar(20),
    proceso varchar(20), total int, conteo int, cod_ajuste int)

CREATE TABLE PV_INVENTARIO_TOTAL_DETALLE (cod_inventario int NOT NULL, Sucursal varchar(5), Oficina varchar(5), idbodega varchar(5), codigo varchar(20) NOT NULL,
    existencias int, ventas int, devoluciones int, digitado int, diferencia int, estado varchar(20), proceso varchar(20), valor_diferencia decimal(18,4),
    es_psicotropico char(1))

CREATE TABLE PV_INVENTARIO_TOTAL_DETALLE_USUARIO (cod_inventario int NOT NULL, sucursal varchar(5), oficina varchar(5), idbodega varchar(5),
    codigo varchar(20), usuario varchar(30), conteo int, cantidad int, fecha datetime, fecha_modificacion datetime, procesado char(1))

CREATE TABLE TRANSF_REGISTRO_USUARIO (nombreUsuario varchar(30) NOT NULL, Ipcaja varchar(30), Estado varchar(10))
-- 033 inventory administration (ADMININVENTARIOS): the items master's catalogs, levels, psychotropics, users' warehouses.
CREATE TABLE tbl_marcas (idmarca int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_familias (idfamilia int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_concentracion (idconcentracion int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_empaques (idempaque int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_presentacion (idpresentacion int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_nivel (cod_nivel int NOT NULL PRIMARY KEY, cod_Padre int, descripcion varchar(100), profundidad int);
CREATE TABLE tbl_articulos_psicotropicos (codigo varchar(20) NOT NULL PRIMARY KEY, codigo_psicotropico int, descripcion varchar(200), estado char(1));
CREATE TABLE tbl_usuarios_bodegas (usuario varchar(30) NOT NULL PRIMARY KEY, compania varchar(3), sucursal varchar(3), oficina varchar(3), idbodega varchar(3));
-- 033 and 037: the seeding of a pharmacy's stock (tipo 'S'), one header a pharmacy, and its articles.
CREATE TABLE tbl_Inventario_Siembra (id_siembra bigint NOT NULL, Compania varchar(3) NOT NULL, idbodega varchar(3) NOT NULL, descripcion varchar(200), Fecha_desde datetime, Fecha_hasta datetime, tipo char(1), estado char(1), usuario varchar(30), fecha_creacion datetime, PRIMARY KEY (id_siembra, Compania, idbodega));
CREATE TABLE tbl_articulos_inventario_siembra (id_siembra bigint NOT NULL, Compania varchar(3) NOT NULL, idbodega varchar(3) NOT NULL, codigo varchar(20) NOT NULL, descripcion varchar(200), Cantidad int, PRIMARY KEY (id_siembra, Compania, idbodega, codigo));
-- 033: general parametrisation by branch with its replenishment days, special parametrisation by article and pharmacy.
CREATE TABLE tbl_parametrizacion_general (id_param bigint NOT NULL, compania varchar(3) NOT NULL, sucursal varchar(3) NOT NULL, dias_inventario int, nivel_servicio decimal(9,4), usuario varchar(30), fecha datetime, estado char(1), PRIMARY KEY (id_param, compania, sucursal));
CREATE TABLE tbl_dias_reposicion (id_param bigint NOT NULL, compania varchar(3) NOT NULL, idbodega varchar(3) NOT NULL, dia int NOT NULL, PRIMARY KEY (id_param, compania, idbodega, dia));
CREATE TABLE tbl_parametrizacion_especial (id_param bigint NOT NULL PRIMARY KEY, descripcion varchar(200), fecha_inicio datetime, fecha_fin datetime, dias_inventario int, cantidad_maxima int, nivel_servicio decimal(9,4), usuario varchar(30), fecha datetime, estado char(1), observacion varchar(500));
CREATE TABLE tbl_parametrizacion_especial_detalle (id_param bigint NOT NULL, idbodega varchar(3) NOT NULL, codigo varchar(20) NOT NULL, descripcion varchar(200), cantidad_maxima int, PRIMARY KEY (id_param, idbodega, codigo));
-- 034 point-of-sale facade: till openings and cash advances, card frames, gift-card codes,
-- distributor orders, agreements, the settings table and the reprint store of the dispensing receipts.
CREATE TABLE PV_APERTURACAJA (IDAPERTURACAJA bigint NOT NULL PRIMARY KEY, SUCURSAL varchar(5), OFICINA varchar(5), CODCAJAREG int, TIPO varchar(30),
    ESTADO varchar(10), USUARIOCREACION varchar(30), FECHA_APERTURA datetime, FECHAHORACERRADA datetime, VALORAPERTURA decimal(18,2))
CREATE TABLE md_TRAMAS (secuencial int NOT NULL, mid varchar(20) NOT NULL, tid varchar(10), lote varchar(10), fecha_tx varchar(10),
    numero_tarjeta varchar(30), autorizacion varchar(10), codigo_respuesta varchar(5), respuesta varchar(400), tipo_credito varchar(5), tipo_tx varchar(5),
    grupo_tarjeta varchar(60), red_adquiriente varchar(60), interes varchar(20), comision varchar(20), terminal varchar(10), tram_estado_anulado varchar(5),
    tram_origen int, plazo varchar(5), track2 varchar(40), cvv varchar(4), monto varchar(12), iva varchar(12), hora_tx varchar(6), track1 varchar(100),
    base12 varchar(12), base0 varchar(12))
CREATE TABLE par.tbl_par_CodigoTarjetaRegalo_cab (ctr_id bigint NOT NULL PRIMARY KEY, ctr_descripcion varchar(200), ctr_cantidad int, ctr_fecha datetime)
CREATE TABLE PV_PedidoCalravex_Cab (numero_pedido bigint NOT NULL PRIMARY KEY, oficina varchar(5), numero_idcliente varchar(20), fecha_pedido datetime,
    total decimal(18,2), estado varchar(20))
CREATE TABLE tbl_tablas (id_tabla varchar(30) NOT NULL, cx_argumento varchar(50) NOT NULL, tx_descripcion varchar(500), PRIMARY KEY (id_tabla, cx_argumento))
CREATE TABLE promo.tbl_ImagenCuponPromocion (icp_id_imagen varchar(50) NOT NULL PRIMARY KEY, icp_imagen varbinary(max))
CREATE TABLE pv.tbl_Reimpresion (reim_id_reimpresion int NOT NULL PRIMARY KEY, reim_numero_documento varchar(50), reim_modulo varchar(30),
    reim_cadena_impresion varchar(max), reim_fecha datetime, reim_tipo_impresora varchar(50))
-- 029/020 credit notes: the store's environment (validity of credit notes), delivery articles, offices that receive returns.
CREATE TABLE pv_articulodelivery (ard_codigo varchar(20) NOT NULL PRIMARY KEY, ard_descripcion varchar(200), ard_estado char(1))
CREATE TABLE RM_OFICINADEV (bodegadev varchar(5) NOT NULL, oficina varchar(5) NOT NULL, descripcion varchar(100), PRIMARY KEY (bodegadev, oficina))
-- 016 the payment screen (frmFormasPago) and the start that opens it: customers and their addresses, prices by branch.
CREATE TABLE tbl_clientes (compania varchar(3), tipo_idcliente varchar(5) NOT NULL, numero_idcliente varchar(20) NOT NULL, nombre_razon varchar(200), tipo_cliente varchar(5), estatus int, tipo_idgrupo varchar(5), numeroid_grupo varchar(20), esgrupo char(1), email varchar(100), esempleado char(1), estado_cartera varchar(5), cli_logica_convenios char(1), cli_fecha_nacimiento datetime, cli_sexo char(1), cve_id_estado_validacion int, cli_id_lugar_referencia int, nombre_comercial varchar(200), id_cliente int, esproveedor char(1), contribuyente_especial char(1), codigo_vendedor varchar(10), ciudad varchar(10), PRIMARY KEY (tipo_idcliente, numero_idcliente));
CREATE TABLE tbl_direcciones (tipo_idcliente varchar(5) NOT NULL, numero_idcliente varchar(20) NOT NULL, id_direccion int NOT NULL, direccion varchar(200), num_fono1 varchar(20), num_fono2 varchar(20), PRIMARY KEY (tipo_idcliente, numero_idcliente, id_direccion));
CREATE TABLE TBL_PRECIOS_SUCURSALES (COMPANIA varchar(3), SUCURSAL varchar(10) NOT NULL, COD_ARTICULO varchar(20) NOT NULL, PRECIO_ACT decimal(18,4), PRECIO_FACTOR decimal(18,4), DSC_APLICADO decimal(18,4), ENVIO_POS char(1), PRIMARY KEY (SUCURSAL, COD_ARTICULO));
CREATE TABLE SI_Articulo_Complemento (arc_codigo varchar(20) NOT NULL PRIMARY KEY, arc_precursor char(1));
CREATE TABLE PV_IPSERVIDOR (ipServidor varchar(50) NOT NULL PRIMARY KEY, ipcomponente varchar(100), sucursal varchar(5), oficina varchar(5));
CREATE TABLE PV_BaseConsumidorFinal (bcf_extensiones varchar(100), bcf_estado char(1));
CREATE TABLE tbl_ambiente (compania varchar(3), iva decimal(9,2), dias_vigencia_nc int, tiene_mf_institucion_publica char(1));
CREATE TABLE tbl_formapago (forma_pago int NOT NULL PRIMARY KEY, descripcion varchar(100), estado varchar(10), abreviatura varchar(10), vistaFacturacion char(1), vistaFormaPagoConvenio char(1));
CREATE TABLE tbl_tarjetas (tarjeta varchar(10) NOT NULL PRIMARY KEY, nombre varchar(100), forma_pago int, porcentaje_comision decimal(9,4), codigo_alterno varchar(10), plazo_vencimiento int, tipo_idemisor varchar(5), numero_idemisor varchar(20));
CREATE TABLE PV_PAR_ValorFormasPago (vfp_id int NOT NULL PRIMARY KEY, vfp_estado char(1), vfp_es_indefinida int, vfp_fecha_Hora_Inicio datetime, vfp_fecha_Hora_Fin datetime);
CREATE TABLE PV_PAR_ValorFormasPagoOficina (vfp_id int NOT NULL, oficina varchar(3) NOT NULL, forma_pago int NOT NULL, vfpo_valor decimal(18,2), PRIMARY KEY (vfp_id, oficina, forma_pago));
CREATE TABLE CONVENIO_FAC (ID_CONVENIO int NOT NULL PRIMARY KEY, NOMBRE_CONVENIO varchar(200), ID_INSTITUCION varchar(20), tipoConvenio varchar(20), tipo varchar(20), TIPO_FACTURACION varchar(20), ID_LISTAPRECIO varchar(10), FORMA_PAGO int, tarjeta varchar(10), estado char(1), ES_INDEFINIDO char(1), FECHA_INICIO_CONVENIO datetime, FECHA_FIN_CONVENIO datetime, DESCUENTO_ADICIONAL decimal(9,4), INCREMENTO_ADICIONAL decimal(9,2), DEDUCIBLE decimal(18,4), COPAGO decimal(9,4), PORC_COMISION decimal(9,2), MONTO_MAX_FACTURA decimal(18,2), MONTO_MIN_FACTURA decimal(18,2), MONTO_RECARGO_ADICIONAL decimal(18,4), NOMBRE_RECARGO_ADICIONAL varchar(100), DESCUENTO_TARJETA char(1), PORC_VALIDA_PLAZO char(1), CUBRE_IVA char(1), NO_COPIAS int, LEYENDA varchar(200), TODAS_FORMAPAGO char(1), TODAS_MF char(1), TODAS_OFICINA char(1), TODAS_PROMO char(1), SOLICITA_PACIENTE char(1), AUTORIZACION_MATRIZ char(1), AUTORIZACION_CONVENIO char(1), AUTORIZACIONDESCUENTO char(1), DOCUMENTOSREQUERIDOS char(1), tcon_id int, id_conv_barra int);
CREATE TABLE CONVENIO_OFICINA (ID_CONVENIO int NOT NULL, OFICINA varchar(3) NOT NULL, ESTADO varchar(10), PRIMARY KEY (ID_CONVENIO, OFICINA));
CREATE TABLE CONVENIO_FORMAPAGO (ID_CONVENIO int NOT NULL, FORMA_PAGO int NOT NULL, abreviatura varchar(10), PRIMARY KEY (ID_CONVENIO, FORMA_PAGO));
CREATE TABLE PV_BancoGestionaFarma (bgf_codigo_banco_farma varchar(10) NOT NULL PRIMARY KEY, bgf_codigo_banco_gestiona varchar(10), bgf_nombre_banco varchar(100));
CREATE TABLE BCO_BANCO (banco varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100));
CREATE TABLE VTC_TipoCredito (tipo_credito varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100), codigo_medianet varchar(10));
CREATE TABLE VTC_Frecuencia_Pago (Banco_Emisor varchar(10) NOT NULL, Financiadora varchar(10) NOT NULL, Codigo_MediaNet varchar(10) NOT NULL, codigo_Financiadora varchar(10), Inicio int, Limite int, Peridocidad int, Estado char(1));
CREATE TABLE VTC_Bines (BinDesde numeric(11), BinHasta numeric(11), CodigoFinanciadora varchar(10), switch varchar(20));
CREATE TABLE GE_PAR_ComprobantesRetencion (pcr_codigo varchar(10) NOT NULL PRIMARY KEY, pcr_tipo varchar(10), pcr_impuesto varchar(10), pcr_porcentaje int, pcr_cuenta_contable varchar(30), pcr_aplica_pos char(1), pcr_exportador bit, pcr_contribuyente_especial bit);
CREATE TABLE GE_ClientesDatosAdicionales (cda_tipo_idcliente varchar(5) NOT NULL, cda_numero_idcliente varchar(20) NOT NULL, cda_exportador bit, PRIMARY KEY (cda_tipo_idcliente, cda_numero_idcliente));
CREATE TABLE PV_DatosRetencion (pcr_codigo varchar(10), pcr_impuesto varchar(10), numero_idcliente varchar(20), dr_tipo varchar(10), dr_base_imponible decimal(18,2), dr_porcentaje_retencion decimal(9,2), dr_valor_retencion decimal(18,2), dr_comprobante_contable varchar(30), dr_estado char(1), dr_tipo_comprobante char(1), dr_numero_retencion varchar(16), dr_anio_fiscal varchar(4), dr_numero_autorizacion varchar(50), dr_validez_retencion datetime);
CREATE TABLE pv_laboratorioconsentimiento (clase varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100));
CREATE TABLE PV_Lista_FormasPago (forma_pago varchar(5) NOT NULL, lista_precio varchar(10) NOT NULL, porcentaje decimal(9,2), estado varchar(10), PRIMARY KEY (forma_pago, lista_precio));
CREATE TABLE PV_AUTORIZACION_SALUD (id_salud int IDENTITY(1,1) NOT NULL PRIMARY KEY, usuario varchar(30), fecha datetime, serie_factura varchar(30), numero_idcliente varchar(20), tipo_idcliente varchar(5), estado varchar(20), Autorizacion varchar(100), oficina varchar(3), caja varchar(5), xml_enviado varchar(max), xml_recibido varchar(max), pas_tipo_laboratorio varchar(20));
-- 016: what the payment screen needs to open: this pharmacy's server, the extensions that its messages name, the forms of payment.
INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('127.0.0.1', '127.0.0.1', '003', '001');
INSERT INTO PV_BaseConsumidorFinal (bcf_extensiones, bcf_estado) VALUES ('EXT. 100', 'A');
-- Consumer final, the customer of a sale until the cashier names another (the invoice screen hands it to its dialogs).
INSERT INTO tbl_clientes (compania, tipo_idcliente, numero_idcliente, nombre_razon, tipo_cliente, estatus, esempleado, cve_id_estado_validacion, id_cliente) VALUES ('002', 'R', '9999999999999', 'CONSUMIDOR FINAL', '0', 1, 'N', 2, 9999);
INSERT INTO tbl_direcciones (tipo_idcliente, numero_idcliente, id_direccion, direccion, num_fono1, num_fono2) VALUES ('R', '9999999999999', 1, 'S/N', '', '');
INSERT INTO tbl_formapago (forma_pago, descripcion, estado, abreviatura, vistaFacturacion, vistaFormaPagoConvenio) VALUES (1, 'EFECTIVO', 'ACTIVO', 'EFE', 'S', 'S'), (2, 'CHEQUE', 'ACTIVO', 'CHQ', 'S', 'S'), (3, 'TARJETA DE CREDITO', 'ACTIVO', 'TAR', 'S', 'S'), (4, 'RETENCION', 'ACTIVO', 'RET', 'S', 'S'), (5, 'CONVENIO', 'ACTIVO', 'CONV', 'S', 'S'), (6, 'CREDITO CORPORATIVO', 'ACTIVO', 'CTA', 'S', 'S'), (7, 'NOTA DE CREDITO', 'ACTIVO', 'NCR', 'S', 'S'), (8, 'BONO', 'ACTIVO', 'BON', 'S', 'S');
CREATE TABLE tbl_maestrofact (Serie_Factura varchar(30) NOT NULL, tipo_documento char(1) NOT NULL, Sucursal varchar(3), idbodega varchar(5), numero_devolucion varchar(30), tipo_idcliente varchar(5), numero_idcliente varchar(20), numero_factura varchar(30), PRIMARY KEY (Serie_Factura, tipo_documento));
CREATE TABLE tbl_cxpagar (Serie_Factura varchar(30) NOT NULL, tipo_documento char(1) NOT NULL, valor_apagar decimal(18,2), valor_pagado decimal(18,2), estado char(1), fecha_documento datetime, PRIMARY KEY (Serie_Factura, tipo_documento));
CREATE TABLE TBL_ARTICULOS_PROMOCIONES (ID_ARTICULOS_PROMOCION int NOT NULL PRIMARY KEY, CODIGO varchar(20), FECHA_INICIO datetime, FECHA_FIN datetime, ESTADO varchar(10));
CREATE TABLE TBL_PROMOCION_BODEGA (ID_ARTICULOS_PROMOCION int NOT NULL, ID_BODEGA varchar(5) NOT NULL, PRIMARY KEY (ID_ARTICULOS_PROMOCION, ID_BODEGA));
INSERT INTO tbl_ambiente (compania, iva, dias_vigencia_nc, tiene_mf_institucion_publica) VALUES ('002', 12, 30, 'N');
CREATE TABLE CONVENIO_ARTICULOS (ID_CONVENIO int NOT NULL, COD_ARTICULOS varchar(20) NOT NULL, ESTADO varchar(10), PRIMARY KEY (ID_CONVENIO, COD_ARTICULOS));
CREATE TABLE CONVENIO_MF (ID_CONVENIO int NOT NULL, COD_ARTICULOS varchar(20) NOT NULL, PRIMARY KEY (ID_CONVENIO, COD_ARTICULOS));
CREATE TABLE CONVENIO_PROMOCION (ID_CONVENIO int NOT NULL, ID_PROMOCION int NOT NULL, PRIMARY KEY (ID_CONVENIO, ID_PROMOCION));
CREATE TABLE CONVENIO_SEGMENTOS (ID_CONVENIO int NOT NULL, PROFUNDIDAD int NOT NULL, NIVEL int NOT NULL, ESTADO varchar(10), PRIMARY KEY (ID_CONVENIO, PROFUNDIDAD, NIVEL));
-- 043 transfers: the virtual transfers that the pharmacies receive, their remission guides, the check of their
-- packages, the rental items' barcodes and movements, and the table that the warehouse bulk-loads a transfer from.
CREATE TABLE VIRT_TRASPASOCAB (TR_FOL int NOT NULL, TR_TIPOMOV varchar(5) NOT NULL, ID_BODEGA_ORG varchar(5) NOT NULL, ID_BODEGA varchar(5),
    TR_USUD varchar(30), TR_USUA varchar(30), TR_FECEM datetime, TR_NOMBODD varchar(100), TR_DIRBODD varchar(200), TR_NOMBODH varchar(100),
    TR_DIRBODH varchar(200), TR_OBS varchar(500), TR_FECDES datetime, ID_ZONA varchar(10), TR_ESTADO char(1), TR_ESTCONF char(1), TR_FOLRE int,
    TR_CIUDAD varchar(100), TR_CAJA int, TR_FUNDA int, TR_PACA int, envio_pos varchar(2), PRIMARY KEY (TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG))
CREATE TABLE VIRT_TRASPASODET (TRD_CODL int NOT NULL, TR_FOL int NOT NULL, TR_TIPOMOV varchar(5) NOT NULL, ID_BODEGA_ORG varchar(5) NOT NULL,
    TRD_COD int, PR_COD varchar(20), PR_CODB varchar(30), UB_ID int, TRD_CAND int, TRD_CANF int, TRD_CANDF int, TRD_CANFF int, TRD_UME varchar(50),
    TRD_EST char(1), TRD_MOV char(1), PVP decimal(18,4), PVF decimal(18,4), IVA int, PRIMARY KEY (TRD_CODL, TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG))
CREATE TABLE VIRT_TRASPASOVERIFMERCADERIA (numTraspaso varchar(20) NOT NULL PRIMARY KEY, tipoMovimiento varchar(5), procesado varchar(1000),
    pendiente varchar(1000), estado char(1), usuario varchar(30), fecha datetime)
CREATE TABLE tbl_maestroguiaremision (Compania varchar(5) NOT NULL, Sucursal varchar(5) NOT NULL, Oficina varchar(5) NOT NULL,
    NumeroGuiaRemision bigint NOT NULL, no_guia varchar(30), num_mov bigint, Fecha_Emision datetime, tipo_mov varchar(5), codigo_vendedor varchar(20),
    IdBodega varchar(5), SucursalDestino varchar(5), OficinaDestino varchar(5), IdBodegaDestino varchar(5), FechaInicioTraslado datetime,
    FechaFinTraslado datetime, Motivo varchar(5), NombreDestinatario varchar(200), NumeroIdDestinatario varchar(20), PuntoLLegada varchar(200),
    NombreTransporte varchar(200), IdTransporte varchar(20), Comentario varchar(200), NumBultos int, Observacion varchar(500), serie_factura varchar(30),
    TotalGuia decimal(18,4), Tipo_idcliente varchar(5), Numero_idcliente varchar(20), Cajas int, Fundas int, Pacas int, placa varchar(20),
    userid varchar(30), estado_ingreso varchar(10), PRIMARY KEY (Compania, Sucursal, Oficina, NumeroGuiaRemision))
CREATE TABLE tbl_detalleguiaremision (Compania varchar(5) NOT NULL, Sucursal varchar(5) NOT NULL, Oficina varchar(5) NOT NULL,
    NumeroGuiaRemision bigint NOT NULL, codigo_producto varchar(20) NOT NULL, cantidad int, Num_Serial varchar(30), secuencial int,
    serie_factura varchar(30), PVP decimal(18,4), PVF decimal(18,4), PPP decimal(18,4), Bonificacion int, Descripcion varchar(200), fraccion int)
CREATE TABLE PV_SERVICIOS_COD_BARRA (codigo_producto varchar(20) NOT NULL, codigo_barra_detalle varchar(50) NOT NULL, sucursal varchar(5) NOT NULL,
    oficina varchar(5) NOT NULL, id_bodega varchar(5) NOT NULL, estado varchar(10), PRIMARY KEY (codigo_producto, codigo_barra_detalle, sucursal, oficina, id_bodega))
CREATE TABLE PV_MOVIMIENTOS_ALQUILER (num_mov bigint IDENTITY(1,1) PRIMARY KEY, Compania varchar(5), Sucursal varchar(5), Oficina varchar(5),
    tipo_mov varchar(20), codigo_producto varchar(20), codigo_barra varchar(50), fecha_movi datetime, UserId varchar(30), unidad_tiempo varchar(20),
    Nro_Documento varchar(20), tipo_documento varchar(5), caja varchar(5), causa varchar(50))
CREATE TABLE BorrarCargainicialNuevaFarmacia (codigo varchar(20) NOT NULL PRIMARY KEY, TOTAL int, FACTOR int)
-- 001, 004/005, 007/008, 015/023, 022/032, 026, 030/027: branches, zones and cities.
CREATE TABLE sucursal (sucursal varchar(3) NOT NULL PRIMARY KEY, nombre varchar(100));
CREATE TABLE tbl_zona (zona varchar(3) NOT NULL PRIMARY KEY, descripcion varchar(100));
CREATE TABLE tbl_ciudad (ciudad varchar(5) NOT NULL PRIMARY KEY, descripcion varchar(100), provincia varchar(3));
-- articles' distribution unit, brands (tbl_marca) and segments (tbl_marcas.marca), bonuses, reserving company.
ALTER TABLE tbl_articulos ADD unidad_distribucion varchar(10);
CREATE TABLE tbl_marca (idmarca int NOT NULL PRIMARY KEY, descripcion varchar(100));
ALTER TABLE tbl_marcas ADD marca int;
CREATE TABLE com_bonificaciones (codigo varchar(20) NOT NULL, nivel_bonificacion varchar(5) NOT NULL, cantidad_minima decimal(18,4), bonificacion decimal(18,4), PRIMARY KEY (codigo, nivel_bonificacion));
ALTER TABLE pv_articulos_reservados ADD compania varchar(5);
-- 004/005: an invoice's note and withholding, the archive of invoices, the types of customer returns.
ALTER TABLE tbl_maestrofact ADD numero_nota varchar(20);
ALTER TABLE tbl_maestrofact ADD retencion varchar(20);
CREATE TABLE tbl_tipodevclientes (tipo varchar(5) NOT NULL PRIMARY KEY, descripcion varchar(100));
-- 007/008: corporate credit: clients and their limits, authorisations (11 columns in this order), payment
-- schemes (their number last), receivables and gift vouchers.
ALTER TABLE tbl_clientes ADD cupo_credito decimal(18,4);
ALTER TABLE tbl_clientes ADD saldo_actual decimal(18,4);
ALTER TABLE tbl_clientes ADD plazo_credito int;
ALTER TABLE tbl_clientes ADD extension_dias_cartera int;
CREATE TABLE tbl_clientes_cupos_totales (id_cliente int NOT NULL PRIMARY KEY, monto_autorizado decimal(18,4), monto_utilizado decimal(18,4), monto_sobregiro decimal(18,4), monto_utilizado_relacionado decimal(18,4), fechaactualizacion datetime);
CREATE TABLE tbl_clientes_cupos_compania (id_cliente int NOT NULL, linea int NOT NULL, monto_autorizado decimal(18,4), monto_utilizado decimal(18,4), monto_sobregiro decimal(18,4), monto_utilizado_relacionado decimal(18,4), fechaactualizacion datetime, PRIMARY KEY (id_cliente, linea));
CREATE TABLE tbl_tipodoc (tipo_doc varchar(5) NOT NULL PRIMARY KEY, descripcion varchar(100));
CREATE TABLE tbl_autorizaciones (numero_autorizacion bigint NOT NULL PRIMARY KEY, tipo_idcliente char(1), numero_idcliente varchar(13), fecha_ingreso datetime, usuario varchar(30), valor decimal(18,4), referencia varchar(100), fecha_aplicacion datetime, estado varchar(20), bodega varchar(5), solicitante varchar(100));
CREATE TABLE tbl_esquema_pago (tipo_idcliente char(1), numero_idcliente varchar(13), dias int, forma_pago int, porcentaje decimal(9,4), tipo_aplicacion varchar(5), estado int, id_esquema int IDENTITY(1,1) PRIMARY KEY);
CREATE TABLE tbl_cxcobrar (tipo_idcliente char(1), numero_idcliente varchar(13), numero_factura_origen varchar(20), fecha_documento datetime, fecha_apagar datetime, valor_apagar decimal(18,4), estado char(1), tipo_documento_origen char(1), tipo_pago_origen char(1));
CREATE TABLE bon_cabecera (cod_bono_cab varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100), nombre_bono varchar(100), estado varchar(20),
    fecha_desde datetime, fecha_hasta datetime, maneja_saldo bit);
CREATE TABLE bon_detalle (cod_bono_cab varchar(10) NOT NULL, cod_bono varchar(20) NOT NULL, valor_bono decimal(18,4), saldo_bono decimal(18,4), estado varchar(20), PRIMARY KEY (cod_bono_cab, cod_bono));
CREATE TABLE bon_kardex_bono (cod_bono_cab varchar(10) NOT NULL, cod_bono varchar(20) NOT NULL, cod_movimiento bigint NOT NULL, sec_movimiento int IDENTITY(1,1), compania varchar(3), sucursal varchar(3), oficina varchar(3), bodega varchar(5), serie_factura varchar(30), monto decimal(18,4), saldo decimal(18,4), usuario varchar(30), fecha_registro datetime, referencia varchar(100), estado varchar(20), PRIMARY KEY (cod_bono_cab, cod_bono, cod_movimiento));
-- 022/032: the card terminal's settings, answers and frames (DF_TRAMAS in this column order).
CREATE TABLE DF_PARAMETROSCAJA (oficina varchar(3) NOT NULL, caja varchar(3) NOT NULL, tid varchar(8), pca_ip_pinpad varchar(30), PRIMARY KEY (oficina, caja));
CREATE TABLE DF_PARAMETROSCOMPANIA (Compania varchar(3) NOT NULL, oficina varchar(3) NOT NULL, mid varchar(12), fecha_vigencia datetime, ipservidor varchar(50), puerto int, timeout int, grabalogtransaccion int, grabalogmsg int);
CREATE TABLE DF_RESPUESTAS (codigo_respuesta varchar(2) NOT NULL PRIMARY KEY, mensaje varchar(100));
CREATE TABLE DF_TRAMAS (transaccion varchar(1), longitud varchar(2), numero_tarjeta varchar(20), fecha_caducidad varchar(4), valor varchar(12), fecha_transaccion varchar(4), hora_transaccion varchar(6), codigo_local varchar(3), codigo_caja varchar(3), tipo_credito varchar(2), numero_meses varchar(2), numero_autorizacion varchar(6), numero_auditoria varchar(6), codigo_respuesta varchar(2), terminal_id varchar(8), longitud_trackII varchar(2), trackII varchar(100), iva varchar(12), lote varchar(6), interes varchar(12), cvv varchar(4), trackI varchar(100), banco varchar(50), emisor varchar(50), total varchar(12), mensaje_promocional varchar(200));
-- 030/027: transfers between pharmacies: groups of offices, the transfers an office sends, the requests it
-- receives (keyed by the transfer and the office of origin); stores' returns.
CREATE TABLE TRANSF_GRUPO (IDGRUPO int NOT NULL PRIMARY KEY, NOMBRE varchar(100), ESTADO varchar(10));
CREATE TABLE TRANSF_GRUPO_FARMACIAS (IDGRUPOFARMACIA int NOT NULL PRIMARY KEY, IDGRUPO int, SUCURSAL varchar(3), OFICINA varchar(3), ESTADO varchar(10), tgf_es_hub bit, tgf_aplica_motorizado bit);
CREATE TABLE TRANSF_TRANSFERENCIASCAB (IDTRANSFERENCIA int NOT NULL PRIMARY KEY, COMPANIA varchar(3), SUCURSAL varchar(3), OFICINA varchar(3), SUCURSAL_DESTINO varchar(3), OFICINA_DESTINO varchar(3), USUARIO_PETICION varchar(30), USUARIO_RECEPCION varchar(30), FECHA_CREACION datetime, FECHA_MODIFICACION datetime, USUARIO_MODIFICACION varchar(30), ESTADO varchar(20), IP_SERVER_DESTINO varchar(30), MOTIVO varchar(200), ESTADO_MENSAJE char(1), ESTADO_MENSAJE_ENTREGA char(1), CONFIRMADO char(1), NUMERO_MOVIMIENTO varchar(20), tmc_guia_remision varchar(20), tmc_serie_guia_remision varchar(30));
CREATE TABLE TRANSF_TRANSFERENCIASDET (IDTRANSFERENCIA int NOT NULL, CODIGO_ARTICULO varchar(20) NOT NULL, CANTIDAD_ENTERO int, CANTIDAD_UNIDAD int, VALOR_POS int, ESTADO varchar(20), PRIMARY KEY (IDTRANSFERENCIA, CODIGO_ARTICULO));
CREATE TABLE TRANSF_PETICIONES (IDTRANSFERENCIA int NOT NULL, COMPANIA varchar(3), SUCURSAL varchar(3) NOT NULL, OFICINA varchar(3) NOT NULL, USUARIO_PETICION varchar(30), USUARIO_RECEPCION varchar(30), ESTADO varchar(20), FECHA datetime, IP_SERVER_ORIGEN varchar(30), IP_CAJA varchar(30), COMPROBANTE varchar(30), SUCURSAL_DESTINO varchar(3), OFICINA_DESTINO varchar(3), RETIRA_DESTINO bit, NUMERO_MOVIMIENTO varchar(20), MOTIVO varchar(200), USUARIO_MODIFICACION varchar(30), seriefactura varchar(30), PRIMARY KEY (IDTRANSFERENCIA, SUCURSAL, OFICINA));
CREATE TABLE PV_TransferenciaPeticiones_Det (IDTRANSFERENCIA int NOT NULL, SUCURSAL varchar(3) NOT NULL, OFICINA varchar(3) NOT NULL, CODIGO_ARTICULO varchar(20) NOT NULL, CANTIDAD_ENTERO int, CANTIDAD_UNIDAD int, VALOR_POS int, ESTADO varchar(20), PRIMARY KEY (IDTRANSFERENCIA, SUCURSAL, OFICINA, CODIGO_ARTICULO));
-- 021/024/036 kardex: movement headers and lines, stock by warehouse, movement types and causes.
CREATE TABLE tbl_maestromovinvent (compania varchar(5) NOT NULL, sucursal varchar(5) NOT NULL, oficina varchar(5) NOT NULL, tipo_mov varchar(20) NOT NULL,
    num_mov bigint NOT NULL, fecha_mov datetime, tx_referencia varchar(200), tipo_idcliente varchar(5), numero_idcliente varchar(20), tipo_documento varchar(5),
    num_documento varchar(30), monto decimal(18,4), idbodega varchar(5), contabilizado char(1), fechacontabilizacion datetime, tipocomprobante varchar(5),
    numerocomprobante bigint, estacionid int, userid varchar(30), fecharegistro datetime, fecha_ingreso_aduana datetime, dui varchar(30),
    orden_compra varchar(30), factura_exterior varchar(30), numero_referencia varchar(30), fecha_vencimiento_pago datetime, fecha_pago datetime,
    idbodegadestino varchar(5), tipo_mov_prod varchar(20), num_mov_prod bigint, excedente decimal(18,4), tipo_mov_exc varchar(20), num_mov_exc bigint,
    ctcosto varchar(20), cuenta_motivo varchar(30), estado char(1), seriefactura varchar(30), noautorizacionsri varchar(50), tipo_doc_inv varchar(5),
    numero_doc_inv varchar(50), tipo_doc_exterior varchar(5), serie_factura varchar(50) NOT NULL, tipo_causa varchar(20) NOT NULL, sucursalasiento varchar(5),
    oficinaasiento varchar(5), ctcostoasiento varchar(20), observaciones varchar(500),
    PRIMARY KEY (compania, sucursal, oficina, tipo_mov, num_mov, serie_factura, tipo_causa))
CREATE TABLE tbl_bodegaproducto (compania varchar(5) NOT NULL, sucursal varchar(5) NOT NULL, oficina varchar(5) NOT NULL, idbodega varchar(5) NOT NULL,
    codigo varchar(20) NOT NULL, existencias bigint, reservados bigint, estado char(1), PRIMARY KEY (compania, sucursal, oficina, idbodega, codigo))
CREATE TABLE tbl_tipomov (TIPO_MOV varchar(20) NOT NULL PRIMARY KEY, DESCRIPCION varchar(100), ESTADO varchar(10), naturaleza char(1), afecta_costo char(1),
    tipo_costo char(1))
CREATE TABLE tbl_tipocausa (TIPO_CAUSA varchar(20) NOT NULL PRIMARY KEY, DESCRIPCION varchar(100), estado varchar(10), abreviatura varchar(10), DESCONTABLE char(1))
CREATE TABLE tbl_tipomovcausa (TIPO_MOV varchar(20) NOT NULL, TIPO_CAUSA varchar(20) NOT NULL, PRIMARY KEY (TIPO_MOV, TIPO_CAUSA))
ALTER TABLE tbl_articulos ADD fecha_mod_precios datetime, tipoproducto char(1), es_kit char(1), pertenece_kit char(1)
ALTER TABLE tbl_movinvent ADD tbl_movinvent int
-- 021/025 invoices: the document sequences, the invoices with their lines and payments, forms of payment, cards, banks.
CREATE TABLE Secuencia (Compania varchar(5) NOT NULL, Sucursal varchar(5) NOT NULL, Oficina varchar(5) NOT NULL, NumeroSerieSucursal varchar(3) NOT NULL,
    NumeroSerieOficina varchar(3) NOT NULL, tipo_doc varchar(5) NOT NULL, IdBodega varchar(5) NOT NULL, Numero_Autorizacion_Doc varchar(50) NOT NULL,
    numero_doc bigint, estado_autorizacion varchar(10), estado_secuencia varchar(10), FechaInicioSistema datetime, FechaFinSistema datetime,
    Rango_inicial bigint, Rango_final bigint, Caducidad_Autorizacion_Doc datetime, digitos_secuencia_SRI int,
    PRIMARY KEY (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc))
CREATE TABLE tbl_detallefact (Compania varchar(5) NOT NULL, Sucursal varchar(5) NOT NULL, Oficina varchar(5) NOT NULL, tipo_documento varchar(5) NOT NULL,
    numero_factura varchar(30) NOT NULL, codigo_producto varchar(20) NOT NULL, secuencial int NOT NULL, cantidad int, precio decimal(18,4), descuento decimal(18,4),
    precio_total decimal(18,4), codigo_motivo varchar(10), cantidad_devuelta int, cantidad_entregada int, excento_iva char(1), costo decimal(18,4),
    tipoproducto char(1), comision decimal(18,4), IdTaxGroup varchar(10), tipolinea varchar(10), comentario varchar(200), Descripcion varchar(200),
    valor_ice decimal(18,4), valor_iva decimal(18,4), tipo varchar(10), rangos varchar(50), Rangos_Referencia varchar(50), Serie_Factura varchar(30),
    Total_Ice_Item decimal(18,4), Total_Iva_Item decimal(18,4), Observacion_det varchar(200), Descuento_Factura decimal(18,4),
    PRIMARY KEY (Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial))
ALTER TABLE tbl_maestrofact ADD compania varchar(5), Oficina varchar(5), fecha_factura datetime, subtotalventa decimal(18,4), subtotal decimal(18,4),
    subtotal_noiva decimal(18,4), IVA decimal(18,4), descuento decimal(18,4), totalfactura decimal(18,4), subtotalice decimal(18,4), moneda varchar(5),
    formapago varchar(10), estatus char(1), Direccion varchar(200), SaldoFactura decimal(18,4), plazo int, estatuspago varchar(5), codigo_vendedor varchar(20),
    comision_ventas decimal(18,4), codigo_entrega varchar(20), tipo_cambio decimal(18,4), lista_precios varchar(10), numeropedido varchar(30),
    NumeroGuiaRemision varchar(30), flete decimal(18,4), NombreTransporte varchar(100), numeroBultos int, EstacionID int, UserId varchar(30),
    fecharegistro datetime, impreso char(1), comentario varchar(500), centrocosto varchar(20), tipocomprobante varchar(5), numerocomprobante varchar(30),
    NumeroOrdenInst varchar(30), Numero_Aut_Factura varchar(50), Caducidad_Aut_Factura varchar(30), Descuento_Factura decimal(18,4), ValorIva decimal(18,4),
    envio_pos char(1), fechaHora_Factura datetime
ALTER TABLE tbl_formapago ADD image varbinary(max), GeneraArchivoTexto char(1)
ALTER TABLE PV_IPSERVIDOR ADD ips_genera_guia_remision bit, pem_codigo varchar(10)
CREATE TABLE tbl_desglosecanc (Compania varchar(5), Sucursal varchar(5), Oficina varchar(5), tipo_documento varchar(5), numero_documento bigint,
    tip_transcanc char(1), num_transcanc bigint, secuencial int, forma_pago int, Valor decimal(18,4), fecha_registro_documento datetime, fecha_cheque datetime,
    tipo_cuenta varchar(10), tipo_retencion varchar(10), fecha_retencion varchar(30), numero_tarjeta varchar(30), numero_retencion varchar(30), Cuenta varchar(30),
    tarjeta varchar(10), banco varchar(10), expiracion_tarjeta varchar(10), autorizacion_tarjeta varchar(20), cheque varchar(30),
    nombreClienteRetiene varchar(200), rucClienteRetiene varchar(20), comentario varchar(200), Serie_Factura varchar(30))
CREATE TABLE tbl_bancos (banco varchar(10) NOT NULL PRIMARY KEY, nombre varchar(100))
GO
CREATE VIEW v_tbl_maestromovinvent AS SELECT * FROM tbl_maestromovinvent
GO
-- 021 reprint of invoices: what the sale saves to print it again, and the archive (_1) of it and of the invoices.
CREATE TABLE PV_REIMPR_CABECERA (SERIE_FACTURA varchar(30) NOT NULL, fecha_Factura datetime)
CREATE TABLE PV_REIMPR_DETALLES (SERIE_FACTURA varchar(30) NOT NULL, codigo varchar(20), descripcion varchar(200), cantidad int, valor decimal(18,4))
CREATE TABLE PV_REIMPR_FORMAPAGO (SERIE_FACTURA varchar(30) NOT NULL, forma_pago varchar(10), valor decimal(18,4))
CREATE TABLE PV_REIMPR_DSCTOS (SERIE_FACTURA varchar(30) NOT NULL, descripcion varchar(200), valor decimal(18,4))
CREATE TABLE PV_REIMPR_MEDFRECUENTE (SERIE_FACTURA varchar(30) NOT NULL, codigo varchar(20))
CREATE TABLE PV_REIMPR_CABECERA_1 (SERIE_FACTURA varchar(30) NOT NULL, fecha_Factura datetime)
CREATE TABLE PV_REIMPR_DETALLES_1 (SERIE_FACTURA varchar(30) NOT NULL, codigo varchar(20), descripcion varchar(200), cantidad int, valor decimal(18,4))
CREATE TABLE PV_REIMPR_FORMAPAGO_1 (SERIE_FACTURA varchar(30) NOT NULL, forma_pago varchar(10), valor decimal(18,4))
CREATE TABLE PV_REIMPR_DSCTOS_1 (SERIE_FACTURA varchar(30) NOT NULL, descripcion varchar(200), valor decimal(18,4))
CREATE TABLE PV_REIMPR_MEDFRECUENTE_1 (SERIE_FACTURA varchar(30) NOT NULL, codigo varchar(20))
CREATE TABLE tbl_maestrofact_1 (Serie_Factura varchar(30) NOT NULL, tipo_documento char(1) NOT NULL, Sucursal varchar(5), Oficina varchar(5),
    numero_factura varchar(30), fecha_factura datetime, subtotal decimal(18,4), subtotal_noiva decimal(18,4), ValorIva decimal(18,4), totalfactura decimal(18,4),
    estatus char(1), NombreTransporte varchar(100), PRIMARY KEY (Serie_Factura, tipo_documento))
-- 021 cash desk: openings, advances and closings of the tills with their details; staff discount plans.
ALTER TABLE PV_APERTURACAJA ADD FECHAHORAAPERTURA datetime
CREATE TABLE PV_DETALLES_APERTURA_CAJA (IDAPERTURACAJA bigint NOT NULL, OFICINA varchar(5), SUCURSAL varchar(5), USUARIOCREACION varchar(30), CODCAJAREG int,
    TIPO varchar(20), ESTADO varchar(20), DENOMINACION varchar(30), CANTIDAD int, VALOR decimal(18,2), FECHA datetime)
CREATE TABLE PLAN_DESCUENTOCAB (ID_PLAN bigint NOT NULL, SUCURSAL varchar(5) NOT NULL, OFICINA varchar(5) NOT NULL, fecha datetime, hora varchar(10),
    usuario varchar(30), estado char(1), TOTALDSC decimal(18,2), TIPO varchar(5), ENVIO_POS char(1), IDBODEGA varchar(5), origen varchar(5),
    PRIMARY KEY (ID_PLAN, SUCURSAL, OFICINA))
CREATE TABLE PLAN_DESCUENTODET (ID_PLAN bigint NOT NULL, ID_ITEM int NOT NULL, SUCURSAL varchar(5) NOT NULL, OFICINA varchar(5) NOT NULL, CEDULA varchar(20),
    nombre varchar(100), apellido varchar(100), porcentaje decimal(9,2), estado char(1), VALDSC decimal(18,2), TIPO varchar(5), IDBODEGA varchar(5),
    PRIMARY KEY (ID_PLAN, ID_ITEM, SUCURSAL, OFICINA))
-- 021 gift cards: batches of card codes.
ALTER TABLE par.tbl_par_CodigoTarjetaRegalo_cab ADD ctr_usuario varchar(30)
CREATE TABLE par.tbl_par_CodigoTarjetaRegalo_det (ctrd_id bigint NOT NULL, ctrd_numero_tarjeta varchar(30) NOT NULL, ctrd_trackI varchar(100),
    ctrd_trackII varchar(100), ctrd_estado char(1), PRIMARY KEY (ctrd_id, ctrd_numero_tarjeta))
-- 021 sequences of the application, print log, Calravex orders, insurer invoices.
CREATE TABLE tbl_Ambiente_Secuenciales (nombre_secuencia varchar(50) NOT NULL PRIMARY KEY, secuencia bigint)
CREATE TABLE CM_LOG (serie_factura varchar(30), usuario varchar(30), fecha datetime, descripcion varchar(200))
ALTER TABLE PV_PedidoCalravex_Cab ADD sucursal varchar(5), idbodega varchar(5), estado_pedido varchar(5), usuario varchar(30)
CREATE TABLE PV_PedidoCalravex_Det (numero_pedido bigint NOT NULL, codigo varchar(20) NOT NULL, estadoitem varchar(5), cantidad int, pvf decimal(18,4),
    descuento2 decimal(18,4), convertibilidad int, iva char(1), total decimal(18,4), PRIMARY KEY (numero_pedido, codigo))
CREATE TABLE CONVENIO_FACTURAS (id_convenio int NOT NULL, serie_factura varchar(30) NOT NULL, cnf_estado_valija varchar(20), nombre_convenio varchar(200),
    NUMERO_IDPACIENTE varchar(20), NOMBRE_PACIENTE varchar(200), AUTORIZACIONCONVENIO varchar(50), PRIMARY KEY (id_convenio, serie_factura))
-- 021 returns and transfers: the pharmacies' returns, the remission guides with their carrier, the offices and the company.
CREATE TABLE PV_CAB_DEVFARMACIAS (IDDEVOLUCIONES bigint NOT NULL, OFICINA varchar(5) NOT NULL, NOMBRE_OFICINA varchar(100), SUCURSAL varchar(5) NOT NULL,
    NOMBRE_SUCURSAL varchar(100), FECHA_DEVOLUCION datetime, USUARIO_CREACION varchar(30), FECHA_MODIFICACION datetime, USUARIO_MODIFICACION varchar(30),
    COD_CAUSA varchar(20), CAUSA varchar(100), TIPO_MOVIMIENTO varchar(20), DESCRIPCION_MOVIMIENTO varchar(100), NOMBRE_USUARIO varchar(100),
    NUMERO_FACTURA varchar(30), NUMERO_IDPROVEEDOR varchar(20), DESCONTABLE char(1), SECUENCIA bigint NOT NULL, ESTADO varchar(20), IDBODEGA varchar(5) NOT NULL,
    CAJAS int, PACAS int, BULTOS int, ESTADO_TRANSPORTE varchar(20), devf_permite_kardex char(1), devf_guia_remision varchar(20),
    devf_serie_guia_remision varchar(30), PRIMARY KEY (IDDEVOLUCIONES, OFICINA, SUCURSAL, SECUENCIA, IDBODEGA))
CREATE TABLE PV_DET_DEVFARMACIAS (CODIGO_PRODUCTO varchar(20) NOT NULL, IDDEVOLUCIONES bigint NOT NULL, SECUENCIA bigint NOT NULL, OFICINA varchar(5) NOT NULL,
    SUCURSAL varchar(5) NOT NULL, IDBODEGA varchar(5) NOT NULL, descripcion_producto varchar(200), enteros int, unidades int, valor_convertido int,
    unidad_medida varchar(10), unidad_pos varchar(10), valor_pos int, linea varchar(10), clase varchar(10), idmarca int, espsicotropico char(1),
    VALORDIFERENCIA decimal(18,4), enteros_dev int, unidades_dev int, valor_convertido_dev int, estado varchar(20), codigos_barra_auxiliares varchar(200),
    fechaproducto datetime, OBSERVACION_PRODUCTO varchar(200), PRIMARY KEY (CODIGO_PRODUCTO, IDDEVOLUCIONES, SECUENCIA, OFICINA, SUCURSAL, IDBODEGA))
ALTER TABLE tbl_maestroguiaremision ADD NombreDestinatario2 varchar(200), TipoIdDestinatario varchar(5), PuntoLLegada2 varchar(200), Comentario2 varchar(200),
    UnidadMedidaBultos varchar(10), Direccion_Matriz varchar(200), Telefono_Matriz varchar(20), impreso int, contribuyente_especial varchar(10),
    razon_social varchar(200), mtg_tipo_id_transportista varchar(5)
ALTER TABLE tbl_ambiente ADD nombre_compania varchar(200), direccionempresa1 varchar(200), RucEmpresa varchar(20)
CREATE TABLE PV_TransportistaGuiaRemision (tgr_nombre_transportista varchar(200), tgr_numero_idtransportista varchar(20), tgr_placa varchar(20),
    tgr_tipo_idtransportista varchar(5))
CREATE TABLE Oficina (Compania varchar(5), Sucursal varchar(5), Oficina varchar(5) NOT NULL PRIMARY KEY, Nombre varchar(100), estado char(1),
    tipo_idFranquiciado varchar(5), numero_idFranquiciado varchar(20), establecimiento_SRI varchar(3), direccion1 varchar(200), canton varchar(10),
    provincia varchar(10), zona varchar(10), ofi_tipo_facturacion varchar(20), codigonovartis varchar(20))
-- 021 inventory plans: counts of an office's articles, by office and by invoicing day.
CREATE TABLE PLAN_INVENTARIO (ID_PLAN bigint NOT NULL, NOMBRE varchar(100), FECHA_INICIO datetime, FECHA_FIN datetime, SOLICITANTE varchar(30), ESTADO varchar(20),
    NOCONTEO int, TIPO varchar(20), DESCONTABLE char(1), USUARIO varchar(30), FECHA_CREACION datetime, USUARIO_MODIFICA varchar(30), FECHA_MODIFICA datetime,
    USUARIO_IMPRESO varchar(30), FECHA_IMPRESO datetime, USUARIO_RECONTEO varchar(30), FECHA_RECONTEO datetime, USUARIO_DESCUENTO varchar(30),
    FECHA_DESCUENTO datetime, USUARIO_FINALIZADO varchar(30), FECHA_FINALIZADO datetime, OFICINA varchar(5) NOT NULL, SUCURSAL varchar(5) NOT NULL,
    IDBODEGA varchar(5) NOT NULL, NUMERO_DOCUMENTO varchar(30), PROCESO varchar(20), ORIGEN varchar(5) NOT NULL, ENVIO_POS char(1),
    PRIMARY KEY (ID_PLAN, OFICINA, SUCURSAL, IDBODEGA, ORIGEN))
CREATE TABLE PLAN_ARTICULOS (ID_PLAN bigint NOT NULL, COD_ARTICULO varchar(20) NOT NULL, CLASE varchar(10) NOT NULL, LINEA varchar(10) NOT NULL, ESTADO varchar(20),
    CANTIDAD int, CONTEO int, DIFERENCIA int, ENTERO int, FRACCION int, FECHA_RECONTEO datetime, USUARIO_RECONTEO varchar(30), FECHA_FINALIZADO datetime,
    USUARIO_FINALIZADO varchar(30), VALORDIFERENCIA decimal(18,4), OFICINA varchar(5) NOT NULL, SUCURSAL varchar(5) NOT NULL, IDBODEGA varchar(5) NOT NULL,
    PROCESO varchar(20), ORIGEN varchar(5) NOT NULL, PRIMARY KEY (ID_PLAN, COD_ARTICULO, CLASE, LINEA, OFICINA, SUCURSAL, IDBODEGA, ORIGEN))
CREATE TABLE PLAN_OFICINAS (ID_PLAN bigint NOT NULL, SUCURSAL varchar(5) NOT NULL, OFICINA varchar(5) NOT NULL, IDBODEGA varchar(5) NOT NULL,
    SUCURSAL_CREACION varchar(5) NOT NULL, OFICINA_CREACION varchar(5) NOT NULL, IDBODEGA_CREACION varchar(5) NOT NULL, ORIGEN varchar(5) NOT NULL,
    PRIMARY KEY (ID_PLAN, SUCURSAL, OFICINA, IDBODEGA, SUCURSAL_CREACION, OFICINA_CREACION, IDBODEGA_CREACION, ORIGEN))
CREATE TABLE PLAN_FACTURACION (ID_PLAN bigint NOT NULL, FECHA_INICIO datetime, FECHA_FIN datetime, ESTADO varchar(20), OFICINA varchar(5) NOT NULL,
    SUCURSAL varchar(5), IDBODEGA varchar(5), ORIGEN varchar(5), PRIMARY KEY (ID_PLAN, OFICINA))
GO
CREATE VIEW VOficina AS SELECT * FROM Oficina
GO
-- 024 warehouse: purchase orders, goods receipts, transfer flags of the warehouses, minimum cash advances of the offices.
CREATE TABLE tbl_mesacompras (numero_orden_compra bigint NOT NULL, compania varchar(5) NOT NULL, tipo varchar(5) NOT NULL, oficina_org varchar(5), idbodega_org varchar(5),
    numero_idproveedor varchar(20), tipo_idproveedor varchar(5), estado varchar(20), total decimal(18,2), fecha datetime,
    PRIMARY KEY (numero_orden_compra, compania, tipo))
CREATE TABLE tbl_mesacompras_detalle (id_orden_compra_detalle int NOT NULL, numero_orden_compra bigint NOT NULL, compania varchar(5), tipo varchar(5),
    oficina_org varchar(5), idbodega_org varchar(5), codigo_producto varchar(20), cantidad_pedida decimal(18,2), precio_compra decimal(18,4),
    PRIMARY KEY (id_orden_compra_detalle, numero_orden_compra))
CREATE TABLE RM_RECIBIR_CABECERA (IDRECIBIR int NOT NULL PRIMARY KEY, NUMERO_ORDEN_COMPRA varchar(30), NUMERO_IDPROVEEDOR varchar(20), FECHA datetime,
    USUARIO varchar(30), ESTADO varchar(20), NUMERO_TURNO varchar(20))
CREATE TABLE RM_RECIBIR_DETALLE (IDRECIBIR int NOT NULL, IDRECIBIRDETALLE int NOT NULL, CODIGO_PRODUCTO varchar(20), CANTIDAD int, COSTO decimal(18,4),
    ESTADO varchar(20), PRIMARY KEY (IDRECIBIR, IDRECIBIRDETALLE))
CREATE TABLE RM_RECIBIR_DETALLE_FACTURA (IDRECIBIR int NOT NULL, IDRECIBIRDETALLE int NOT NULL, NUM_FACT varchar(30), ESTADO varchar(20))
CREATE TABLE PL_PAR_TransferenciasBodegas (ptb_id_bodega varchar(5) NOT NULL, ptb_id_oficina varchar(5) NOT NULL, pbt_estado char(1),
    PRIMARY KEY (ptb_id_bodega, ptb_id_oficina))
CREATE TABLE PV_MINAVANCESVALORES (IDMINAVANCES bigint NOT NULL PRIMARY KEY, descripcion varchar(100), VALOR decimal(18,2), FECHAINICIO datetime, FECHAFIN datetime,
    ESTADO varchar(20))
CREATE TABLE PV_MINAVANCESDETALLES (IDMINAVANCES bigint NOT NULL, COMPANIA varchar(5) NOT NULL, SUCURSAL varchar(5) NOT NULL, OFICINA varchar(5) NOT NULL,
    VALOR decimal(18,2), PRIMARY KEY (IDMINAVANCES, COMPANIA, SUCURSAL, OFICINA))
GO
CREATE VIEW vmovinvent_varticulos AS SELECT k.*, a.descripcion AS descripart, a.valor_POS AS valor_pos, a.RESTRINGIDO_INVENTARIO,
    k.cantidad / NULLIF(a.valor_POS, 0) AS entero_adquirido, k.cantidad % NULLIF(a.valor_POS, 0) AS fraccion_adquirido, m.num_documento AS No_Documento
    FROM tbl_movinvent k LEFT JOIN tbl_articulos a ON k.codigo_producto = a.codigo
    LEFT JOIN tbl_maestromovinvent m ON k.compania = m.compania AND k.sucursal = m.sucursal AND k.oficina = m.oficina AND k.tipo_mov = m.tipo_mov
    AND k.num_mov = m.num_mov AND k.serie_factura = m.serie_factura AND k.tipo_causa = m.tipo_causa
GO
-- 039/040 frequent-medication promotions: the invoices that count towards a promotion, copied to the head office.
CREATE TABLE tbl_maestrofact_auxiliar (COMPANIA varchar(5) NOT NULL, SUCURSAL varchar(5) NOT NULL, OFICINA varchar(5) NOT NULL, NUMERO_FACTURA varchar(30) NOT NULL,
    CODIGO_ARTICULO varchar(20) NOT NULL, CODIGO_BODEGA varchar(5), NOMBRE_CLIENTE varchar(200), TIPO_ID_CIENTE varchar(5), NUMERO_IDCLIENTE varchar(20),
    DIRECCION_CLIENTE varchar(200), DESCRIPCION_ARTICULO varchar(200), CANTIDAD_ARTICULO int, CODIGO_MEDICO varchar(20), CIUDAD varchar(50),
    PROVINCIA varchar(50), ESTADO varchar(20), DEVOLUCION varchar(5), OBSERVACION varchar(200), FECHA_FACTURA datetime, FECHA_CARGA datetime,
    FECHA_INGRESO datetime, FECHA_CANGE datetime, NUMERO_AUTORIZACION int, NUMERO_FACTURA_CANJE varchar(30), ORIGEN varchar(20), USUARIO_INGRESO varchar(30),
    ESTABLECIMIENTO_SRI varchar(3), PRIMARY KEY (COMPANIA, SUCURSAL, OFICINA, NUMERO_FACTURA, CODIGO_ARTICULO))
-- 024/026/036 suppliers and the company's services: where each service's database is, and with which user.
CREATE TABLE tbl_proveedores (tipo_idproveedor varchar(5) NOT NULL, numero_idproveedor varchar(20) NOT NULL, nombre_razon varchar(200), nombre_comercial varchar(200),
    contribuyente_especial char(1), pro_estado_cuarentena char(1), PRIMARY KEY (tipo_idproveedor, numero_idproveedor))
CREATE TABLE VTA_GEN_DatosEmpresaServicios (servicio varchar(50) NOT NULL PRIMARY KEY, ip varchar(100), usuario varchar(30), clave varchar(50))
-- The point-of-sale server's invoicing service (stubs/FarmaInvoincing) is on this machine at the port of its settings.
UPDATE PV_IPSERVIDOR SET ipcomponente = '127.0.0.1:8082' WHERE ipServidor = '127.0.0.1';

-- ws_pventa (stubs/ws_pventa): the users of a planning (generic SQL), an invoice's top-ups.
CREATE TABLE PLAN_USUARIO (ID_PLAN varchar(20) NOT NULL, ORIGEN varchar(10) NOT NULL, USUARIO varchar(30) NOT NULL, ESTADO char(1))

CREATE TABLE PV_Recargas (rec_secuencial int IDENTITY(1,1) NOT NULL PRIMARY KEY, rec_serie_factura varchar(30), rec_cuenta varchar(30),
    rec_valor decimal(18,2), rec_autorizacion varchar(10), rec_respuesta varchar(200), rec_fecha datetime, rec_codigo_producto varchar(20),
    rec_proveedor varchar(30), rec_factura_auxiliar varchar(30))

-- 028, 033, 037: the offices' franchise and server, branches, warehouses, lines, orders, client machines.
ALTER TABLE Oficina ADD es_franquicia char(1), IP_Server varchar(30);
CREATE TABLE VSucursal (Sucursal varchar(3) NOT NULL PRIMARY KEY, Nombre varchar(100));
CREATE TABLE tbl_bodegas (idbodega varchar(5) NOT NULL PRIMARY KEY, nombre varchar(100), Oficina varchar(3), Compania varchar(3), Sucursal varchar(3));
CREATE TABLE tbl_lineas (linea int NOT NULL PRIMARY KEY, clase varchar(10), descripcion varchar(100));
CREATE TABLE tbl_ordencompra (numero_orden_compra varchar(20) NOT NULL, compania varchar(3) NOT NULL, tipo varchar(20) NOT NULL, estado varchar(20), tipo_idproveedor char(1),
    numero_idproveedor varchar(20), numero_idcomprador varchar(20), tipo_idcomprador varchar(5), idbodega varchar(3), iva decimal(18,4), subtotal decimal(18,4), descuento decimal(18,4),
    total decimal(18,4), fecha_creacion_registro datetime, usuario_aceptacion varchar(30), fecha_aceptacion datetime, sucursal varchar(3), oficina varchar(3), fecha_ingreso datetime,
    usuario_modificacion varchar(30), fecha_modificacion datetime, usuario_ingreso varchar(30), id_convenio int, fecha_recepcion datetime, dias_prontopago int,
    porcentaje_prontopago decimal(18,4), nombre_corto varchar(50), ultima_version char(1), oficina_org varchar(3) NOT NULL, idbodega_org varchar(3) NOT NULL, observaciones varchar(500),
    PRIMARY KEY (numero_orden_compra, compania, tipo, oficina_org, idbodega_org));
CREATE TABLE tbl_ordencompra_detalle (id_orden_compra_detalle bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, numero_orden_compra varchar(20), compania varchar(3), tipo varchar(20), numero_item int,
    codigo_producto varchar(20), cantidad_pedida decimal(18,4), precio_total decimal(18,4), cantidad_actual decimal(18,4), cantidad_sugerida decimal(18,4), porcentaje_descuento decimal(18,4),
    porcentaje_descuento1 decimal(18,4), porcentaje_descuento2 decimal(18,4), porcentaje_bonificacion float, precio_compra decimal(18,4), unidad_medida_bodega varchar(20),
    unidad_medida_empaque_proveedor varchar(20), cantidad_bonificacion decimal(18,4), costo_compra decimal(18,4), utilidad decimal(18,4), oficina_org varchar(3), idbodega_org varchar(3),
    cantidad_enviada int, PVP decimal(18,4), PVF decimal(18,4), iva decimal(18,4));
CREATE TABLE PV_IPCLIENTES (ipCliente varchar(30) NOT NULL PRIMARY KEY, ipServidor varchar(30), numCaja bigint);
ALTER TABLE tbl_articulos ADD reservados int;
ALTER TABLE tbl_articulos ADD idfamilia int;
ALTER TABLE tbl_articulos ADD idconcentracion int;
ALTER TABLE tbl_articulos ADD idempaque int;
ALTER TABLE tbl_articulos ADD idunidadmedida varchar(10);
ALTER TABLE tbl_articulos ADD idpresentacion int;
-- 037: a pharmacy's order sheet made into transfer orders: generics, price list 9, credit quota, folio sizes, picking aisles, the issues of each order.
CREATE TABLE tbl_articulos_genericos (codigo_articulo varchar(20) NOT NULL, codArt varchar(20) NOT NULL, Generico varchar(200), PRIMARY KEY (codigo_articulo, codArt));
CREATE TABLE COM_ListasPrecios_Det (lpc_codigo int NOT NULL, lpd_codigo_articulo varchar(20) NOT NULL, lpd_precio decimal(18,4), PRIMARY KEY (lpc_codigo, lpd_codigo_articulo));
CREATE TABLE tbl_ClienteCupoPorOficina (cpo_oficina varchar(3) NOT NULL PRIMARY KEY, cpo_monto_autorizado decimal(18,2), cpo_monto_utilizado decimal(18,2));
CREATE TABLE TBL_PEDIDOSFOLIOS (minFolio int, maxFolio int, pef_cantidad_items int, pef_cantidad_articulos int);
CREATE TABLE tbl_UbicacionesCortes (pasillo varchar(10) NOT NULL, estanteini varchar(10) NOT NULL, estantefin varchar(10) NOT NULL, orden int, estado varchar(10), PRIMARY KEY (pasillo, estanteini, estantefin));
CREATE TABLE tbl_UbicacionesPL (UbiBodega varchar(10) NOT NULL PRIMARY KEY);
CREATE TABLE tbl_NOVEDADES_TRASPASOS (id_Traspaso varchar(20) NOT NULL, codigo varchar(20) NOT NULL, descripcion varchar(200), tipo varchar(500), cantidadPedida int, cantidadEnviada int,
    oficina varchar(3), nombreOficina varchar(100), sucursal varchar(3), nombreSucursal varchar(100), Eliminar varchar(2), usuarioCreacion varchar(30), fechaCreacion datetime,
    Cambio_Generico varchar(300), PRIMARY KEY (id_Traspaso, codigo));
-- 013 agreements through 034: the plan of an agreement's article, who issues an agreement's invoices, its deferred terms,
-- the segment levels of the articles.
ALTER TABLE CONVENIO_ARTICULOS ADD cnva_tipo_plan varchar(20)
ALTER TABLE CONVENIO_FAC ADD conv_emision_factura varchar(20)
CREATE TABLE CON_Diferidos (id_convenio int NOT NULL, cdf_plazo int NOT NULL, cdf_monto_minimo decimal(18,2), PRIMARY KEY (id_convenio, cdf_plazo))
CREATE TABLE tbl_niveles (cod_nivel_segmento int NOT NULL PRIMARY KEY, cod_nivel1 int, cod_nivel2 int, cod_nivel3 int, cod_nivel4 int)
-- 034 promotions of a quotation.
CREATE TABLE promo.tbl_FacturaPromocionesProforma (fpp_numero_proforma varchar(30) NOT NULL, fpp_codigo_promocion varchar(20) NOT NULL, fpp_valor decimal(18,2),
    PRIMARY KEY (fpp_numero_proforma, fpp_codigo_promocion))
-- 020/029 credit notes: an invoice's electronic prescription, the guarantees of its services, its promotion tickets.
CREATE TABLE PV_RecetaElectronica_Cab (serie_factura varchar(30) NOT NULL PRIMARY KEY, num_receta varchar(30), estado_receta varchar(20), fecha_factura datetime, cre_id int)
CREATE TABLE PV_RecetaElectronica_Det (serie_factura varchar(30) NOT NULL, CODIGO_PRODUCTO varchar(20) NOT NULL, principio varchar(200), cantidad_facturada int,
    valor decimal(18,4), PRIMARY KEY (serie_factura, CODIGO_PRODUCTO))
CREATE TABLE PV_GARANTIAS_SERVICIOS (numero_garantia varchar(30) NOT NULL PRIMARY KEY, codigo_producto varchar(20), forma_pago int, valor decimal(18,2),
    fecha_ingreso_garantia datetime, usuario_ingreso varchar(30), fecha_devolucion datetime, usuario_devolucion varchar(30), estado char(1))
CREATE TABLE PV_PromocionesMovimientoBoletos (pmb_compania varchar(3) NOT NULL, pmb_sucursal varchar(3) NOT NULL, pmb_oficina varchar(3) NOT NULL,
    pmb_codigo_premio varchar(20) NOT NULL, idpromociones int NOT NULL, pmb_numero_caja varchar(5) NOT NULL, pmb_numero_boleto int NOT NULL,
    pmb_id_cliente varchar(20), pmb_estado char(1), pmb_serie_factura varchar(30),
    PRIMARY KEY (pmb_compania, pmb_sucursal, pmb_oficina, pmb_codigo_premio, idpromociones, pmb_numero_caja, pmb_numero_boleto))
-- The stand-ins of devices and partners on this machine (scripts/comun.sh): the customer display's address.
INSERT INTO tbl_tablas (id_tabla, cx_argumento, tx_descripcion) VALUES ('MONITOR', 'IPADDRESS_PUERTO', '127.0.0.1|8072');
-- 020/029: a frequent-medication redemption or coupon (tipo_MF) of an invoice (serie_factura).
ALTER TABLE tbl_maestrofact_auxiliar ADD tipo_MF varchar(10)
ALTER TABLE tbl_maestrofact_auxiliar ADD serie_factura varchar(30)
-- The partners' services (their stand-in stubs/Socios, 127.0.0.1:8070): the courier of the transfers (tbl_tablas RENVOVEL),
-- the external agreements' methods, parameters and headers (par.tbl_*ServicioExterno: 901 the insurer's credit, 902 the
-- MSP's dispensing) with their addresses (PV_PAR_ClaveRecetaElectronica), the external services of par.tbl_*PrestacionExterna
-- (1 BELMETRA's prescriptions, 2 MiSueldo's payroll credit); the logs of the courier's bookings, the online orders and dispensing.
CREATE TABLE par.tbl_MetodoServicioExterno (mse_id_convenio int NOT NULL, mse_id_metodo int NOT NULL, mse_nombre_metodo varchar(50), mse_url_metodo varchar(300),
    mse_tipo_metodo varchar(10), mse_puerto varchar(10), mse_tipo_respuesta varchar(20), mse_metodo_respuesta varchar(50), mse_encriptacion varchar(100),
    mse_servicio varchar(100), PRIMARY KEY (mse_id_convenio, mse_id_metodo))
CREATE TABLE par.tbl_ParametroServicioExterno (pse_id_convenio int NOT NULL, pse_id_metodo int NOT NULL, pse_nombre_parametro varchar(100) NOT NULL,
    pse_valor_parametro varchar(1000), pse_tipo_parametro varchar(20), PRIMARY KEY (pse_id_convenio, pse_id_metodo, pse_nombre_parametro))
CREATE TABLE par.tbl_CabeceraServicioExterno (cse_id_convenio int NOT NULL, cse_id_metodo int NOT NULL, cse_id_cabecera int NOT NULL, cse_nombre_cabecera varchar(100),
    cse_valor_cabecera varchar(1000), cse_codigo_param varchar(50), PRIMARY KEY (cse_id_convenio, cse_id_metodo, cse_id_cabecera))
CREATE TABLE par.tbl_SeguroServicioExterno (sse_id_convenio int NOT NULL, sse_id_punto int NOT NULL, sse_url varchar(300), PRIMARY KEY (sse_id_convenio, sse_id_punto))
CREATE TABLE PV_PAR_ClaveRecetaElectronica (cre_id int NOT NULL PRIMARY KEY, cre_id_convenio int, cre_tipo varchar(20), cre_estado varchar(20), cre_descripcion varchar(200),
    cre_url_wservices varchar(300))
CREATE TABLE gob.tbl_TokenConvenioExterno (tce_id_convenio int NOT NULL PRIMARY KEY, tce_token varchar(2000), tce_tipo_token varchar(20))
CREATE TABLE gob.tbl_RegistroLogs (rlg_id_log int NOT NULL PRIMARY KEY, rlg_sucursal varchar(5), rlg_oficina varchar(5), rlg_json_enviado varchar(max), rlg_json_recibido varchar(max),
    rlg_fecha_registra datetime, rlg_fecha_modifica datetime, rlg_secuencial_log varchar(20), rlg_num_receta varchar(50), rlg_accion varchar(20), envio_pos varchar(2))
CREATE TABLE par.tbl_PrestacionExterna (pex_id_referencia int NOT NULL PRIMARY KEY, pex_detalle varchar(50), pex_url_servicio varchar(300))
CREATE TABLE par.tbl_MetodoPrestacionExterna (mpe_id_referencia int NOT NULL, mpe_id_metodo int NOT NULL, mpe_nombre_metodo varchar(50), mpe_url_metodo varchar(300),
    mpe_tipo_metodo varchar(10), mpe_maneja_header char(1), mpe_tipo_respuesta varchar(20), PRIMARY KEY (mpe_id_referencia, mpe_id_metodo))
CREATE TABLE par.tbl_ParametroPrestacionExterna (ppe_id_referencia int NOT NULL, ppe_id_metodo int NOT NULL, ppe_nombre_parametro varchar(100) NOT NULL,
    ppe_valor_parametro varchar(2000), ppe_tipo_parametro varchar(20), PRIMARY KEY (ppe_id_referencia, ppe_id_metodo, ppe_nombre_parametro))
CREATE TABLE par.tbl_CabeceraPrestacionExterna (cpe_id_referencia int NOT NULL, cpe_id_metodo int NOT NULL, cpe_nombre_cabecera varchar(100) NOT NULL,
    cpe_valor_cabecera varchar(1000), PRIMARY KEY (cpe_id_referencia, cpe_id_metodo, cpe_nombre_cabecera))
CREATE TABLE log.tbl_SeguimientoMotorizado (sgm_id int NOT NULL, id_comprobanteTransferencia varchar(50) NOT NULL, sgm_codigo_externo varchar(50), sgm_fecha_envio datetime,
    sgm_bookingStatus varchar(30), sgm_bookingStatusName varchar(50), sgm_driverId varchar(30), sgm_driverName varchar(100), sgm_driverMobileNumber varchar(30),
    sgm_driverTransport varchar(50), sgm_driverTransportModeName varchar(50), sgm_firstPointInitialTime datetime, sgm_firstPointArrivalTime datetime,
    sgm_lastPointArrivalTime datetime, sgm_json_respuesta varchar(max), sgm_pointInitialTime datetime, sgm_pointArrivalTime datetime, sgm_tipo_motorizado varchar(20),
    PRIMARY KEY (sgm_id, id_comprobanteTransferencia))
CREATE TABLE log.tbl_SeguimientoConfirmarPedido (scp_serie_factura varchar(30) NOT NULL, scp_codigo_pedido varchar(50) NOT NULL, scp_oficina varchar(5) NOT NULL,
    scp_sucursal varchar(5) NOT NULL, scp_json varchar(max), scp_respuesta varchar(max), scp_observacion varchar(50), scp_fecha datetime, envio_pos varchar(2),
    PRIMARY KEY (scp_serie_factura, scp_codigo_pedido, scp_oficina, scp_sucursal))
INSERT INTO tbl_tablas (id_tabla, cx_argumento, tx_descripcion) VALUES ('RENVOVEL', 'URL', 'http://127.0.0.1:8070/renvovel'), ('RENVOVEL', 'RUC', '1790012345001'),
    ('RENVOVEL', 'APIKEY', 'clave-de-la-empresa'), ('RENVOVEL', 'EMAIL', 'bodega@cliente.example'), ('RENVOVEL', 'USER', 'bodega@cliente.example');
INSERT INTO PV_PAR_ClaveRecetaElectronica (cre_id, cre_id_convenio, cre_tipo, cre_estado, cre_descripcion, cre_url_wservices) VALUES
    (1, 901, 'CONSULTAR', 'Activo', 'Crédito de la aseguradora', 'http://127.0.0.1:8070/convenio/'), (2, 902, 'CONSULTAR', 'Activo', 'Dispensación del MSP', 'http://127.0.0.1:8070/msp/');
INSERT INTO par.tbl_MetodoServicioExterno (mse_id_convenio, mse_id_metodo, mse_nombre_metodo, mse_url_metodo, mse_tipo_metodo, mse_puerto, mse_tipo_respuesta,
    mse_metodo_respuesta, mse_encriptacion, mse_servicio) VALUES (901, 1, 'Token', 'token', 'POST', '', 'TOKEN', '2,3,4,5', '', ''),
    (901, 2, 'Contrato', 'contratos/@tipoDocumento/@documento', 'GET', '', '', '', '', ''), (901, 3, 'Validar', 'coberturas', 'POST', '', '', '', '', ''),
    (901, 4, 'Confirmar', 'creditos', 'POST', '', '', '', '', ''), (901, 5, 'Anular', 'creditos/anular', 'POST', '', '', '', '', ''),
    (902, 1, 'Obtener', 'recetas/@num_receta', 'GET', '', '', '', '', ''), (902, 2, 'Validar', 'recetas/validar', 'POST', '', '', '', '', ''),
    (902, 3, 'Dispensar', 'recetas/dispensar', 'POST', '', '', '', '', ''), (902, 4, 'Anular', 'recetas/@num_receta/anular', 'POST', '', '', '', '', '');
INSERT INTO par.tbl_ParametroServicioExterno (pse_id_convenio, pse_id_metodo, pse_nombre_parametro, pse_valor_parametro, pse_tipo_parametro) VALUES
    (901, 1, 'grant_type', 'password', 'form'), (901, 1, 'username', 'farmacia', 'form'), (901, 1, 'password', 'clave-de-la-farmacia', 'form'),
    (901, 1, 'client_id', 'puntoventa', 'form');
INSERT INTO par.tbl_CabeceraServicioExterno (cse_id_convenio, cse_id_metodo, cse_id_cabecera, cse_nombre_cabecera, cse_valor_cabecera) VALUES
    (901, 2, 1, 'Accept', 'application/json'), (902, 1, 1, 'Accept', 'application/json');
INSERT INTO par.tbl_PrestacionExterna (pex_id_referencia, pex_detalle, pex_url_servicio) VALUES (1, 'BELMETRA', 'http://127.0.0.1:8070/belmetra/'),
    (2, 'MISUELDO', 'http://127.0.0.1:8070/misueldo/');
INSERT INTO par.tbl_MetodoPrestacionExterna (mpe_id_referencia, mpe_id_metodo, mpe_nombre_metodo, mpe_url_metodo, mpe_tipo_metodo, mpe_maneja_header, mpe_tipo_respuesta) VALUES
    (1, 1, 'Receta', 'recetas/@codigoReceta', 'GET', 'N', ''), (1, 2, 'Cliente', 'clientes/@codigoCliente/recetas', 'GET', 'N', ''),
    (1, 3, 'Confirmar', 'ventas', 'POST', 'N', ''), (1, 4, 'RecetaPDF', 'recetas/@codigoReceta/pdf', 'GET', 'N', 'PDF'),
    (2, 1, 'Login', 'login', 'POST', 'S', ''), (2, 2, 'Cliente', 'clientes', 'POST', 'S', ''), (2, 3, 'Reverso', 'reverso', 'POST', 'S', '');
INSERT INTO par.tbl_ParametroPrestacionExterna (ppe_id_referencia, ppe_id_metodo, ppe_nombre_parametro, ppe_valor_parametro, ppe_tipo_parametro) VALUES
    (2, 1, 'application/json', '{"usuario":"farmacia","clave":"clave-de-la-farmacia"}', 'body'),
    (2, 2, 'application/json', '{"documento":"@documento","codigoCaja":"@codigoCaja","usuarioCaja":"@usuarioCaja","oficina":"@oficina","fechaTransaccion":"@fechaTransaccion","ruc":"@ruc"}', 'body'),
    (2, 3, 'application/json', '{"documento":"@documento","monto":"@monto","referencia":"@referenciaAnular"}', 'body');
-- 042 inventory screens: the warehouses' view, the kits' components, and the kardex lines with their
-- history (empty here); the kardex view carries the article and the header's document after k.*.
CREATE TABLE tbl_articulo_kit (Compania varchar(5) NOT NULL, cod_kit varchar(20) NOT NULL, codigo varchar(20) NOT NULL, cantidad int, PRIMARY KEY (Compania, cod_kit, codigo));
GO
CREATE VIEW VBODEGAS AS SELECT Compania, Sucursal, Oficina, idbodega, nombre FROM tbl_bodegas
GO
CREATE VIEW vmovinvent_varticuloshist AS SELECT * FROM vmovinvent_varticulos WHERE 1 = 0
GO
-- The head office and its warehouse, where the back office's screens start (settings Oficina, IdBodega), and the initial load's
-- movement type and cause (042 CargaInicial).
INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado, direccion1) VALUES ('002', '003', '001', 'MATRIZ', 'A', 'Matriz 1');
INSERT INTO tbl_bodegas (idbodega, nombre, Oficina, Compania, Sucursal) VALUES ('001', 'BODEGA MATRIZ', '001', '002', '003');
INSERT INTO tbl_tipomov (TIPO_MOV, DESCRIPCION, ESTADO, naturaleza, afecta_costo, tipo_costo) VALUES ('I', 'CARGA INICIAL', 'ACTIVO', 'I', 'N', 'K');
INSERT INTO tbl_tipocausa (TIPO_CAUSA, DESCRIPCION, estado, abreviatura) VALUES ('I', 'CARGA INICIAL', 'ACTIVO', 'CI');
ALTER TABLE tbl_clientes_cupos_totales ADD cct_monto_autorizado_efectivo money;
ALTER TABLE tbl_clientes_cupos_totales ADD cct_monto_utilizado_efectivo money;
CREATE TABLE PV_DatosTarjetas (dt_codigo varchar(100) NOT NULL PRIMARY KEY, dt_idcliente varchar(20), dt_numero_idcliente varchar(20), dt_estado varchar(10));
CREATE TABLE ge_par_descuentoefectivo_cab (dec_codigo_descuento int NOT NULL PRIMARY KEY, dec_porcentaje_descuento decimal(9,2));
CREATE TABLE ge_par_descuentoefectivofecha_det (dec_codigo_descuento int NOT NULL, def_estado_descuento varchar(20), def_fecha_hasta_descuento datetime, def_aplica_sucursal_descuento varchar(5));
CREATE TABLE ge_par_descuentoefectivooficina_det (dec_codigo_descuento int NOT NULL, deo_sucursal_descuento varchar(3), deo_oficina_descuento varchar(3));
CREATE TABLE ge_clientesdescuentoefectivo (dec_codigo_descuento int NOT NULL, tipo_idcliente varchar(5), numero_idcliente varchar(20));
CREATE TABLE pv_medicosespecialidad (mesp_id int NOT NULL PRIMARY KEY, mesp_codigo varchar(100));
CREATE TABLE pv_medicos (med_codigo varchar(20) NOT NULL PRIMARY KEY, med_tipo_idmedico varchar(5), med_numero_idmedico varchar(20), med_nombres varchar(200), mesp_id int, zona varchar(10), ciudad varchar(10));
CREATE TABLE PV_CABECERA_SALDOS (SERIE_RECETA varchar(30) NOT NULL, NUMERO_IDCLIENTE varchar(20) NOT NULL, NOMBRE_MEDICO varchar(200), CODIGO_MEDICO varchar(20), ESPECIALIDAD varchar(100), NUMERO_INH varchar(30), DIRECCION_MEDICO varchar(200), TELEFONO_MEDICO varchar(30), FECHA_RECETA datetime, PRIMARY KEY (SERIE_RECETA, NUMERO_IDCLIENTE));
CREATE TABLE PV_SALDOS_RECETA (SERIE_RECETA varchar(30) NOT NULL, ITEM int NOT NULL, CODIGO varchar(20), DESCRIPCION varchar(200), ENTEROS_RECETA int, FRACCION_RECETA int, ENTEROS_FACTURA int, FRACCION_FACTURA int, ENTEROS_SALDOS int, FRACCION_SALDOS int, UNIDAD_POS varchar(10), VALOR_POS int, NUMERO_IDCLIENTE varchar(20), PRIMARY KEY (SERIE_RECETA, ITEM));
-- 016's cash dialog frmClienteEfectivo: the consumer-final bases (refused above bcf_base_sri, a supervisor's
-- sign-in and an observation above bcf_base_torrarex) and their log, the discount barcodes of the agreements and their
-- offices, and the cash-discount card's quota register.
ALTER TABLE PV_BaseConsumidorFinal ADD bcf_base_sri decimal(18,2), bcf_base_torrarex decimal(18,2)
UPDATE PV_BaseConsumidorFinal SET bcf_base_sri = 200, bcf_base_torrarex = 50
CREATE TABLE PV_FacturacionConsumidorFinal (fcf_codigo int NOT NULL PRIMARY KEY, fcf_serie_factura varchar(30), fcf_usuario varchar(30), fcf_sucursal varchar(5), fcf_oficina varchar(5), fcf_fecha_registro datetime, fcf_observacion varchar(500), fcf_ip varchar(50), fcf_hora_registro datetime, fcf_tipo varchar(30), ENVIO_POS char(1));
CREATE TABLE CONVENIO_FAC_COD_BARRA (id_conv_barra int NOT NULL PRIMARY KEY, cod_barra varchar(50), descripcion varchar(100), porc_desc decimal(9,2), valida_empleado bit, estado varchar(10));
CREATE TABLE CONVENIOS_COD_BARRA_OFICINAS (ID_CONV_BARRA int NOT NULL, OFICINA varchar(3) NOT NULL, SUCURSAL varchar(5), FECHA_INICIO datetime, FECHA_FIN datetime, PRIMARY KEY (ID_CONV_BARRA, OFICINA));
ALTER TABLE CONVENIO_FACTURAS ADD compania varchar(3), Sucursal varchar(5), oficina varchar(3), por_desc decimal(9,2), cod_barra varchar(50), por_desc_barra decimal(9,2), valor_desc decimal(18,2), por_comision decimal(9,2), estado varchar(10)
CREATE TABLE PV_FacturasCupoEfectivo (fce_id_registro int NOT NULL PRIMARY KEY, fce_oficina varchar(3), tipo_idcliente varchar(5), numero_idcliente varchar(20), fce_fecha_ingreso datetime, fce_valor_cupo decimal(18,2), fce_descuento_aplicado decimal(18,2), fce_estado varchar(20), fce_usuario varchar(30), fce_numero_factura varchar(30));
GO
-- MedicacionFrecuente: the article's frequent-medication mark, that the sale hands the payment screens
-- (es_mf of the articles assigned, read through varticulos_sinprecio); the view is made again so that it shows it (a
-- view's * is read when the view is made).
ALTER TABLE tbl_articulos ADD es_mf char(1)
GO
DROP VIEW varticulos_sinprecio
GO
CREATE VIEW varticulos_sinprecio AS SELECT * FROM tbl_articulos
GO
-- 039/040 frequent medication: what AD_MF (CONEXIONWEBMF) and LD_MF (CONPVEASY) read. vmaestrofact_auxiliar is the
-- view of the invoices' table (also under the names codigo_producto, tipo_idcliente); the promotions gain their quantity,
-- bonus, redemption terms; authorizations of redemptions; MF articles, prizes; functions and procedures over them.
CREATE VIEW vmaestrofact_auxiliar AS SELECT f.*, f.CODIGO_ARTICULO AS codigo_producto, f.TIPO_ID_CIENTE AS tipo_idcliente FROM tbl_maestrofact_auxiliar f
GO
CREATE VIEW Varticulos AS SELECT a.*, (SELECT MAX(b.codigo_barra) FROM tbl_articulos_codigosbarra b WHERE b.codigo = a.codigo) AS codigo_barra FROM tbl_articulos a
GO
CREATE VIEW Vmaestrofact_todos AS SELECT * FROM tbl_maestrofact
GO
ALTER TABLE TBL_ARTICULOS_PROMOCIONES ADD CANTIDAD int, BONIFICACION int, ES_ACUMULABLE char(1), CODIGO_PROMOCION int, DESCRIPCION varchar(200),
    apr_numero_canjes int, apr_numero_meses_canje int, apr_acumula_solo_cajas char(1), apr_fecha_inicio_canje datetime, apr_fecha_fin_canje datetime,
    apr_numero_meses_pendiente_canje int
GO
CREATE VIEW VARTICULOS_PROMOCIONES AS SELECT * FROM TBL_ARTICULOS_PROMOCIONES
GO
CREATE VIEW VPROMOCION_BODEGA AS SELECT * FROM TBL_PROMOCION_BODEGA
GO
CREATE TABLE TBL_AUTORIZACION (NUMERO int NOT NULL PRIMARY KEY, FECHA_INGRESO datetime, OFICINA_GENERADA varchar(5), TIPO_IDCLIENTE varchar(5),
    NUMERO_IDCLIENTE varchar(20), NUMERO_FACT_CANJEADAS int, ID_ARTICULOS_PROMOCION int, ID_PREMIO int, ESTADO_PROCESADO char(1), COMENTARIO varchar(200))
GO
CREATE VIEW VAUTORIZACION AS SELECT * FROM TBL_AUTORIZACION
GO
CREATE TABLE VarticuloMF (CODIGO varchar(20) NOT NULL PRIMARY KEY, FECHA_INICIO datetime, FECHA_FIN datetime, ESTADO varchar(10), solicitacodigo char(1),
    ingresoobligatorio char(1), clase varchar(10))
CREATE TABLE VPREMIOS (CODIGO varchar(20) NOT NULL PRIMARY KEY, DESCRIPCION varchar(200))
CREATE TABLE VPROMOCION_PREMIOS (ID_ARTICULOS_PROMOCION varchar(10) NOT NULL, CODIGO varchar(20) NOT NULL, ESTADO varchar(10), PRIMARY KEY (ID_ARTICULOS_PROMOCION, CODIGO))
GO
-- The promotion of an article at a quantity, as the customer reads it: 3+1.
CREATE FUNCTION dbo.fn_ConcatenaPromocion (@codigo varchar(20), @cantidad int) RETURNS varchar(50) AS
BEGIN
    RETURN (SELECT MAX(CAST(CANTIDAD AS varchar(10)) + '+' + CAST(BONIFICACION AS varchar(10))) FROM TBL_ARTICULOS_PROMOCIONES
        WHERE CODIGO = @codigo AND CANTIDAD = @cantidad AND ESTADO = 'ACTIVO')
END
GO
-- The units of an article that a customer bought and has not redeemed yet.
CREATE FUNCTION dbo.fn_ObtenerCantidadProductoMF (@codigo_producto varchar(20), @numero_idcliente varchar(20)) RETURNS int AS
BEGIN
    RETURN (SELECT ISNULL(SUM(CANTIDAD_ARTICULO), 0) FROM tbl_maestrofact_auxiliar
        WHERE CODIGO_ARTICULO = @codigo_producto AND NUMERO_IDCLIENTE = @numero_idcliente AND ESTADO = 'NOPROCESADA')
END
GO
-- The bonus units that a quantity earns under a promotion: one bonus for each full quantity of the promotion.
CREATE FUNCTION dbo.fn_ObtenerCantidadBonificacionMF (@codigo varchar(20), @cantidad int, @codigo_promocion int) RETURNS int AS
BEGIN
    RETURN (SELECT ISNULL(MAX(@cantidad / CANTIDAD * BONIFICACION), 0) FROM TBL_ARTICULOS_PROMOCIONES
        WHERE CODIGO = @codigo AND CODIGO_PROMOCION = @codigo_promocion AND CANTIDAD > 0)
END
GO
-- 'S' when the promotion holds in the warehouse: it names no warehouses, or this one.
CREATE FUNCTION dbo.Validar_Bodega (@id_articulos_promocion int, @bodega varchar(5)) RETURNS char(1) AS
BEGIN
    RETURN (CASE WHEN NOT EXISTS (SELECT 1 FROM TBL_PROMOCION_BODEGA WHERE ID_ARTICULOS_PROMOCION = @id_articulos_promocion)
        OR EXISTS (SELECT 1 FROM TBL_PROMOCION_BODEGA WHERE ID_ARTICULOS_PROMOCION = @id_articulos_promocion AND ID_BODEGA = @bodega) THEN 'S' ELSE 'N' END)
END
GO
-- The office of the pharmacy server at an address ('' when unknown).
CREATE FUNCTION dbo.Sacar_Oficina_IP (@ip varchar(50)) RETURNS varchar(5) AS
BEGIN
    RETURN (SELECT ISNULL(MAX(oficina), '') FROM PV_IPSERVIDOR WHERE ipServidor = @ip)
END
GO
CREATE FUNCTION dbo.Descripcion_Articulo (@codigo varchar(20)) RETURNS varchar(200) AS
BEGIN
    RETURN (SELECT MAX(RTRIM(descripcion)) FROM tbl_articulos WHERE codigo = @codigo)
END
GO
-- The promotions in force of an article that a quantity reaches.
CREATE FUNCTION dbo.PROMOCIONES_FARMACIAS (@codigo varchar(20), @cantidad int) RETURNS TABLE AS
RETURN (SELECT * FROM TBL_ARTICULOS_PROMOCIONES WHERE CODIGO = @codigo AND CANTIDAD <= @cantidad AND ESTADO = 'ACTIVO'
    AND CONVERT(varchar, FECHA_FIN, 111) >= CONVERT(varchar, GETDATE(), 111))
GO
-- A customer's invoices of an article not redeemed yet, those of the warehouse first, the oldest first.
CREATE PROCEDURE Muestra_Facturas_Segun_Bodega_PV @codigo_producto varchar(20), @bodega varchar(5), @numero_idcliente varchar(20), @numero_facturas_virtuales int AS
SELECT * FROM vmaestrofact_auxiliar WHERE CODIGO_ARTICULO = @codigo_producto AND NUMERO_IDCLIENTE = @numero_idcliente AND ESTADO = 'NOPROCESADA'
    ORDER BY CASE WHEN CODIGO_BODEGA = @bodega THEN 0 ELSE 1 END, FECHA_FACTURA
GO
-- A customer's invoices of an article redeemed between two dates.
CREATE PROCEDURE PA_PV_FacturasCanjeCliente @numero_idcliente varchar(20), @codigo_producto varchar(20), @fecha_inicio datetime, @fecha_fin datetime AS
SELECT * FROM vmaestrofact_auxiliar WHERE NUMERO_IDCLIENTE = @numero_idcliente AND CODIGO_ARTICULO = @codigo_producto AND ESTADO = 'PROCESADA'
    AND FECHA_CANGE BETWEEN @fecha_inicio AND @fecha_fin
GO
-- 020/029 credit notes: an invoice's lines (its active header's) with what its active credit notes (the headers whose
-- NombreTransporte is the invoice, as SacarTotalesFactura reads them) took back of each article and what is left to
-- return, the lines with nothing left not shown; the redemption lines (Observacion_det 'CANJE') go by themselves: those
-- of the invoice, and those that its credit notes took back. The ...Historico forms read the archive (EasyGestionHistorico).
CREATE PROCEDURE PA_PV_ObtenerDetalleFacturaNC @serie_factura varchar(30) AS
SELECT d.*, ISNULL(n.cantidad, 0) AS cantidad_nc, d.cantidad - ISNULL(n.cantidad, 0) AS cantidad_por_devolver
    FROM tbl_maestrofact m INNER JOIN tbl_detallefact d ON d.Serie_Factura = m.Serie_Factura
    LEFT JOIN (SELECT dn.codigo_producto, SUM(dn.cantidad) AS cantidad FROM tbl_maestrofact mn INNER JOIN tbl_detallefact dn ON dn.Serie_Factura = mn.Serie_Factura
        WHERE mn.NombreTransporte = @serie_factura AND mn.estatus = 'A' GROUP BY dn.codigo_producto) n ON n.codigo_producto = d.codigo_producto
    WHERE m.Serie_Factura = @serie_factura AND m.estatus = 'A' AND ISNULL(d.Observacion_det, '') <> 'CANJE' AND d.cantidad - ISNULL(n.cantidad, 0) > 0
    ORDER BY d.secuencial
GO
CREATE PROCEDURE PA_PV_ObtenerDetalleFacturaNCHistorico @serie_factura varchar(30) AS
SELECT d.*, ISNULL(n.cantidad, 0) AS cantidad_nc, d.cantidad - ISNULL(n.cantidad, 0) AS cantidad_por_devolver
    FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 m INNER JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 d ON d.Serie_Factura = m.Serie_Factura
    LEFT JOIN (SELECT dn.codigo_producto, SUM(dn.cantidad) AS cantidad FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 mn
        INNER JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 dn ON dn.Serie_Factura = mn.Serie_Factura
        WHERE mn.NombreTransporte = @serie_factura AND mn.estatus = 'A' GROUP BY dn.codigo_producto) n ON n.codigo_producto = d.codigo_producto
    WHERE m.Serie_Factura = @serie_factura AND m.estatus = 'A' AND ISNULL(d.Observacion_det, '') <> 'CANJE' AND d.cantidad - ISNULL(n.cantidad, 0) > 0
    ORDER BY d.secuencial
GO
CREATE PROCEDURE PA_PV_ObtenerDetalleCanjeNC @serie_factura varchar(30) AS
SELECT d.* FROM tbl_maestrofact m INNER JOIN tbl_detallefact d ON d.Serie_Factura = m.Serie_Factura
    WHERE m.NombreTransporte = @serie_factura AND m.estatus = 'A' AND d.Observacion_det = 'CANJE' ORDER BY d.Serie_Factura, d.secuencial
GO
CREATE PROCEDURE PA_PV_ObtenerDetalleCanjeNCHistorico @serie_factura varchar(30) AS
SELECT d.* FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 m INNER JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 d ON d.Serie_Factura = m.Serie_Factura
    WHERE m.NombreTransporte = @serie_factura AND m.estatus = 'A' AND d.Observacion_det = 'CANJE' ORDER BY d.Serie_Factura, d.secuencial
GO
CREATE PROCEDURE PA_PV_ObtenerDetalleCanjeFacNC @serie_factura varchar(30) AS
SELECT d.* FROM tbl_maestrofact m INNER JOIN tbl_detallefact d ON d.Serie_Factura = m.Serie_Factura
    WHERE m.Serie_Factura = @serie_factura AND m.estatus = 'A' AND d.Observacion_det = 'CANJE' ORDER BY d.secuencial
GO
CREATE PROCEDURE PA_PV_ObtenerDetalleCanjeFacNCHistorico @serie_factura varchar(30) AS
SELECT d.* FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 m INNER JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 d ON d.Serie_Factura = m.Serie_Factura
    WHERE m.Serie_Factura = @serie_factura AND m.estatus = 'A' AND d.Observacion_det = 'CANJE' ORDER BY d.secuencial
GO
-- 042 CrearKit: the kit's movement types and causes (assembling takes the components out and puts the kit in; taking it apart, the reverse).
INSERT INTO tbl_tipomov (TIPO_MOV, DESCRIPCION, ESTADO, naturaleza, afecta_costo, tipo_costo) VALUES ('SALKIT', 'SALIDA POR KIT', 'ACTIVO', 'E', 'N', 'M'), ('ENTKIT', 'ENTRADA POR KIT', 'ACTIVO', 'I', 'N', 'M');
INSERT INTO tbl_tipocausa (TIPO_CAUSA, DESCRIPCION, estado, abreviatura) VALUES ('SALKIT', 'SALIDA POR KIT', 'ACTIVO', 'SKIT'), ('ENTKIT', 'ENTRADA POR KIT', 'ACTIVO', 'EKIT');
-- 016 clsDistribuirDescuentosPromociones: a promotion's global policy (U or empty: by article, V: by value, 2: amortised between PVP and PVF).
CREATE TABLE PV_PROMOCIONES (IDPROMOCIONES int NOT NULL PRIMARY KEY, Politica_Global varchar(1));

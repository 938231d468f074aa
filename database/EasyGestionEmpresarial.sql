-- EasyGestionEmpresarial: the point-of-sale and ERP database (articles, kardex, physical inventory, transfers).
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table; views between GO lines.

CREATE TABLE tbl_articulos (codigo varchar(20) NOT NULL PRIMARY KEY, descripcion varchar(200), clase varchar(10), linea varchar(10),
    UNIDAD_POS varchar(10), valor_POS int, unidad_proveedor varchar(10), valor_proveedor int, existencias int, status varchar(10),
    ppp decimal(18,4), PVF decimal(18,4), PVP decimal(18,4), RESTRINGIDO_INVENTARIO char(1), es_psicotropico char(1), es_virtual char(1),
    es_generico char(1), iva char(1), fecha_ingreso datetime, fecha_modificacion datetime, idmarca int, marca int, cod_nivel int,
    principio_activo varchar(200), unidadmedida varchar(10), compania varchar(5), estado varchar(10))

CREATE TABLE tbl_articulos_codigosbarra (codigo varchar(20) NOT NULL, codigo_barra varchar(30) NOT NULL, es_principal char(1), estado char(1), es_caja char(1))

CREATE TABLE tbl_clases (clase varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100))

CREATE TABLE tbl_unidadmedida (idunidadmedida varchar(10) NOT NULL PRIMARY KEY, unidadmedida varchar(50), abreviatura varchar(10))

CREATE TABLE pv_articulos_reservados (codigo varchar(20) NOT NULL, reservado int)

CREATE TABLE tbl_movinvent (compania varchar(5), sucursal varchar(5), oficina varchar(5), idbodega varchar(5), tipo_mov varchar(5), num_mov bigint,
    codigo_producto varchar(20), secuencial int, fecha_mov datetime, cantidad int, precio decimal(18,4), tx_referencia varchar(100), moneda varchar(5),
    estacionid int, userid varchar(30), fechaingreso datetime, fob decimal(18,4), flete decimal(18,4), otros_costos_importacion decimal(18,4),
    costo_importacion_unitario decimal(18,4), idbodegadestino varchar(5), saldoexistencias int, costopromedio decimal(18,4),
    otros_gastos_nacionalizacion decimal(18,4), NumeroSecuencialMovimiento bigint, iva_unitario decimal(18,4), Cantidad_Total int, Estado varchar(10),
    ice_unitario decimal(18,4), serie_factura varchar(30), tipo_causa varchar(5), entero int, fraccion int, costo_inv decimal(18,4),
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
CREATE TABLE CONVENIO_FAC (ID_CONVENIO int NOT NULL PRIMARY KEY, NOMBRE_CONVENIO varchar(200), ID_INSTITUCION varchar(20), tipoConvenio varchar(20), tipo varchar(20), TIPO_FACTURACION varchar(20), ID_LISTAPRECIO varchar(10), FORMA_PAGO int, tarjeta varchar(10), estado char(1), ES_INDEFINIDO char(1), FECHA_INICIO_CONVENIO datetime, FECHA_FIN_CONVENIO datetime, DESCUENTO_ADICIONAL decimal(9,2), INCREMENTO_ADICIONAL decimal(9,2), DEDUCIBLE decimal(18,2), COPAGO decimal(9,2), PORC_COMISION decimal(9,2), MONTO_MAX_FACTURA decimal(18,2), MONTO_MIN_FACTURA decimal(18,2), MONTO_RECARGO_ADICIONAL decimal(18,2), NOMBRE_RECARGO_ADICIONAL varchar(100), DESCUENTO_TARJETA char(1), PORC_VALIDA_PLAZO char(1), CUBRE_IVA char(1), NO_COPIAS int, LEYENDA varchar(200), TODAS_FORMAPAGO char(1), TODAS_MF char(1), TODAS_OFICINA char(1), TODAS_PROMO char(1), SOLICITA_PACIENTE char(1), AUTORIZACION_MATRIZ char(1), AUTORIZACION_CONVENIO char(1), AUTORIZACIONDESCUENTO char(1), DOCUMENTOSREQUERIDOS char(1));
CREATE TABLE CONVENIO_OFICINA (ID_CONVENIO int NOT NULL, OFICINA varchar(3) NOT NULL, ESTADO varchar(10), PRIMARY KEY (ID_CONVENIO, OFICINA));
CREATE TABLE CONVENIO_FORMAPAGO (ID_CONVENIO int NOT NULL, FORMA_PAGO int NOT NULL, abreviatura varchar(10), PRIMARY KEY (ID_CONVENIO, FORMA_PAGO));
CREATE TABLE PV_BancoGestionaFarma (bgf_codigo_banco_farma varchar(10) NOT NULL PRIMARY KEY, bgf_codigo_banco_gestiona varchar(10), bgf_nombre_banco varchar(100));
CREATE TABLE BCO_BANCO (banco varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100));
CREATE TABLE VTC_TipoCredito (tipo_credito varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100), codigo_medianet varchar(10));
CREATE TABLE VTC_Frecuencia_Pago (Banco_Emisor varchar(10) NOT NULL, Financiadora varchar(10) NOT NULL, Codigo_MediaNet varchar(10) NOT NULL, tipo_credito varchar(10), codigo_Financiadora varchar(10), Inicio int, Limite int, Peridocidad int, Estado char(1));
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
CREATE TABLE tbl_niveles (cod_nivel_segmento int NOT NULL PRIMARY KEY, cod_nivel1 int, cod_nivel2 int, cod_nivel3 int, cod_nivel4 int, cod_nivel5 int);
-- 043 transfers (issue 13): the virtual transfers that the pharmacies receive, their remission guides, the check of their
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

-- ws_pventa (stubs/ws_pventa): the users of a planning (generic SQL), an invoice's top-ups.
CREATE TABLE PLAN_USUARIO (ID_PLAN varchar(20) NOT NULL, ORIGEN varchar(10) NOT NULL, USUARIO varchar(30) NOT NULL, ESTADO char(1))

CREATE TABLE PV_Recargas (rec_secuencial int IDENTITY(1,1) NOT NULL PRIMARY KEY, rec_serie_factura varchar(30), rec_cuenta varchar(30),
    rec_valor decimal(18,2), rec_autorizacion varchar(10), rec_respuesta varchar(200), rec_fecha datetime, rec_codigo_producto varchar(20),
    rec_proveedor varchar(30), rec_factura_auxiliar varchar(30))

-- 039/040 frequent medication (CALRIRO): the customers' auxiliary invoices.
CREATE TABLE vmaestrofact_auxiliar (TIPO_ID_CIENTE varchar(2), NUMERO_IDCLIENTE varchar(20), NOMBRE_CLIENTE varchar(200), codigo_producto varchar(20),
    tipo_mf varchar(10))

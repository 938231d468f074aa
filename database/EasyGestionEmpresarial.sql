-- 033 inventory administration (ADMININVENTARIOS): the items master's catalogs, levels, psychotropics, users' warehouses.
CREATE TABLE tbl_marcas (idmarca int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_familias (idfamilia int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_concentracion (idconcentracion int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_empaques (idempaque int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_presentacion (idpresentacion int NOT NULL PRIMARY KEY, descripcion varchar(100), estado char(1));
CREATE TABLE tbl_niveles (codigo varchar(20) NOT NULL PRIMARY KEY, descripcion varchar(100), codigo_padre varchar(20), profundidad int, estado char(1));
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
-- 034 point-of-sale facade (issue 6): till openings and cash advances, card frames, gift-card codes,
-- distributor orders, agreements, the settings table and the reprint store of the dispensing receipts.
CREATE TABLE PV_APERTURACAJA (IDAPERTURACAJA bigint NOT NULL PRIMARY KEY, SUCURSAL varchar(5), OFICINA varchar(5), CODCAJAREG int, TIPO varchar(30),
    ESTADO varchar(10), USUARIOCREACION varchar(30), FECHA_APERTURA datetime, FECHAHORACERRADA datetime, VALORAPERTURA decimal(18,2))
CREATE TABLE md_TRAMAS (secuencial varchar(10) NOT NULL, mid varchar(20) NOT NULL, tid varchar(10) NOT NULL, lote varchar(10), fecha_tx varchar(10),
    numero_tarjeta varchar(30), autorizacion varchar(10), codigo_respuesta varchar(5), respuesta varchar(100), tipo_credito varchar(5), tipo_tx varchar(5),
    grupo_tarjeta varchar(10), red_adquiriente varchar(10), interes varchar(20), comision varchar(20), terminal varchar(10), tram_estado_anulado varchar(5),
    tram_origen varchar(10), PRIMARY KEY (secuencial, mid, tid))
CREATE TABLE VTC_TipoCredito (Codigo_MediaNet varchar(5) NOT NULL PRIMARY KEY, descripcion varchar(100))
CREATE TABLE par.tbl_par_CodigoTarjetaRegalo_cab (ctr_id varchar(20) NOT NULL PRIMARY KEY, ctr_descripcion varchar(200), ctr_cantidad int, ctr_fecha datetime)
CREATE TABLE PV_PedidoCalravex_Cab (numero_pedido bigint NOT NULL PRIMARY KEY, oficina varchar(5), numero_idcliente varchar(20), fecha_pedido datetime,
    total decimal(18,2), estado varchar(20))
CREATE TABLE CONVENIO_FAC (ID_CONVENIO int NOT NULL PRIMARY KEY, NOMBRE_CONVENIO varchar(200), ID_INSTITUCION int, tcon_id int, FORMA_PAGO int,
    ES_INDEFINIDO char(1), FECHA_INICIO_CONVENIO datetime, FECHA_FIN_CONVENIO datetime, ESTADO varchar(10), id_conv_barra int)
CREATE TABLE tbl_tablas (id_tabla varchar(30) NOT NULL, cx_argumento varchar(50) NOT NULL, tx_descripcion varchar(500), PRIMARY KEY (id_tabla, cx_argumento))
CREATE TABLE promo.tbl_ImagenCuponPromocion (icp_id_imagen varchar(50) NOT NULL PRIMARY KEY, icp_imagen varbinary(max))
CREATE TABLE pv.tbl_Reimpresion (reim_id_reimpresion int NOT NULL PRIMARY KEY, reim_numero_documento varchar(50), reim_modulo varchar(30),
    reim_cadena_impresion varchar(max), reim_fecha datetime, reim_tipo_impresora varchar(50))
-- 029/020 credit notes (issue 6): the store's environment (validity of credit notes), delivery articles, offices that receive returns.
CREATE TABLE tbl_ambiente (dias_vigencia_nc int)
CREATE TABLE pv_articulodelivery (ard_codigo varchar(20) NOT NULL PRIMARY KEY, ard_descripcion varchar(200), ard_estado char(1))
CREATE TABLE RM_OFICINADEV (bodegadev varchar(5) NOT NULL, oficina varchar(5) NOT NULL, descripcion varchar(100), PRIMARY KEY (bodegadev, oficina))

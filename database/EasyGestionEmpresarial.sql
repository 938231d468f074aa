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

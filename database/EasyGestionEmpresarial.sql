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

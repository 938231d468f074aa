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

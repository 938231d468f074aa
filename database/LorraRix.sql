-- 043 transfers: the warehouse's transfers, and the delivery zones with the zone of each pharmacy.
CREATE TABLE TRASPASOCAB (TR_FOL int NOT NULL, TR_TIPOMOV varchar(5) NOT NULL, ID_BODEGA_ORG varchar(5), ID_BODEGA varchar(5), TR_USUD varchar(30),
    TR_USUA varchar(30), TR_FECEM datetime, TR_NOMBODD varchar(100), TR_DIRBODD varchar(200), TR_NOMBODH varchar(100), TR_DIRBODH varchar(200),
    TR_OBS varchar(500), TR_FECDES datetime, ID_ZONA varchar(10), TR_ESTADO char(1), TR_ESTCONF char(1), TR_FOLRE int, TR_CIUDAD varchar(100),
    TR_CAJA int, TR_FUNDA int, TR_PACA int, PRIMARY KEY (TR_FOL, TR_TIPOMOV))
CREATE TABLE TRASPASODET (TRD_CODL int NOT NULL, TR_FOL int NOT NULL, TR_TIPOMOV varchar(5) NOT NULL, TRD_COD int, PR_COD varchar(20),
    PR_CODB varchar(30), UB_ID int, TRD_CAND int, TRD_CANF int, TRD_CANDF int, TRD_CANFF int, TRD_UME varchar(50), TRD_EST char(1), TRD_MOV char(1),
    PVP decimal(18,4), PVF decimal(18,4), IVA int, PRIMARY KEY (TRD_CODL, TR_FOL, TR_TIPOMOV))
CREATE TABLE ZONA (ID_ZONA varchar(10) NOT NULL PRIMARY KEY, Z_DESC varchar(100))
CREATE TABLE ASIGNACION_ZONA_TIENDA (AZT_OFICINA varchar(5) NOT NULL PRIMARY KEY, AZT_ZONA varchar(10))
-- 024/036 the warehouse's locations: groups of locations and where each article lies.
CREATE TABLE UBGRUPOS (GR_ID varchar(10) NOT NULL PRIMARY KEY, GR_INICIO varchar(10), GR_FIN varchar(10))
CREATE TABLE UBICACION (PR_COD varchar(20) NOT NULL, UB_ID varchar(20) NOT NULL, UB_DETAL varchar(30), UB_CAJA int, stockdet int, stockcaja int, min int, max int,
    PRIMARY KEY (PR_COD, UB_ID))
-- 024/036 transfers between warehouses: their numbering, headers and lines.
CREATE TABLE CONTADORES (NombreTabla varchar(50) NOT NULL, Tipo varchar(50) NOT NULL, Contador bigint, PRIMARY KEY (NombreTabla, Tipo))
CREATE TABLE DEVOLUCION_CAB (DVC_COD int NOT NULL, GR_ID varchar(10) NOT NULL, DVC_FEC datetime, DVC_NOART int, DVC_NOART_FRAC int, DVC_ESTADO char(1),
    DVC_USUPER varchar(30), DVC_USUDIGI varchar(30), DVC_bodega_origen varchar(5), DVC_bodega_destino varchar(5), DVC_genera_kardex char(1),
    dvc_observaciones varchar(200), dvc_usuario_revision varchar(30), dvc_tipo_empresa varchar(10), PRIMARY KEY (DVC_COD, GR_ID))
CREATE TABLE DEVOLUCION_DET (DVD_ITEM int NOT NULL, DVC_COD int NOT NULL, GR_ID varchar(10) NOT NULL, PR_COD varchar(20), UB_ID varchar(20), CANTIDAD int,
    CANTIDADFRAC int, PRIMARY KEY (DVD_ITEM, DVC_COD, GR_ID))

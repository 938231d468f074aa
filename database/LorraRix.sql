-- 043 transfers (issue 13): the warehouse's transfers, and the delivery zones with the zone of each pharmacy.
CREATE TABLE TRASPASOCAB (TR_FOL int NOT NULL, TR_TIPOMOV varchar(5) NOT NULL, ID_BODEGA_ORG varchar(5), ID_BODEGA varchar(5), TR_USUD varchar(30),
    TR_USUA varchar(30), TR_FECEM datetime, TR_NOMBODD varchar(100), TR_DIRBODD varchar(200), TR_NOMBODH varchar(100), TR_DIRBODH varchar(200),
    TR_OBS varchar(500), TR_FECDES datetime, ID_ZONA varchar(10), TR_ESTADO char(1), TR_ESTCONF char(1), TR_FOLRE int, TR_CIUDAD varchar(100),
    TR_CAJA int, TR_FUNDA int, TR_PACA int, PRIMARY KEY (TR_FOL, TR_TIPOMOV))
CREATE TABLE TRASPASODET (TRD_CODL int NOT NULL, TR_FOL int NOT NULL, TR_TIPOMOV varchar(5) NOT NULL, TRD_COD int, PR_COD varchar(20),
    PR_CODB varchar(30), UB_ID int, TRD_CAND int, TRD_CANF int, TRD_CANDF int, TRD_CANFF int, TRD_UME varchar(50), TRD_EST char(1), TRD_MOV char(1),
    PVP decimal(18,4), PVF decimal(18,4), IVA int, PRIMARY KEY (TRD_CODL, TR_FOL, TR_TIPOMOV))
CREATE TABLE ZONA (ID_ZONA varchar(10) NOT NULL PRIMARY KEY, Z_DESC varchar(100))
CREATE TABLE ASIGNACION_ZONA_TIENDA (AZT_OFICINA varchar(5) NOT NULL PRIMARY KEY, AZT_ZONA varchar(10))

-- MovimientosBovedaCaja: the pharmacies' tills and vault (the cash-vault service, stubs/WcfBoxVault): the tills opened and
-- closed, their movements (openings, cash advances "-AE", deposits), the custodians with their periods and offices.
CREATE TABLE BC_Cajas (cja_secuencia varchar(30) NOT NULL PRIMARY KEY, cja_sucursal varchar(5), cja_oficina varchar(5), cja_id_bodega varchar(5),
    cja_id_caja varchar(5), cja_usuario varchar(30), cja_ip_maquina varchar(50), cja_fecha_hora_apertura datetime, cja_fecha_hora_cierre datetime,
    cja_estado_cierre varchar(20), cja_estado_cuadre varchar(20), cja_monto_descuadre decimal(18,2), cja_monto_descuadre_efectivo decimal(18,2),
    cja_monto_descuadre_cheque decimal(18,2), cja_descuento_aplicado varchar(5), cja_observacion varchar(500), cja_observacion_sobrantes varchar(500))
CREATE TABLE BC_MovimientosCaja_Cab (movc_serie_movimiento varchar(30) NOT NULL, movc_numero_movimiento int NOT NULL, movc_numero_movimiento_ref int,
    movc_sucursal varchar(5), movc_oficina varchar(5), movc_id_bodega varchar(5), movc_id_caja varchar(5), movc_usuario varchar(30), movc_ip_maquina varchar(50),
    movc_fecha_movimiento datetime, movc_descripcion varchar(200), movc_referencia varchar(100), movc_estado varchar(20), movc_cantidad decimal(18,2),
    movc_cantidad_efectivo decimal(18,2), movc_cantidad_cheque decimal(18,2), movc_cantidad_otros decimal(18,2), movc_saldo decimal(18,2),
    movc_saldo_cheques decimal(18,2), cus_usuario_custodio varchar(30), mon_id int, tprmo_id int, envio_pos char(1),
    PRIMARY KEY (movc_serie_movimiento, movc_numero_movimiento))
CREATE TABLE BC_PAR_Custodios (cus_usuario_custodio varchar(30) NOT NULL PRIMARY KEY, cus_numero_cedula varchar(20), cus_nombres varchar(200),
    cus_sucursal varchar(5), cus_oficina varchar(5), cus_perfil varchar(30), cus_estado varchar(20), cus_fecha_creacion datetime, cus_usuario_creacion varchar(30),
    cus_fecha_modificacion datetime, cus_usuario_modificacion varchar(30), cus_usuario_cambio varchar(30), envio_pos char(1))
CREATE TABLE BC_PAR_CustodiosPeriodo (cusp_id bigint NOT NULL PRIMARY KEY, cus_usuario_custodio varchar(30), cusp_fecha_inicio datetime, cusp_fecha_fin datetime,
    cusp_estado varchar(20), cusp_fecha_creacion datetime, cusp_usuario_creacion varchar(30), cusp_fecha_modificacion datetime, cusp_usuario_modificacion varchar(30))
CREATE TABLE BC_PAR_CustodiosOficina (cusp_id bigint NOT NULL, co_oficina varchar(5) NOT NULL, co_estado varchar(20), PRIMARY KEY (cusp_id, co_oficina))

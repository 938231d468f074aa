-- EasyPagos: the cash desks (tills, their daily state, cash movements and the till log).
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table.

CREATE TABLE C_CAJAS_PUNTOVENTA (id_caja int NOT NULL, codigocaja varchar(30) NOT NULL, fechaapertura datetime, fechacierre datetime, horacierre datetime,
    estado char(1), estadocuadre char(1), MontoDescuadre decimal(18,2))

CREATE TABLE C_CAJAS (Agencia varchar(5) NOT NULL, CodigoCaja varchar(30) NOT NULL, EstadoCuadre char(1), ESTADO char(1), MontoDescuadre decimal(18,2))

CREATE TABLE C_CAJAS_EFECTIVO (Agencia varchar(5) NOT NULL, CodigoCaja varchar(30) NOT NULL, FechaProceso datetime, Cantidad int, Monto decimal(18,2),
    CantidadCierre int, CantidadDescuadre int, MontoDescuadre decimal(18,2), MontoCierre decimal(18,2))

CREATE TABLE C_CAJAS_DIARIO (Fecha datetime NOT NULL, Agencia varchar(5) NOT NULL, CodigoCaja varchar(30) NOT NULL, EstadoCuadre char(1), FechaCierre datetime,
    HoraCierre datetime, Estado char(1), MontoDescuadre decimal(18,2))

CREATE TABLE m_log (id_log int IDENTITY(1,1) NOT NULL PRIMARY KEY, FechaTransaccion datetime, HoraTransaccion datetime, CodigoAplicacion varchar(30),
    CodigoTransaccion varchar(30), Sucursal varchar(5), Agencia varchar(5), UserID varchar(30), MaquinaID varchar(50), Descripcion varchar(200),
    NodoProceso varchar(50), Id_Log_Ref int, Id_Caja int)

CREATE TABLE C_MOVIMIENTOS (ID_MOVIMIENTO int IDENTITY(1,1) NOT NULL PRIMARY KEY, Sucursal varchar(5), Agencia varchar(5), CodigoCaja varchar(30),
    NumeroTransaccion varchar(30), NumeroEnvelopes varchar(10), NumeroITEM int, CodigoBanco varchar(10), PaisBancoCuenta varchar(5),
    NumeroDocumento varchar(30), Moneda varchar(5), Valor decimal(18,2), ValorEfectivo decimal(18,2), CodigoServicio varchar(10),
    CodigoTransaccion varchar(10), TipoTransaccion varchar(5), MotivoTransaccion varchar(10), ReferenciaTransaccion varchar(200), Modulo varchar(30),
    FechaProceso datetime, HoraProceso datetime, Horario char(1), TipoProceso char(1), NivelAutorizacion char(1), FechaValor datetime,
    CodigoProceso varchar(10), IDAutorizado varchar(30), UserID varchar(30), NodoProceso varchar(50), TipoPago varchar(10), Fecha_Rev datetime,
    Orientacion char(1), Marcado char(1), ValorCHQ decimal(18,2), Observacion varchar(200), ValorOtros decimal(18,2), SecuencialBanco varchar(30))

-- bdgeneral: the chain's offices and the address of each office's server.
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table.

CREATE TABLE OFICINAS (CODIGO_OFICINA varchar(5) NOT NULL, CODIGO_SUCURSAL varchar(5) NOT NULL, NOMBRE varchar(100), migrada bit)

CREATE TABLE OFICINA_IP_SERVER (oficina varchar(5) NOT NULL, ip_red varchar(30))
-- 023: the offices' e-mail.
ALTER TABLE OFICINAS ADD EMAIL varchar(100);
-- 037: the offices' mail, that the transfer orders' issues go to.
ALTER TABLE OFICINAS ADD correo_electronico varchar(100);

-- Issue 4 (023, 027): the offices (with their e-mail, and whether they run the new system) and their servers' addresses.
CREATE TABLE OFICINAS (CODIGO_SUCURSAL varchar(3) NOT NULL, CODIGO_OFICINA varchar(3) NOT NULL, NOMBRE varchar(100), EMAIL varchar(100), migrada bit, PRIMARY KEY (CODIGO_SUCURSAL, CODIGO_OFICINA));
CREATE TABLE OFICINA_IP_SERVER (oficina varchar(3) NOT NULL PRIMARY KEY, ip_red varchar(30));
-- bdgeneral: the chain's offices and the address of each office's server.
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table.

CREATE TABLE OFICINAS (CODIGO_OFICINA varchar(5) NOT NULL, CODIGO_SUCURSAL varchar(5) NOT NULL, NOMBRE varchar(100), migrada bit)

CREATE TABLE OFICINA_IP_SERVER (oficina varchar(5) NOT NULL, ip_red varchar(30))

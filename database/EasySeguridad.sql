-- EasySeguridad: users and their permissions by application and transaction.
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table.

CREATE TABLE Usuarios (NombreCorto varchar(30) NOT NULL PRIMARY KEY, Nombre varchar(100), Apellido varchar(100), cedula varchar(20),
    perfil_Referencia varchar(30), Oficina_Banco varchar(5))

CREATE TABLE Atribuciones (Aplicacion varchar(10) NOT NULL, NombreCorto varchar(30) NOT NULL, Transaccion varchar(60) NOT NULL, Habilitado bit)
-- 001: the offices' working hours.
CREATE TABLE Oficina_Parametrizacion (sucursal varchar(3) NOT NULL, oficina varchar(3) NOT NULL, horaini varchar(5), horafin varchar(5), saltos int, estado bit, PRIMARY KEY (sucursal, oficina));

-- 021 accesses: the applications with their modules and transactions.
CREATE TABLE Aplicaciones (aplicacion varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100))
CREATE TABLE Modulos (aplicacion varchar(10) NOT NULL, modulo varchar(30) NOT NULL, descripcion varchar(100))
CREATE TABLE Transacciones (aplicacion varchar(10) NOT NULL, modulo varchar(30), transaccion varchar(60) NOT NULL, descripcion varchar(100))

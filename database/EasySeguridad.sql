-- EasySeguridad: users and their permissions by application and transaction.
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table.

CREATE TABLE Usuarios (NombreCorto varchar(30) NOT NULL PRIMARY KEY, Nombre varchar(100), Apellido varchar(100), cedula varchar(20),
    perfil_Referencia varchar(30), Oficina_Banco varchar(5))

CREATE TABLE Atribuciones (Aplicacion varchar(10) NOT NULL, NombreCorto varchar(30) NOT NULL, Transaccion varchar(60) NOT NULL, Habilitado bit)

-- 021 accesses (issue 5): the applications with their modules and transactions.
CREATE TABLE Aplicaciones (aplicacion varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100))
CREATE TABLE Modulos (aplicacion varchar(10) NOT NULL, modulo varchar(30) NOT NULL, descripcion varchar(100))
CREATE TABLE Transacciones (aplicacion varchar(10) NOT NULL, modulo varchar(30), transaccion varchar(60) NOT NULL, descripcion varchar(100))

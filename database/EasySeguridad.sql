-- EasySeguridad: users and their permissions by application and transaction.
-- T-SQL, applied through the SQL Server stand-in (README). One statement per table.

CREATE TABLE Usuarios (NombreCorto varchar(30) NOT NULL PRIMARY KEY, Nombre varchar(100), Apellido varchar(100), cedula varchar(20),
    perfil_Referencia varchar(30), Oficina_Banco varchar(5))

CREATE TABLE Atribuciones (Aplicacion varchar(10) NOT NULL, NombreCorto varchar(30) NOT NULL, Transaccion varchar(60) NOT NULL, Habilitado bit)

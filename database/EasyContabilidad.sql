-- 016 the payment screen: the banks of the cards' issuers.
CREATE TABLE bco_banco (banco varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100));
-- 043 transfers: the cost centre of each office.
CREATE TABLE ctcosto (compania varchar(5) NOT NULL, sucursal varchar(5) NOT NULL, oficina varchar(5) NOT NULL, ctcosto varchar(20) NOT NULL,
    descripcion varchar(100), PRIMARY KEY (compania, sucursal, oficina, ctcosto))

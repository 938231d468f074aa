-- 016 the payment screen: the banks of the cards' issuers.
CREATE TABLE bco_banco (banco varchar(10) NOT NULL PRIMARY KEY, descripcion varchar(100));

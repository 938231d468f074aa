-- Torrarex (the accounting system, linked server LISA): suppliers' invoices, that 028's plans are charged by.
CREATE TABLE [Facturas - Cabeceras] (GcFacFol varchar(30) NOT NULL, GcFacFecEm datetime, MbAuxRut varchar(20), MbAuxRdv varchar(5), MbAuxRex varchar(5), GcFacTot money);

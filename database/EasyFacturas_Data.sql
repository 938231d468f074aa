-- 016 the payment screen: the head office's address (IDTabla 'IP_MATRIZ'), that it pings before its calls.
CREATE TABLE Tablas (IDTabla varchar(30) NOT NULL PRIMARY KEY, tabladescripcion varchar(200));
INSERT INTO Tablas (IDTabla, tabladescripcion) VALUES ('IP_MATRIZ', '127.0.0.1');

-- 018 InvInicialPDA: the handheld count of a request by zone and box (parametros.Bdd).
CREATE TABLE usuarios_solicitud (solicitud int NOT NULL, usuario varchar(30) NOT NULL, login char(1), PRIMARY KEY (solicitud, usuario));
CREATE TABLE zonas (solicitud int NOT NULL, cod_zona int NOT NULL, descripcion varchar(50), PRIMARY KEY (solicitud, cod_zona));
CREATE TABLE solicitud_categoria (solicitud int NOT NULL, cod_zona int NOT NULL, division varchar(50), categoria varchar(50), subcategoria varchar(50));
CREATE TABLE cajas_zonas (caja smallint NOT NULL, solicitud int NOT NULL, cod_zona int NOT NULL, estado varchar(20), usuario varchar(30), PRIMARY KEY (caja, solicitud, cod_zona));
CREATE TABLE solicitud_articulo_usuario (solicitud int NOT NULL, conteo int NOT NULL, usuario varchar(30) NOT NULL, cod_zona int NOT NULL, caja smallint NOT NULL, codigo varchar(20) NOT NULL, cantidad int, contado char(1), PRIMARY KEY (solicitud, conteo, usuario, cod_zona, caja, codigo));

-- 034 card payments (issue 6): the card frames of earlier years, where a payment not found in the current ones is looked for.
CREATE TABLE md_TRAMAS (secuencial varchar(10) NOT NULL, mid varchar(20) NOT NULL, tid varchar(10) NOT NULL, lote varchar(10), fecha_tx varchar(10),
    numero_tarjeta varchar(30), autorizacion varchar(10), codigo_respuesta varchar(5), respuesta varchar(100), tipo_credito varchar(5), tipo_tx varchar(5),
    grupo_tarjeta varchar(10), red_adquiriente varchar(10), interes varchar(20), comision varchar(20), terminal varchar(10), tram_estado_anulado varchar(5),
    tram_origen varchar(10), PRIMARY KEY (secuencial, mid, tid))

-- MedicacionFrecuente: the frequent-medication procedures (039 LD_MF), over the point of sale's database.
-- T-SQL, applied through the SQL Server stand-in (README).

-- The customer's credit notes that return the invoice of a coupon (serie_factura) with its article.
CREATE PROCEDURE pa_BuscarNotaCreditoCupon @codigo_producto varchar(20), @serie_factura varchar(30), @cliente varchar(20) AS
SELECT n.* FROM EasyGestionEmpresarial.dbo.tbl_maestrofact f, EasyGestionEmpresarial.dbo.tbl_maestrofact n, EasyGestionEmpresarial.dbo.tbl_detallefact d
    WHERE f.Serie_Factura = @serie_factura AND n.numero_devolucion = f.numero_factura AND n.numero_idcliente = @cliente
    AND d.Serie_Factura = n.Serie_Factura AND d.codigo_producto = @codigo_producto
GO

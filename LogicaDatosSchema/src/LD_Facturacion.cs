using System;
using System.Data;
using EasySoft.LogicaDatos;
using EasySoft.Util;

namespace LogicaDatosSchema
{
    public class LD_Facturacion: ADGenerico
        {
        private string App;
        private string Bdd;
        // Creación de los objetos para recuperar información
        DataSet ds = new DataSet("Datos");
        DataSet dc = new DataSet("DatCtas");
        DataSet dsOfi = new DataSet("DatOficina");
        DataSet dsBod = new DataSet("DatBodegas");
        DataSet dsVEfe = new DataSet("DatVEfectivo");

        /// <summary>
        /// Método constructor de la Clase LD_Facturacion.
        /// </summary>
        /// <param name="aplicacion">
        /// Nombre de la Aplicación con la que ingresó el usuario
        /// </param>
        /// <param name="bdd">
        /// Nombre de la Base de datos a la que ingresó el usuario
        /// </param>
        public LD_Facturacion(string aplicacion, string bdd) : base(aplicacion, bdd)
        {
            this.App = aplicacion;
            this.Bdd = bdd;
        }

        /// <summary>
        /// The arguments are passed straight through, and the instance's App and Bdd values are not
        /// used.
        /// </summary>
        public string RetornarAccesPoint(string app, string db)
        {
            return AccessPoint.GetParametro(app, db);
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se inserta en una consulta
        /// </summary>
        private static string EscaparValor(string valor)
        {
            // A null value becomes an empty string, so a null argument produces a query for ''
            // rather than an error. Doubling single quotes keeps the value inside the quoted SQL
            // literal; for example, O'Brien becomes O''Brien.
            return valor == null ? string.Empty : valor.Replace("'", "''");
        }

        /// <summary>
        /// Método que recupera los datos de las oficinas del sistema
        /// </summary>
        /// <returns>
        /// Un DataSet con la información perteneciente a las oficinas
        /// </returns>
        public DataSet ObtenerDatosOficina()
        {
            // Any failure is swallowed here. Callers must
            // treat a null result as "no data" because the exception is lost.
            try
            {
                dsOfi = new DataSet("DatOficina");
                DataTable tabla = new DataTable("Oficina");
                tabla.Columns.Add("Compania");
                tabla.Columns.Add("Sucursal");
                tabla.Columns.Add("Oficina");
                tabla.Columns.Add("Nombre");
                tabla.Columns.Add("tipo_idFranquiciado");
                tabla.Columns.Add("numero_idFranquiciado");
                tabla.Columns.Add("establecimiento_SRI");

                dsOfi.Tables.Add(tabla);

                // Read uncommitted lets this read rows from transactions that have not finished.
                // The result may include data that is later rolled back, in exchange for not
                // waiting on locks.
                string sql = "set transaction isolation level read uncommitted select Compania,Sucursal,Oficina,Nombre,tipo_idFranquiciado,numero_idFranquiciado,establecimiento_SRI from Oficina order by Oficina";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dsOfi.Tables["Oficina"]);

                // The variable is reused for each new table. The reference already added to dsOfi
                // keeps the previous table, so reassigning it does not remove anything from the
                // set.
                tabla = new DataTable("tbl_tarjetas");
                tabla.Columns.Add("tarjeta");
                tabla.Columns.Add("nombre");
                tabla.Columns.Add("codigo_alterno");
                tabla.Columns.Add("tipo_idEmisor");
                tabla.Columns.Add("numero_idEmisor");
                tabla.Columns.Add("plazo_vencimiento");
                dsOfi.Tables.Add(tabla);

                sql = "set transaction isolation level read uncommitted select tarjeta,nombre,codigo_alterno,tipo_idEmisor,numero_idEmisor,plazo_vencimiento from tbl_tarjetas order by codigo_alterno";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dsOfi.Tables["tbl_tarjetas"]);

                tabla = new DataTable("Secuencia");
                tabla.Columns.Add("Compania");
                tabla.Columns.Add("Sucursal");
                tabla.Columns.Add("Oficina");
                tabla.Columns.Add("Rango_inicial");
                tabla.Columns.Add("Rango_final");
                tabla.Columns.Add("Numero_Autorizacion_Doc");
                // The header text has a leading space, so it does not match the
                // Caducidad_Autorizacion_Doc column returned by the query below. Recuperar then
                // fills this table by its own column-matching rules, not by that name.
                tabla.Columns.Add(" Caducidad_Autorizacion_Doc");
                dsOfi.Tables.Add(tabla);

                // No ORDER BY is used here, so the row order of Secuencia is whatever the server
                // returns.
                sql = "set transaction isolation level read uncommitted select Compania,Sucursal,Oficina,Rango_inicial,Rango_final,Numero_Autorizacion_Doc,Caducidad_Autorizacion_Doc from Secuencia";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dsOfi.Tables["Secuencia"]);

                return dsOfi;
            }
            catch
            {
                return null;
            }
        }

        public string GrabarUnaTabla(DataTable dtTable)
        {
            // CrearTransaccion is called outside the try block. If it throws, the exception
            // reaches the caller instead of coming back as a message string.
            IDbTransaction TransaccionEv = null;
            
            // Activa el uso de transacciones
            TransaccionEv = CrearTransaccion();

            try
            {
                // Grabar is expected to run under the transaction just created. Commit happens
                // only after it returns, so a failure in Grabar leaves nothing committed.
                Grabar(dtTable);

                // Aceptación de la transacción si todo se ejecuta correctamente
                TransaccionEv.Commit();

                // Success is signalled by the literal "OK". Any other return value is an exception
                // message, so callers compare against this exact text.
                return "OK";
            }
            catch (Exception Ex)
            {
                // Deshacer toda la transacción en caso de haber algún error
                if (TransaccionEv != null) TransaccionEv.Rollback();
                return Ex.Message;
            }
        }

        /// <summary>
        /// Saves the tables in one transaction, in their order: "OK", or the error's message.
        /// </summary>
        public string GrabarTablas(params DataTable[] tablas)
        {
            IDbTransaction TransaccionEv = CrearTransaccion();
            try
            {
                foreach (DataTable dtTable in tablas)
                    Grabar(dtTable);
                TransaccionEv.Commit();
                return "OK";
            }
            catch (Exception Ex)
            {
                TransaccionEv.Rollback();
                return Ex.Message;
            }
            finally
            {
                if (TransaccionEv.Connection != null)
                    TransaccionEv.Connection.Close();
            }
        }

        /// <summary>
        /// The forms of payment (code and abbreviation)
        /// </summary>
        public DataTable ObtenerFormasPago()
        {
            DataTable tabla = new DataTable("tbl_formapago");
            ComandoSelect = CrearComando("select forma_pago, abreviatura from tbl_formapago (nolock)", CommandType.Text);
            Recuperar(tabla);
            return tabla;
        }

        /// <summary>
        /// The next number of a payment transaction (tbl_desglosecanc.num_transcanc)
        /// </summary>
        public long ObtenerSiguienteNumTransCanc()
        {
            ComandoSelect = CrearComando("select isnull(max(num_transcanc), 0) + 1 from tbl_desglosecanc (nolock)", CommandType.Text);
            return Convert.ToInt64(EjecutarEscalar(ComandoSelect));
        }

        /// <summary>
        /// Método que recupera datos del cliente de la base de datos
        /// </summary>
        /// <returns>
        /// DataTable con los datos del cliente
        /// </returns>
        public DataTable ObtenerCliente(string Numero_idcliente)
        {
            // Creación de la tabla que recuperará los datos del cliente
            DataTable tabla = new DataTable("tbl_clientes");

            // Agregación de las columnas de la tabla dataresult
            tabla = new DataTable("tbl_clientes");
            tabla.Columns.Add("tipo_idcliente");
            tabla.Columns.Add("nombre_razon");
            tabla.Columns.Add("numero_idcliente");

            // Establece el Nivel de Aislamiento que toma la base para la consulta
            string sql = "set transaction isolation level read uncommitted " +

                        "select tipo_idcliente," +
                        "nombre_razon," +
                        "numero_idcliente " +
                        "from tbl_clientes (nolock) " +
                        "where numero_idcliente ='" + EscaparValor(Numero_idcliente) + "'";
            // ComandoSelect is a shared member that each query method overwrites before calling
            // Recuperar. For that reason, two queries on one instance must not run at the same
            // time.
            ComandoSelect = CrearComando(sql, CommandType.Text);

            // Recupera la información en la tabla dataresult
            Recuperar(tabla);

            return tabla;
        }

        /// <summary>
        /// Obtiene las oficinas
        /// </summary>
        /// <returns>
        /// Un DataTable con las oficinas
        /// </returns>
        public DataTable ObtenerOficinas(string oficina)
        {
            // Crear la tabla que retornará las oficinas
            DataTable tabla = new DataTable("oficina");

            // Agregación de las columnas de la tabla
            tabla = new DataTable("oficina");

            tabla.Columns.Add("establecimiento_SRI");

            // Establece el Nivel de Aislamiento que toma la base para la consulta
            string sql = "set transaction isolation level read uncommitted " +

                        "select establecimiento_SRI " +
                        "from EasyGestionEmpresarial.dbo.oficina " +
                        "where oficina = '" + EscaparValor(oficina) + "'";

            ComandoSelect = CrearComando(sql, CommandType.Text);

            // Recupera la información en la tabla
            Recuperar(tabla);

            return tabla;
        }

        /// <summary>
        /// Obtiene las cabeceras de las faturas
        /// </summary>
        /// <returns>
        /// Un DataTable con las cabeceras de las fcturas
        /// </returns>
        public DataTable ObtenerCabeceraXML(string IdSucursal, string IdOficina)
        {
            //Crear la tabla que retornará las cabeceras
            DataTable tabla = new DataTable("MaestrFactura");

            //Agregación de las columnas de la tabla
            tabla.Columns.Add("compania");
            tabla.Columns.Add("sucursal");
            tabla.Columns.Add("Oficina");
            tabla.Columns.Add("tipo_documento");
            tabla.Columns.Add("numero_factura");
            tabla.Columns.Add("tipo_idcliente");
            tabla.Columns.Add("numero_idcliente");
            tabla.Columns.Add("fecha_factura");
            tabla.Columns.Add("subtotalventa");
            tabla.Columns.Add("subtotal");
            tabla.Columns.Add("subtotal_noiva");
            tabla.Columns.Add("IVA");
            tabla.Columns.Add("descuento");
            tabla.Columns.Add("totalfactura");
            tabla.Columns.Add("subtotalice");
            tabla.Columns.Add("moneda");
            tabla.Columns.Add("formapago");
            tabla.Columns.Add("estatus");
            tabla.Columns.Add("Direccion");
            tabla.Columns.Add("SaldoFactura");
            tabla.Columns.Add("plazo");
            tabla.Columns.Add("estatuspago");
            tabla.Columns.Add("codigo_vendedor");
            tabla.Columns.Add("comision_ventas");
            tabla.Columns.Add("codigo_entrega");
            tabla.Columns.Add("tipo_cambio");
            tabla.Columns.Add("lista_precios");
            tabla.Columns.Add("idbodega");
            tabla.Columns.Add("numeropedido");
            tabla.Columns.Add("NumeroGuiaRemision");
            tabla.Columns.Add("flete");
            tabla.Columns.Add("NombreTransporte");
            tabla.Columns.Add("numeroBultos");
            tabla.Columns.Add("EstacionID");
            tabla.Columns.Add("UserId");
            tabla.Columns.Add("fecharegistro");
            tabla.Columns.Add("impreso");
            tabla.Columns.Add("comentario");
            tabla.Columns.Add("centrocosto");
            tabla.Columns.Add("tipocomprobante");
            tabla.Columns.Add("numerocomprobante");
            tabla.Columns.Add("NumeroOrdenInst");
            tabla.Columns.Add("Nombre_razon");
            tabla.Columns.Add("Serie_Factura");
            tabla.Columns.Add("Numero_Aut_Factura");
            tabla.Columns.Add("Caducidad_Aut_Factura");
            tabla.Columns.Add("Descuento_Factura");
            tabla.Columns.Add("ValorIva");

            //Consulta de las cabeceras pendientes de envío
            string sql = @"select mf.compania, sucursal, Oficina, tipo_documento, numero_factura,
            c.tipo_idcliente, c.numero_idcliente, fecha_factura, subtotalventa,subtotal, subtotal_noiva,
            IVA, mf.descuento, totalfactura, subtotalice, moneda, formapago, mf.estatus, Direccion,
            SaldoFactura, plazo, estatuspago, mf.codigo_vendedor, comision_ventas, codigo_entrega,
            tipo_cambio, lista_precios, idbodega, numeropedido, NumeroGuiaRemision,
            flete, NombreTransporte,numeroBultos, EstacionID, UserId, fecharegistro, impreso,
            mf.comentario, centrocosto, tipocomprobante, numerocomprobante,NumeroOrdenInst,
            Nombre_razon,Serie_Factura,
            Numero_Aut_Factura,Caducidad_Aut_Factura,Descuento_Factura,ValorIva
            from tbl_maestrofact mf, tbl_clientes c (nolock) 
            where 
            mf.tipo_idcliente=c.tipo_idcliente AND mf.numero_idcliente=c.numero_idcliente and
            Sucursal = '" + EscaparValor(IdSucursal) + "' and Oficina = '" + EscaparValor(IdOficina) + "' and " +
            "envio_pos = 'N'";
            ComandoSelect = CrearComando(sql, CommandType.Text);

            //Recupera la información en la tabla
            Recuperar(tabla);

            return tabla;

        }

        /// <summary>
        /// Obtiene el detalle de la facture
        /// </summary>
        /// <returns>
        /// Un DataTable con los detalle de las facturas
        /// </returns>
        public DataTable ObtenerDetalleXML(string oficina)
        {
            //Crear la tabla que retornará el detalle
            DataTable tabla = new DataTable("DetalleFactura");

            //Agregación de las columnas de la tabla
            tabla.Columns.Add("compania");
            tabla.Columns.Add("sucursal");
            tabla.Columns.Add("Oficina");
            tabla.Columns.Add("tipo_documento");
            tabla.Columns.Add("numero_factura");
            tabla.Columns.Add("codigo_producto");
            tabla.Columns.Add("secuencial");
            tabla.Columns.Add("cantidad");
            tabla.Columns.Add("precio");
            tabla.Columns.Add("descuento");
            tabla.Columns.Add("precio_total");
            tabla.Columns.Add("comision");
            tabla.Columns.Add("codigo_motivo");
            tabla.Columns.Add("cantidad_devuelta");
            tabla.Columns.Add("cantidad_entregada");
            tabla.Columns.Add("excento_iva");
            tabla.Columns.Add("costo");
            tabla.Columns.Add("tipoproducto");
            tabla.Columns.Add("descripcion");
            tabla.Columns.Add("rangos");
            tabla.Columns.Add("rangos_referencia");
            tabla.Columns.Add("valor_ice");
            tabla.Columns.Add("valor_iva");
            tabla.Columns.Add("tipo");
            tabla.Columns.Add("total_ice_item");
            tabla.Columns.Add("total_iva_item");
            tabla.Columns.Add("observacion_det");

            // Consulta del detalle de las facturas pendientes de envío
            string sql = @"select f.compania, f.sucursal, f.Oficina, f.tipo_documento, f.numero_factura, d.codigo_producto,
            d.secuencial, d.cantidad, d.precio, d.descuento, d.precio_total, d.comision, d.codigo_motivo, d.cantidad_devuelta, 
            d.cantidad_entregada, d.excento_iva, d.costo, d.tipoproducto,d.descripcion, d.rangos, d.rangos_referencia,
            d.valor_ice, d.valor_iva, d.tipo, d.total_ice_item, d.total_iva_item, d.observacion_det 
            from tbl_maestrofact f (nolock) 
            inner join tbl_detallefact d (nolock) on f.serie_factura = d.serie_factura
            where envio_pos = 'N' and f.oficina = '" + EscaparValor(oficina) + "'";

            ComandoSelect = CrearComando(sql, CommandType.Text);

            // Recupera la información en la tabla
            Recuperar(tabla);

            return tabla;

        }

        /// <summary>
        /// Obtiene las formas las faturas
        /// </summary>
        /// <returns>
        /// Un DataTable con las formas de pago
        /// </returns>
        public DataTable ObtenerFormPagoXML(string oficina)
        {
            // Crear la tabla que retornará las formas de pago
            DataTable tabla = new DataTable("FormaPagoFactura");

            // Agregación de las columnas de la tabla
            tabla.Columns.Add("tipo_documento");
            tabla.Columns.Add("numero_factura");
            tabla.Columns.Add("tip_transcanc");
            tabla.Columns.Add("num_transcanc");
            tabla.Columns.Add("NumeroTransaccion");
            tabla.Columns.Add("TipoPago");
            tabla.Columns.Add("ValorDocumento");
            tabla.Columns.Add("fechadocumento");
            tabla.Columns.Add("fechaenviocobro");
            tabla.Columns.Add("tipo_cuenta");
            tabla.Columns.Add("fecha_retencion");
            tabla.Columns.Add("numerocuenta");
            tabla.Columns.Add("codigoemisor");
            tabla.Columns.Add("nombreemisor");
            tabla.Columns.Add("fechaemisionexpiracion");
            tabla.Columns.Add("autorizaciontarjeta");
            tabla.Columns.Add("cheque");
            tabla.Columns.Add("nombreClienteRetiene");
            tabla.Columns.Add("rucClienteRetiene");
            tabla.Columns.Add("comentario");

            //Consulta de las formas de pago de las facturas pendientes de envío
            string sql = @"
            select desgc.tipo_documento,
            desgc.numero_documento AS numero_factura,
            desgc.tip_transcanc,
            desgc.num_transcanc,
            secuencial as NumeroTransaccion,
            abreviatura as TipoPago,Valor as ValorDocumento,
            fecha_registro_documento as fechadocumento,
            fecha_cheque as fechaenviocobro,
            tipo_cuenta = case desgc.forma_pago when 11 then desgc.tipo_retencion else desgc.tipo_cuenta end ,
            desgc.fecha_retencion,
            numerocuenta = case desgc.forma_pago when 3 then convert(varchar(100),desgc.numero_tarjeta) when 11 then convert(varchar(100),desgc.numero_retencion) else desgc.Cuenta end, 
            codigoemisor = case desgc.forma_pago when 3 then tarj.codigo_alterno else desgc.banco end,  
            nombreemisor = case desgc.forma_pago when 2 then b.nombre when 3 then tarj.nombre else desgc.banco end, 
            fechaemisionexpiracion = case desgc.forma_pago when 3 then desgc.expiracion_tarjeta when 11 then desgc.fecha_retencion else '' end , 
            autorizaciontarjeta = case desgc.forma_pago when 3 then desgc.autorizacion_tarjeta else '' end, 
            cheque,
            nombreClienteRetiene, 
            rucClienteRetiene, 
            desgc.comentario 
            from tbl_maestrofact f (nolock) 
            inner join tbl_desglosecanc desgc (nolock) on f.serie_factura = desgc.serie_factura 
            inner join tbl_formapago fp (nolock) on desgc.forma_pago = fp.forma_pago 
            left outer join tbl_tarjetas as tarj (nolock) on desgc.tarjeta = tarj.tarjeta 
            left outer join tbl_bancos as b (nolock) on desgc.banco = b.banco 
            WHERE desgc.tip_transcanc = 'P' AND envio_pos = 'N' and f.oficina = '" + EscaparValor(oficina) + "'";
            ComandoSelect = CrearComando(sql, CommandType.Text);

            //Recupera la información en la tabla
            Recuperar(tabla);

            return tabla;

        }
    }
}

/*
 * Builds SQL text and passes it to the ws_pventa SOAP client for payment compensations (cards,
 * payment methods per office, per-item compensations), currency equivalences, customer benefit
 * levels, purchase history and lookup tables, and returns the resulting DataTable. A few methods
 * only forward calls to the service: electronic money, SMS and WhatsApp sending. The save methods
 * choose between an in-process LogicaNegocios_PV class and the web service according to
 * UbicacionLogicaNegocio. RegistroClienteNuevo turns an incoming customer XML into an attribute
 * string, checks its fields, and then registers the customer first on a store server and then on
 * the head office. During the store call it temporarily sets the shared sd_ipServidorF and
 * SD_esPedido fields, which GrabarDataSetBC and Obtener_tbl_tablas read to redirect the SOAP
 * endpoint.
 */
using System;
using System.Data;
using System.Security;
using System.Xml;


namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Passes every argument unchanged to the service's DE_DescargarCashOut_Confirm and returns
        /// its string reply. Each call creates a new SOAP client with the default endpoint.
        /// </summary>
        public string DineroElectronicoDescarga_OutConfirm(string numeroIDCliente, string numeroCelular, double monto, string optTransaccion, string sucursal, string oficina, string numCaja, string cajero)
        {

            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DE_DescargarCashOut_Confirm(numeroIDCliente, numeroCelular, monto, optTransaccion, sucursal, oficina, numCaja, cajero);


        }

        /// <summary>
        /// Same pass-through pattern as the cash-out method, but calls DE_CobroCash_Confirm, which
        /// takes no optTransaccion argument.
        /// </summary>
        public string DineroElectronicoCobro(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero)
        {

            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().DE_CobroCash_Confirm(numeroIDCliente, numeroCelular, monto, sucursal, oficina, numCaja, cajero);



        }


        public DataTable ObtenerFormasPagoEstadoActivo()
        {
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            // The constant convert(bit,0) gives every returned payment method a seleccion column
            // that starts at 0. Only rows with ESTADO 'A' are listed.
            string consulta = "select convert(bit,0) as seleccion, forma_pago,descripcion,abreviatura from tbl_formaPago  WITH (NOLOCK) where ESTADO='A'";

            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_formaPago");
        }

        /// <summary>
        /// DISTINCT returns each payment method once, even when the card code is configured for
        /// several offices.
        /// </summary>
        public DataTable ObtenerFormasPagoPorCompensacion(string codigoComp)
        {

            string consulta = "select DISTINCT como_forma_pago from tbl_CompensacionesOficina with(nolock) where como_id_tarjeta = '" + EscaparSql(codigoComp) + "'";
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();
            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_CompensacionesOficina");
        }

        public DataTable ObtenerCodigoTarjeta()
        {
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            // The next card code is one more than the largest existing code. For example, a
            // maximum of 14 gives 15. On an empty table max is NULL and isnull turns the result
            // into 1. The query only reads; no row is reserved for the returned value.
            string consulta = "select isnull((max(tarjeta)+1),1) as tarjeta from tbl_tarjetas with(nolock)";


            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_tarjetas");

        }

        /// <summary>
        /// Returns every office row linked to the given card code, with all columns. The code
        /// passes through EscaparSql and is then quoted.
        /// </summary>
        public DataTable ObtenerCompensacionOficina(string codigoComp)
        {
            string consulta = "SELECT * FROM tbl_CompensacionesOficina with(nolock) where como_id_tarjeta = '" + EscaparSql(codigoComp) + "'";

            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_CompensacionesOficina");
        }

        public DataTable ObtenerCompensacionTarjeta(string codigoComp)
        {

            // Reads the card row whose tarjeta value matches codigoComp.
            string consulta = "SELECT *  FROM tbl_tarjetas with(nolock) where tarjeta  = '" + EscaparSql(codigoComp) + "'";
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_CompensacionesOficina");

        }

        public DataTable ObtenerParametrizacionCompensacionbyOficina(string sucursal, string oficina)
        {
            // Returns the card-to-office setup that is in force for one office. A row appears only
            // when the payment method, the card and the office link all have state 'A', and the
            // current server date lies between the card's fecha_inicio and fecha_fin. Because both
            // joins are INNER, a card with no office link or an unknown forma_pago is left out.
            string consulta = "SELECT       como_forma_pago, tbl_tarjetas.tarjeta, tbl_tarjetas.nombre, tbl_tarjetas.porcentaje_comision, tbl_tarjetas.cuenta_contable, tbl_tarjetas.codigo_alterno, tbl_tarjetas.plazo_vencimiento, tbl_tarjetas.forma_pago, " +
                                "tbl_tarjetas.fecha_inicio, tbl_tarjetas.fecha_fin, tbl_tarjetas.tar_estado as \'estado\', tbl_tarjetas.Observacion, tbl_tarjetas.tipo_documento, tbl_formapago.descripcion, tbl_formapago.abreviatura,  " +
                                "tbl_CompensacionesOficina.como_id_tarjeta, tbl_CompensacionesOficina.como_oficina, tbl_CompensacionesOficina.como_sucursal, tbl_CompensacionesOficina.como_observaciones " +
                                " FROM            tbl_tarjetas with(nolock) INNER JOIN " +
                                "                         tbl_formapago with(nolock) ON tbl_tarjetas.forma_pago = tbl_formapago.forma_pago INNER JOIN " +
                                "                         tbl_CompensacionesOficina with(nolock) ON tbl_tarjetas.tarjeta = tbl_CompensacionesOficina.como_id_tarjeta " +
                                " WHERE tbl_formapago.Estado =\'A\' and tbl_tarjetas.tar_estado=\'A\' and getdate() between tbl_tarjetas.fecha_inicio and tbl_tarjetas.fecha_fin " +
                                " and tbl_CompensacionesOficina.como_oficina = '" + EscaparSql(oficina) + "' and  tbl_CompensacionesOficina.como_sucursal =\'" + EscaparSql(sucursal) + "' AND tbl_CompensacionesOficina.como_estado =\'A\' ";

            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_tarjetas");
        }

        public DataTable ObtenerEsquemaTarjetas()
        {
            // top(0) returns the column layout of tbl_tarjetas with no rows.
            string select = "select top(0)* from [dbo].[tbl_tarjetas] with(nolock)";

            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            return wsCompensacion.EjecutarConsultaNombreTabla(select, "tbl_tarjetas");
        }

        public DataTable ObtenerEsquemaCompensacionOficina()
        {
            // Same top(0) layout query, here for tbl_CompensacionesOficina.
            string select = "select top(0)* from [dbo].[tbl_CompensacionesOficina] with(nolock)";

            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            return wsCompensacion.EjecutarConsultaNombreTabla(select, "tbl_CompensacionesOficina");
        }

        public string GrabarDataSet(DataSet dsTable)
        {
            // The exact string "LOCAL" runs the save in process. Any other value, including null,
            // sends the DataSet to the web service's WS_GrabarDataSet.
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                LogicaNegocios_PV.LN_CompensacionesOficina lnCambio = new LogicaNegocios_PV.LN_CompensacionesOficina();

                return lnCambio.GrabarDataSet(dsTable);
            }
            else
            {

                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().WS_GrabarDataSet(dsTable);
            }

        }

        public string GrabarDataSetBC(DataSet dsTable)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                LogicaNegocios_PV.LN_CompensacionesOficina lnCambio = new LogicaNegocios_PV.LN_CompensacionesOficina();

                return lnCambio.GrabarDataSet(dsTable);
            }
            else
            {
                // When SD_esPedido is set, the client's endpoint is pointed at the asmx on the
                // host in sd_ipServidorF instead of the configured address. That host is used as
                // given, so it must already hold a reachable host or IP.
                if (SD_esPedido)
                {
                    var _Client = new ws_pventa.ws_pventaSoapClient();
                    _Client.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return _Client.WS_GrabarDataSet(dsTable);
                }
                else
                {
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().WS_GrabarDataSet(dsTable);
                }
            }

        }
        /// <summary>
        /// Builds an optional WHERE clause in which an empty string means no filter on that field.
        /// Filters present are joined with "and" in this order: card code, name LIKE, state,
        /// payment-method list. For example, codigoComp "" with descripcion "VISA" and estado "A"
        /// produces tbl_tarjetas.nombre LIKE'%VISA%' and tbl_tarjetas.tar_estado='A'.
        /// </summary>
        public DataTable ObtenerCompesacionOficina(string codigoComp, string descripcion, string estado, string formaPago)
        {
            string where = "";

            if (codigoComp != "")
            {
                where = "tbl_CompensacionesOficina.como_id_tarjeta ='" + EscaparSql(codigoComp) + "'";


            }
            if (descripcion != "")
            {
                if (where != "")
                {
                    where = where + " and tbl_tarjetas.nombre LIKE'%" + EscaparSql(descripcion) + "%'";

                }
                else
                    where = "tbl_tarjetas.nombre LIKE'%" + EscaparSql(descripcion) + "%'";
            }
            if (estado != "")
            {
                if (where != "")
                {
                    where = where + " and tbl_tarjetas.tar_estado='" + EscaparSql(estado) + "'";
                }
                else
                    where = "tbl_tarjetas.tar_estado='" + EscaparSql(estado) + "'";
            }
            // formaPago is a comma-separated list. ListaValoresSql turns it into quoted items for
            // the IN clause.
            if (formaPago != "")
            {
                if (where != "")
                {
                    where = where + " and tbl_CompensacionesOficina.como_forma_pago in (" + ListaValoresSql(formaPago) + ")";
                }
                else
                    where = "tbl_CompensacionesOficina.como_forma_pago in (" + ListaValoresSql(formaPago) + ")";
            }
            // Groups by card, so each card appears once. Its como_forma_pago column holds the
            // number of distinct payment methods linked to it, not a code. State 'A' is shown as
            // ACTIVO and any other value as INACTIVO. With no filters the WHERE keyword is left
            // out completely.
            string consulta = "SELECT DISTINCT tbl_CompensacionesOficina.como_id_tarjeta, tbl_tarjetas.nombre, tbl_tarjetas.porcentaje_comision, tbl_tarjetas.tipo_documento, case when tbl_tarjetas.tar_estado=\'A\' then 'ACTIVO' ELSE 'INACTIVO' END AS ESTADO,  COUNT( DISTINCT tbl_CompensacionesOficina.como_forma_pago) AS como_forma_pago" +
                                    " FROM tbl_tarjetas with(nolock) INNER JOIN " +
                                    " tbl_CompensacionesOficina with(nolock) ON tbl_tarjetas.tarjeta = tbl_CompensacionesOficina.como_id_tarjeta " +
                                    (where != "" ? "WHERE " + where : "") + " GROUP BY tbl_CompensacionesOficina.como_id_tarjeta, tbl_tarjetas.nombre, tbl_tarjetas.porcentaje_comision, tbl_tarjetas.tipo_documento , tbl_tarjetas.tar_estado";
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();

            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_tarjetas");
        
        }

        public DataTable ObtenerCompensacionArticulos(string oficina,string sucursal,string serie_factura)
        {
            // Rows are matched on all three keys at once: invoice series, office and branch.
            string select = "select * from [dbo].[tbl_CompensacionArticulos] with(nolock) where comar_serie_factura='"+EscaparSql(serie_factura)+"' and comar_oficina='"+EscaparSql(oficina)+"' and comar_sucursal='"+EscaparSql(sucursal)+"'";

            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            return wsCompensacion.EjecutarConsultaNombreTabla(select, "tbl_CompensacionArticulos");
        }

        public DataTable ObtenerEsquemaCompensacionArticulo()
        {
            var wsEsquema = new ws_pventa.ws_pventaSoapClient();

            // This layout query names the EasyGestionEmpresarial database explicitly, unlike the
            // other layout queries.
            string consulta = "select top(0) * FROM [EasyGestionEmpresarial].[dbo].[tbl_CompensacionArticulos] with(nolock)";

            return wsEsquema.EjecutarConsultaNombreTabla(consulta, "tbl_CompensacionArticulos");
        }

        /// <summary>
        /// Resolves a store's internal company code to its rows in OFICINA_IP_SERVER. The collate
        /// clause lets the two oficina columns be compared even though they come from different
        /// databases. RegistroClienteNuevo reads the ip_red column of the first row.
        /// </summary>
        public DataTable ObtenerIpServidorMatriz(string oficinaZalvoria)
        {
            var wsFavoritos = new ws_pventa.ws_pventaSoapClient();

            string consulta = @"select oi.* from oficina ofi with(nolock)
                            inner join  [bdgeneral].[dbo].[OFICINA_IP_SERVER] oi with(nolock) on
                            ofi.oficina = oi.oficina collate Modern_Spanish_CI_AS
                            where ofi.ofi_codigo_interno_empresa = '" + EscaparSql(oficinaZalvoria) + "'";

            return wsFavoritos.EjecutarConsultaNombreTabla(consulta, "oficina");
        }

        /// <summary>
        /// Builds a string of decimal character codes. Every character except the last has the
        /// numeric value of the last character added to its code, and the last character's own code
        /// is appended unchanged. For example, "12" gives 49+2 = 51, then 50, so the result is
        /// "5150". An empty input returns "".
        /// </summary>
        public string getMdHash(string entrada)
        {
            string resultado = "";
            for (int i = 0; i < entrada.Length; i++)
            {
                // The last character must be a digit, or int.Parse throws a FormatException. In
                // RegistroClienteNuevo the fixed suffix ends in a digit, so this holds there.
                int ultimo = int.Parse(entrada.Substring(entrada.Length - 1, 1));
                char letra = Convert.ToChar(entrada.Substring(i, 1));
                int ascii = Convert.ToInt32(letra);
                if (i != entrada.Length - 1)
                    ascii += ultimo;
                resultado = resultado + ascii.ToString();
            }
            return resultado;
        }

        /// <summary>
        /// Returns either a store result or a string shaped as code|message. The codes 010 and
        /// 016–021 are validation failures, 007 means no server IP was found, 022 means a
        /// registration failed, and 023 means any other exception. Checks run in a fixed order and
        /// the first failure returns, so nothing is written to a database until all fields parse.
        /// </summary>
        public string RegistroClienteNuevo(string xmlCliente)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlCliente);
                // Fields are read from the children of the document's last node. A missing element
                // makes the indexer return null, and .InnerText then throws. The outer catch turns
                // that into a 023 reply. SecurityElement.Escape keeps quotes and angle brackets in
                // values from breaking the attribute syntax.
                string clientes = "codtienda=\"" + SecurityElement.Escape(xmlDoc.LastChild["codtienda"].InnerText) + "\" ";
                clientes = clientes + "cedula=\"" + SecurityElement.Escape(xmlDoc.LastChild["cedula"].InnerText) + "\" ";
                clientes = clientes + "tipo_idcliente=\"" + SecurityElement.Escape(xmlDoc.LastChild["tipo_idcliente"].InnerText) + "\" ";
                clientes = clientes + "Tipo_cliente=\"" + SecurityElement.Escape(xmlDoc.LastChild["Tipo_cliente"].InnerText) + "\" ";
                clientes = clientes + "nombre1=\"" + SecurityElement.Escape(xmlDoc.LastChild["nombre1"].InnerText) + "\" ";
                clientes = clientes + "nombre2=\"" + SecurityElement.Escape(xmlDoc.LastChild["nombre2"].InnerText) + "\" ";
                clientes = clientes + "apellido1=\"" + SecurityElement.Escape(xmlDoc.LastChild["apellido1"].InnerText) + "\" ";
                clientes = clientes + "apellido2=\"" + SecurityElement.Escape(xmlDoc.LastChild["apellido2"].InnerText) + "\" ";
                clientes = clientes + "fechanaci=\"" + SecurityElement.Escape(xmlDoc.LastChild["fechanaci"].InnerText) + "\" ";
                clientes = clientes + "sexo=\"" + SecurityElement.Escape(xmlDoc.LastChild["sexo"].InnerText) + "\" ";
                clientes = clientes + "provincia=\"" + SecurityElement.Escape(xmlDoc.LastChild["provincia"].InnerText) + "\" ";
                clientes = clientes + "direccion=\"" + SecurityElement.Escape(xmlDoc.LastChild["direccion"].InnerText) + "\" ";
                clientes = clientes + "correo=\"" + SecurityElement.Escape(xmlDoc.LastChild["correo"].InnerText) + "\" ";
                clientes = clientes + "telfconv=\"" + SecurityElement.Escape(xmlDoc.LastChild["telfconv"].InnerText) + "\" ";
                clientes = clientes + "telfcel=\"" + SecurityElement.Escape(xmlDoc.LastChild["telfcel"].InnerText) + "\" ";
                clientes = clientes + "cupocredito=\"" + SecurityElement.Escape(xmlDoc.LastChild["cupocredito"].InnerText) + "\" ";
                clientes = clientes + "montodisponible=\"" + SecurityElement.Escape(xmlDoc.LastChild["montodisponible"].InnerText) + "\" ";
                clientes = clientes + "valorapagar=\"" + SecurityElement.Escape(xmlDoc.LastChild["valorapagar"].InnerText) + "\" ";
                clientes = clientes + "fechaproximopago=\"" + SecurityElement.Escape(xmlDoc.LastChild["fechaproximopago"].InnerText) + "\" ";
                clientes = clientes + "diasmora=\"" + SecurityElement.Escape(xmlDoc.LastChild["diasmora"].InnerText) + "\" ";
                clientes = clientes + "valorvencido=\"" + SecurityElement.Escape(xmlDoc.LastChild["valorvencido"].InnerText) + "\" ";
                clientes = clientes + "valorprecancelacion=\"" + SecurityElement.Escape(xmlDoc.LastChild["valorprecancelacion"].InnerText) + "\" ";
                clientes = clientes + "diapago=\"" + SecurityElement.Escape(xmlDoc.LastChild["diapago"].InnerText) + "\" ";
                clientes = clientes + "fechaprimeracompra=\"" + SecurityElement.Escape(xmlDoc.LastChild["fechaprimeracompra"].InnerText) + "\" ";
                // The stored state always starts with the fixed prefix PENDIENTE, followed by the
                // incoming estado and subestado separated by pipes.
                clientes = clientes + "estado=\"PENDIENTE|" + SecurityElement.Escape(xmlDoc.LastChild["estado"].InnerText) + "|" + SecurityElement.Escape(xmlDoc.LastChild["subestado"].InnerText) + "\" ";
                string valorTar = "";
                string tarjInterno = "";
                // The card number is derived from the raw, unescaped cedula plus a fixed suffix,
                // passed through getMdHash. The same cedula therefore always gives the same
                // afc_numero_tarjeta.
                tarjInterno = xmlDoc.LastChild["cedula"].InnerText + "TDE142259";
                valorTar = getMdHash(tarjInterno);
                clientes = clientes + "afc_numero_tarjeta=\"" + valorTar + "\" ";
                // Wraps the attribute string in a single Cliente element inside Clientes. The
                // stored procedures receive this XML text.
                clientes =
                    @"<Clientes >
                    <Cliente " + clientes + @">                  
                    </Cliente>
                </Clientes>";
                string fechanacimiento = "",
                    fechaproximopago = "", diasmora = "", valorvencido = "",
                    valorprecancelacion = "", diapago = "", fechaprimeracompra ="";
                string codigotienda = "";
                codigotienda = xmlDoc.LastChild["codtienda"].InnerText;
                fechanacimiento = xmlDoc.LastChild["fechanaci"].InnerText;
                fechaproximopago = xmlDoc.LastChild["fechaproximopago"].InnerText;
                diasmora = xmlDoc.LastChild["diasmora"].InnerText;
                valorvencido = xmlDoc.LastChild["valorvencido"].InnerText;
                valorprecancelacion = xmlDoc.LastChild["valorprecancelacion"].InnerText;
                diapago = xmlDoc.LastChild["diapago"].InnerText;
                fechaprimeracompra = xmlDoc.LastChild["fechaprimeracompra"].InnerText;
                DateTime fechasql, fechaprox, fechapriCompra;
                int dias, valML, valMP, valMN;

                bool convDat = DateTime.TryParse(fechanacimiento, out fechasql);
                // The birth date must parse and must be earlier than 15 days before now. For
                // example, a date 10 days ago returns 010, as does any future date.
                if (!convDat || fechasql.Ticks >= DateTime.Now.AddDays(-15).Ticks)
                    return "010|Por favor verifique la fecha de nacimiento del cliente";
                convDat = DateTime.TryParse(fechaproximopago, out fechaprox);
                if (!convDat)
                    return "016|Por favor ingrese o verifique el formato de la fecha del próximo pago del cliente";
                convDat = DateTime.TryParse(fechaprimeracompra, out fechapriCompra);
                if (!convDat)
                    return "021|Por favor ingrese o verifique el formato de la fecha de la primera compra del cliente";
                // These four fields must be whole integers. A value such as "12.50" fails
                // int.TryParse and returns that field's code.
                convDat = int.TryParse(diasmora, out dias);
                if (!convDat)
                    return "017|Por favor ingrese el valor de mora asignado al cliente";
                convDat = int.TryParse(valorvencido, out valML);
                if (!convDat)
                    return "018|Por favor ingrese el valor vencido para el crédito del cliente";
                convDat = int.TryParse(valorprecancelacion, out valMP);
                if (!convDat)
                    return "019|Por favor ingrese el valor pre cancelación asignado al crédito del cliente";
                convDat = int.TryParse(diapago, out valMN);
                if (!convDat)
                    return "020|Por favor ingrese el día de pago asignado al crédito del cliente";
                else
                {
                    DataTable _tabla = new DataTable();
                    // The store server address comes from the head-office lookup. An unknown
                    // codtienda returns 007 before any registration is attempted.
                    _tabla = ObtenerIpServidorMatriz(codigotienda);
                    if (_tabla != null && _tabla.Rows.Count > 0)
                    {
                        // Only the first matching row is used. sd_ipServidorF stays set after this
                        // method returns, and the 023 message includes it.
                        sd_ipServidorF = _tabla.Rows[0]["ip_red"].ToString();
                        // This flag is set only for the store call. The finally block clears it
                        // even if that call throws, so the head-office call that follows runs with
                        // SD_esPedido false again.
                        SD_esPedido = true;
                        String qrtientd = @"execute ITE_Cliente.cli.PA_PV_RegistroClienteAfiliacion '" + EscaparSql(clientes) + "'";
                        DataTable resulTienda;
                        try
                        {
                            resulTienda = EjecutarConsulta(qrtientd);
                        }
                        finally
                        {
                            SD_esPedido = false;
                        }
                        // The same XML is sent to a second stored procedure. This runs after the
                        // store call and before the store result is checked, so the head office is
                        // written even when the store returned no rows.
                        string qrmatriz = @"execute easygestionempresarial.cli.PA_PV_RegistroClienteAfiliacion '" + EscaparSql(clientes) + "'";
                        try
                        {
                            EjecutarConsulta(qrmatriz);
                        }
                        catch (Exception es) {
                            // A head-office failure returns 022 with the exception message, even
                            // if the store registration had already succeeded.
                            return "022|Error al tratar de crear el cliente en matriz => " + es.Message;
                        }
                        // The store's reply is the result column of its first row. An empty or
                        // null table falls through to the store error below.
                        if (resulTienda != null && resulTienda.Rows.Count > 0)
                        {
                            return resulTienda.Rows[0]["result"].ToString();
                        }
                        return "022|Error al tratar de crear el cliente en la tienda";
                    }
                    else
                        return "007|El código de tienda es incorrecto o no existe configuración de la ip del servidor";
                }
            }
            catch (Exception ex)
            {
                // Catches XML parse errors, missing elements and store-call exceptions. The reply
                // includes whatever server IP had been set at that point.
                return "023|" + ex.Message + "[IP:" + sd_ipServidorF + "]";
            }
        }
           
        public DataTable ObtenerEsquemaNivelBeneficioCliente()
        {
            var wsFavoritos = new ws_pventa.ws_pventaSoapClient();

            // top(0) gives the column layout of the benefit-level table with no rows.
            string consulta = @"select top(0) nbc_codigo_segmento, nbc_descripcion,nbc_fecha,nbc_usuario, ENVIO_POS, nbc_estado from par.tbl_NivelBeneficioCliente  WITH (NOLOCK) 
                                ";

            return wsFavoritos.EjecutarConsultaNombreTabla(consulta, "par.tbl_NivelBeneficioCliente");
        }

        public string GrabarDataSetNBC(DataSet dsTable)
        {
            // "LOCAL" saves through LN_NivelBeneficioCliente.GrabarDataSetNB. Otherwise the
            // DataSet goes to the service's LN_Convenios_GrabarBarrasDescuento.
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                LogicaNegocios_PV.LN_NivelBeneficioCliente lnConvenio = new LogicaNegocios_PV.LN_NivelBeneficioCliente();

                return lnConvenio.GrabarDataSetNB(dsTable);
            }
            else
            {

                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Convenios_GrabarBarrasDescuento(dsTable);
            }
        }

        public DataTable ObtenerNivelBeneficioCliente()
        {
            var wsFavoritos = new ws_pventa.ws_pventaSoapClient();

            // Lists only benefit levels whose nbc_estado is 'A'.
            string consulta = @"select nbc_codigo_segmento,nbc_descripcion, nbc_fecha, nbc_usuario, ENVIO_POS, nbc_estado from par.tbl_NivelBeneficioCliente  WITH (NOLOCK) where nbc_estado = 'A' 
                                ";
            return wsFavoritos.EjecutarConsultaNombreTabla(consulta, "par.tbl_NivelBeneficioCliente");
        }

        public DataTable ObtenerSelectBeneficioCliente()
        {
            // The inner join keeps only active benefit levels whose segment code also exists as
            // cod_nivel in tbl_nivel. The description is returned as categoria, together with the
            // level's parent and depth.
            string consulta = "select n.cod_nivel, n.cod_Padre,  nbc.nbc_descripcion as categoria, n.profundidad  from par.tbl_NivelBeneficioCliente nbc with(nolock) inner join tbl_nivel n with(nolock) " +
                                " on nbc.nbc_codigo_segmento = n.cod_nivel where nbc.nbc_estado= 'A'";


            var wsFactura = new ws_pventa.ws_pventaSoapClient();


            return wsFactura.EjecutarConsultaNombreTabla(consulta, "par.tbl_NivelBeneficioCliente");

        }

        public DataTable Nivel()
        {
            var wsFavoritos = new ws_pventa.ws_pventaSoapClient();

            // Unlike ObtenerNivelBeneficioCliente, this query has no state filter and returns
            // inactive levels too.
            string consulta = @"select nbc_codigo_segmento,nbc_descripcion, nbc_fecha, nbc_usuario, ENVIO_POS, nbc_estado from par.tbl_NivelBeneficioCliente  WITH (NOLOCK)";
            return wsFavoritos.EjecutarConsultaNombreTabla(consulta, "par.tbl_NivelBeneficioCliente");
        }

        public DataTable VentaProductoCliente(string where)
        {
            var wsFavoritos = new ws_pventa.ws_pventaSoapClient();

            // The parameter named where is a customer ID value, not a clause. It is compared to
            // vpc_numero_id_cliente, and at most four rows come back.
            string consulta = @"select top(4) * from FARMAESTADISTICA_VENTAS.dbo.VentaProductoCliente with(nolock) where vpc_numero_id_cliente = '"
                               + EscaparSql(where) + "' ";

            return wsFavoritos.EjecutarConsultaNombreTabla(consulta, "dbo.VentaProductoCliente");
        }

        public DataTable VentaMedicacionFrecuenteCliente(string where)
        {
            var wsFavoritos = new ws_pventa.ws_pventaSoapClient();

            // Same pattern as VentaProductoCliente, matching vmc_numero_idcliente and capped at
            // four rows.
            string consulta = @"select top(4) * from FARMAESTADISTICA_VENTAS.dbo.VentaMedicacionFrecuenteCliente with(nolock) where vmc_numero_idcliente = '"
                               + EscaparSql(where) + "' ";

            return wsFavoritos.EjecutarConsultaNombreTabla(consulta, "dbo.VentaMedicacionFrecuenteCliente");
        }

        public DataTable ObtenerConvenioBeneficioCliente(string id_cliente)
        {
            // Runs the lookup in process through Farma_Convenio when UbicacionLogicaNegocio is
            // "LOCAL", otherwise through the service method of the same name.
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                Farma_Convenio.Convenio_Farma lnConvenio = new Farma_Convenio.Convenio_Farma();

                return lnConvenio.ObtenerConvenioBeneficioCliente(id_cliente);
            }
            else
            {

                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ObtenerConvenioBeneficioCliente(id_cliente);
            }
        }



        public DataTable Obtener_tbl_tablas(string id_tabla, string cx_argumento)
        {
            // cx_argumento is expected to be already joined as A','B. The outer quotes added here
            // complete the IN list, giving ('A','B'). A null argument joins as empty text,
            // producing ('').
            var consulta = "select * from [EasyGestionEmpresarial].[dbo].[tbl_tablas] with(nolock) where id_tabla='" + EscaparSql(id_tabla) + "' and cx_argumento in " +
                "('" + ListaArgumentosSql(cx_argumento) + "') ";
            // Follows the same redirect rule as GrabarDataSetBC. While SD_esPedido is true, the
            // query runs on the host in sd_ipServidorF.
            if (SD_esPedido)
            {
                var _Client = new ws_pventa.ws_pventaSoapClient();
                _Client.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return _Client.EjecutarConsultaNombreTabla(consulta, "tbl_tablas");
            }
            else
            {
                ws_pventa.ws_pventaSoapClient _Client = new ws_pventa.ws_pventaSoapClient();
                return _Client.EjecutarConsultaNombreTabla(consulta, "tbl_tablas");
            }
        }

        public DataTable obtenerPar_Tablas()
        {

            DataTable tabla = new DataTable();
            ws_pventa.ws_pventaSoapClient ws_pos = new ws_pventa.ws_pventaSoapClient();

            String queryobtenerTabla = @"SELECT * FROM EasyFacturas_Data.dbo.Tablas WITH(NOLOCK) WHERE IDTabla='IP_MATRIZ'";
            // Uses the service's LN_GENERAL_EjecutarSQL rather than EjecutarConsultaNombreTabla,
            // and always filters on IDTabla 'IP_MATRIZ'.
            tabla = ws_pos.LN_GENERAL_EjecutarSQL(queryobtenerTabla, "Tablas");

            return tabla;
        }

        public DataTable ObtenerTarjetaEstadoActivo()
        {
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();

            // The innermost subquery returns the literal 'MONEDA EXTRANJERA' only if that IDTabla
            // row exists. The payment method whose descripcion equals it then selects the active
            // cards. Because the comparison uses =, more than one matching payment method makes
            // SQL Server raise an error, and none returns no cards.
            string consulta = "select * from EasyGestionEmpresarial.dbo.tbl_tarjetas with(nolock) where tar_estado='A' and forma_pago = (" +
                            "SELECT forma_pago FROM EasyGestionEmpresarial.dbo.tbl_formapago with(nolock) where descripcion = " +
                            "(SELECT IDTabla FROM EasyGestionEmpresarial.gen.tbl_par_Tabla with(nolock) where IDTabla = 'MONEDA EXTRANJERA'))";
            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_tarjetas");
        }

        public DataTable ObtenerMonedaFormaPago(string codigoTarjeta)
        {
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();

            // Returns the full card row for one code, read from EasyGestionEmpresarial.
            string consulta = "select * from EasyGestionEmpresarial.[dbo].[tbl_tarjetas]   WITH (NOLOCK) where tarjeta = '" + EscaparSql(codigoTarjeta) + "'";
            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_tarjetas");
        }


        public DataTable ObtenerCodigoConversion()
        {
            var wsCompensacion = new ws_pventa.ws_pventaSoapClient();


            // Same max+1 pattern as ObtenerCodigoTarjeta. An empty equivalence table yields 1.
            string consulta = "select isnull((max(emo_codigo)+1),1) as codigo_EquivalenciaMoneda from par.tbl_par_EquivalenciaMoneda with(nolock)";


            return wsCompensacion.EjecutarConsultaNombreTabla(consulta, "tbl_par_EquivalenciaMoneda");

        }

        public DataTable ObtenerMoneda()
        {
            var wsConversion = new ws_pventa.ws_pventaSoapClient();

            // Lists every currency regardless of mon_estado.
            string consulta = "select mon_codigo,mon_nombre,mon_nombreCorto,mon_estado,mon_pais from gen.tbl_moneda  WITH (NOLOCK)";
            return wsConversion.EjecutarConsultaNombreTabla(consulta, "tbl_moneda");
        }

        public DataTable ObtenerMonedaDestino(int codigodestino)
        {
            var wsConversion = new ws_pventa.ws_pventaSoapClient();

            // Returns all currencies except the given code. The int is formatted as text and
            // quoted inside the NOT IN list.
            string consulta = @"select mon_codigo,mon_nombre,mon_nombreCorto,mon_estado,mon_pais from [gen].[tbl_moneda] with(nolock)
                            where mon_codigo not in ('" + codigodestino.ToString() + "')";
            return wsConversion.EjecutarConsultaNombreTabla(consulta, "tbl_moneda");
        }

        public DataTable ObtenerEsquemaEquivalenciaMoneda()
        {
            var wsEsquema = new ws_pventa.ws_pventaSoapClient();

            // top(0) gives the equivalence table's column layout with no rows.
            string consulta = "select top(0) * from par.tbl_par_EquivalenciaMoneda with(nolock)";

            return wsEsquema.EjecutarConsultaNombreTabla(consulta, "tbl_par_EquivalenciaMoneda");
        }

        public string GrabarDataSetConversionMoneda(DataSet dsTable)
        {
            // "LOCAL" saves through LN_ConversionMoneda. Otherwise the same WS_GrabarDataSet used
            // by GrabarDataSet is called.
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                LogicaNegocios_PV.LN_ConversionMoneda lnCambio = new LogicaNegocios_PV.LN_ConversionMoneda();

                return lnCambio.GrabarDataSet(dsTable);
            }
            else
            {

                return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().WS_GrabarDataSet(dsTable);
            }

        }

        public DataTable ObtenerDatosEquivalenciaMoneda(string codigo)
        {
            var wsConversion = new ws_pventa.ws_pventaSoapClient();

            // Only active equivalences whose destination currency still exists are returned. The
            // origin currency name comes from the join, and the destination name from a correlated
            // subquery. The payment-method join drops rows whose emo_formaPago has no
            // tbl_formapago match.
            string consulta = "select em.emo_codigo, m.mon_nombre, (select mon_nombre from gen.tbl_moneda m where m.mon_codigo = em.emo_monedaDestino) as emo_nom_monedaDestino" +
                            ",em.emo_tasacambio,em.emo_estado, em.emo_monedaOrigen,em.emo_monedaDestino, em.emo_formaPago, em.emo_tarjeta, fp.descripcion" +
                            ",em.emo_usurioregistro, em.emo_fechaRegistro from par.tbl_par_EquivalenciaMoneda em with(nolock) inner join " +
                            "gen.tbl_moneda m with(nolock) on m.mon_codigo = em.emo_monedaOrigen inner join " +
                            "dbo.tbl_formapago fp with(nolock) on fp.forma_pago = em.emo_formaPago"+
			                " where em.emo_monedaDestino in (select mon_codigo from gen.tbl_moneda with(nolock)) and em.emo_estado = 'A' ";

            // An empty codigo returns every active equivalence, while a non-empty one narrows the
            // result to that emo_codigo.
            if (codigo != "")
            {
                consulta = consulta + " and em.emo_codigo = '" + EscaparSql(codigo) + "'";
            }
            return wsConversion.EjecutarConsultaNombreTabla(consulta, "tbl_par_EquivalenciaMoneda");
        }

        public void actualizarEstadoMoneda(string codigo)
        {
            var wsConversion = new ws_pventa.ws_pventaSoapClient();

            // Deactivates by setting emo_estado to 'I' rather than deleting the row, so
            // ObtenerDatosEquivalenciaMoneda stops listing it. The update goes through the query
            // method, and its returned table is discarded.
            String sql = @" update par.tbl_par_EquivalenciaMoneda set emo_estado = 'I' where emo_codigo = '" + EscaparSql(codigo) + "'";


            wsConversion.EjecutarConsultaNombreTabla(sql, "tbl_par_EquivalenciaMoneda");

        }

        public void actualizarFechaModifica(String codigo)
        {
            var wsConversion = new ws_pventa.ws_pventaSoapClient();

            // Stamps the modification time with the database server's GETDATE(), not the client
            // clock.
            String update = "update par.tbl_par_EquivalenciaMoneda set emo_fechaModifica = GETDATE() where emo_codigo = '" + EscaparSql(codigo) + "'";
            wsConversion.EjecutarConsultaNombreTabla(update, "tbl_par_EquivalenciaMoneda");
        }

        public string CTV_EnviarSmsConsumo(string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura,
            double valorTotalFact, double valorCreditoCorp, string nombreCorporativo, string estado, string nombreSucursal)
        {
            // Forwards all arguments to the service's CTV_EnviarSmsConsumo and returns its reply.
            var wsCorpo = new ws_pventa.ws_pventaSoapClient();

            return wsCorpo.CTV_EnviarSmsConsumo(numero_idcliente, tipo_idcliente, oficina, serie_factura,
            valorTotalFact, valorCreditoCorp, nombreCorporativo,estado,nombreSucursal);
        }

        public string enviarWhastappSms(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string oficina, string serie_factura,
            double TotalPuntos, double puntosFactura, string nombreCorporativo, string estado, string nombreSucursal)
        {
            // Pure pass-through to the service's enviarWhastappSms with the same argument order.
            var wsSms = new ws_pventa.ws_pventaSoapClient();

            return wsSms.enviarWhastappSms(telefono, mensaje, numero_idcliente, tipo_idcliente, oficina, serie_factura,
                TotalPuntos, puntosFactura, nombreCorporativo, estado, nombreSucursal);
        }
        public string enviarWhastappSms1800(string telefono, string mensaje, string numero_idcliente, string tipo_idcliente, string nro_pedido,
            string tipo_envio, string tipo_mensaje, string estado, string nombreSucursal)
        {
            // Pass-through to enviarWhastappSms1800, which takes order and message-type fields
            // instead of point totals.
            var wsSms = new ws_pventa.ws_pventaSoapClient();

            return wsSms.enviarWhastappSms1800(telefono, mensaje, numero_idcliente, tipo_idcliente, nro_pedido,
                tipo_envio, tipo_mensaje, estado, nombreSucursal);
        }


        /// <summary>
        /// Turns a comma-separated list into quoted SQL items for an IN clause. A null input gives
        /// "", which would leave IN () empty. ObtenerCompesacionOficina calls this only for
        /// non-empty input.
        /// </summary>
        private static string ListaValoresSql(string valores)
        {
            if (valores == null)
                return "";
            string[] partes = valores.Split(',');
            for (int i = 0; i < partes.Length; i++)
            {
                string parte = partes[i].Trim();
                // Items already wrapped in single quotes lose those quotes, and doubled quotes
                // inside are collapsed before EscaparSql runs. For example, the input 1, '2' gives
                // the parts 1 and 2, each then quoted again.
                if (parte.Length >= 2 && parte.StartsWith("'") && parte.EndsWith("'"))
                    parte = parte.Substring(1, parte.Length - 2).Replace("''", "'");
                partes[i] = "'" + EscaparSql(parte) + "'";
            }
            return string.Join(",", partes);
        }

        /// <summary>
        /// Splits on the three-character separator ',' rather than on a plain comma, runs each
        /// piece through EscaparSql, and rejoins them with the same separator. The caller supplies
        /// the outermost quotes. A null input is returned as null.
        /// </summary>
        private static string ListaArgumentosSql(string valores)
        {
            if (valores == null)
                return null;
            string[] partes = valores.Split(new[] { "','" }, StringSplitOptions.None);
            return string.Join("','", Array.ConvertAll(partes, EscaparSql));
        }
    }


}

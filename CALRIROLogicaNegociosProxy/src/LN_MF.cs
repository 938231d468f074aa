/*
 * Forwards each call to the matching operation of the ws_pventa SOAP service and returns that
 * operation's DataTable, DataSet, bool, int or string result unchanged. Every method builds a
 * fresh ws_pventaSoapClient, so no client or connection state carries over between calls. The two
 * properties are the only shared state. When Sd_esPedido is true, the client's endpoint is
 * replaced by an address built from Sd_ipServidor before the call. Otherwise the client keeps the
 * endpoint its parameterless constructor gives it. Callers who need a specific server must set
 * both properties first, and the last three methods ignore both properties.
 */
namespace CALRIRO.LogicaNegocios.Proxy
{
    public class LN_MF
    {
        string sd_ipServidor = "";
        /// <summary>
        /// Defaults to false, so a new instance sends every call to the client's own endpoint until
        /// this is set to true.
        /// </summary>
        bool sd_esPedido;

        public bool Sd_esPedido
        {
            get { return sd_esPedido; }
            set { sd_esPedido = value; }
        }

        public string Sd_ipServidor
        {
            get { return sd_ipServidor; }
            set { sd_ipServidor = value; }
        }

        /// <summary>
        /// This is the pattern every method down to EjecutarConsulta follows. The address is
        /// replaced on the new client before the operation is invoked, because the request goes out
        /// during that call. Both strings pass through untouched and the service's table is
        /// returned as is.
        /// </summary>
        public System.Data.DataTable Saca_Promocion_Premios(string id_art_promocion, string opcion)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Saca_Promocion_Premios(id_art_promocion, opcion);
            }
            else
            {


                // There is no address override here, so the request goes to the endpoint the
                // parameterless constructor gives the client, whatever Sd_ipServidor holds.
                return new ws_pventa.ws_pventaSoapClient().MF_Saca_Promocion_Premios(id_art_promocion, opcion);
            }
        }

        /// <summary>
        /// How codigo and descripcion narrow the result is decided by the service; this method only
        /// routes the call.
        /// </summary>
        public System.Data.DataTable Buscar_Clientes(string codigo, string descripcion)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Buscar_Clientes(codigo, descripcion);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Buscar_Clientes(codigo, descripcion);
            }
        }

        /// <summary>
        /// Both branches hold the client in a local before calling. The result is the same as the
        /// inline construction used in the other methods.
        /// </summary>
        public System.Data.DataTable Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales, ubicacion);
            }
            else
            {
                // This is the same client as in the other branch, minus the address override.
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.MF_Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales, ubicacion);
            }
        }

        /// <summary>
        /// The int count is sent alongside the three strings exactly as received.
        /// </summary>
        public System.Data.DataTable Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Factura_Cliente_Producto(numero_idcliente, codigo_producto, bodega, numero_facturas_virtuales);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Factura_Cliente_Producto(numero_idcliente, codigo_producto, bodega, numero_facturas_virtuales);
            }
        }

        public System.Data.DataTable Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Saca_Promociones_Codigo(codigo, cantidad, bodega, es_acumulable, oficinas_facturas, cantidad_facturas);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Saca_Promociones_Codigo(codigo, cantidad, bodega, es_acumulable, oficinas_facturas, cantidad_facturas);
            }
        }

        /// <summary>
        /// The ip argument is only payload for the service. The server that receives it is chosen
        /// by Sd_ipServidor and Sd_esPedido, and may differ from ip.
        /// </summary>
        public string ValidarIP(string ip)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_ValidarIP(ip);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_ValidarIP(ip);
            }
        }

        /// <summary>
        /// The whole dtFacturas table is serialized into the request. The int returned is whatever
        /// the service reports.
        /// </summary>
        public int Modificar_Facturas(System.Data.DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Modificar_Facturas(dtFacturas, oficina, num_fact_canjeadas, id_articulos_promocion, id_premio);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Modificar_Facturas(dtFacturas, oficina, num_fact_canjeadas, id_articulos_promocion, id_premio);
            }
        }

        /// <summary>
        /// The bool result comes straight from the service; this method adds no checks of its own.
        /// </summary>
        public bool Reverso_Autorizacion(int numero_autorizacion)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Reverso_Autorizacion(numero_autorizacion);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Reverso_Autorizacion(numero_autorizacion);
            }
        }

        /// <summary>
        /// The twelve arguments are passed positionally, and most are strings, so their order must
        /// match the service operation's parameters. Swapping two string arguments would still
        /// compile but would send the values to the wrong fields.
        /// </summary>
        public bool Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Guarda_Ingreso_Facturas(compania, sucursal, oficina, id_bodega, sri, num_factura, numero_idcliente, nombre_cli, cod_art, cantidad, usuario, tipo_id);
            }
            else
            {

                return new ws_pventa.ws_pventaSoapClient().MF_Guarda_Ingreso_Facturas(compania, sucursal, oficina, id_bodega, sri, num_factura, numero_idcliente, nombre_cli, cod_art, cantidad, usuario, tipo_id);
            }
        }

        /// <summary>
        /// Only the promotion id is sent; all filtering happens in the service.
        /// </summary>
        public System.Data.DataTable Saca_Promociones(int id_articulo_promocion)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Saca_Promociones(id_articulo_promocion);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Saca_Promociones(id_articulo_promocion);
            }
        }

        /// <summary>
        /// Sends the product code and quantity unchanged to the service operation.
        /// </summary>
        public System.Data.DataTable Saca_PromocionesFarmacias(string codigo_producto, int cantidad)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_Saca_PromocionesFarmacias(codigo_producto, cantidad);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().MF_Saca_PromocionesFarmacias(codigo_producto, cantidad);
            }
        }

        /// <summary>
        /// The sql text, table name and ubicacion are sent to the service as received, and the
        /// returned table is the service's result. Both branches differ only in the address
        /// override.
        /// </summary>
        public System.Data.DataTable EjecutarConsulta(string sql, string nombre_tabla, string ubicacion)
        {
            if (sd_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidor + "/ws_puntoventa/ws_pventa.asmx");
                return ws.MF_EjecutarConsulta(sql, nombre_tabla, ubicacion);
            }
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.MF_EjecutarConsulta(sql, nombre_tabla, ubicacion);
            }
        }

        /// <summary>
        /// Always uses the client's default endpoint, even when Sd_esPedido is true. xmlenvio and
        /// xmlretorno are passed by ref into the client call, so whatever that call writes back
        /// into them is visible to the caller on return.
        /// </summary>
        public System.Data.DataSet getDSNovartis_Tarjeta(string tracktarjeta, string userId, string caja, string codFarmaciaNovartis, ref string xmlenvio, ref string xmlretorno)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            return ws.getDSNovartis_Tarjeta(tracktarjeta, userId, caja, codFarmaciaNovartis, ref xmlenvio, ref xmlretorno);
        }
        /// <summary>
        /// Also ignores Sd_esPedido and Sd_ipServidor. The DatosCabecera table is sent whole and
        /// the service's DataSet is returned unchanged.
        /// </summary>
        public System.Data.DataSet ConsultarTarjeta(System.Data.DataTable DatosCabecera)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.ConsultarTarjeta(DatosCabecera);
        }
        /// <summary>
        /// Returns the table the service produces, with no local changes and no endpoint override.
        /// </summary>
        public System.Data.DataTable getSchemaDatosCabecera()
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.getSchemaDatosCabecera();
        }


    }
}

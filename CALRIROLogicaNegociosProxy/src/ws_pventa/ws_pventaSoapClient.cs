// The generated client of the ws_pventa web service, with the operations that LN_MF calls. Its
// parameterless constructor takes the endpoint "ws_pventa.ws_pventaSoap" from the program's configuration.
namespace CALRIRO.LogicaNegocios.Proxy.ws_pventa {
    using System.Data;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ws_pventaSoapClient : System.ServiceModel.ClientBase<CALRIRO.LogicaNegocios.Proxy.ws_pventa.ws_pventaSoap> {
        
        public ws_pventaSoapClient() {
        }
        
        public ws_pventaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ws_pventaSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ws_pventaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ws_pventaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataTable MF_Saca_Promocion_Premios(string id_art_promocion, string opcion) {
            return base.Channel.MF_Saca_Promocion_Premios(id_art_promocion, opcion);
        }
        
        public System.Data.DataTable MF_Buscar_Clientes(string codigo, string descripcion) {
            return base.Channel.MF_Buscar_Clientes(codigo, descripcion);
        }
        
        public System.Data.DataTable MF_Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales, string ubicacion) {
            return base.Channel.MF_Buscar_Producto(tipo_id, numero_id, codigo_facturas_virtuales, ubicacion);
        }
        
        public System.Data.DataTable MF_Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales) {
            return base.Channel.MF_Factura_Cliente_Producto(numero_idcliente, codigo_producto, bodega, numero_facturas_virtuales);
        }
        
        public System.Data.DataTable MF_Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas) {
            return base.Channel.MF_Saca_Promociones_Codigo(codigo, cantidad, bodega, es_acumulable, oficinas_facturas, cantidad_facturas);
        }
        
        public string MF_ValidarIP(string ip) {
            return base.Channel.MF_ValidarIP(ip);
        }
        
        public int MF_Modificar_Facturas(System.Data.DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio) {
            return base.Channel.MF_Modificar_Facturas(dtFacturas, oficina, num_fact_canjeadas, id_articulos_promocion, id_premio);
        }
        
        public bool MF_Reverso_Autorizacion(int numero_autorizacion) {
            return base.Channel.MF_Reverso_Autorizacion(numero_autorizacion);
        }
        
        public bool MF_Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario, string tipo_id) {
            return base.Channel.MF_Guarda_Ingreso_Facturas(compania, sucursal, oficina, id_bodega, sri, num_factura, numero_idcliente, nombre_cli, cod_art, cantidad, usuario, tipo_id);
        }
        
        public System.Data.DataTable MF_Saca_Promociones(int id_articulo_promocion) {
            return base.Channel.MF_Saca_Promociones(id_articulo_promocion);
        }
        
        public System.Data.DataTable MF_Saca_PromocionesFarmacias(string codigo_producto, int cantidad) {
            return base.Channel.MF_Saca_PromocionesFarmacias(codigo_producto, cantidad);
        }
        
        public System.Data.DataTable MF_EjecutarConsulta(string sql, string nombre_tabla, string ubicacion) {
            return base.Channel.MF_EjecutarConsulta(sql, nombre_tabla, ubicacion);
        }
        
        public System.Data.DataSet getDSNovartis_Tarjeta(string tracktarjeta, string userId, string caja, string codFarmaciaNovartis, ref string xmlenvio, ref string xmlretorno) {
            return base.Channel.getDSNovartis_Tarjeta(tracktarjeta, userId, caja, codFarmaciaNovartis, ref xmlenvio, ref xmlretorno);
        }
        
        public System.Data.DataSet ConsultarTarjeta(System.Data.DataTable DatosCabecera) {
            return base.Channel.ConsultarTarjeta(DatosCabecera);
        }
        
        public System.Data.DataTable getSchemaDatosCabecera() {
            return base.Channel.getSchemaDatosCabecera();
        }
    }
}

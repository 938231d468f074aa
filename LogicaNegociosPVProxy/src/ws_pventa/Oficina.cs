namespace LogicaNegociosPV.Proxy.ws_pventa {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Oficina : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;

        private string claveBDField;

        private string companiaField;

        private string direccion1Field;

        private string direccion2Field;

        private string eNVIO_POSField;

        private string iP_ServerField;

        private string lista_PrincipalField;

        private string maneja1800Field;

        private string nombreField;

        private string nombreBDField;

        private string oficina1Field;

        private string pAFField;

        private string sucursalField;

        private string telefono1Field;

        private string telefono2Field;

        private string usuarioBDField;

        private string actualiza_tabla_saldo_ctaField;

        private string aplicaFPNCField;

        private string cantonField;

        private string categorizacionField;

        private string codigonovartisField;

        private string colorField;

        private string correo_electronicoField;

        private string correo_sup_operativoField;

        private string correo_supervisorField;

        private string es_autoservicioField;

        private string es_franquiciaField;

        private string establecimiento_SRIField;

        private string estadoField;

        private System.Nullable<System.DateTime> fecha_aperturaField;

        private System.Nullable<System.DateTime> fecha_cierreField;

        private System.Nullable<bool> ingresa_deposito_pvField;

        private string nombre_comercialField;

        private string nombre_sup_operativoField;

        private string nombre_supervisorField;

        private string numero_idFranquiciadoField;

        private string numero_idFranquiciado_realField;

        private string numero_id_sup_operativoField;

        private string numero_id_supervisorField;

        private string paisField;

        private string parroquiaField;

        private string provinciaField;

        private string regionField;

        private string servicio_tarjetasField;

        private tbl_bodegas[] tbl_bodegasField;

        private string tipo_idFranquiciadoField;

        private string tipo_idFranquiciado_realField;

        private string tipo_oficinaField;

        private string zonaField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ClaveBD {
            get {
                return this.claveBDField;
            }
            set {
                this.claveBDField = value;
                this.RaisePropertyChanged("ClaveBD");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Compania {
            get {
                return this.companiaField;
            }
            set {
                this.companiaField = value;
                this.RaisePropertyChanged("Compania");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Direccion1 {
            get {
                return this.direccion1Field;
            }
            set {
                this.direccion1Field = value;
                this.RaisePropertyChanged("Direccion1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Direccion2 {
            get {
                return this.direccion2Field;
            }
            set {
                this.direccion2Field = value;
                this.RaisePropertyChanged("Direccion2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ENVIO_POS {
            get {
                return this.eNVIO_POSField;
            }
            set {
                this.eNVIO_POSField = value;
                this.RaisePropertyChanged("ENVIO_POS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string IP_Server {
            get {
                return this.iP_ServerField;
            }
            set {
                this.iP_ServerField = value;
                this.RaisePropertyChanged("IP_Server");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Lista_Principal {
            get {
                return this.lista_PrincipalField;
            }
            set {
                this.lista_PrincipalField = value;
                this.RaisePropertyChanged("Lista_Principal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Maneja1800 {
            get {
                return this.maneja1800Field;
            }
            set {
                this.maneja1800Field = value;
                this.RaisePropertyChanged("Maneja1800");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
                this.RaisePropertyChanged("Nombre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string NombreBD {
            get {
                return this.nombreBDField;
            }
            set {
                this.nombreBDField = value;
                this.RaisePropertyChanged("NombreBD");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Oficina1 {
            get {
                return this.oficina1Field;
            }
            set {
                this.oficina1Field = value;
                this.RaisePropertyChanged("Oficina1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string PAF {
            get {
                return this.pAFField;
            }
            set {
                this.pAFField = value;
                this.RaisePropertyChanged("PAF");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string Sucursal {
            get {
                return this.sucursalField;
            }
            set {
                this.sucursalField = value;
                this.RaisePropertyChanged("Sucursal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string Telefono1 {
            get {
                return this.telefono1Field;
            }
            set {
                this.telefono1Field = value;
                this.RaisePropertyChanged("Telefono1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Telefono2 {
            get {
                return this.telefono2Field;
            }
            set {
                this.telefono2Field = value;
                this.RaisePropertyChanged("Telefono2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string UsuarioBD {
            get {
                return this.usuarioBDField;
            }
            set {
                this.usuarioBDField = value;
                this.RaisePropertyChanged("UsuarioBD");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string actualiza_tabla_saldo_cta {
            get {
                return this.actualiza_tabla_saldo_ctaField;
            }
            set {
                this.actualiza_tabla_saldo_ctaField = value;
                this.RaisePropertyChanged("actualiza_tabla_saldo_cta");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string aplicaFPNC {
            get {
                return this.aplicaFPNCField;
            }
            set {
                this.aplicaFPNCField = value;
                this.RaisePropertyChanged("aplicaFPNC");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string canton {
            get {
                return this.cantonField;
            }
            set {
                this.cantonField = value;
                this.RaisePropertyChanged("canton");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string categorizacion {
            get {
                return this.categorizacionField;
            }
            set {
                this.categorizacionField = value;
                this.RaisePropertyChanged("categorizacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string codigonovartis {
            get {
                return this.codigonovartisField;
            }
            set {
                this.codigonovartisField = value;
                this.RaisePropertyChanged("codigonovartis");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
                this.RaisePropertyChanged("color");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string correo_electronico {
            get {
                return this.correo_electronicoField;
            }
            set {
                this.correo_electronicoField = value;
                this.RaisePropertyChanged("correo_electronico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string correo_sup_operativo {
            get {
                return this.correo_sup_operativoField;
            }
            set {
                this.correo_sup_operativoField = value;
                this.RaisePropertyChanged("correo_sup_operativo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string correo_supervisor {
            get {
                return this.correo_supervisorField;
            }
            set {
                this.correo_supervisorField = value;
                this.RaisePropertyChanged("correo_supervisor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string es_autoservicio {
            get {
                return this.es_autoservicioField;
            }
            set {
                this.es_autoservicioField = value;
                this.RaisePropertyChanged("es_autoservicio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string es_franquicia {
            get {
                return this.es_franquiciaField;
            }
            set {
                this.es_franquiciaField = value;
                this.RaisePropertyChanged("es_franquicia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string establecimiento_SRI {
            get {
                return this.establecimiento_SRIField;
            }
            set {
                this.establecimiento_SRIField = value;
                this.RaisePropertyChanged("establecimiento_SRI");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
                this.RaisePropertyChanged("estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public System.Nullable<System.DateTime> fecha_apertura {
            get {
                return this.fecha_aperturaField;
            }
            set {
                this.fecha_aperturaField = value;
                this.RaisePropertyChanged("fecha_apertura");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=31)]
        public System.Nullable<System.DateTime> fecha_cierre {
            get {
                return this.fecha_cierreField;
            }
            set {
                this.fecha_cierreField = value;
                this.RaisePropertyChanged("fecha_cierre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=32)]
        public System.Nullable<bool> ingresa_deposito_pv {
            get {
                return this.ingresa_deposito_pvField;
            }
            set {
                this.ingresa_deposito_pvField = value;
                this.RaisePropertyChanged("ingresa_deposito_pv");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string nombre_comercial {
            get {
                return this.nombre_comercialField;
            }
            set {
                this.nombre_comercialField = value;
                this.RaisePropertyChanged("nombre_comercial");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string nombre_sup_operativo {
            get {
                return this.nombre_sup_operativoField;
            }
            set {
                this.nombre_sup_operativoField = value;
                this.RaisePropertyChanged("nombre_sup_operativo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string nombre_supervisor {
            get {
                return this.nombre_supervisorField;
            }
            set {
                this.nombre_supervisorField = value;
                this.RaisePropertyChanged("nombre_supervisor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string numero_idFranquiciado {
            get {
                return this.numero_idFranquiciadoField;
            }
            set {
                this.numero_idFranquiciadoField = value;
                this.RaisePropertyChanged("numero_idFranquiciado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string numero_idFranquiciado_real {
            get {
                return this.numero_idFranquiciado_realField;
            }
            set {
                this.numero_idFranquiciado_realField = value;
                this.RaisePropertyChanged("numero_idFranquiciado_real");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string numero_id_sup_operativo {
            get {
                return this.numero_id_sup_operativoField;
            }
            set {
                this.numero_id_sup_operativoField = value;
                this.RaisePropertyChanged("numero_id_sup_operativo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string numero_id_supervisor {
            get {
                return this.numero_id_supervisorField;
            }
            set {
                this.numero_id_supervisorField = value;
                this.RaisePropertyChanged("numero_id_supervisor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public string pais {
            get {
                return this.paisField;
            }
            set {
                this.paisField = value;
                this.RaisePropertyChanged("pais");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string parroquia {
            get {
                return this.parroquiaField;
            }
            set {
                this.parroquiaField = value;
                this.RaisePropertyChanged("parroquia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string provincia {
            get {
                return this.provinciaField;
            }
            set {
                this.provinciaField = value;
                this.RaisePropertyChanged("provincia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public string region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
                this.RaisePropertyChanged("region");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public string servicio_tarjetas {
            get {
                return this.servicio_tarjetasField;
            }
            set {
                this.servicio_tarjetasField = value;
                this.RaisePropertyChanged("servicio_tarjetas");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=45)]
        public tbl_bodegas[] tbl_bodegas {
            get {
                return this.tbl_bodegasField;
            }
            set {
                this.tbl_bodegasField = value;
                this.RaisePropertyChanged("tbl_bodegas");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public string tipo_idFranquiciado {
            get {
                return this.tipo_idFranquiciadoField;
            }
            set {
                this.tipo_idFranquiciadoField = value;
                this.RaisePropertyChanged("tipo_idFranquiciado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public string tipo_idFranquiciado_real {
            get {
                return this.tipo_idFranquiciado_realField;
            }
            set {
                this.tipo_idFranquiciado_realField = value;
                this.RaisePropertyChanged("tipo_idFranquiciado_real");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public string tipo_oficina {
            get {
                return this.tipo_oficinaField;
            }
            set {
                this.tipo_oficinaField = value;
                this.RaisePropertyChanged("tipo_oficina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public string zona {
            get {
                return this.zonaField;
            }
            set {
                this.zonaField = value;
                this.RaisePropertyChanged("zona");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

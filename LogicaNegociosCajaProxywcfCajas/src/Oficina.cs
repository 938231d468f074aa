namespace LogicaNegociosCaja.Proxy.wcfCajas {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped.Mapped", Name="Oficina")]
    public class Oficina : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClaveBDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompaniaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Direccion1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Direccion2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ENVIO_POSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IP_ServerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Lista_PrincipalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Maneja1800Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreBDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Oficina1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PAFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Telefono1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Telefono2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsuarioBDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string actualiza_tabla_saldo_ctaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aplicaFPNCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cantonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string categorizacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codigonovartisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string colorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string correo_electronicoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string correo_sup_operativoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string correo_supervisorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string es_autoservicioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string es_franquiciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string establecimiento_SRIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> fecha_aperturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> fecha_cierreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ingresa_deposito_pvField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nombre_comercialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nombre_sup_operativoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nombre_supervisorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numero_idFranquiciadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numero_idFranquiciado_realField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numero_id_sup_operativoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numero_id_supervisorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string paisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string parroquiaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string provinciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string regionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string servicio_tarjetasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<tbl_bodegas> tbl_bodegasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipo_idFranquiciadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipo_idFranquiciado_realField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipo_oficinaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string zonaField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClaveBD {
            get {
                return this.ClaveBDField;
            }
            set {
                if ((object.ReferenceEquals(this.ClaveBDField, value) != true)) {
                    this.ClaveBDField = value;
                    this.RaisePropertyChanged("ClaveBD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Compania {
            get {
                return this.CompaniaField;
            }
            set {
                if ((object.ReferenceEquals(this.CompaniaField, value) != true)) {
                    this.CompaniaField = value;
                    this.RaisePropertyChanged("Compania");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direccion1 {
            get {
                return this.Direccion1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Direccion1Field, value) != true)) {
                    this.Direccion1Field = value;
                    this.RaisePropertyChanged("Direccion1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direccion2 {
            get {
                return this.Direccion2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Direccion2Field, value) != true)) {
                    this.Direccion2Field = value;
                    this.RaisePropertyChanged("Direccion2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ENVIO_POS {
            get {
                return this.ENVIO_POSField;
            }
            set {
                if ((object.ReferenceEquals(this.ENVIO_POSField, value) != true)) {
                    this.ENVIO_POSField = value;
                    this.RaisePropertyChanged("ENVIO_POS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IP_Server {
            get {
                return this.IP_ServerField;
            }
            set {
                if ((object.ReferenceEquals(this.IP_ServerField, value) != true)) {
                    this.IP_ServerField = value;
                    this.RaisePropertyChanged("IP_Server");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Lista_Principal {
            get {
                return this.Lista_PrincipalField;
            }
            set {
                if ((object.ReferenceEquals(this.Lista_PrincipalField, value) != true)) {
                    this.Lista_PrincipalField = value;
                    this.RaisePropertyChanged("Lista_Principal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Maneja1800 {
            get {
                return this.Maneja1800Field;
            }
            set {
                if ((object.ReferenceEquals(this.Maneja1800Field, value) != true)) {
                    this.Maneja1800Field = value;
                    this.RaisePropertyChanged("Maneja1800");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre {
            get {
                return this.NombreField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreField, value) != true)) {
                    this.NombreField = value;
                    this.RaisePropertyChanged("Nombre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreBD {
            get {
                return this.NombreBDField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreBDField, value) != true)) {
                    this.NombreBDField = value;
                    this.RaisePropertyChanged("NombreBD");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Oficina1 {
            get {
                return this.Oficina1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Oficina1Field, value) != true)) {
                    this.Oficina1Field = value;
                    this.RaisePropertyChanged("Oficina1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PAF {
            get {
                return this.PAFField;
            }
            set {
                if ((object.ReferenceEquals(this.PAFField, value) != true)) {
                    this.PAFField = value;
                    this.RaisePropertyChanged("PAF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sucursal {
            get {
                return this.SucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.SucursalField, value) != true)) {
                    this.SucursalField = value;
                    this.RaisePropertyChanged("Sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefono1 {
            get {
                return this.Telefono1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Telefono1Field, value) != true)) {
                    this.Telefono1Field = value;
                    this.RaisePropertyChanged("Telefono1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefono2 {
            get {
                return this.Telefono2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Telefono2Field, value) != true)) {
                    this.Telefono2Field = value;
                    this.RaisePropertyChanged("Telefono2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UsuarioBD {
            get {
                return this.UsuarioBDField;
            }
            set {
                if ((object.ReferenceEquals(this.UsuarioBDField, value) != true)) {
                    this.UsuarioBDField = value;
                    this.RaisePropertyChanged("UsuarioBD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string actualiza_tabla_saldo_cta {
            get {
                return this.actualiza_tabla_saldo_ctaField;
            }
            set {
                if ((object.ReferenceEquals(this.actualiza_tabla_saldo_ctaField, value) != true)) {
                    this.actualiza_tabla_saldo_ctaField = value;
                    this.RaisePropertyChanged("actualiza_tabla_saldo_cta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string aplicaFPNC {
            get {
                return this.aplicaFPNCField;
            }
            set {
                if ((object.ReferenceEquals(this.aplicaFPNCField, value) != true)) {
                    this.aplicaFPNCField = value;
                    this.RaisePropertyChanged("aplicaFPNC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string canton {
            get {
                return this.cantonField;
            }
            set {
                if ((object.ReferenceEquals(this.cantonField, value) != true)) {
                    this.cantonField = value;
                    this.RaisePropertyChanged("canton");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string categorizacion {
            get {
                return this.categorizacionField;
            }
            set {
                if ((object.ReferenceEquals(this.categorizacionField, value) != true)) {
                    this.categorizacionField = value;
                    this.RaisePropertyChanged("categorizacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string codigonovartis {
            get {
                return this.codigonovartisField;
            }
            set {
                if ((object.ReferenceEquals(this.codigonovartisField, value) != true)) {
                    this.codigonovartisField = value;
                    this.RaisePropertyChanged("codigonovartis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string color {
            get {
                return this.colorField;
            }
            set {
                if ((object.ReferenceEquals(this.colorField, value) != true)) {
                    this.colorField = value;
                    this.RaisePropertyChanged("color");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string correo_electronico {
            get {
                return this.correo_electronicoField;
            }
            set {
                if ((object.ReferenceEquals(this.correo_electronicoField, value) != true)) {
                    this.correo_electronicoField = value;
                    this.RaisePropertyChanged("correo_electronico");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string correo_sup_operativo {
            get {
                return this.correo_sup_operativoField;
            }
            set {
                if ((object.ReferenceEquals(this.correo_sup_operativoField, value) != true)) {
                    this.correo_sup_operativoField = value;
                    this.RaisePropertyChanged("correo_sup_operativo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string correo_supervisor {
            get {
                return this.correo_supervisorField;
            }
            set {
                if ((object.ReferenceEquals(this.correo_supervisorField, value) != true)) {
                    this.correo_supervisorField = value;
                    this.RaisePropertyChanged("correo_supervisor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string es_autoservicio {
            get {
                return this.es_autoservicioField;
            }
            set {
                if ((object.ReferenceEquals(this.es_autoservicioField, value) != true)) {
                    this.es_autoservicioField = value;
                    this.RaisePropertyChanged("es_autoservicio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string es_franquicia {
            get {
                return this.es_franquiciaField;
            }
            set {
                if ((object.ReferenceEquals(this.es_franquiciaField, value) != true)) {
                    this.es_franquiciaField = value;
                    this.RaisePropertyChanged("es_franquicia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string establecimiento_SRI {
            get {
                return this.establecimiento_SRIField;
            }
            set {
                if ((object.ReferenceEquals(this.establecimiento_SRIField, value) != true)) {
                    this.establecimiento_SRIField = value;
                    this.RaisePropertyChanged("establecimiento_SRI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.estadoField, value) != true)) {
                    this.estadoField = value;
                    this.RaisePropertyChanged("estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> fecha_apertura {
            get {
                return this.fecha_aperturaField;
            }
            set {
                if ((this.fecha_aperturaField.Equals(value) != true)) {
                    this.fecha_aperturaField = value;
                    this.RaisePropertyChanged("fecha_apertura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> fecha_cierre {
            get {
                return this.fecha_cierreField;
            }
            set {
                if ((this.fecha_cierreField.Equals(value) != true)) {
                    this.fecha_cierreField = value;
                    this.RaisePropertyChanged("fecha_cierre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ingresa_deposito_pv {
            get {
                return this.ingresa_deposito_pvField;
            }
            set {
                if ((this.ingresa_deposito_pvField.Equals(value) != true)) {
                    this.ingresa_deposito_pvField = value;
                    this.RaisePropertyChanged("ingresa_deposito_pv");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre_comercial {
            get {
                return this.nombre_comercialField;
            }
            set {
                if ((object.ReferenceEquals(this.nombre_comercialField, value) != true)) {
                    this.nombre_comercialField = value;
                    this.RaisePropertyChanged("nombre_comercial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre_sup_operativo {
            get {
                return this.nombre_sup_operativoField;
            }
            set {
                if ((object.ReferenceEquals(this.nombre_sup_operativoField, value) != true)) {
                    this.nombre_sup_operativoField = value;
                    this.RaisePropertyChanged("nombre_sup_operativo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre_supervisor {
            get {
                return this.nombre_supervisorField;
            }
            set {
                if ((object.ReferenceEquals(this.nombre_supervisorField, value) != true)) {
                    this.nombre_supervisorField = value;
                    this.RaisePropertyChanged("nombre_supervisor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string numero_idFranquiciado {
            get {
                return this.numero_idFranquiciadoField;
            }
            set {
                if ((object.ReferenceEquals(this.numero_idFranquiciadoField, value) != true)) {
                    this.numero_idFranquiciadoField = value;
                    this.RaisePropertyChanged("numero_idFranquiciado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string numero_idFranquiciado_real {
            get {
                return this.numero_idFranquiciado_realField;
            }
            set {
                if ((object.ReferenceEquals(this.numero_idFranquiciado_realField, value) != true)) {
                    this.numero_idFranquiciado_realField = value;
                    this.RaisePropertyChanged("numero_idFranquiciado_real");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string numero_id_sup_operativo {
            get {
                return this.numero_id_sup_operativoField;
            }
            set {
                if ((object.ReferenceEquals(this.numero_id_sup_operativoField, value) != true)) {
                    this.numero_id_sup_operativoField = value;
                    this.RaisePropertyChanged("numero_id_sup_operativo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string numero_id_supervisor {
            get {
                return this.numero_id_supervisorField;
            }
            set {
                if ((object.ReferenceEquals(this.numero_id_supervisorField, value) != true)) {
                    this.numero_id_supervisorField = value;
                    this.RaisePropertyChanged("numero_id_supervisor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string pais {
            get {
                return this.paisField;
            }
            set {
                if ((object.ReferenceEquals(this.paisField, value) != true)) {
                    this.paisField = value;
                    this.RaisePropertyChanged("pais");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string parroquia {
            get {
                return this.parroquiaField;
            }
            set {
                if ((object.ReferenceEquals(this.parroquiaField, value) != true)) {
                    this.parroquiaField = value;
                    this.RaisePropertyChanged("parroquia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string provincia {
            get {
                return this.provinciaField;
            }
            set {
                if ((object.ReferenceEquals(this.provinciaField, value) != true)) {
                    this.provinciaField = value;
                    this.RaisePropertyChanged("provincia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string region {
            get {
                return this.regionField;
            }
            set {
                if ((object.ReferenceEquals(this.regionField, value) != true)) {
                    this.regionField = value;
                    this.RaisePropertyChanged("region");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string servicio_tarjetas {
            get {
                return this.servicio_tarjetasField;
            }
            set {
                if ((object.ReferenceEquals(this.servicio_tarjetasField, value) != true)) {
                    this.servicio_tarjetasField = value;
                    this.RaisePropertyChanged("servicio_tarjetas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<tbl_bodegas> tbl_bodegas {
            get {
                return this.tbl_bodegasField;
            }
            set {
                if ((object.ReferenceEquals(this.tbl_bodegasField, value) != true)) {
                    this.tbl_bodegasField = value;
                    this.RaisePropertyChanged("tbl_bodegas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_idFranquiciado {
            get {
                return this.tipo_idFranquiciadoField;
            }
            set {
                if ((object.ReferenceEquals(this.tipo_idFranquiciadoField, value) != true)) {
                    this.tipo_idFranquiciadoField = value;
                    this.RaisePropertyChanged("tipo_idFranquiciado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_idFranquiciado_real {
            get {
                return this.tipo_idFranquiciado_realField;
            }
            set {
                if ((object.ReferenceEquals(this.tipo_idFranquiciado_realField, value) != true)) {
                    this.tipo_idFranquiciado_realField = value;
                    this.RaisePropertyChanged("tipo_idFranquiciado_real");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo_oficina {
            get {
                return this.tipo_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.tipo_oficinaField, value) != true)) {
                    this.tipo_oficinaField = value;
                    this.RaisePropertyChanged("tipo_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string zona {
            get {
                return this.zonaField;
            }
            set {
                if ((object.ReferenceEquals(this.zonaField, value) != true)) {
                    this.zonaField = value;
                    this.RaisePropertyChanged("zona");
                }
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

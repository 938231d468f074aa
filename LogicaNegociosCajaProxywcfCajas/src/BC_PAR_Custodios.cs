namespace LogicaNegociosCaja.Proxy.wcfCajas {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_Custodios", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_PAR_Custodios : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_PAR_CustodiosPeriodo> BC_PAR_CustodiosPeriodoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime cus_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cus_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_nombresField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_numero_cedulaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_perfilField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_sucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_usuario_cambioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_usuario_custodioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_usuario_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string envio_posField;
        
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
        public System.Collections.Generic.List<BC_PAR_CustodiosPeriodo> BC_PAR_CustodiosPeriodo {
            get {
                return this.BC_PAR_CustodiosPeriodoField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_CustodiosPeriodoField, value) != true)) {
                    this.BC_PAR_CustodiosPeriodoField = value;
                    this.RaisePropertyChanged("BC_PAR_CustodiosPeriodo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_estado {
            get {
                return this.cus_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_estadoField, value) != true)) {
                    this.cus_estadoField = value;
                    this.RaisePropertyChanged("cus_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime cus_fecha_creacion {
            get {
                return this.cus_fecha_creacionField;
            }
            set {
                if ((this.cus_fecha_creacionField.Equals(value) != true)) {
                    this.cus_fecha_creacionField = value;
                    this.RaisePropertyChanged("cus_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cus_fecha_modificacion {
            get {
                return this.cus_fecha_modificacionField;
            }
            set {
                if ((this.cus_fecha_modificacionField.Equals(value) != true)) {
                    this.cus_fecha_modificacionField = value;
                    this.RaisePropertyChanged("cus_fecha_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_nombres {
            get {
                return this.cus_nombresField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_nombresField, value) != true)) {
                    this.cus_nombresField = value;
                    this.RaisePropertyChanged("cus_nombres");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_numero_cedula {
            get {
                return this.cus_numero_cedulaField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_numero_cedulaField, value) != true)) {
                    this.cus_numero_cedulaField = value;
                    this.RaisePropertyChanged("cus_numero_cedula");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_oficina {
            get {
                return this.cus_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_oficinaField, value) != true)) {
                    this.cus_oficinaField = value;
                    this.RaisePropertyChanged("cus_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_perfil {
            get {
                return this.cus_perfilField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_perfilField, value) != true)) {
                    this.cus_perfilField = value;
                    this.RaisePropertyChanged("cus_perfil");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_sucursal {
            get {
                return this.cus_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_sucursalField, value) != true)) {
                    this.cus_sucursalField = value;
                    this.RaisePropertyChanged("cus_sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_usuario_cambio {
            get {
                return this.cus_usuario_cambioField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_usuario_cambioField, value) != true)) {
                    this.cus_usuario_cambioField = value;
                    this.RaisePropertyChanged("cus_usuario_cambio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_usuario_creacion {
            get {
                return this.cus_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_usuario_creacionField, value) != true)) {
                    this.cus_usuario_creacionField = value;
                    this.RaisePropertyChanged("cus_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_usuario_custodio {
            get {
                return this.cus_usuario_custodioField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_usuario_custodioField, value) != true)) {
                    this.cus_usuario_custodioField = value;
                    this.RaisePropertyChanged("cus_usuario_custodio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_usuario_modificacion {
            get {
                return this.cus_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_usuario_modificacionField, value) != true)) {
                    this.cus_usuario_modificacionField = value;
                    this.RaisePropertyChanged("cus_usuario_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string envio_pos {
            get {
                return this.envio_posField;
            }
            set {
                if ((object.ReferenceEquals(this.envio_posField, value) != true)) {
                    this.envio_posField = value;
                    this.RaisePropertyChanged("envio_pos");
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

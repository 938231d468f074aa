namespace LogicaNegociosCaja.Proxy.wcfCajas {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_TipoMoneda", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_PAR_TipoMoneda : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_MovimientosBoveda_Cab> BC_MovimientosBoveda_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_MovimientosCaja_Cab> BC_MovimientosCaja_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_PAR_TipoDenominacion> BC_PAR_TipoDenominacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_codigoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime mon_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> mon_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mon_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_nombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_usuario_modificacionField;
        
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
        public System.Collections.Generic.List<BC_MovimientosBoveda_Cab> BC_MovimientosBoveda_Cab {
            get {
                return this.BC_MovimientosBoveda_CabField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosBoveda_CabField, value) != true)) {
                    this.BC_MovimientosBoveda_CabField = value;
                    this.RaisePropertyChanged("BC_MovimientosBoveda_Cab");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<BC_MovimientosCaja_Cab> BC_MovimientosCaja_Cab {
            get {
                return this.BC_MovimientosCaja_CabField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosCaja_CabField, value) != true)) {
                    this.BC_MovimientosCaja_CabField = value;
                    this.RaisePropertyChanged("BC_MovimientosCaja_Cab");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<BC_PAR_TipoDenominacion> BC_PAR_TipoDenominacion {
            get {
                return this.BC_PAR_TipoDenominacionField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_TipoDenominacionField, value) != true)) {
                    this.BC_PAR_TipoDenominacionField = value;
                    this.RaisePropertyChanged("BC_PAR_TipoDenominacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mon_codigo {
            get {
                return this.mon_codigoField;
            }
            set {
                if ((object.ReferenceEquals(this.mon_codigoField, value) != true)) {
                    this.mon_codigoField = value;
                    this.RaisePropertyChanged("mon_codigo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mon_estado {
            get {
                return this.mon_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.mon_estadoField, value) != true)) {
                    this.mon_estadoField = value;
                    this.RaisePropertyChanged("mon_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime mon_fecha_creacion {
            get {
                return this.mon_fecha_creacionField;
            }
            set {
                if ((this.mon_fecha_creacionField.Equals(value) != true)) {
                    this.mon_fecha_creacionField = value;
                    this.RaisePropertyChanged("mon_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> mon_fecha_modificacion {
            get {
                return this.mon_fecha_modificacionField;
            }
            set {
                if ((this.mon_fecha_modificacionField.Equals(value) != true)) {
                    this.mon_fecha_modificacionField = value;
                    this.RaisePropertyChanged("mon_fecha_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int mon_id {
            get {
                return this.mon_idField;
            }
            set {
                if ((this.mon_idField.Equals(value) != true)) {
                    this.mon_idField = value;
                    this.RaisePropertyChanged("mon_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mon_nombre {
            get {
                return this.mon_nombreField;
            }
            set {
                if ((object.ReferenceEquals(this.mon_nombreField, value) != true)) {
                    this.mon_nombreField = value;
                    this.RaisePropertyChanged("mon_nombre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mon_usuario_creacion {
            get {
                return this.mon_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.mon_usuario_creacionField, value) != true)) {
                    this.mon_usuario_creacionField = value;
                    this.RaisePropertyChanged("mon_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mon_usuario_modificacion {
            get {
                return this.mon_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.mon_usuario_modificacionField, value) != true)) {
                    this.mon_usuario_modificacionField = value;
                    this.RaisePropertyChanged("mon_usuario_modificacion");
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

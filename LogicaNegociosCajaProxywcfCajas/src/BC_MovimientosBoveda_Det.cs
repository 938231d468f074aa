namespace LogicaNegociosCaja.Proxy.wcfCajas {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_MovimientosBoveda_Det", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_MovimientosBoveda_Det : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BC_MovimientosBoveda_Cab BC_MovimientosBoveda_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BC_PAR_TipoDenominacion BC_PAR_TipoDenominacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mbd_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mbd_montoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movb_serie_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tden_idField;
        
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
        public BC_MovimientosBoveda_Cab BC_MovimientosBoveda_Cab {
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
        public BC_PAR_TipoDenominacion BC_PAR_TipoDenominacion {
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
        public int mbd_cantidad {
            get {
                return this.mbd_cantidadField;
            }
            set {
                if ((this.mbd_cantidadField.Equals(value) != true)) {
                    this.mbd_cantidadField = value;
                    this.RaisePropertyChanged("mbd_cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal mbd_monto {
            get {
                return this.mbd_montoField;
            }
            set {
                if ((this.mbd_montoField.Equals(value) != true)) {
                    this.mbd_montoField = value;
                    this.RaisePropertyChanged("mbd_monto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movb_serie_movimiento {
            get {
                return this.movb_serie_movimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.movb_serie_movimientoField, value) != true)) {
                    this.movb_serie_movimientoField = value;
                    this.RaisePropertyChanged("movb_serie_movimiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tden_id {
            get {
                return this.tden_idField;
            }
            set {
                if ((this.tden_idField.Equals(value) != true)) {
                    this.tden_idField = value;
                    this.RaisePropertyChanged("tden_id");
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

namespace LogicaNegociosCaja.Proxy.wcfCajas {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_REL_TipoProcesoMovimientos", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_REL_TipoProcesoMovimientos : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_MovimientosArqueo_Cab> BC_MovimientosArqueo_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_MovimientosBoveda_Cab> BC_MovimientosBoveda_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<BC_MovimientosCaja_Cab> BC_MovimientosCaja_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BC_PAR_TipoMovimientos BC_PAR_TipoMovimientosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BC_PAR_TipoProceso BC_PAR_TipoProcesoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tmov_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tprmo_acepta_chequesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tprmo_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tprmo_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tprmo_muestra_resumenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tprmo_operacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tpro_idField;
        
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
        public System.Collections.Generic.List<BC_MovimientosArqueo_Cab> BC_MovimientosArqueo_Cab {
            get {
                return this.BC_MovimientosArqueo_CabField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosArqueo_CabField, value) != true)) {
                    this.BC_MovimientosArqueo_CabField = value;
                    this.RaisePropertyChanged("BC_MovimientosArqueo_Cab");
                }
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
        public BC_PAR_TipoMovimientos BC_PAR_TipoMovimientos {
            get {
                return this.BC_PAR_TipoMovimientosField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_TipoMovimientosField, value) != true)) {
                    this.BC_PAR_TipoMovimientosField = value;
                    this.RaisePropertyChanged("BC_PAR_TipoMovimientos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BC_PAR_TipoProceso BC_PAR_TipoProceso {
            get {
                return this.BC_PAR_TipoProcesoField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_TipoProcesoField, value) != true)) {
                    this.BC_PAR_TipoProcesoField = value;
                    this.RaisePropertyChanged("BC_PAR_TipoProceso");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tmov_id {
            get {
                return this.tmov_idField;
            }
            set {
                if ((this.tmov_idField.Equals(value) != true)) {
                    this.tmov_idField = value;
                    this.RaisePropertyChanged("tmov_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tprmo_acepta_cheques {
            get {
                return this.tprmo_acepta_chequesField;
            }
            set {
                if ((object.ReferenceEquals(this.tprmo_acepta_chequesField, value) != true)) {
                    this.tprmo_acepta_chequesField = value;
                    this.RaisePropertyChanged("tprmo_acepta_cheques");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tprmo_estado {
            get {
                return this.tprmo_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.tprmo_estadoField, value) != true)) {
                    this.tprmo_estadoField = value;
                    this.RaisePropertyChanged("tprmo_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tprmo_id {
            get {
                return this.tprmo_idField;
            }
            set {
                if ((this.tprmo_idField.Equals(value) != true)) {
                    this.tprmo_idField = value;
                    this.RaisePropertyChanged("tprmo_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tprmo_muestra_resumen {
            get {
                return this.tprmo_muestra_resumenField;
            }
            set {
                if ((object.ReferenceEquals(this.tprmo_muestra_resumenField, value) != true)) {
                    this.tprmo_muestra_resumenField = value;
                    this.RaisePropertyChanged("tprmo_muestra_resumen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tprmo_operacion {
            get {
                return this.tprmo_operacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tprmo_operacionField, value) != true)) {
                    this.tprmo_operacionField = value;
                    this.RaisePropertyChanged("tprmo_operacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tpro_id {
            get {
                return this.tpro_idField;
            }
            set {
                if ((this.tpro_idField.Equals(value) != true)) {
                    this.tpro_idField = value;
                    this.RaisePropertyChanged("tpro_id");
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

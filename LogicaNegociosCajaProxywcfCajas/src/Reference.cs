namespace LogicaNegociosCaja.Proxy.wcfCajas {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_TipoDenominacion", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_PAR_TipoDenominacion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosArqueo_Det> BC_MovimientosArqueo_DetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosBoveda_Det> BC_MovimientosBoveda_DetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Det> BC_MovimientosCaja_DetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMoneda BC_PAR_TipoMonedaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mon_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal tden_denominacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime tden_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> tden_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tden_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_tipo_documentoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_usuario_modificacionField;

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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosArqueo_Det> BC_MovimientosArqueo_Det {
            get {
                return this.BC_MovimientosArqueo_DetField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosArqueo_DetField, value) != true)) {
                    this.BC_MovimientosArqueo_DetField = value;
                    this.RaisePropertyChanged("BC_MovimientosArqueo_Det");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosBoveda_Det> BC_MovimientosBoveda_Det {
            get {
                return this.BC_MovimientosBoveda_DetField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosBoveda_DetField, value) != true)) {
                    this.BC_MovimientosBoveda_DetField = value;
                    this.RaisePropertyChanged("BC_MovimientosBoveda_Det");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Det> BC_MovimientosCaja_Det {
            get {
                return this.BC_MovimientosCaja_DetField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosCaja_DetField, value) != true)) {
                    this.BC_MovimientosCaja_DetField = value;
                    this.RaisePropertyChanged("BC_MovimientosCaja_Det");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMoneda BC_PAR_TipoMoneda {
            get {
                return this.BC_PAR_TipoMonedaField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_TipoMonedaField, value) != true)) {
                    this.BC_PAR_TipoMonedaField = value;
                    this.RaisePropertyChanged("BC_PAR_TipoMoneda");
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
        public decimal tden_denominacion {
            get {
                return this.tden_denominacionField;
            }
            set {
                if ((this.tden_denominacionField.Equals(value) != true)) {
                    this.tden_denominacionField = value;
                    this.RaisePropertyChanged("tden_denominacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tden_estado {
            get {
                return this.tden_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.tden_estadoField, value) != true)) {
                    this.tden_estadoField = value;
                    this.RaisePropertyChanged("tden_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime tden_fecha_creacion {
            get {
                return this.tden_fecha_creacionField;
            }
            set {
                if ((this.tden_fecha_creacionField.Equals(value) != true)) {
                    this.tden_fecha_creacionField = value;
                    this.RaisePropertyChanged("tden_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> tden_fecha_modificacion {
            get {
                return this.tden_fecha_modificacionField;
            }
            set {
                if ((this.tden_fecha_modificacionField.Equals(value) != true)) {
                    this.tden_fecha_modificacionField = value;
                    this.RaisePropertyChanged("tden_fecha_modificacion");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tden_tipo_documento {
            get {
                return this.tden_tipo_documentoField;
            }
            set {
                if ((object.ReferenceEquals(this.tden_tipo_documentoField, value) != true)) {
                    this.tden_tipo_documentoField = value;
                    this.RaisePropertyChanged("tden_tipo_documento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tden_usuario_creacion {
            get {
                return this.tden_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tden_usuario_creacionField, value) != true)) {
                    this.tden_usuario_creacionField = value;
                    this.RaisePropertyChanged("tden_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tden_usuario_modificacion {
            get {
                return this.tden_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tden_usuario_modificacionField, value) != true)) {
                    this.tden_usuario_modificacionField = value;
                    this.RaisePropertyChanged("tden_usuario_modificacion");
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_MovimientosArqueo_Det", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_MovimientosArqueo_Det : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosArqueo_Cab BC_MovimientosArqueo_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoDenominacion BC_PAR_TipoDenominacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mad_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mad_montoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_serie_movimientoField;
        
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosArqueo_Cab BC_MovimientosArqueo_Cab {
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoDenominacion BC_PAR_TipoDenominacion {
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
        public int mad_cantidad {
            get {
                return this.mad_cantidadField;
            }
            set {
                if ((this.mad_cantidadField.Equals(value) != true)) {
                    this.mad_cantidadField = value;
                    this.RaisePropertyChanged("mad_cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal mad_monto {
            get {
                return this.mad_montoField;
            }
            set {
                if ((this.mad_montoField.Equals(value) != true)) {
                    this.mad_montoField = value;
                    this.RaisePropertyChanged("mad_monto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_serie_movimiento {
            get {
                return this.mar_serie_movimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_serie_movimientoField, value) != true)) {
                    this.mar_serie_movimientoField = value;
                    this.RaisePropertyChanged("mar_serie_movimiento");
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_MovimientosCaja_Det", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_MovimientosCaja_Det : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab BC_MovimientosCaja_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoDenominacion BC_PAR_TipoDenominacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mcd_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mcd_montoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_serie_movimientoField;
        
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Cab BC_MovimientosCaja_Cab {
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoDenominacion BC_PAR_TipoDenominacion {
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
        public int mcd_cantidad {
            get {
                return this.mcd_cantidadField;
            }
            set {
                if ((this.mcd_cantidadField.Equals(value) != true)) {
                    this.mcd_cantidadField = value;
                    this.RaisePropertyChanged("mcd_cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal mcd_monto {
            get {
                return this.mcd_montoField;
            }
            set {
                if ((this.mcd_montoField.Equals(value) != true)) {
                    this.mcd_montoField = value;
                    this.RaisePropertyChanged("mcd_monto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_serie_movimiento {
            get {
                return this.movc_serie_movimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_serie_movimientoField, value) != true)) {
                    this.movc_serie_movimientoField = value;
                    this.RaisePropertyChanged("movc_serie_movimiento");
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_MovimientosArqueo_Cab", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_MovimientosArqueo_Cab : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosArqueo_Det> BC_MovimientosArqueo_DetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos BC_REL_TipoProcesoMovimientosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mar_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mar_diferencia_chequeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mar_diferencia_efectivoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime mar_fechaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mar_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_serie_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_sucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_usuarioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_usuario_cajaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mar_usuario_custodioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tprmo_idField;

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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosArqueo_Det> BC_MovimientosArqueo_Det {
            get {
                return this.BC_MovimientosArqueo_DetField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_MovimientosArqueo_DetField, value) != true)) {
                    this.BC_MovimientosArqueo_DetField = value;
                    this.RaisePropertyChanged("BC_MovimientosArqueo_Det");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos BC_REL_TipoProcesoMovimientos {
            get {
                return this.BC_REL_TipoProcesoMovimientosField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_REL_TipoProcesoMovimientosField, value) != true)) {
                    this.BC_REL_TipoProcesoMovimientosField = value;
                    this.RaisePropertyChanged("BC_REL_TipoProcesoMovimientos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal mar_cantidad {
            get {
                return this.mar_cantidadField;
            }
            set {
                if ((this.mar_cantidadField.Equals(value) != true)) {
                    this.mar_cantidadField = value;
                    this.RaisePropertyChanged("mar_cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal mar_diferencia_cheque {
            get {
                return this.mar_diferencia_chequeField;
            }
            set {
                if ((this.mar_diferencia_chequeField.Equals(value) != true)) {
                    this.mar_diferencia_chequeField = value;
                    this.RaisePropertyChanged("mar_diferencia_cheque");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal mar_diferencia_efectivo {
            get {
                return this.mar_diferencia_efectivoField;
            }
            set {
                if ((this.mar_diferencia_efectivoField.Equals(value) != true)) {
                    this.mar_diferencia_efectivoField = value;
                    this.RaisePropertyChanged("mar_diferencia_efectivo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_estado {
            get {
                return this.mar_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_estadoField, value) != true)) {
                    this.mar_estadoField = value;
                    this.RaisePropertyChanged("mar_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime mar_fecha {
            get {
                return this.mar_fechaField;
            }
            set {
                if ((this.mar_fechaField.Equals(value) != true)) {
                    this.mar_fechaField = value;
                    this.RaisePropertyChanged("mar_fecha");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int mar_id {
            get {
                return this.mar_idField;
            }
            set {
                if ((this.mar_idField.Equals(value) != true)) {
                    this.mar_idField = value;
                    this.RaisePropertyChanged("mar_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_oficina {
            get {
                return this.mar_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_oficinaField, value) != true)) {
                    this.mar_oficinaField = value;
                    this.RaisePropertyChanged("mar_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_serie_movimiento {
            get {
                return this.mar_serie_movimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_serie_movimientoField, value) != true)) {
                    this.mar_serie_movimientoField = value;
                    this.RaisePropertyChanged("mar_serie_movimiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_sucursal {
            get {
                return this.mar_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_sucursalField, value) != true)) {
                    this.mar_sucursalField = value;
                    this.RaisePropertyChanged("mar_sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_usuario {
            get {
                return this.mar_usuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_usuarioField, value) != true)) {
                    this.mar_usuarioField = value;
                    this.RaisePropertyChanged("mar_usuario");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_usuario_caja {
            get {
                return this.mar_usuario_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_usuario_cajaField, value) != true)) {
                    this.mar_usuario_cajaField = value;
                    this.RaisePropertyChanged("mar_usuario_caja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mar_usuario_custodio {
            get {
                return this.mar_usuario_custodioField;
            }
            set {
                if ((object.ReferenceEquals(this.mar_usuario_custodioField, value) != true)) {
                    this.mar_usuario_custodioField = value;
                    this.RaisePropertyChanged("mar_usuario_custodio");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

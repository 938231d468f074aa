namespace LogicaNegociosCaja.Proxy.wcfCajas {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_CustodiosPeriodo", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_PAR_CustodiosPeriodo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Custodios BC_PAR_CustodiosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_usuario_custodioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cusp_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cusp_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cusp_fecha_finField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cusp_fecha_inicioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cusp_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long cusp_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cusp_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cusp_usuario_modificacionField;
        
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Custodios BC_PAR_Custodios {
            get {
                return this.BC_PAR_CustodiosField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_CustodiosField, value) != true)) {
                    this.BC_PAR_CustodiosField = value;
                    this.RaisePropertyChanged("BC_PAR_Custodios");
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
        public string cusp_estado {
            get {
                return this.cusp_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.cusp_estadoField, value) != true)) {
                    this.cusp_estadoField = value;
                    this.RaisePropertyChanged("cusp_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cusp_fecha_creacion {
            get {
                return this.cusp_fecha_creacionField;
            }
            set {
                if ((this.cusp_fecha_creacionField.Equals(value) != true)) {
                    this.cusp_fecha_creacionField = value;
                    this.RaisePropertyChanged("cusp_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cusp_fecha_fin {
            get {
                return this.cusp_fecha_finField;
            }
            set {
                if ((this.cusp_fecha_finField.Equals(value) != true)) {
                    this.cusp_fecha_finField = value;
                    this.RaisePropertyChanged("cusp_fecha_fin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cusp_fecha_inicio {
            get {
                return this.cusp_fecha_inicioField;
            }
            set {
                if ((this.cusp_fecha_inicioField.Equals(value) != true)) {
                    this.cusp_fecha_inicioField = value;
                    this.RaisePropertyChanged("cusp_fecha_inicio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cusp_fecha_modificacion {
            get {
                return this.cusp_fecha_modificacionField;
            }
            set {
                if ((this.cusp_fecha_modificacionField.Equals(value) != true)) {
                    this.cusp_fecha_modificacionField = value;
                    this.RaisePropertyChanged("cusp_fecha_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long cusp_id {
            get {
                return this.cusp_idField;
            }
            set {
                if ((this.cusp_idField.Equals(value) != true)) {
                    this.cusp_idField = value;
                    this.RaisePropertyChanged("cusp_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cusp_usuario_creacion {
            get {
                return this.cusp_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.cusp_usuario_creacionField, value) != true)) {
                    this.cusp_usuario_creacionField = value;
                    this.RaisePropertyChanged("cusp_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cusp_usuario_modificacion {
            get {
                return this.cusp_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.cusp_usuario_modificacionField, value) != true)) {
                    this.cusp_usuario_modificacionField = value;
                    this.RaisePropertyChanged("cusp_usuario_modificacion");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_DocumentosImpresion_Cab", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_PAR_DocumentosImpresion_Cab : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Det> BC_PAR_DocumentosImpresion_DetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMovimientos BC_PAR_TipoMovimientosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoProceso BC_PAR_TipoProcesoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dim_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> dim_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> dim_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int dim_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> dim_numero_impresionesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dim_tiene_desgloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dim_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dim_usuario_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string envio_posField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> tmov_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> tpro_idField;
        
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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Det> BC_PAR_DocumentosImpresion_Det {
            get {
                return this.BC_PAR_DocumentosImpresion_DetField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_DocumentosImpresion_DetField, value) != true)) {
                    this.BC_PAR_DocumentosImpresion_DetField = value;
                    this.RaisePropertyChanged("BC_PAR_DocumentosImpresion_Det");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMovimientos BC_PAR_TipoMovimientos {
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoProceso BC_PAR_TipoProceso {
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
        public string dim_estado {
            get {
                return this.dim_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.dim_estadoField, value) != true)) {
                    this.dim_estadoField = value;
                    this.RaisePropertyChanged("dim_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> dim_fecha_creacion {
            get {
                return this.dim_fecha_creacionField;
            }
            set {
                if ((this.dim_fecha_creacionField.Equals(value) != true)) {
                    this.dim_fecha_creacionField = value;
                    this.RaisePropertyChanged("dim_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> dim_fecha_modificacion {
            get {
                return this.dim_fecha_modificacionField;
            }
            set {
                if ((this.dim_fecha_modificacionField.Equals(value) != true)) {
                    this.dim_fecha_modificacionField = value;
                    this.RaisePropertyChanged("dim_fecha_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int dim_id {
            get {
                return this.dim_idField;
            }
            set {
                if ((this.dim_idField.Equals(value) != true)) {
                    this.dim_idField = value;
                    this.RaisePropertyChanged("dim_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> dim_numero_impresiones {
            get {
                return this.dim_numero_impresionesField;
            }
            set {
                if ((this.dim_numero_impresionesField.Equals(value) != true)) {
                    this.dim_numero_impresionesField = value;
                    this.RaisePropertyChanged("dim_numero_impresiones");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dim_tiene_desglose {
            get {
                return this.dim_tiene_desgloseField;
            }
            set {
                if ((object.ReferenceEquals(this.dim_tiene_desgloseField, value) != true)) {
                    this.dim_tiene_desgloseField = value;
                    this.RaisePropertyChanged("dim_tiene_desglose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dim_usuario_creacion {
            get {
                return this.dim_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.dim_usuario_creacionField, value) != true)) {
                    this.dim_usuario_creacionField = value;
                    this.RaisePropertyChanged("dim_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dim_usuario_modificacion {
            get {
                return this.dim_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.dim_usuario_modificacionField, value) != true)) {
                    this.dim_usuario_modificacionField = value;
                    this.RaisePropertyChanged("dim_usuario_modificacion");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> tmov_id {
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
        public System.Nullable<int> tpro_id {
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

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_DocumentosImpresion_Det", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public class BC_PAR_DocumentosImpresion_Det : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab BC_PAR_DocumentosImpresion_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int dim_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_alineacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_descripcionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> dimd_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> dimd_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int dimd_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_nombre_campoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_nombre_tablaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> dimd_ordenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_tipo_ubicacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dimd_usuario_modificacionField;
        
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
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab BC_PAR_DocumentosImpresion_Cab {
            get {
                return this.BC_PAR_DocumentosImpresion_CabField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_DocumentosImpresion_CabField, value) != true)) {
                    this.BC_PAR_DocumentosImpresion_CabField = value;
                    this.RaisePropertyChanged("BC_PAR_DocumentosImpresion_Cab");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int dim_id {
            get {
                return this.dim_idField;
            }
            set {
                if ((this.dim_idField.Equals(value) != true)) {
                    this.dim_idField = value;
                    this.RaisePropertyChanged("dim_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_alineacion {
            get {
                return this.dimd_alineacionField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_alineacionField, value) != true)) {
                    this.dimd_alineacionField = value;
                    this.RaisePropertyChanged("dimd_alineacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_descripcion {
            get {
                return this.dimd_descripcionField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_descripcionField, value) != true)) {
                    this.dimd_descripcionField = value;
                    this.RaisePropertyChanged("dimd_descripcion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_estado {
            get {
                return this.dimd_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_estadoField, value) != true)) {
                    this.dimd_estadoField = value;
                    this.RaisePropertyChanged("dimd_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> dimd_fecha_creacion {
            get {
                return this.dimd_fecha_creacionField;
            }
            set {
                if ((this.dimd_fecha_creacionField.Equals(value) != true)) {
                    this.dimd_fecha_creacionField = value;
                    this.RaisePropertyChanged("dimd_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> dimd_fecha_modificacion {
            get {
                return this.dimd_fecha_modificacionField;
            }
            set {
                if ((this.dimd_fecha_modificacionField.Equals(value) != true)) {
                    this.dimd_fecha_modificacionField = value;
                    this.RaisePropertyChanged("dimd_fecha_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int dimd_id {
            get {
                return this.dimd_idField;
            }
            set {
                if ((this.dimd_idField.Equals(value) != true)) {
                    this.dimd_idField = value;
                    this.RaisePropertyChanged("dimd_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_nombre_campo {
            get {
                return this.dimd_nombre_campoField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_nombre_campoField, value) != true)) {
                    this.dimd_nombre_campoField = value;
                    this.RaisePropertyChanged("dimd_nombre_campo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_nombre_tabla {
            get {
                return this.dimd_nombre_tablaField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_nombre_tablaField, value) != true)) {
                    this.dimd_nombre_tablaField = value;
                    this.RaisePropertyChanged("dimd_nombre_tabla");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> dimd_orden {
            get {
                return this.dimd_ordenField;
            }
            set {
                if ((this.dimd_ordenField.Equals(value) != true)) {
                    this.dimd_ordenField = value;
                    this.RaisePropertyChanged("dimd_orden");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_tipo_ubicacion {
            get {
                return this.dimd_tipo_ubicacionField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_tipo_ubicacionField, value) != true)) {
                    this.dimd_tipo_ubicacionField = value;
                    this.RaisePropertyChanged("dimd_tipo_ubicacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_usuario_creacion {
            get {
                return this.dimd_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_usuario_creacionField, value) != true)) {
                    this.dimd_usuario_creacionField = value;
                    this.RaisePropertyChanged("dimd_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimd_usuario_modificacion {
            get {
                return this.dimd_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.dimd_usuario_modificacionField, value) != true)) {
                    this.dimd_usuario_modificacionField = value;
                    this.RaisePropertyChanged("dimd_usuario_modificacion");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

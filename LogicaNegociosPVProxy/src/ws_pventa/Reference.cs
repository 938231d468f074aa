namespace LogicaNegociosPV.Proxy.ws_pventa {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BC_PAR_Secuencia : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_TipoProceso bC_PAR_TipoProcesoField;
        
        private string envio_posField;
        
        private string sec_companiaField;
        
        private string sec_estadoField;
        
        private string sec_id_cajaField;
        
        private int sec_numero_movimientoField;
        
        private string sec_oficinaField;
        
        private int sec_rango_inicialField;
        
        private string sec_sucursalField;
        
        private int tpro_idField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BC_PAR_TipoProceso BC_PAR_TipoProceso {
            get {
                return this.bC_PAR_TipoProcesoField;
            }
            set {
                this.bC_PAR_TipoProcesoField = value;
                this.RaisePropertyChanged("BC_PAR_TipoProceso");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string envio_pos {
            get {
                return this.envio_posField;
            }
            set {
                this.envio_posField = value;
                this.RaisePropertyChanged("envio_pos");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string sec_compania {
            get {
                return this.sec_companiaField;
            }
            set {
                this.sec_companiaField = value;
                this.RaisePropertyChanged("sec_compania");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string sec_estado {
            get {
                return this.sec_estadoField;
            }
            set {
                this.sec_estadoField = value;
                this.RaisePropertyChanged("sec_estado");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string sec_id_caja {
            get {
                return this.sec_id_cajaField;
            }
            set {
                this.sec_id_cajaField = value;
                this.RaisePropertyChanged("sec_id_caja");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int sec_numero_movimiento {
            get {
                return this.sec_numero_movimientoField;
            }
            set {
                this.sec_numero_movimientoField = value;
                this.RaisePropertyChanged("sec_numero_movimiento");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string sec_oficina {
            get {
                return this.sec_oficinaField;
            }
            set {
                this.sec_oficinaField = value;
                this.RaisePropertyChanged("sec_oficina");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int sec_rango_inicial {
            get {
                return this.sec_rango_inicialField;
            }
            set {
                this.sec_rango_inicialField = value;
                this.RaisePropertyChanged("sec_rango_inicial");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string sec_sucursal {
            get {
                return this.sec_sucursalField;
            }
            set {
                this.sec_sucursalField = value;
                this.RaisePropertyChanged("sec_sucursal");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int tpro_id {
            get {
                return this.tpro_idField;
            }
            set {
                this.tpro_idField = value;
                this.RaisePropertyChanged("tpro_id");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BC_PAR_TipoProceso : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_DocumentosImpresion_Cab[] bC_PAR_DocumentosImpresion_CabField;
        
        private BC_PAR_Secuencia[] bC_PAR_SecuenciaField;
        
        private BC_REL_TipoProcesoMovimientos[] bC_REL_TipoProcesoMovimientosField;
        
        private string tpro_estadoField;
        
        private System.DateTime tpro_fecha_creacionField;
        
        private System.Nullable<System.DateTime> tpro_fecha_modificacionField;
        
        private int tpro_idField;
        
        private string tpro_nombreField;
        
        private string tpro_usuario_creacionField;
        
        private string tpro_usuario_modificacionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_PAR_DocumentosImpresion_Cab[] BC_PAR_DocumentosImpresion_Cab {
            get {
                return this.bC_PAR_DocumentosImpresion_CabField;
            }
            set {
                this.bC_PAR_DocumentosImpresion_CabField = value;
                this.RaisePropertyChanged("BC_PAR_DocumentosImpresion_Cab");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public BC_PAR_Secuencia[] BC_PAR_Secuencia {
            get {
                return this.bC_PAR_SecuenciaField;
            }
            set {
                this.bC_PAR_SecuenciaField = value;
                this.RaisePropertyChanged("BC_PAR_Secuencia");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public BC_REL_TipoProcesoMovimientos[] BC_REL_TipoProcesoMovimientos {
            get {
                return this.bC_REL_TipoProcesoMovimientosField;
            }
            set {
                this.bC_REL_TipoProcesoMovimientosField = value;
                this.RaisePropertyChanged("BC_REL_TipoProcesoMovimientos");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string tpro_estado {
            get {
                return this.tpro_estadoField;
            }
            set {
                this.tpro_estadoField = value;
                this.RaisePropertyChanged("tpro_estado");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime tpro_fecha_creacion {
            get {
                return this.tpro_fecha_creacionField;
            }
            set {
                this.tpro_fecha_creacionField = value;
                this.RaisePropertyChanged("tpro_fecha_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> tpro_fecha_modificacion {
            get {
                return this.tpro_fecha_modificacionField;
            }
            set {
                this.tpro_fecha_modificacionField = value;
                this.RaisePropertyChanged("tpro_fecha_modificacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int tpro_id {
            get {
                return this.tpro_idField;
            }
            set {
                this.tpro_idField = value;
                this.RaisePropertyChanged("tpro_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string tpro_nombre {
            get {
                return this.tpro_nombreField;
            }
            set {
                this.tpro_nombreField = value;
                this.RaisePropertyChanged("tpro_nombre");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string tpro_usuario_creacion {
            get {
                return this.tpro_usuario_creacionField;
            }
            set {
                this.tpro_usuario_creacionField = value;
                this.RaisePropertyChanged("tpro_usuario_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string tpro_usuario_modificacion {
            get {
                return this.tpro_usuario_modificacionField;
            }
            set {
                this.tpro_usuario_modificacionField = value;
                this.RaisePropertyChanged("tpro_usuario_modificacion");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BC_PAR_DocumentosImpresion_Cab : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_DocumentosImpresion_Det[] bC_PAR_DocumentosImpresion_DetField;
        
        private BC_PAR_TipoMovimientos bC_PAR_TipoMovimientosField;
        
        private BC_PAR_TipoProceso bC_PAR_TipoProcesoField;
        
        private string dim_estadoField;
        
        private System.Nullable<System.DateTime> dim_fecha_creacionField;
        
        private System.Nullable<System.DateTime> dim_fecha_modificacionField;
        
        private int dim_idField;
        
        private System.Nullable<int> dim_numero_impresionesField;
        
        private string dim_tiene_desgloseField;
        
        private string dim_usuario_creacionField;
        
        private string dim_usuario_modificacionField;
        
        private string envio_posField;
        
        private System.Nullable<int> tmov_idField;
        
        private System.Nullable<int> tpro_idField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_PAR_DocumentosImpresion_Det[] BC_PAR_DocumentosImpresion_Det {
            get {
                return this.bC_PAR_DocumentosImpresion_DetField;
            }
            set {
                this.bC_PAR_DocumentosImpresion_DetField = value;
                this.RaisePropertyChanged("BC_PAR_DocumentosImpresion_Det");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BC_PAR_TipoMovimientos BC_PAR_TipoMovimientos {
            get {
                return this.bC_PAR_TipoMovimientosField;
            }
            set {
                this.bC_PAR_TipoMovimientosField = value;
                this.RaisePropertyChanged("BC_PAR_TipoMovimientos");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BC_PAR_TipoProceso BC_PAR_TipoProceso {
            get {
                return this.bC_PAR_TipoProcesoField;
            }
            set {
                this.bC_PAR_TipoProcesoField = value;
                this.RaisePropertyChanged("BC_PAR_TipoProceso");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string dim_estado {
            get {
                return this.dim_estadoField;
            }
            set {
                this.dim_estadoField = value;
                this.RaisePropertyChanged("dim_estado");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> dim_fecha_creacion {
            get {
                return this.dim_fecha_creacionField;
            }
            set {
                this.dim_fecha_creacionField = value;
                this.RaisePropertyChanged("dim_fecha_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> dim_fecha_modificacion {
            get {
                return this.dim_fecha_modificacionField;
            }
            set {
                this.dim_fecha_modificacionField = value;
                this.RaisePropertyChanged("dim_fecha_modificacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int dim_id {
            get {
                return this.dim_idField;
            }
            set {
                this.dim_idField = value;
                this.RaisePropertyChanged("dim_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<int> dim_numero_impresiones {
            get {
                return this.dim_numero_impresionesField;
            }
            set {
                this.dim_numero_impresionesField = value;
                this.RaisePropertyChanged("dim_numero_impresiones");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string dim_tiene_desglose {
            get {
                return this.dim_tiene_desgloseField;
            }
            set {
                this.dim_tiene_desgloseField = value;
                this.RaisePropertyChanged("dim_tiene_desglose");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string dim_usuario_creacion {
            get {
                return this.dim_usuario_creacionField;
            }
            set {
                this.dim_usuario_creacionField = value;
                this.RaisePropertyChanged("dim_usuario_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string dim_usuario_modificacion {
            get {
                return this.dim_usuario_modificacionField;
            }
            set {
                this.dim_usuario_modificacionField = value;
                this.RaisePropertyChanged("dim_usuario_modificacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string envio_pos {
            get {
                return this.envio_posField;
            }
            set {
                this.envio_posField = value;
                this.RaisePropertyChanged("envio_pos");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<int> tmov_id {
            get {
                return this.tmov_idField;
            }
            set {
                this.tmov_idField = value;
                this.RaisePropertyChanged("tmov_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<int> tpro_id {
            get {
                return this.tpro_idField;
            }
            set {
                this.tpro_idField = value;
                this.RaisePropertyChanged("tpro_id");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BC_PAR_DocumentosImpresion_Det : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_DocumentosImpresion_Cab bC_PAR_DocumentosImpresion_CabField;
        
        private int dim_idField;
        
        private string dimd_alineacionField;
        
        private string dimd_descripcionField;
        
        private string dimd_estadoField;
        
        private System.Nullable<System.DateTime> dimd_fecha_creacionField;
        
        private System.Nullable<System.DateTime> dimd_fecha_modificacionField;
        
        private int dimd_idField;
        
        private string dimd_nombre_campoField;
        
        private string dimd_nombre_tablaField;
        
        private System.Nullable<int> dimd_ordenField;
        
        private string dimd_tipo_ubicacionField;
        
        private string dimd_usuario_creacionField;
        
        private string dimd_usuario_modificacionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BC_PAR_DocumentosImpresion_Cab BC_PAR_DocumentosImpresion_Cab {
            get {
                return this.bC_PAR_DocumentosImpresion_CabField;
            }
            set {
                this.bC_PAR_DocumentosImpresion_CabField = value;
                this.RaisePropertyChanged("BC_PAR_DocumentosImpresion_Cab");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int dim_id {
            get {
                return this.dim_idField;
            }
            set {
                this.dim_idField = value;
                this.RaisePropertyChanged("dim_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string dimd_alineacion {
            get {
                return this.dimd_alineacionField;
            }
            set {
                this.dimd_alineacionField = value;
                this.RaisePropertyChanged("dimd_alineacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string dimd_descripcion {
            get {
                return this.dimd_descripcionField;
            }
            set {
                this.dimd_descripcionField = value;
                this.RaisePropertyChanged("dimd_descripcion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string dimd_estado {
            get {
                return this.dimd_estadoField;
            }
            set {
                this.dimd_estadoField = value;
                this.RaisePropertyChanged("dimd_estado");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> dimd_fecha_creacion {
            get {
                return this.dimd_fecha_creacionField;
            }
            set {
                this.dimd_fecha_creacionField = value;
                this.RaisePropertyChanged("dimd_fecha_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> dimd_fecha_modificacion {
            get {
                return this.dimd_fecha_modificacionField;
            }
            set {
                this.dimd_fecha_modificacionField = value;
                this.RaisePropertyChanged("dimd_fecha_modificacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int dimd_id {
            get {
                return this.dimd_idField;
            }
            set {
                this.dimd_idField = value;
                this.RaisePropertyChanged("dimd_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string dimd_nombre_campo {
            get {
                return this.dimd_nombre_campoField;
            }
            set {
                this.dimd_nombre_campoField = value;
                this.RaisePropertyChanged("dimd_nombre_campo");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string dimd_nombre_tabla {
            get {
                return this.dimd_nombre_tablaField;
            }
            set {
                this.dimd_nombre_tablaField = value;
                this.RaisePropertyChanged("dimd_nombre_tabla");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<int> dimd_orden {
            get {
                return this.dimd_ordenField;
            }
            set {
                this.dimd_ordenField = value;
                this.RaisePropertyChanged("dimd_orden");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string dimd_tipo_ubicacion {
            get {
                return this.dimd_tipo_ubicacionField;
            }
            set {
                this.dimd_tipo_ubicacionField = value;
                this.RaisePropertyChanged("dimd_tipo_ubicacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string dimd_usuario_creacion {
            get {
                return this.dimd_usuario_creacionField;
            }
            set {
                this.dimd_usuario_creacionField = value;
                this.RaisePropertyChanged("dimd_usuario_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string dimd_usuario_modificacion {
            get {
                return this.dimd_usuario_modificacionField;
            }
            set {
                this.dimd_usuario_modificacionField = value;
                this.RaisePropertyChanged("dimd_usuario_modificacion");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BC_PAR_TipoMovimientos : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_DocumentosImpresion_Cab[] bC_PAR_DocumentosImpresion_CabField;
        
        private BC_REL_TipoProcesoMovimientos[] bC_REL_TipoProcesoMovimientosField;
        
        private string tmov_abreviaturaField;
        
        private string tmov_estadoField;
        
        private System.DateTime tmov_fecha_creacionField;
        
        private System.Nullable<System.DateTime> tmov_fecha_modificacionField;
        
        private int tmov_idField;
        
        private string tmov_nombreField;
        
        private string tmov_usuario_creacionField;
        
        private string tmov_usuario_modificacionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_PAR_DocumentosImpresion_Cab[] BC_PAR_DocumentosImpresion_Cab {
            get {
                return this.bC_PAR_DocumentosImpresion_CabField;
            }
            set {
                this.bC_PAR_DocumentosImpresion_CabField = value;
                this.RaisePropertyChanged("BC_PAR_DocumentosImpresion_Cab");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public BC_REL_TipoProcesoMovimientos[] BC_REL_TipoProcesoMovimientos {
            get {
                return this.bC_REL_TipoProcesoMovimientosField;
            }
            set {
                this.bC_REL_TipoProcesoMovimientosField = value;
                this.RaisePropertyChanged("BC_REL_TipoProcesoMovimientos");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string tmov_abreviatura {
            get {
                return this.tmov_abreviaturaField;
            }
            set {
                this.tmov_abreviaturaField = value;
                this.RaisePropertyChanged("tmov_abreviatura");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string tmov_estado {
            get {
                return this.tmov_estadoField;
            }
            set {
                this.tmov_estadoField = value;
                this.RaisePropertyChanged("tmov_estado");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime tmov_fecha_creacion {
            get {
                return this.tmov_fecha_creacionField;
            }
            set {
                this.tmov_fecha_creacionField = value;
                this.RaisePropertyChanged("tmov_fecha_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> tmov_fecha_modificacion {
            get {
                return this.tmov_fecha_modificacionField;
            }
            set {
                this.tmov_fecha_modificacionField = value;
                this.RaisePropertyChanged("tmov_fecha_modificacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int tmov_id {
            get {
                return this.tmov_idField;
            }
            set {
                this.tmov_idField = value;
                this.RaisePropertyChanged("tmov_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string tmov_nombre {
            get {
                return this.tmov_nombreField;
            }
            set {
                this.tmov_nombreField = value;
                this.RaisePropertyChanged("tmov_nombre");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string tmov_usuario_creacion {
            get {
                return this.tmov_usuario_creacionField;
            }
            set {
                this.tmov_usuario_creacionField = value;
                this.RaisePropertyChanged("tmov_usuario_creacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string tmov_usuario_modificacion {
            get {
                return this.tmov_usuario_modificacionField;
            }
            set {
                this.tmov_usuario_modificacionField = value;
                this.RaisePropertyChanged("tmov_usuario_modificacion");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BC_REL_TipoProcesoMovimientos : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosArqueo_Cab[] bC_MovimientosArqueo_CabField;
        
        private BC_MovimientosBoveda_Cab[] bC_MovimientosBoveda_CabField;

        private BC_MovimientosCaja_Cab[] bC_MovimientosCaja_CabField;
        
        private BC_PAR_TipoMovimientos bC_PAR_TipoMovimientosField;
        
        private BC_PAR_TipoProceso bC_PAR_TipoProcesoField;
        
        private int tmov_idField;
        
        private string tprmo_acepta_chequesField;
        
        private string tprmo_estadoField;
        
        private int tprmo_idField;
        
        private string tprmo_muestra_resumenField;
        
        private string tprmo_operacionField;
        
        private int tpro_idField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
                this.RaisePropertyChanged("ExtensionData");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_MovimientosArqueo_Cab[] BC_MovimientosArqueo_Cab {
            get {
                return this.bC_MovimientosArqueo_CabField;
            }
            set {
                this.bC_MovimientosArqueo_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosArqueo_Cab");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public BC_MovimientosBoveda_Cab[] BC_MovimientosBoveda_Cab {
            get {
                return this.bC_MovimientosBoveda_CabField;
            }
            set {
                this.bC_MovimientosBoveda_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosBoveda_Cab");
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public BC_MovimientosCaja_Cab[] BC_MovimientosCaja_Cab {
            get {
                return this.bC_MovimientosCaja_CabField;
            }
            set {
                this.bC_MovimientosCaja_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosCaja_Cab");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BC_PAR_TipoMovimientos BC_PAR_TipoMovimientos {
            get {
                return this.bC_PAR_TipoMovimientosField;
            }
            set {
                this.bC_PAR_TipoMovimientosField = value;
                this.RaisePropertyChanged("BC_PAR_TipoMovimientos");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BC_PAR_TipoProceso BC_PAR_TipoProceso {
            get {
                return this.bC_PAR_TipoProcesoField;
            }
            set {
                this.bC_PAR_TipoProcesoField = value;
                this.RaisePropertyChanged("BC_PAR_TipoProceso");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int tmov_id {
            get {
                return this.tmov_idField;
            }
            set {
                this.tmov_idField = value;
                this.RaisePropertyChanged("tmov_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string tprmo_acepta_cheques {
            get {
                return this.tprmo_acepta_chequesField;
            }
            set {
                this.tprmo_acepta_chequesField = value;
                this.RaisePropertyChanged("tprmo_acepta_cheques");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string tprmo_estado {
            get {
                return this.tprmo_estadoField;
            }
            set {
                this.tprmo_estadoField = value;
                this.RaisePropertyChanged("tprmo_estado");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int tprmo_id {
            get {
                return this.tprmo_idField;
            }
            set {
                this.tprmo_idField = value;
                this.RaisePropertyChanged("tprmo_id");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string tprmo_muestra_resumen {
            get {
                return this.tprmo_muestra_resumenField;
            }
            set {
                this.tprmo_muestra_resumenField = value;
                this.RaisePropertyChanged("tprmo_muestra_resumen");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string tprmo_operacion {
            get {
                return this.tprmo_operacionField;
            }
            set {
                this.tprmo_operacionField = value;
                this.RaisePropertyChanged("tprmo_operacion");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int tpro_id {
            get {
                return this.tpro_idField;
            }
            set {
                this.tpro_idField = value;
                this.RaisePropertyChanged("tpro_id");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PV_IPCLIENTES : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ipClienteField;
        
        private string ipServidorField;
        
        private System.Nullable<long> numCajaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ipCliente {
            get {
                return this.ipClienteField;
            }
            set {
                this.ipClienteField = value;
                this.RaisePropertyChanged("ipCliente");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ipServidor {
            get {
                return this.ipServidorField;
            }
            set {
                this.ipServidorField = value;
                this.RaisePropertyChanged("ipServidor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<long> numCaja {
            get {
                return this.numCajaField;
            }
            set {
                this.numCajaField = value;
                this.RaisePropertyChanged("numCaja");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Usuario : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string apellidoField;
        
        private string cedulaField;
        
        private string emailField;
        
        private string estadoField;
        
        private string grupoField;
        
        private string nombreField;
        
        private string nombreCortoField;
        
        private string perfil_ReferenciaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Apellido {
            get {
                return this.apellidoField;
            }
            set {
                this.apellidoField = value;
                this.RaisePropertyChanged("Apellido");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Cedula {
            get {
                return this.cedulaField;
            }
            set {
                this.cedulaField = value;
                this.RaisePropertyChanged("Cedula");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
                this.RaisePropertyChanged("Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Grupo {
            get {
                return this.grupoField;
            }
            set {
                this.grupoField = value;
                this.RaisePropertyChanged("Grupo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
                this.RaisePropertyChanged("Nombre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string NombreCorto {
            get {
                return this.nombreCortoField;
            }
            set {
                this.nombreCortoField = value;
                this.RaisePropertyChanged("NombreCorto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Perfil_Referencia {
            get {
                return this.perfil_ReferenciaField;
            }
            set {
                this.perfil_ReferenciaField = value;
                this.RaisePropertyChanged("Perfil_Referencia");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BC_Cajas : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string cja_descuento_aplicadoField;
        
        private string cja_estado_cierreField;
        
        private string cja_estado_cuadreField;
        
        private System.DateTime cja_fecha_hora_aperturaField;
        
        private System.Nullable<System.DateTime> cja_fecha_hora_cierreField;
        
        private string cja_id_bodegaField;
        
        private string cja_id_cajaField;
        
        private string cja_ip_maquinaField;
        
        private System.Nullable<decimal> cja_monto_descuadreField;
        
        private System.Nullable<decimal> cja_monto_descuadre_chequeField;
        
        private System.Nullable<decimal> cja_monto_descuadre_efectivoField;
        
        private string cja_observacionField;
        
        private string cja_observacion_sobrantesField;
        
        private string cja_oficinaField;
        
        private string cja_secuenciaField;
        
        private string cja_sucursalField;
        
        private string cja_usuarioField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string cja_descuento_aplicado {
            get {
                return this.cja_descuento_aplicadoField;
            }
            set {
                this.cja_descuento_aplicadoField = value;
                this.RaisePropertyChanged("cja_descuento_aplicado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string cja_estado_cierre {
            get {
                return this.cja_estado_cierreField;
            }
            set {
                this.cja_estado_cierreField = value;
                this.RaisePropertyChanged("cja_estado_cierre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cja_estado_cuadre {
            get {
                return this.cja_estado_cuadreField;
            }
            set {
                this.cja_estado_cuadreField = value;
                this.RaisePropertyChanged("cja_estado_cuadre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime cja_fecha_hora_apertura {
            get {
                return this.cja_fecha_hora_aperturaField;
            }
            set {
                this.cja_fecha_hora_aperturaField = value;
                this.RaisePropertyChanged("cja_fecha_hora_apertura");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> cja_fecha_hora_cierre {
            get {
                return this.cja_fecha_hora_cierreField;
            }
            set {
                this.cja_fecha_hora_cierreField = value;
                this.RaisePropertyChanged("cja_fecha_hora_cierre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string cja_id_bodega {
            get {
                return this.cja_id_bodegaField;
            }
            set {
                this.cja_id_bodegaField = value;
                this.RaisePropertyChanged("cja_id_bodega");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string cja_id_caja {
            get {
                return this.cja_id_cajaField;
            }
            set {
                this.cja_id_cajaField = value;
                this.RaisePropertyChanged("cja_id_caja");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string cja_ip_maquina {
            get {
                return this.cja_ip_maquinaField;
            }
            set {
                this.cja_ip_maquinaField = value;
                this.RaisePropertyChanged("cja_ip_maquina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<decimal> cja_monto_descuadre {
            get {
                return this.cja_monto_descuadreField;
            }
            set {
                this.cja_monto_descuadreField = value;
                this.RaisePropertyChanged("cja_monto_descuadre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<decimal> cja_monto_descuadre_cheque {
            get {
                return this.cja_monto_descuadre_chequeField;
            }
            set {
                this.cja_monto_descuadre_chequeField = value;
                this.RaisePropertyChanged("cja_monto_descuadre_cheque");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> cja_monto_descuadre_efectivo {
            get {
                return this.cja_monto_descuadre_efectivoField;
            }
            set {
                this.cja_monto_descuadre_efectivoField = value;
                this.RaisePropertyChanged("cja_monto_descuadre_efectivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string cja_observacion {
            get {
                return this.cja_observacionField;
            }
            set {
                this.cja_observacionField = value;
                this.RaisePropertyChanged("cja_observacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string cja_observacion_sobrantes {
            get {
                return this.cja_observacion_sobrantesField;
            }
            set {
                this.cja_observacion_sobrantesField = value;
                this.RaisePropertyChanged("cja_observacion_sobrantes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string cja_oficina {
            get {
                return this.cja_oficinaField;
            }
            set {
                this.cja_oficinaField = value;
                this.RaisePropertyChanged("cja_oficina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string cja_secuencia {
            get {
                return this.cja_secuenciaField;
            }
            set {
                this.cja_secuenciaField = value;
                this.RaisePropertyChanged("cja_secuencia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string cja_sucursal {
            get {
                return this.cja_sucursalField;
            }
            set {
                this.cja_sucursalField = value;
                this.RaisePropertyChanged("cja_sucursal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string cja_usuario {
            get {
                return this.cja_usuarioField;
            }
            set {
                this.cja_usuarioField = value;
                this.RaisePropertyChanged("cja_usuario");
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

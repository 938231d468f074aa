namespace LogicaNegociosPV.Proxy.ws_pventa {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BC_MovimientosArqueo_Cab : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosArqueo_Det[] bC_MovimientosArqueo_DetField;
        
        private BC_REL_TipoProcesoMovimientos bC_REL_TipoProcesoMovimientosField;
        
        private decimal mar_cantidadField;
        
        private decimal mar_diferencia_chequeField;
        
        private decimal mar_diferencia_efectivoField;
        
        private string mar_estadoField;
        
        private System.DateTime mar_fechaField;
        
        private int mar_idField;
        
        private string mar_oficinaField;
        
        private string mar_serie_movimientoField;
        
        private string mar_sucursalField;
        
        private string mar_usuarioField;
        
        private string mar_usuario_cajaField;
        
        private string mar_usuario_custodioField;
        
        private int tprmo_idField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_MovimientosArqueo_Det[] BC_MovimientosArqueo_Det {
            get {
                return this.bC_MovimientosArqueo_DetField;
            }
            set {
                this.bC_MovimientosArqueo_DetField = value;
                this.RaisePropertyChanged("BC_MovimientosArqueo_Det");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BC_REL_TipoProcesoMovimientos BC_REL_TipoProcesoMovimientos {
            get {
                return this.bC_REL_TipoProcesoMovimientosField;
            }
            set {
                this.bC_REL_TipoProcesoMovimientosField = value;
                this.RaisePropertyChanged("BC_REL_TipoProcesoMovimientos");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal mar_cantidad {
            get {
                return this.mar_cantidadField;
            }
            set {
                this.mar_cantidadField = value;
                this.RaisePropertyChanged("mar_cantidad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal mar_diferencia_cheque {
            get {
                return this.mar_diferencia_chequeField;
            }
            set {
                this.mar_diferencia_chequeField = value;
                this.RaisePropertyChanged("mar_diferencia_cheque");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal mar_diferencia_efectivo {
            get {
                return this.mar_diferencia_efectivoField;
            }
            set {
                this.mar_diferencia_efectivoField = value;
                this.RaisePropertyChanged("mar_diferencia_efectivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string mar_estado {
            get {
                return this.mar_estadoField;
            }
            set {
                this.mar_estadoField = value;
                this.RaisePropertyChanged("mar_estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime mar_fecha {
            get {
                return this.mar_fechaField;
            }
            set {
                this.mar_fechaField = value;
                this.RaisePropertyChanged("mar_fecha");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int mar_id {
            get {
                return this.mar_idField;
            }
            set {
                this.mar_idField = value;
                this.RaisePropertyChanged("mar_id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string mar_oficina {
            get {
                return this.mar_oficinaField;
            }
            set {
                this.mar_oficinaField = value;
                this.RaisePropertyChanged("mar_oficina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string mar_serie_movimiento {
            get {
                return this.mar_serie_movimientoField;
            }
            set {
                this.mar_serie_movimientoField = value;
                this.RaisePropertyChanged("mar_serie_movimiento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string mar_sucursal {
            get {
                return this.mar_sucursalField;
            }
            set {
                this.mar_sucursalField = value;
                this.RaisePropertyChanged("mar_sucursal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string mar_usuario {
            get {
                return this.mar_usuarioField;
            }
            set {
                this.mar_usuarioField = value;
                this.RaisePropertyChanged("mar_usuario");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string mar_usuario_caja {
            get {
                return this.mar_usuario_cajaField;
            }
            set {
                this.mar_usuario_cajaField = value;
                this.RaisePropertyChanged("mar_usuario_caja");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string mar_usuario_custodio {
            get {
                return this.mar_usuario_custodioField;
            }
            set {
                this.mar_usuario_custodioField = value;
                this.RaisePropertyChanged("mar_usuario_custodio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int tprmo_id {
            get {
                return this.tprmo_idField;
            }
            set {
                this.tprmo_idField = value;
                this.RaisePropertyChanged("tprmo_id");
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
    public partial class BC_MovimientosArqueo_Det : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosArqueo_Cab bC_MovimientosArqueo_CabField;
        
        private BC_PAR_TipoDenominacion bC_PAR_TipoDenominacionField;
        
        private int mad_cantidadField;
        
        private decimal mad_montoField;
        
        private string mar_serie_movimientoField;
        
        private int tden_idField;
        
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
        public BC_MovimientosArqueo_Cab BC_MovimientosArqueo_Cab {
            get {
                return this.bC_MovimientosArqueo_CabField;
            }
            set {
                this.bC_MovimientosArqueo_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosArqueo_Cab");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BC_PAR_TipoDenominacion BC_PAR_TipoDenominacion {
            get {
                return this.bC_PAR_TipoDenominacionField;
            }
            set {
                this.bC_PAR_TipoDenominacionField = value;
                this.RaisePropertyChanged("BC_PAR_TipoDenominacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int mad_cantidad {
            get {
                return this.mad_cantidadField;
            }
            set {
                this.mad_cantidadField = value;
                this.RaisePropertyChanged("mad_cantidad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal mad_monto {
            get {
                return this.mad_montoField;
            }
            set {
                this.mad_montoField = value;
                this.RaisePropertyChanged("mad_monto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string mar_serie_movimiento {
            get {
                return this.mar_serie_movimientoField;
            }
            set {
                this.mar_serie_movimientoField = value;
                this.RaisePropertyChanged("mar_serie_movimiento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int tden_id {
            get {
                return this.tden_idField;
            }
            set {
                this.tden_idField = value;
                this.RaisePropertyChanged("tden_id");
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
    public partial class BC_PAR_TipoDenominacion : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosArqueo_Det[] bC_MovimientosArqueo_DetField;
        
        private BC_MovimientosBoveda_Det[] bC_MovimientosBoveda_DetField;
        
        private BC_MovimientosCaja_Det[] bC_MovimientosCaja_DetField;
        
        private BC_PAR_TipoMoneda bC_PAR_TipoMonedaField;
        
        private int mon_idField;
        
        private decimal tden_denominacionField;
        
        private string tden_estadoField;
        
        private System.DateTime tden_fecha_creacionField;
        
        private System.Nullable<System.DateTime> tden_fecha_modificacionField;
        
        private int tden_idField;
        
        private string tden_tipo_documentoField;
        
        private string tden_usuario_creacionField;
        
        private string tden_usuario_modificacionField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_MovimientosArqueo_Det[] BC_MovimientosArqueo_Det {
            get {
                return this.bC_MovimientosArqueo_DetField;
            }
            set {
                this.bC_MovimientosArqueo_DetField = value;
                this.RaisePropertyChanged("BC_MovimientosArqueo_Det");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public BC_MovimientosBoveda_Det[] BC_MovimientosBoveda_Det {
            get {
                return this.bC_MovimientosBoveda_DetField;
            }
            set {
                this.bC_MovimientosBoveda_DetField = value;
                this.RaisePropertyChanged("BC_MovimientosBoveda_Det");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public BC_MovimientosCaja_Det[] BC_MovimientosCaja_Det {
            get {
                return this.bC_MovimientosCaja_DetField;
            }
            set {
                this.bC_MovimientosCaja_DetField = value;
                this.RaisePropertyChanged("BC_MovimientosCaja_Det");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BC_PAR_TipoMoneda BC_PAR_TipoMoneda {
            get {
                return this.bC_PAR_TipoMonedaField;
            }
            set {
                this.bC_PAR_TipoMonedaField = value;
                this.RaisePropertyChanged("BC_PAR_TipoMoneda");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int mon_id {
            get {
                return this.mon_idField;
            }
            set {
                this.mon_idField = value;
                this.RaisePropertyChanged("mon_id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal tden_denominacion {
            get {
                return this.tden_denominacionField;
            }
            set {
                this.tden_denominacionField = value;
                this.RaisePropertyChanged("tden_denominacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string tden_estado {
            get {
                return this.tden_estadoField;
            }
            set {
                this.tden_estadoField = value;
                this.RaisePropertyChanged("tden_estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime tden_fecha_creacion {
            get {
                return this.tden_fecha_creacionField;
            }
            set {
                this.tden_fecha_creacionField = value;
                this.RaisePropertyChanged("tden_fecha_creacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<System.DateTime> tden_fecha_modificacion {
            get {
                return this.tden_fecha_modificacionField;
            }
            set {
                this.tden_fecha_modificacionField = value;
                this.RaisePropertyChanged("tden_fecha_modificacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int tden_id {
            get {
                return this.tden_idField;
            }
            set {
                this.tden_idField = value;
                this.RaisePropertyChanged("tden_id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string tden_tipo_documento {
            get {
                return this.tden_tipo_documentoField;
            }
            set {
                this.tden_tipo_documentoField = value;
                this.RaisePropertyChanged("tden_tipo_documento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string tden_usuario_creacion {
            get {
                return this.tden_usuario_creacionField;
            }
            set {
                this.tden_usuario_creacionField = value;
                this.RaisePropertyChanged("tden_usuario_creacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string tden_usuario_modificacion {
            get {
                return this.tden_usuario_modificacionField;
            }
            set {
                this.tden_usuario_modificacionField = value;
                this.RaisePropertyChanged("tden_usuario_modificacion");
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
    public partial class BC_MovimientosBoveda_Det : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosBoveda_Cab bC_MovimientosBoveda_CabField;
        
        private BC_PAR_TipoDenominacion bC_PAR_TipoDenominacionField;
        
        private int mbd_cantidadField;
        
        private decimal mbd_montoField;
        
        private string movb_serie_movimientoField;
        
        private int tden_idField;
        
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
        public BC_MovimientosBoveda_Cab BC_MovimientosBoveda_Cab {
            get {
                return this.bC_MovimientosBoveda_CabField;
            }
            set {
                this.bC_MovimientosBoveda_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosBoveda_Cab");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BC_PAR_TipoDenominacion BC_PAR_TipoDenominacion {
            get {
                return this.bC_PAR_TipoDenominacionField;
            }
            set {
                this.bC_PAR_TipoDenominacionField = value;
                this.RaisePropertyChanged("BC_PAR_TipoDenominacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int mbd_cantidad {
            get {
                return this.mbd_cantidadField;
            }
            set {
                this.mbd_cantidadField = value;
                this.RaisePropertyChanged("mbd_cantidad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal mbd_monto {
            get {
                return this.mbd_montoField;
            }
            set {
                this.mbd_montoField = value;
                this.RaisePropertyChanged("mbd_monto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string movb_serie_movimiento {
            get {
                return this.movb_serie_movimientoField;
            }
            set {
                this.movb_serie_movimientoField = value;
                this.RaisePropertyChanged("movb_serie_movimiento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int tden_id {
            get {
                return this.tden_idField;
            }
            set {
                this.tden_idField = value;
                this.RaisePropertyChanged("tden_id");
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
    public partial class BC_MovimientosBoveda_Cab : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosBoveda_Det[] bC_MovimientosBoveda_DetField;
        
        private BC_PAR_Custodios bC_PAR_CustodiosField;
        
        private BC_PAR_TipoMoneda bC_PAR_TipoMonedaField;
        
        private BC_REL_TipoProcesoMovimientos bC_REL_TipoProcesoMovimientosField;
        
        private string cus_usuario_custodioField;
        
        private string envio_posField;
        
        private int mon_idField;
        
        private decimal movb_cantidadField;
        
        private decimal movb_cantidad_chequeField;
        
        private decimal movb_cantidad_efectivoField;
        
        private string movb_comentarioField;
        
        private string movb_estadoField;
        
        private System.DateTime movb_fecha_movimientoField;
        
        private string movb_id_bodegaField;
        
        private string movb_id_cajaField;
        
        private string movb_ip_maquinaField;
        
        private int movb_numero_movimientoField;
        
        private int movb_numero_movimiento_refField;
        
        private string movb_oficinaField;
        
        private string movb_referenciaField;
        
        private decimal movb_saldoField;
        
        private decimal movb_saldo_chequeField;
        
        private decimal movb_saldo_efectivoField;
        
        private string movb_serie_movimientoField;
        
        private string movb_sucursalField;
        
        private string movb_usuarioField;
        
        private int tprmo_idField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public BC_MovimientosBoveda_Det[] BC_MovimientosBoveda_Det {
            get {
                return this.bC_MovimientosBoveda_DetField;
            }
            set {
                this.bC_MovimientosBoveda_DetField = value;
                this.RaisePropertyChanged("BC_MovimientosBoveda_Det");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BC_PAR_Custodios BC_PAR_Custodios {
            get {
                return this.bC_PAR_CustodiosField;
            }
            set {
                this.bC_PAR_CustodiosField = value;
                this.RaisePropertyChanged("BC_PAR_Custodios");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BC_PAR_TipoMoneda BC_PAR_TipoMoneda {
            get {
                return this.bC_PAR_TipoMonedaField;
            }
            set {
                this.bC_PAR_TipoMonedaField = value;
                this.RaisePropertyChanged("BC_PAR_TipoMoneda");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BC_REL_TipoProcesoMovimientos BC_REL_TipoProcesoMovimientos {
            get {
                return this.bC_REL_TipoProcesoMovimientosField;
            }
            set {
                this.bC_REL_TipoProcesoMovimientosField = value;
                this.RaisePropertyChanged("BC_REL_TipoProcesoMovimientos");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string cus_usuario_custodio {
            get {
                return this.cus_usuario_custodioField;
            }
            set {
                this.cus_usuario_custodioField = value;
                this.RaisePropertyChanged("cus_usuario_custodio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string envio_pos {
            get {
                return this.envio_posField;
            }
            set {
                this.envio_posField = value;
                this.RaisePropertyChanged("envio_pos");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int mon_id {
            get {
                return this.mon_idField;
            }
            set {
                this.mon_idField = value;
                this.RaisePropertyChanged("mon_id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal movb_cantidad {
            get {
                return this.movb_cantidadField;
            }
            set {
                this.movb_cantidadField = value;
                this.RaisePropertyChanged("movb_cantidad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal movb_cantidad_cheque {
            get {
                return this.movb_cantidad_chequeField;
            }
            set {
                this.movb_cantidad_chequeField = value;
                this.RaisePropertyChanged("movb_cantidad_cheque");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal movb_cantidad_efectivo {
            get {
                return this.movb_cantidad_efectivoField;
            }
            set {
                this.movb_cantidad_efectivoField = value;
                this.RaisePropertyChanged("movb_cantidad_efectivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string movb_comentario {
            get {
                return this.movb_comentarioField;
            }
            set {
                this.movb_comentarioField = value;
                this.RaisePropertyChanged("movb_comentario");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string movb_estado {
            get {
                return this.movb_estadoField;
            }
            set {
                this.movb_estadoField = value;
                this.RaisePropertyChanged("movb_estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public System.DateTime movb_fecha_movimiento {
            get {
                return this.movb_fecha_movimientoField;
            }
            set {
                this.movb_fecha_movimientoField = value;
                this.RaisePropertyChanged("movb_fecha_movimiento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string movb_id_bodega {
            get {
                return this.movb_id_bodegaField;
            }
            set {
                this.movb_id_bodegaField = value;
                this.RaisePropertyChanged("movb_id_bodega");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string movb_id_caja {
            get {
                return this.movb_id_cajaField;
            }
            set {
                this.movb_id_cajaField = value;
                this.RaisePropertyChanged("movb_id_caja");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string movb_ip_maquina {
            get {
                return this.movb_ip_maquinaField;
            }
            set {
                this.movb_ip_maquinaField = value;
                this.RaisePropertyChanged("movb_ip_maquina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int movb_numero_movimiento {
            get {
                return this.movb_numero_movimientoField;
            }
            set {
                this.movb_numero_movimientoField = value;
                this.RaisePropertyChanged("movb_numero_movimiento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int movb_numero_movimiento_ref {
            get {
                return this.movb_numero_movimiento_refField;
            }
            set {
                this.movb_numero_movimiento_refField = value;
                this.RaisePropertyChanged("movb_numero_movimiento_ref");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string movb_oficina {
            get {
                return this.movb_oficinaField;
            }
            set {
                this.movb_oficinaField = value;
                this.RaisePropertyChanged("movb_oficina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string movb_referencia {
            get {
                return this.movb_referenciaField;
            }
            set {
                this.movb_referenciaField = value;
                this.RaisePropertyChanged("movb_referencia");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public decimal movb_saldo {
            get {
                return this.movb_saldoField;
            }
            set {
                this.movb_saldoField = value;
                this.RaisePropertyChanged("movb_saldo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public decimal movb_saldo_cheque {
            get {
                return this.movb_saldo_chequeField;
            }
            set {
                this.movb_saldo_chequeField = value;
                this.RaisePropertyChanged("movb_saldo_cheque");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public decimal movb_saldo_efectivo {
            get {
                return this.movb_saldo_efectivoField;
            }
            set {
                this.movb_saldo_efectivoField = value;
                this.RaisePropertyChanged("movb_saldo_efectivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string movb_serie_movimiento {
            get {
                return this.movb_serie_movimientoField;
            }
            set {
                this.movb_serie_movimientoField = value;
                this.RaisePropertyChanged("movb_serie_movimiento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string movb_sucursal {
            get {
                return this.movb_sucursalField;
            }
            set {
                this.movb_sucursalField = value;
                this.RaisePropertyChanged("movb_sucursal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string movb_usuario {
            get {
                return this.movb_usuarioField;
            }
            set {
                this.movb_usuarioField = value;
                this.RaisePropertyChanged("movb_usuario");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public int tprmo_id {
            get {
                return this.tprmo_idField;
            }
            set {
                this.tprmo_idField = value;
                this.RaisePropertyChanged("tprmo_id");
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

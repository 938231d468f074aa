namespace LogicaNegociosPV.Proxy.ws_pventa {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BC_PAR_Custodios : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_CustodiosPeriodo[] bC_PAR_CustodiosPeriodoField;
        
        private string cus_estadoField;
        
        private System.DateTime cus_fecha_creacionField;
        
        private System.Nullable<System.DateTime> cus_fecha_modificacionField;
        
        private string cus_nombresField;
        
        private string cus_numero_cedulaField;
        
        private string cus_oficinaField;
        
        private string cus_perfilField;
        
        private string cus_sucursalField;
        
        private string cus_usuario_cambioField;
        
        private string cus_usuario_creacionField;
        
        private string cus_usuario_custodioField;
        
        private string cus_usuario_modificacionField;
        
        private string envio_posField;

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
        public BC_PAR_CustodiosPeriodo[] BC_PAR_CustodiosPeriodo {
            get {
                return this.bC_PAR_CustodiosPeriodoField;
            }
            set {
                this.bC_PAR_CustodiosPeriodoField = value;
                this.RaisePropertyChanged("BC_PAR_CustodiosPeriodo");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cus_estado {
            get {
                return this.cus_estadoField;
            }
            set {
                this.cus_estadoField = value;
                this.RaisePropertyChanged("cus_estado");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime cus_fecha_creacion {
            get {
                return this.cus_fecha_creacionField;
            }
            set {
                this.cus_fecha_creacionField = value;
                this.RaisePropertyChanged("cus_fecha_creacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> cus_fecha_modificacion {
            get {
                return this.cus_fecha_modificacionField;
            }
            set {
                this.cus_fecha_modificacionField = value;
                this.RaisePropertyChanged("cus_fecha_modificacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string cus_nombres {
            get {
                return this.cus_nombresField;
            }
            set {
                this.cus_nombresField = value;
                this.RaisePropertyChanged("cus_nombres");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string cus_numero_cedula {
            get {
                return this.cus_numero_cedulaField;
            }
            set {
                this.cus_numero_cedulaField = value;
                this.RaisePropertyChanged("cus_numero_cedula");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string cus_oficina {
            get {
                return this.cus_oficinaField;
            }
            set {
                this.cus_oficinaField = value;
                this.RaisePropertyChanged("cus_oficina");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string cus_perfil {
            get {
                return this.cus_perfilField;
            }
            set {
                this.cus_perfilField = value;
                this.RaisePropertyChanged("cus_perfil");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string cus_sucursal {
            get {
                return this.cus_sucursalField;
            }
            set {
                this.cus_sucursalField = value;
                this.RaisePropertyChanged("cus_sucursal");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string cus_usuario_cambio {
            get {
                return this.cus_usuario_cambioField;
            }
            set {
                this.cus_usuario_cambioField = value;
                this.RaisePropertyChanged("cus_usuario_cambio");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string cus_usuario_creacion {
            get {
                return this.cus_usuario_creacionField;
            }
            set {
                this.cus_usuario_creacionField = value;
                this.RaisePropertyChanged("cus_usuario_creacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string cus_usuario_custodio {
            get {
                return this.cus_usuario_custodioField;
            }
            set {
                this.cus_usuario_custodioField = value;
                this.RaisePropertyChanged("cus_usuario_custodio");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string cus_usuario_modificacion {
            get {
                return this.cus_usuario_modificacionField;
            }
            set {
                this.cus_usuario_modificacionField = value;
                this.RaisePropertyChanged("cus_usuario_modificacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string envio_pos {
            get {
                return this.envio_posField;
            }
            set {
                this.envio_posField = value;
                this.RaisePropertyChanged("envio_pos");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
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
    public partial class BC_PAR_CustodiosPeriodo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_PAR_Custodios bC_PAR_CustodiosField;
        
        private string cus_usuario_custodioField;
        
        private string cusp_estadoField;
        
        private System.Nullable<System.DateTime> cusp_fecha_creacionField;
        
        private System.Nullable<System.DateTime> cusp_fecha_finField;
        
        private System.Nullable<System.DateTime> cusp_fecha_inicioField;
        
        private System.Nullable<System.DateTime> cusp_fecha_modificacionField;
        
        private long cusp_idField;
        
        private string cusp_usuario_creacionField;
        
        private string cusp_usuario_modificacionField;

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
        public BC_PAR_Custodios BC_PAR_Custodios {
            get {
                return this.bC_PAR_CustodiosField;
            }
            set {
                this.bC_PAR_CustodiosField = value;
                this.RaisePropertyChanged("BC_PAR_Custodios");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cus_usuario_custodio {
            get {
                return this.cus_usuario_custodioField;
            }
            set {
                this.cus_usuario_custodioField = value;
                this.RaisePropertyChanged("cus_usuario_custodio");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string cusp_estado {
            get {
                return this.cusp_estadoField;
            }
            set {
                this.cusp_estadoField = value;
                this.RaisePropertyChanged("cusp_estado");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> cusp_fecha_creacion {
            get {
                return this.cusp_fecha_creacionField;
            }
            set {
                this.cusp_fecha_creacionField = value;
                this.RaisePropertyChanged("cusp_fecha_creacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> cusp_fecha_fin {
            get {
                return this.cusp_fecha_finField;
            }
            set {
                this.cusp_fecha_finField = value;
                this.RaisePropertyChanged("cusp_fecha_fin");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> cusp_fecha_inicio {
            get {
                return this.cusp_fecha_inicioField;
            }
            set {
                this.cusp_fecha_inicioField = value;
                this.RaisePropertyChanged("cusp_fecha_inicio");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> cusp_fecha_modificacion {
            get {
                return this.cusp_fecha_modificacionField;
            }
            set {
                this.cusp_fecha_modificacionField = value;
                this.RaisePropertyChanged("cusp_fecha_modificacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long cusp_id {
            get {
                return this.cusp_idField;
            }
            set {
                this.cusp_idField = value;
                this.RaisePropertyChanged("cusp_id");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string cusp_usuario_creacion {
            get {
                return this.cusp_usuario_creacionField;
            }
            set {
                this.cusp_usuario_creacionField = value;
                this.RaisePropertyChanged("cusp_usuario_creacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string cusp_usuario_modificacion {
            get {
                return this.cusp_usuario_modificacionField;
            }
            set {
                this.cusp_usuario_modificacionField = value;
                this.RaisePropertyChanged("cusp_usuario_modificacion");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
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
    public partial class BC_PAR_TipoMoneda : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosBoveda_Cab[] bC_MovimientosBoveda_CabField;
        
        private BC_MovimientosCaja_Cab[] bC_MovimientosCaja_CabField;
        
        private BC_PAR_TipoDenominacion[] bC_PAR_TipoDenominacionField;
        
        private string mon_codigoField;
        
        private string mon_estadoField;
        
        private System.DateTime mon_fecha_creacionField;
        
        private System.Nullable<System.DateTime> mon_fecha_modificacionField;
        
        private int mon_idField;
        
        private string mon_nombreField;
        
        private string mon_usuario_creacionField;
        
        private string mon_usuario_modificacionField;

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
        public BC_MovimientosBoveda_Cab[] BC_MovimientosBoveda_Cab {
            get {
                return this.bC_MovimientosBoveda_CabField;
            }
            set {
                this.bC_MovimientosBoveda_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosBoveda_Cab");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public BC_MovimientosCaja_Cab[] BC_MovimientosCaja_Cab {
            get {
                return this.bC_MovimientosCaja_CabField;
            }
            set {
                this.bC_MovimientosCaja_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosCaja_Cab");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public BC_PAR_TipoDenominacion[] BC_PAR_TipoDenominacion {
            get {
                return this.bC_PAR_TipoDenominacionField;
            }
            set {
                this.bC_PAR_TipoDenominacionField = value;
                this.RaisePropertyChanged("BC_PAR_TipoDenominacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string mon_codigo {
            get {
                return this.mon_codigoField;
            }
            set {
                this.mon_codigoField = value;
                this.RaisePropertyChanged("mon_codigo");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string mon_estado {
            get {
                return this.mon_estadoField;
            }
            set {
                this.mon_estadoField = value;
                this.RaisePropertyChanged("mon_estado");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime mon_fecha_creacion {
            get {
                return this.mon_fecha_creacionField;
            }
            set {
                this.mon_fecha_creacionField = value;
                this.RaisePropertyChanged("mon_fecha_creacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> mon_fecha_modificacion {
            get {
                return this.mon_fecha_modificacionField;
            }
            set {
                this.mon_fecha_modificacionField = value;
                this.RaisePropertyChanged("mon_fecha_modificacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int mon_id {
            get {
                return this.mon_idField;
            }
            set {
                this.mon_idField = value;
                this.RaisePropertyChanged("mon_id");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string mon_nombre {
            get {
                return this.mon_nombreField;
            }
            set {
                this.mon_nombreField = value;
                this.RaisePropertyChanged("mon_nombre");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string mon_usuario_creacion {
            get {
                return this.mon_usuario_creacionField;
            }
            set {
                this.mon_usuario_creacionField = value;
                this.RaisePropertyChanged("mon_usuario_creacion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string mon_usuario_modificacion {
            get {
                return this.mon_usuario_modificacionField;
            }
            set {
                this.mon_usuario_modificacionField = value;
                this.RaisePropertyChanged("mon_usuario_modificacion");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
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
    public partial class BC_MovimientosCaja_Cab : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosCaja_Det[] bC_MovimientosCaja_DetField;
        
        private BC_PAR_Custodios bC_PAR_CustodiosField;
        
        private BC_PAR_TipoMoneda bC_PAR_TipoMonedaField;
        
        private BC_REL_TipoProcesoMovimientos bC_REL_TipoProcesoMovimientosField;
        
        private string cus_usuario_custodioField;
        
        private string envio_posField;
        
        private int mon_idField;
        
        private decimal movc_cantidadField;
        
        private System.Nullable<decimal> movc_cantidad_chequeField;
        
        private System.Nullable<decimal> movc_cantidad_efectivoField;
        
        private System.Nullable<decimal> movc_cantidad_otrosField;
        
        private string movc_descripcionField;
        
        private string movc_estadoField;
        
        private System.DateTime movc_fecha_movimientoField;
        
        private string movc_id_bodegaField;
        
        private string movc_id_cajaField;
        
        private string movc_ip_maquinaField;
        
        private int movc_numero_movimientoField;
        
        private int movc_numero_movimiento_refField;
        
        private string movc_oficinaField;
        
        private string movc_referenciaField;
        
        private decimal movc_saldoField;
        
        private System.Nullable<decimal> movc_saldo_chequesField;
        
        private string movc_serie_movimientoField;
        
        private string movc_sucursalField;
        
        private string movc_usuarioField;
        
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
        public BC_MovimientosCaja_Det[] BC_MovimientosCaja_Det {
            get {
                return this.bC_MovimientosCaja_DetField;
            }
            set {
                this.bC_MovimientosCaja_DetField = value;
                this.RaisePropertyChanged("BC_MovimientosCaja_Det");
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
        public decimal movc_cantidad {
            get {
                return this.movc_cantidadField;
            }
            set {
                this.movc_cantidadField = value;
                this.RaisePropertyChanged("movc_cantidad");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<decimal> movc_cantidad_cheque {
            get {
                return this.movc_cantidad_chequeField;
            }
            set {
                this.movc_cantidad_chequeField = value;
                this.RaisePropertyChanged("movc_cantidad_cheque");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> movc_cantidad_efectivo {
            get {
                return this.movc_cantidad_efectivoField;
            }
            set {
                this.movc_cantidad_efectivoField = value;
                this.RaisePropertyChanged("movc_cantidad_efectivo");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<decimal> movc_cantidad_otros {
            get {
                return this.movc_cantidad_otrosField;
            }
            set {
                this.movc_cantidad_otrosField = value;
                this.RaisePropertyChanged("movc_cantidad_otros");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string movc_descripcion {
            get {
                return this.movc_descripcionField;
            }
            set {
                this.movc_descripcionField = value;
                this.RaisePropertyChanged("movc_descripcion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string movc_estado {
            get {
                return this.movc_estadoField;
            }
            set {
                this.movc_estadoField = value;
                this.RaisePropertyChanged("movc_estado");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public System.DateTime movc_fecha_movimiento {
            get {
                return this.movc_fecha_movimientoField;
            }
            set {
                this.movc_fecha_movimientoField = value;
                this.RaisePropertyChanged("movc_fecha_movimiento");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string movc_id_bodega {
            get {
                return this.movc_id_bodegaField;
            }
            set {
                this.movc_id_bodegaField = value;
                this.RaisePropertyChanged("movc_id_bodega");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string movc_id_caja {
            get {
                return this.movc_id_cajaField;
            }
            set {
                this.movc_id_cajaField = value;
                this.RaisePropertyChanged("movc_id_caja");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string movc_ip_maquina {
            get {
                return this.movc_ip_maquinaField;
            }
            set {
                this.movc_ip_maquinaField = value;
                this.RaisePropertyChanged("movc_ip_maquina");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int movc_numero_movimiento {
            get {
                return this.movc_numero_movimientoField;
            }
            set {
                this.movc_numero_movimientoField = value;
                this.RaisePropertyChanged("movc_numero_movimiento");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public int movc_numero_movimiento_ref {
            get {
                return this.movc_numero_movimiento_refField;
            }
            set {
                this.movc_numero_movimiento_refField = value;
                this.RaisePropertyChanged("movc_numero_movimiento_ref");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string movc_oficina {
            get {
                return this.movc_oficinaField;
            }
            set {
                this.movc_oficinaField = value;
                this.RaisePropertyChanged("movc_oficina");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string movc_referencia {
            get {
                return this.movc_referenciaField;
            }
            set {
                this.movc_referenciaField = value;
                this.RaisePropertyChanged("movc_referencia");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public decimal movc_saldo {
            get {
                return this.movc_saldoField;
            }
            set {
                this.movc_saldoField = value;
                this.RaisePropertyChanged("movc_saldo");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public System.Nullable<decimal> movc_saldo_cheques {
            get {
                return this.movc_saldo_chequesField;
            }
            set {
                this.movc_saldo_chequesField = value;
                this.RaisePropertyChanged("movc_saldo_cheques");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string movc_serie_movimiento {
            get {
                return this.movc_serie_movimientoField;
            }
            set {
                this.movc_serie_movimientoField = value;
                this.RaisePropertyChanged("movc_serie_movimiento");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string movc_sucursal {
            get {
                return this.movc_sucursalField;
            }
            set {
                this.movc_sucursalField = value;
                this.RaisePropertyChanged("movc_sucursal");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string movc_usuario {
            get {
                return this.movc_usuarioField;
            }
            set {
                this.movc_usuarioField = value;
                this.RaisePropertyChanged("movc_usuario");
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

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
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
    public partial class BC_MovimientosCaja_Det : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private BC_MovimientosCaja_Cab bC_MovimientosCaja_CabField;
        
        private BC_PAR_TipoDenominacion bC_PAR_TipoDenominacionField;
        
        private int mcd_cantidadField;
        
        private decimal mcd_montoField;
        
        private string movc_serie_movimientoField;
        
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
        public BC_MovimientosCaja_Cab BC_MovimientosCaja_Cab {
            get {
                return this.bC_MovimientosCaja_CabField;
            }
            set {
                this.bC_MovimientosCaja_CabField = value;
                this.RaisePropertyChanged("BC_MovimientosCaja_Cab");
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
        public int mcd_cantidad {
            get {
                return this.mcd_cantidadField;
            }
            set {
                this.mcd_cantidadField = value;
                this.RaisePropertyChanged("mcd_cantidad");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal mcd_monto {
            get {
                return this.mcd_montoField;
            }
            set {
                this.mcd_montoField = value;
                this.RaisePropertyChanged("mcd_monto");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string movc_serie_movimiento {
            get {
                return this.movc_serie_movimientoField;
            }
            set {
                this.movc_serie_movimientoField = value;
                this.RaisePropertyChanged("movc_serie_movimiento");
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

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

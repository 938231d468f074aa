namespace LogicaNegociosCaja.Proxy.wcfCajas {
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_Secuencia", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BC_PAR_Secuencia : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoProceso BC_PAR_TipoProcesoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string envio_posField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sec_companiaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sec_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sec_id_cajaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int sec_numero_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sec_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int sec_rango_inicialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sec_sucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tpro_idField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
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
        public string sec_compania {
            get {
                return this.sec_companiaField;
            }
            set {
                if ((object.ReferenceEquals(this.sec_companiaField, value) != true)) {
                    this.sec_companiaField = value;
                    this.RaisePropertyChanged("sec_compania");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sec_estado {
            get {
                return this.sec_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.sec_estadoField, value) != true)) {
                    this.sec_estadoField = value;
                    this.RaisePropertyChanged("sec_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sec_id_caja {
            get {
                return this.sec_id_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.sec_id_cajaField, value) != true)) {
                    this.sec_id_cajaField = value;
                    this.RaisePropertyChanged("sec_id_caja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sec_numero_movimiento {
            get {
                return this.sec_numero_movimientoField;
            }
            set {
                if ((this.sec_numero_movimientoField.Equals(value) != true)) {
                    this.sec_numero_movimientoField = value;
                    this.RaisePropertyChanged("sec_numero_movimiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sec_oficina {
            get {
                return this.sec_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.sec_oficinaField, value) != true)) {
                    this.sec_oficinaField = value;
                    this.RaisePropertyChanged("sec_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sec_rango_inicial {
            get {
                return this.sec_rango_inicialField;
            }
            set {
                if ((this.sec_rango_inicialField.Equals(value) != true)) {
                    this.sec_rango_inicialField = value;
                    this.RaisePropertyChanged("sec_rango_inicial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sec_sucursal {
            get {
                return this.sec_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.sec_sucursalField, value) != true)) {
                    this.sec_sucursalField = value;
                    this.RaisePropertyChanged("sec_sucursal");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(handler2, value)));
                    handler = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, handler3, handler2);
                }
                while (((object)handler != (object)handler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(handler2, value)));
                    handler = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, handler3, handler2);
                }
                while (((object)handler != (object)handler2));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="VTA_BC_ReporteArqueo", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VTA_BC_ReporteArqueo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Expr1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Expr2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Expr3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime cus_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime cus_fecha_modificacionField;
        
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
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mad_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal mad_montoField;
        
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
        private string mon_codigoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime mon_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime mon_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mon_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_nombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mon_usuario_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal tden_denominacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime tden_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime tden_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tden_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_tipo_documentoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tden_usuario_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tprmo_idField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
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
        public string Expr1 {
            get {
                return this.Expr1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Expr1Field, value) != true)) {
                    this.Expr1Field = value;
                    this.RaisePropertyChanged("Expr1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Expr2 {
            get {
                return this.Expr2Field;
            }
            set {
                if ((this.Expr2Field.Equals(value) != true)) {
                    this.Expr2Field = value;
                    this.RaisePropertyChanged("Expr2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Expr3 {
            get {
                return this.Expr3Field;
            }
            set {
                if ((this.Expr3Field.Equals(value) != true)) {
                    this.Expr3Field = value;
                    this.RaisePropertyChanged("Expr3");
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
        public System.DateTime cus_fecha_modificacion {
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
        public System.DateTime mon_fecha_modificacion {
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
        public System.DateTime tden_fecha_modificacion {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(handler2, value)));
                    handler = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, handler3, handler2);
                }
                while (((object)handler != (object)handler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(handler2, value)));
                    handler = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, handler3, handler2);
                }
                while (((object)handler != (object)handler2));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

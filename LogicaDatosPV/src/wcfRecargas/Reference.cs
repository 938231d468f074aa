namespace LogicaDatos_PV.wcfRecargas {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Transacciones", Namespace="http://schemas.datacontract.org/2004/07/Entidades")]
    [System.SerializableAttribute()]
    public partial class Transacciones : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_cajeroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_claveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_codigo_procesoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_cuponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_facturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime txb_fechaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_loteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_midField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_montoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_numautField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int txb_numtranField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_proveedorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_respuestaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_retornoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_servicioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_telefonoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_tidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string txb_tipotxField;
        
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
        public string txb_cajero {
            get {
                return this.txb_cajeroField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_cajeroField, value) != true)) {
                    this.txb_cajeroField = value;
                    this.RaisePropertyChanged("txb_cajero");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_clave {
            get {
                return this.txb_claveField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_claveField, value) != true)) {
                    this.txb_claveField = value;
                    this.RaisePropertyChanged("txb_clave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_codigo_proceso {
            get {
                return this.txb_codigo_procesoField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_codigo_procesoField, value) != true)) {
                    this.txb_codigo_procesoField = value;
                    this.RaisePropertyChanged("txb_codigo_proceso");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_cupon {
            get {
                return this.txb_cuponField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_cuponField, value) != true)) {
                    this.txb_cuponField = value;
                    this.RaisePropertyChanged("txb_cupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_factura {
            get {
                return this.txb_facturaField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_facturaField, value) != true)) {
                    this.txb_facturaField = value;
                    this.RaisePropertyChanged("txb_factura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime txb_fecha {
            get {
                return this.txb_fechaField;
            }
            set {
                if ((this.txb_fechaField.Equals(value) != true)) {
                    this.txb_fechaField = value;
                    this.RaisePropertyChanged("txb_fecha");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_lote {
            get {
                return this.txb_loteField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_loteField, value) != true)) {
                    this.txb_loteField = value;
                    this.RaisePropertyChanged("txb_lote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_mid {
            get {
                return this.txb_midField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_midField, value) != true)) {
                    this.txb_midField = value;
                    this.RaisePropertyChanged("txb_mid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_monto {
            get {
                return this.txb_montoField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_montoField, value) != true)) {
                    this.txb_montoField = value;
                    this.RaisePropertyChanged("txb_monto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_numaut {
            get {
                return this.txb_numautField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_numautField, value) != true)) {
                    this.txb_numautField = value;
                    this.RaisePropertyChanged("txb_numaut");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int txb_numtran {
            get {
                return this.txb_numtranField;
            }
            set {
                if ((this.txb_numtranField.Equals(value) != true)) {
                    this.txb_numtranField = value;
                    this.RaisePropertyChanged("txb_numtran");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_proveedor {
            get {
                return this.txb_proveedorField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_proveedorField, value) != true)) {
                    this.txb_proveedorField = value;
                    this.RaisePropertyChanged("txb_proveedor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_respuesta {
            get {
                return this.txb_respuestaField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_respuestaField, value) != true)) {
                    this.txb_respuestaField = value;
                    this.RaisePropertyChanged("txb_respuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_retorno {
            get {
                return this.txb_retornoField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_retornoField, value) != true)) {
                    this.txb_retornoField = value;
                    this.RaisePropertyChanged("txb_retorno");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_servicio {
            get {
                return this.txb_servicioField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_servicioField, value) != true)) {
                    this.txb_servicioField = value;
                    this.RaisePropertyChanged("txb_servicio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_telefono {
            get {
                return this.txb_telefonoField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_telefonoField, value) != true)) {
                    this.txb_telefonoField = value;
                    this.RaisePropertyChanged("txb_telefono");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_tid {
            get {
                return this.txb_tidField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_tidField, value) != true)) {
                    this.txb_tidField = value;
                    this.RaisePropertyChanged("txb_tid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string txb_tipotx {
            get {
                return this.txb_tipotxField;
            }
            set {
                if ((object.ReferenceEquals(this.txb_tipotxField, value) != true)) {
                    this.txb_tipotxField = value;
                    this.RaisePropertyChanged("txb_tipotx");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransaccionesClaro", Namespace="http://schemas.datacontract.org/2004/07/Entidades")]
    [System.SerializableAttribute()]
    public partial class TransaccionesClaro : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_codcajaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_codigo_inenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tx_codmsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_codsiteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_emisorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime tx_fechaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_latitudField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_longitudField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_numautField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tx_numtranField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_respuesta_socketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_retornoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_serie_facturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_servicioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tx_telefonoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tx_tpduField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tx_tpdu_respuestaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double tx_valorField;
        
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
        public string tx_codcaja {
            get {
                return this.tx_codcajaField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_codcajaField, value) != true)) {
                    this.tx_codcajaField = value;
                    this.RaisePropertyChanged("tx_codcaja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_codigo_inen {
            get {
                return this.tx_codigo_inenField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_codigo_inenField, value) != true)) {
                    this.tx_codigo_inenField = value;
                    this.RaisePropertyChanged("tx_codigo_inen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tx_codmsg {
            get {
                return this.tx_codmsgField;
            }
            set {
                if ((this.tx_codmsgField.Equals(value) != true)) {
                    this.tx_codmsgField = value;
                    this.RaisePropertyChanged("tx_codmsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_codsite {
            get {
                return this.tx_codsiteField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_codsiteField, value) != true)) {
                    this.tx_codsiteField = value;
                    this.RaisePropertyChanged("tx_codsite");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_emisor {
            get {
                return this.tx_emisorField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_emisorField, value) != true)) {
                    this.tx_emisorField = value;
                    this.RaisePropertyChanged("tx_emisor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime tx_fecha {
            get {
                return this.tx_fechaField;
            }
            set {
                if ((this.tx_fechaField.Equals(value) != true)) {
                    this.tx_fechaField = value;
                    this.RaisePropertyChanged("tx_fecha");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_latitud {
            get {
                return this.tx_latitudField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_latitudField, value) != true)) {
                    this.tx_latitudField = value;
                    this.RaisePropertyChanged("tx_latitud");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_longitud {
            get {
                return this.tx_longitudField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_longitudField, value) != true)) {
                    this.tx_longitudField = value;
                    this.RaisePropertyChanged("tx_longitud");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_numaut {
            get {
                return this.tx_numautField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_numautField, value) != true)) {
                    this.tx_numautField = value;
                    this.RaisePropertyChanged("tx_numaut");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tx_numtran {
            get {
                return this.tx_numtranField;
            }
            set {
                if ((this.tx_numtranField.Equals(value) != true)) {
                    this.tx_numtranField = value;
                    this.RaisePropertyChanged("tx_numtran");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_respuesta_socket {
            get {
                return this.tx_respuesta_socketField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_respuesta_socketField, value) != true)) {
                    this.tx_respuesta_socketField = value;
                    this.RaisePropertyChanged("tx_respuesta_socket");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_retorno {
            get {
                return this.tx_retornoField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_retornoField, value) != true)) {
                    this.tx_retornoField = value;
                    this.RaisePropertyChanged("tx_retorno");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_serie_factura {
            get {
                return this.tx_serie_facturaField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_serie_facturaField, value) != true)) {
                    this.tx_serie_facturaField = value;
                    this.RaisePropertyChanged("tx_serie_factura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_servicio {
            get {
                return this.tx_servicioField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_servicioField, value) != true)) {
                    this.tx_servicioField = value;
                    this.RaisePropertyChanged("tx_servicio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tx_telefono {
            get {
                return this.tx_telefonoField;
            }
            set {
                if ((object.ReferenceEquals(this.tx_telefonoField, value) != true)) {
                    this.tx_telefonoField = value;
                    this.RaisePropertyChanged("tx_telefono");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tx_tpdu {
            get {
                return this.tx_tpduField;
            }
            set {
                if ((this.tx_tpduField.Equals(value) != true)) {
                    this.tx_tpduField = value;
                    this.RaisePropertyChanged("tx_tpdu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tx_tpdu_respuesta {
            get {
                return this.tx_tpdu_respuestaField;
            }
            set {
                if ((this.tx_tpdu_respuestaField.Equals(value) != true)) {
                    this.tx_tpdu_respuestaField = value;
                    this.RaisePropertyChanged("tx_tpdu_respuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double tx_valor {
            get {
                return this.tx_valorField;
            }
            set {
                if ((this.tx_valorField.Equals(value) != true)) {
                    this.tx_valorField = value;
                    this.RaisePropertyChanged("tx_valor");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecargasPorPromocion", Namespace="http://schemas.datacontract.org/2004/07/Entidades")]
    [System.SerializableAttribute()]
    public partial class RecargasPorPromocion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int cantidad_recargasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codigo_cajaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codigo_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codigo_sucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estado_promocionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estado_recargaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_ingresoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_recargaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int numero_intentoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long numero_registroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numero_telefonoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string observacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string operadoraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serie_facturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int valor_recargasField;
        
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
        public int cantidad_recargas {
            get {
                return this.cantidad_recargasField;
            }
            set {
                if ((this.cantidad_recargasField.Equals(value) != true)) {
                    this.cantidad_recargasField = value;
                    this.RaisePropertyChanged("cantidad_recargas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string codigo_caja {
            get {
                return this.codigo_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.codigo_cajaField, value) != true)) {
                    this.codigo_cajaField = value;
                    this.RaisePropertyChanged("codigo_caja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string codigo_oficina {
            get {
                return this.codigo_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.codigo_oficinaField, value) != true)) {
                    this.codigo_oficinaField = value;
                    this.RaisePropertyChanged("codigo_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string codigo_sucursal {
            get {
                return this.codigo_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.codigo_sucursalField, value) != true)) {
                    this.codigo_sucursalField = value;
                    this.RaisePropertyChanged("codigo_sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string estado_promocion {
            get {
                return this.estado_promocionField;
            }
            set {
                if ((object.ReferenceEquals(this.estado_promocionField, value) != true)) {
                    this.estado_promocionField = value;
                    this.RaisePropertyChanged("estado_promocion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string estado_recarga {
            get {
                return this.estado_recargaField;
            }
            set {
                if ((object.ReferenceEquals(this.estado_recargaField, value) != true)) {
                    this.estado_recargaField = value;
                    this.RaisePropertyChanged("estado_recarga");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fecha_ingreso {
            get {
                return this.fecha_ingresoField;
            }
            set {
                if ((this.fecha_ingresoField.Equals(value) != true)) {
                    this.fecha_ingresoField = value;
                    this.RaisePropertyChanged("fecha_ingreso");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fecha_recarga {
            get {
                return this.fecha_recargaField;
            }
            set {
                if ((this.fecha_recargaField.Equals(value) != true)) {
                    this.fecha_recargaField = value;
                    this.RaisePropertyChanged("fecha_recarga");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int numero_intento {
            get {
                return this.numero_intentoField;
            }
            set {
                if ((this.numero_intentoField.Equals(value) != true)) {
                    this.numero_intentoField = value;
                    this.RaisePropertyChanged("numero_intento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long numero_registro {
            get {
                return this.numero_registroField;
            }
            set {
                if ((this.numero_registroField.Equals(value) != true)) {
                    this.numero_registroField = value;
                    this.RaisePropertyChanged("numero_registro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string numero_telefono {
            get {
                return this.numero_telefonoField;
            }
            set {
                if ((object.ReferenceEquals(this.numero_telefonoField, value) != true)) {
                    this.numero_telefonoField = value;
                    this.RaisePropertyChanged("numero_telefono");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string observacion {
            get {
                return this.observacionField;
            }
            set {
                if ((object.ReferenceEquals(this.observacionField, value) != true)) {
                    this.observacionField = value;
                    this.RaisePropertyChanged("observacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string operadora {
            get {
                return this.operadoraField;
            }
            set {
                if ((object.ReferenceEquals(this.operadoraField, value) != true)) {
                    this.operadoraField = value;
                    this.RaisePropertyChanged("operadora");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serie_factura {
            get {
                return this.serie_facturaField;
            }
            set {
                if ((object.ReferenceEquals(this.serie_facturaField, value) != true)) {
                    this.serie_facturaField = value;
                    this.RaisePropertyChanged("serie_factura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int valor_recargas {
            get {
                return this.valor_recargasField;
            }
            set {
                if ((this.valor_recargasField.Equals(value) != true)) {
                    this.valor_recargasField = value;
                    this.RaisePropertyChanged("valor_recargas");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MLV_LicenciasMicrosoft", Namespace="http://schemas.datacontract.org/2004/07/Entidades")]
    [System.SerializableAttribute()]
    public partial class MLV_LicenciasMicrosoft : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> lmf_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long lmf_codigoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_codigo_productoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_codigo_respuestaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_emailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_enviadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_fecha_envioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> lmf_fecha_facturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> lmf_fecha_respuestaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_metodoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_respuesta_proveedorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_respuesta_servicioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_serie_facturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lmf_sucursalField;
        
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
        public System.Nullable<int> lmf_cantidad {
            get {
                return this.lmf_cantidadField;
            }
            set {
                if ((this.lmf_cantidadField.Equals(value) != true)) {
                    this.lmf_cantidadField = value;
                    this.RaisePropertyChanged("lmf_cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long lmf_codigo {
            get {
                return this.lmf_codigoField;
            }
            set {
                if ((this.lmf_codigoField.Equals(value) != true)) {
                    this.lmf_codigoField = value;
                    this.RaisePropertyChanged("lmf_codigo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_codigo_producto {
            get {
                return this.lmf_codigo_productoField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_codigo_productoField, value) != true)) {
                    this.lmf_codigo_productoField = value;
                    this.RaisePropertyChanged("lmf_codigo_producto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_codigo_respuesta {
            get {
                return this.lmf_codigo_respuestaField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_codigo_respuestaField, value) != true)) {
                    this.lmf_codigo_respuestaField = value;
                    this.RaisePropertyChanged("lmf_codigo_respuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_email {
            get {
                return this.lmf_emailField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_emailField, value) != true)) {
                    this.lmf_emailField = value;
                    this.RaisePropertyChanged("lmf_email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_enviado {
            get {
                return this.lmf_enviadoField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_enviadoField, value) != true)) {
                    this.lmf_enviadoField = value;
                    this.RaisePropertyChanged("lmf_enviado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_fecha_envio {
            get {
                return this.lmf_fecha_envioField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_fecha_envioField, value) != true)) {
                    this.lmf_fecha_envioField = value;
                    this.RaisePropertyChanged("lmf_fecha_envio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> lmf_fecha_factura {
            get {
                return this.lmf_fecha_facturaField;
            }
            set {
                if ((this.lmf_fecha_facturaField.Equals(value) != true)) {
                    this.lmf_fecha_facturaField = value;
                    this.RaisePropertyChanged("lmf_fecha_factura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> lmf_fecha_respuesta {
            get {
                return this.lmf_fecha_respuestaField;
            }
            set {
                if ((this.lmf_fecha_respuestaField.Equals(value) != true)) {
                    this.lmf_fecha_respuestaField = value;
                    this.RaisePropertyChanged("lmf_fecha_respuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_metodo {
            get {
                return this.lmf_metodoField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_metodoField, value) != true)) {
                    this.lmf_metodoField = value;
                    this.RaisePropertyChanged("lmf_metodo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_respuesta_proveedor {
            get {
                return this.lmf_respuesta_proveedorField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_respuesta_proveedorField, value) != true)) {
                    this.lmf_respuesta_proveedorField = value;
                    this.RaisePropertyChanged("lmf_respuesta_proveedor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_respuesta_servicio {
            get {
                return this.lmf_respuesta_servicioField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_respuesta_servicioField, value) != true)) {
                    this.lmf_respuesta_servicioField = value;
                    this.RaisePropertyChanged("lmf_respuesta_servicio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_serie_factura {
            get {
                return this.lmf_serie_facturaField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_serie_facturaField, value) != true)) {
                    this.lmf_serie_facturaField = value;
                    this.RaisePropertyChanged("lmf_serie_factura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lmf_sucursal {
            get {
                return this.lmf_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.lmf_sucursalField, value) != true)) {
                    this.lmf_sucursalField = value;
                    this.RaisePropertyChanged("lmf_sucursal");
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

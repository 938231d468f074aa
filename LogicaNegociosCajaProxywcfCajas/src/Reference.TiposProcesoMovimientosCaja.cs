namespace LogicaNegociosCaja.Proxy.wcfCajas {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_TipoMovimientos", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_PAR_TipoMovimientos : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab> BC_PAR_DocumentosImpresion_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos> BC_REL_TipoProcesoMovimientosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tmov_abreviaturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tmov_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime tmov_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> tmov_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tmov_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tmov_nombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tmov_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tmov_usuario_modificacionField;
        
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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab> BC_PAR_DocumentosImpresion_Cab {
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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos> BC_REL_TipoProcesoMovimientos {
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
        public string tmov_abreviatura {
            get {
                return this.tmov_abreviaturaField;
            }
            set {
                if ((object.ReferenceEquals(this.tmov_abreviaturaField, value) != true)) {
                    this.tmov_abreviaturaField = value;
                    this.RaisePropertyChanged("tmov_abreviatura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tmov_estado {
            get {
                return this.tmov_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.tmov_estadoField, value) != true)) {
                    this.tmov_estadoField = value;
                    this.RaisePropertyChanged("tmov_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime tmov_fecha_creacion {
            get {
                return this.tmov_fecha_creacionField;
            }
            set {
                if ((this.tmov_fecha_creacionField.Equals(value) != true)) {
                    this.tmov_fecha_creacionField = value;
                    this.RaisePropertyChanged("tmov_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> tmov_fecha_modificacion {
            get {
                return this.tmov_fecha_modificacionField;
            }
            set {
                if ((this.tmov_fecha_modificacionField.Equals(value) != true)) {
                    this.tmov_fecha_modificacionField = value;
                    this.RaisePropertyChanged("tmov_fecha_modificacion");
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
        public string tmov_nombre {
            get {
                return this.tmov_nombreField;
            }
            set {
                if ((object.ReferenceEquals(this.tmov_nombreField, value) != true)) {
                    this.tmov_nombreField = value;
                    this.RaisePropertyChanged("tmov_nombre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tmov_usuario_creacion {
            get {
                return this.tmov_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tmov_usuario_creacionField, value) != true)) {
                    this.tmov_usuario_creacionField = value;
                    this.RaisePropertyChanged("tmov_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tmov_usuario_modificacion {
            get {
                return this.tmov_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tmov_usuario_modificacionField, value) != true)) {
                    this.tmov_usuario_modificacionField = value;
                    this.RaisePropertyChanged("tmov_usuario_modificacion");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_TipoProceso", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_PAR_TipoProceso : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab> BC_PAR_DocumentosImpresion_CabField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Secuencia> BC_PAR_SecuenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos> BC_REL_TipoProcesoMovimientosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tpro_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime tpro_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> tpro_fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int tpro_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tpro_nombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tpro_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tpro_usuario_modificacionField;
        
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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_DocumentosImpresion_Cab> BC_PAR_DocumentosImpresion_Cab {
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
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Secuencia> BC_PAR_Secuencia {
            get {
                return this.BC_PAR_SecuenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.BC_PAR_SecuenciaField, value) != true)) {
                    this.BC_PAR_SecuenciaField = value;
                    this.RaisePropertyChanged("BC_PAR_Secuencia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos> BC_REL_TipoProcesoMovimientos {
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
        public string tpro_estado {
            get {
                return this.tpro_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.tpro_estadoField, value) != true)) {
                    this.tpro_estadoField = value;
                    this.RaisePropertyChanged("tpro_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime tpro_fecha_creacion {
            get {
                return this.tpro_fecha_creacionField;
            }
            set {
                if ((this.tpro_fecha_creacionField.Equals(value) != true)) {
                    this.tpro_fecha_creacionField = value;
                    this.RaisePropertyChanged("tpro_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> tpro_fecha_modificacion {
            get {
                return this.tpro_fecha_modificacionField;
            }
            set {
                if ((this.tpro_fecha_modificacionField.Equals(value) != true)) {
                    this.tpro_fecha_modificacionField = value;
                    this.RaisePropertyChanged("tpro_fecha_modificacion");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tpro_nombre {
            get {
                return this.tpro_nombreField;
            }
            set {
                if ((object.ReferenceEquals(this.tpro_nombreField, value) != true)) {
                    this.tpro_nombreField = value;
                    this.RaisePropertyChanged("tpro_nombre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tpro_usuario_creacion {
            get {
                return this.tpro_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tpro_usuario_creacionField, value) != true)) {
                    this.tpro_usuario_creacionField = value;
                    this.RaisePropertyChanged("tpro_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tpro_usuario_modificacion {
            get {
                return this.tpro_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.tpro_usuario_modificacionField, value) != true)) {
                    this.tpro_usuario_modificacionField = value;
                    this.RaisePropertyChanged("tpro_usuario_modificacion");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_MovimientosCaja_Cab", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_MovimientosCaja_Cab : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LogicaNegociosCaja.Proxy.wcfCajas.BC_MovimientosCaja_Det> BC_MovimientosCaja_DetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_Custodios BC_PAR_CustodiosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_TipoMoneda BC_PAR_TipoMonedaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_REL_TipoProcesoMovimientos BC_REL_TipoProcesoMovimientosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_usuario_custodioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string envio_posField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mon_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal movc_cantidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> movc_cantidad_chequeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> movc_cantidad_efectivoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> movc_cantidad_otrosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_descripcionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_estadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime movc_fecha_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_id_bodegaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_id_cajaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_ip_maquinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int movc_numero_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int movc_numero_movimiento_refField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_referenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal movc_saldoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> movc_saldo_chequesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_serie_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_sucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string movc_usuarioField;
        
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
        public decimal movc_cantidad {
            get {
                return this.movc_cantidadField;
            }
            set {
                if ((this.movc_cantidadField.Equals(value) != true)) {
                    this.movc_cantidadField = value;
                    this.RaisePropertyChanged("movc_cantidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> movc_cantidad_cheque {
            get {
                return this.movc_cantidad_chequeField;
            }
            set {
                if ((this.movc_cantidad_chequeField.Equals(value) != true)) {
                    this.movc_cantidad_chequeField = value;
                    this.RaisePropertyChanged("movc_cantidad_cheque");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> movc_cantidad_efectivo {
            get {
                return this.movc_cantidad_efectivoField;
            }
            set {
                if ((this.movc_cantidad_efectivoField.Equals(value) != true)) {
                    this.movc_cantidad_efectivoField = value;
                    this.RaisePropertyChanged("movc_cantidad_efectivo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> movc_cantidad_otros {
            get {
                return this.movc_cantidad_otrosField;
            }
            set {
                if ((this.movc_cantidad_otrosField.Equals(value) != true)) {
                    this.movc_cantidad_otrosField = value;
                    this.RaisePropertyChanged("movc_cantidad_otros");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_descripcion {
            get {
                return this.movc_descripcionField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_descripcionField, value) != true)) {
                    this.movc_descripcionField = value;
                    this.RaisePropertyChanged("movc_descripcion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_estado {
            get {
                return this.movc_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_estadoField, value) != true)) {
                    this.movc_estadoField = value;
                    this.RaisePropertyChanged("movc_estado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime movc_fecha_movimiento {
            get {
                return this.movc_fecha_movimientoField;
            }
            set {
                if ((this.movc_fecha_movimientoField.Equals(value) != true)) {
                    this.movc_fecha_movimientoField = value;
                    this.RaisePropertyChanged("movc_fecha_movimiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_id_bodega {
            get {
                return this.movc_id_bodegaField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_id_bodegaField, value) != true)) {
                    this.movc_id_bodegaField = value;
                    this.RaisePropertyChanged("movc_id_bodega");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_id_caja {
            get {
                return this.movc_id_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_id_cajaField, value) != true)) {
                    this.movc_id_cajaField = value;
                    this.RaisePropertyChanged("movc_id_caja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_ip_maquina {
            get {
                return this.movc_ip_maquinaField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_ip_maquinaField, value) != true)) {
                    this.movc_ip_maquinaField = value;
                    this.RaisePropertyChanged("movc_ip_maquina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int movc_numero_movimiento {
            get {
                return this.movc_numero_movimientoField;
            }
            set {
                if ((this.movc_numero_movimientoField.Equals(value) != true)) {
                    this.movc_numero_movimientoField = value;
                    this.RaisePropertyChanged("movc_numero_movimiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int movc_numero_movimiento_ref {
            get {
                return this.movc_numero_movimiento_refField;
            }
            set {
                if ((this.movc_numero_movimiento_refField.Equals(value) != true)) {
                    this.movc_numero_movimiento_refField = value;
                    this.RaisePropertyChanged("movc_numero_movimiento_ref");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_oficina {
            get {
                return this.movc_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_oficinaField, value) != true)) {
                    this.movc_oficinaField = value;
                    this.RaisePropertyChanged("movc_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_referencia {
            get {
                return this.movc_referenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_referenciaField, value) != true)) {
                    this.movc_referenciaField = value;
                    this.RaisePropertyChanged("movc_referencia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal movc_saldo {
            get {
                return this.movc_saldoField;
            }
            set {
                if ((this.movc_saldoField.Equals(value) != true)) {
                    this.movc_saldoField = value;
                    this.RaisePropertyChanged("movc_saldo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> movc_saldo_cheques {
            get {
                return this.movc_saldo_chequesField;
            }
            set {
                if ((this.movc_saldo_chequesField.Equals(value) != true)) {
                    this.movc_saldo_chequesField = value;
                    this.RaisePropertyChanged("movc_saldo_cheques");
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
        public string movc_sucursal {
            get {
                return this.movc_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_sucursalField, value) != true)) {
                    this.movc_sucursalField = value;
                    this.RaisePropertyChanged("movc_sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string movc_usuario {
            get {
                return this.movc_usuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.movc_usuarioField, value) != true)) {
                    this.movc_usuarioField = value;
                    this.RaisePropertyChanged("movc_usuario");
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

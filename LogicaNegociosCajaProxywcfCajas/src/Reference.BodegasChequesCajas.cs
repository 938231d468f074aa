namespace LogicaNegociosCaja.Proxy.wcfCajas {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="tbl_bodegas", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped.Mapped" +
        "")]
    [System.SerializableAttribute()]
    public partial class tbl_bodegas : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompaniaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.Oficina Oficina1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal alquiler_localField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal costo_metros_cuadradoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string direccionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estado_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extension_ipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_modificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string forma_parte_disponibilidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string id_administrador1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string id_administrador2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string id_intensidadCompetenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string id_topVentasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string idbodegaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double metros_cuadradosFarmaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double metros_cuadradosnoFarmaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double metros_cuadradosotrosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int puntos_ventaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string telefonoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int total_personalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usuario_modificacionField;
        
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
        public string Compania {
            get {
                return this.CompaniaField;
            }
            set {
                if ((object.ReferenceEquals(this.CompaniaField, value) != true)) {
                    this.CompaniaField = value;
                    this.RaisePropertyChanged("Compania");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Oficina {
            get {
                return this.OficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.OficinaField, value) != true)) {
                    this.OficinaField = value;
                    this.RaisePropertyChanged("Oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogicaNegociosCaja.Proxy.wcfCajas.Oficina Oficina1 {
            get {
                return this.Oficina1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Oficina1Field, value) != true)) {
                    this.Oficina1Field = value;
                    this.RaisePropertyChanged("Oficina1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sucursal {
            get {
                return this.SucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.SucursalField, value) != true)) {
                    this.SucursalField = value;
                    this.RaisePropertyChanged("Sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal alquiler_local {
            get {
                return this.alquiler_localField;
            }
            set {
                if ((this.alquiler_localField.Equals(value) != true)) {
                    this.alquiler_localField = value;
                    this.RaisePropertyChanged("alquiler_local");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal costo_metros_cuadrado {
            get {
                return this.costo_metros_cuadradoField;
            }
            set {
                if ((this.costo_metros_cuadradoField.Equals(value) != true)) {
                    this.costo_metros_cuadradoField = value;
                    this.RaisePropertyChanged("costo_metros_cuadrado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string direccion {
            get {
                return this.direccionField;
            }
            set {
                if ((object.ReferenceEquals(this.direccionField, value) != true)) {
                    this.direccionField = value;
                    this.RaisePropertyChanged("direccion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string estado_oficina {
            get {
                return this.estado_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.estado_oficinaField, value) != true)) {
                    this.estado_oficinaField = value;
                    this.RaisePropertyChanged("estado_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string extension_ip {
            get {
                return this.extension_ipField;
            }
            set {
                if ((object.ReferenceEquals(this.extension_ipField, value) != true)) {
                    this.extension_ipField = value;
                    this.RaisePropertyChanged("extension_ip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fecha_creacion {
            get {
                return this.fecha_creacionField;
            }
            set {
                if ((this.fecha_creacionField.Equals(value) != true)) {
                    this.fecha_creacionField = value;
                    this.RaisePropertyChanged("fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fecha_modificacion {
            get {
                return this.fecha_modificacionField;
            }
            set {
                if ((this.fecha_modificacionField.Equals(value) != true)) {
                    this.fecha_modificacionField = value;
                    this.RaisePropertyChanged("fecha_modificacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string forma_parte_disponibilidad {
            get {
                return this.forma_parte_disponibilidadField;
            }
            set {
                if ((object.ReferenceEquals(this.forma_parte_disponibilidadField, value) != true)) {
                    this.forma_parte_disponibilidadField = value;
                    this.RaisePropertyChanged("forma_parte_disponibilidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id_administrador1 {
            get {
                return this.id_administrador1Field;
            }
            set {
                if ((object.ReferenceEquals(this.id_administrador1Field, value) != true)) {
                    this.id_administrador1Field = value;
                    this.RaisePropertyChanged("id_administrador1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id_administrador2 {
            get {
                return this.id_administrador2Field;
            }
            set {
                if ((object.ReferenceEquals(this.id_administrador2Field, value) != true)) {
                    this.id_administrador2Field = value;
                    this.RaisePropertyChanged("id_administrador2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id_intensidadCompetencia {
            get {
                return this.id_intensidadCompetenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.id_intensidadCompetenciaField, value) != true)) {
                    this.id_intensidadCompetenciaField = value;
                    this.RaisePropertyChanged("id_intensidadCompetencia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id_topVentas {
            get {
                return this.id_topVentasField;
            }
            set {
                if ((object.ReferenceEquals(this.id_topVentasField, value) != true)) {
                    this.id_topVentasField = value;
                    this.RaisePropertyChanged("id_topVentas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string idbodega {
            get {
                return this.idbodegaField;
            }
            set {
                if ((object.ReferenceEquals(this.idbodegaField, value) != true)) {
                    this.idbodegaField = value;
                    this.RaisePropertyChanged("idbodega");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double metros_cuadradosFarma {
            get {
                return this.metros_cuadradosFarmaField;
            }
            set {
                if ((this.metros_cuadradosFarmaField.Equals(value) != true)) {
                    this.metros_cuadradosFarmaField = value;
                    this.RaisePropertyChanged("metros_cuadradosFarma");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double metros_cuadradosnoFarma {
            get {
                return this.metros_cuadradosnoFarmaField;
            }
            set {
                if ((this.metros_cuadradosnoFarmaField.Equals(value) != true)) {
                    this.metros_cuadradosnoFarmaField = value;
                    this.RaisePropertyChanged("metros_cuadradosnoFarma");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double metros_cuadradosotros {
            get {
                return this.metros_cuadradosotrosField;
            }
            set {
                if ((this.metros_cuadradosotrosField.Equals(value) != true)) {
                    this.metros_cuadradosotrosField = value;
                    this.RaisePropertyChanged("metros_cuadradosotros");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                if ((object.ReferenceEquals(this.nombreField, value) != true)) {
                    this.nombreField = value;
                    this.RaisePropertyChanged("nombre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int puntos_venta {
            get {
                return this.puntos_ventaField;
            }
            set {
                if ((this.puntos_ventaField.Equals(value) != true)) {
                    this.puntos_ventaField = value;
                    this.RaisePropertyChanged("puntos_venta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string telefono {
            get {
                return this.telefonoField;
            }
            set {
                if ((object.ReferenceEquals(this.telefonoField, value) != true)) {
                    this.telefonoField = value;
                    this.RaisePropertyChanged("telefono");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int total_personal {
            get {
                return this.total_personalField;
            }
            set {
                if ((this.total_personalField.Equals(value) != true)) {
                    this.total_personalField = value;
                    this.RaisePropertyChanged("total_personal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string usuario_creacion {
            get {
                return this.usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.usuario_creacionField, value) != true)) {
                    this.usuario_creacionField = value;
                    this.RaisePropertyChanged("usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string usuario_modificacion {
            get {
                return this.usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.usuario_modificacionField, value) != true)) {
                    this.usuario_modificacionField = value;
                    this.RaisePropertyChanged("usuario_modificacion");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_RegistroCheques", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public partial class BC_RegistroCheques : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime rch_fecha_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int rch_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rch_numeroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rch_serie_movimientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rch_usuario_creacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal rch_valorField;
        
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
        public System.DateTime rch_fecha_creacion {
            get {
                return this.rch_fecha_creacionField;
            }
            set {
                if ((this.rch_fecha_creacionField.Equals(value) != true)) {
                    this.rch_fecha_creacionField = value;
                    this.RaisePropertyChanged("rch_fecha_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int rch_id {
            get {
                return this.rch_idField;
            }
            set {
                if ((this.rch_idField.Equals(value) != true)) {
                    this.rch_idField = value;
                    this.RaisePropertyChanged("rch_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rch_numero {
            get {
                return this.rch_numeroField;
            }
            set {
                if ((object.ReferenceEquals(this.rch_numeroField, value) != true)) {
                    this.rch_numeroField = value;
                    this.RaisePropertyChanged("rch_numero");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rch_serie_movimiento {
            get {
                return this.rch_serie_movimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.rch_serie_movimientoField, value) != true)) {
                    this.rch_serie_movimientoField = value;
                    this.RaisePropertyChanged("rch_serie_movimiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rch_usuario_creacion {
            get {
                return this.rch_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.rch_usuario_creacionField, value) != true)) {
                    this.rch_usuario_creacionField = value;
                    this.RaisePropertyChanged("rch_usuario_creacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal rch_valor {
            get {
                return this.rch_valorField;
            }
            set {
                if ((this.rch_valorField.Equals(value) != true)) {
                    this.rch_valorField = value;
                    this.RaisePropertyChanged("rch_valor");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BC_Cajas", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    [System.SerializableAttribute()]
    public partial class BC_Cajas : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_descuento_aplicadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_estado_cierreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_estado_cuadreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime cja_fecha_hora_aperturaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cja_fecha_hora_cierreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_id_bodegaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_id_cajaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_ip_maquinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> cja_monto_descuadreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> cja_monto_descuadre_chequeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> cja_monto_descuadre_efectivoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_observacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_observacion_sobrantesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_oficinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_secuenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_sucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cja_usuarioField;
        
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
        public string cja_descuento_aplicado {
            get {
                return this.cja_descuento_aplicadoField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_descuento_aplicadoField, value) != true)) {
                    this.cja_descuento_aplicadoField = value;
                    this.RaisePropertyChanged("cja_descuento_aplicado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_estado_cierre {
            get {
                return this.cja_estado_cierreField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_estado_cierreField, value) != true)) {
                    this.cja_estado_cierreField = value;
                    this.RaisePropertyChanged("cja_estado_cierre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_estado_cuadre {
            get {
                return this.cja_estado_cuadreField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_estado_cuadreField, value) != true)) {
                    this.cja_estado_cuadreField = value;
                    this.RaisePropertyChanged("cja_estado_cuadre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime cja_fecha_hora_apertura {
            get {
                return this.cja_fecha_hora_aperturaField;
            }
            set {
                if ((this.cja_fecha_hora_aperturaField.Equals(value) != true)) {
                    this.cja_fecha_hora_aperturaField = value;
                    this.RaisePropertyChanged("cja_fecha_hora_apertura");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cja_fecha_hora_cierre {
            get {
                return this.cja_fecha_hora_cierreField;
            }
            set {
                if ((this.cja_fecha_hora_cierreField.Equals(value) != true)) {
                    this.cja_fecha_hora_cierreField = value;
                    this.RaisePropertyChanged("cja_fecha_hora_cierre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_id_bodega {
            get {
                return this.cja_id_bodegaField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_id_bodegaField, value) != true)) {
                    this.cja_id_bodegaField = value;
                    this.RaisePropertyChanged("cja_id_bodega");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_id_caja {
            get {
                return this.cja_id_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_id_cajaField, value) != true)) {
                    this.cja_id_cajaField = value;
                    this.RaisePropertyChanged("cja_id_caja");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_ip_maquina {
            get {
                return this.cja_ip_maquinaField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_ip_maquinaField, value) != true)) {
                    this.cja_ip_maquinaField = value;
                    this.RaisePropertyChanged("cja_ip_maquina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> cja_monto_descuadre {
            get {
                return this.cja_monto_descuadreField;
            }
            set {
                if ((this.cja_monto_descuadreField.Equals(value) != true)) {
                    this.cja_monto_descuadreField = value;
                    this.RaisePropertyChanged("cja_monto_descuadre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> cja_monto_descuadre_cheque {
            get {
                return this.cja_monto_descuadre_chequeField;
            }
            set {
                if ((this.cja_monto_descuadre_chequeField.Equals(value) != true)) {
                    this.cja_monto_descuadre_chequeField = value;
                    this.RaisePropertyChanged("cja_monto_descuadre_cheque");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> cja_monto_descuadre_efectivo {
            get {
                return this.cja_monto_descuadre_efectivoField;
            }
            set {
                if ((this.cja_monto_descuadre_efectivoField.Equals(value) != true)) {
                    this.cja_monto_descuadre_efectivoField = value;
                    this.RaisePropertyChanged("cja_monto_descuadre_efectivo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_observacion {
            get {
                return this.cja_observacionField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_observacionField, value) != true)) {
                    this.cja_observacionField = value;
                    this.RaisePropertyChanged("cja_observacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_observacion_sobrantes {
            get {
                return this.cja_observacion_sobrantesField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_observacion_sobrantesField, value) != true)) {
                    this.cja_observacion_sobrantesField = value;
                    this.RaisePropertyChanged("cja_observacion_sobrantes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_oficina {
            get {
                return this.cja_oficinaField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_oficinaField, value) != true)) {
                    this.cja_oficinaField = value;
                    this.RaisePropertyChanged("cja_oficina");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_secuencia {
            get {
                return this.cja_secuenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_secuenciaField, value) != true)) {
                    this.cja_secuenciaField = value;
                    this.RaisePropertyChanged("cja_secuencia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_sucursal {
            get {
                return this.cja_sucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_sucursalField, value) != true)) {
                    this.cja_sucursalField = value;
                    this.RaisePropertyChanged("cja_sucursal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cja_usuario {
            get {
                return this.cja_usuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.cja_usuarioField, value) != true)) {
                    this.cja_usuarioField = value;
                    this.RaisePropertyChanged("cja_usuario");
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

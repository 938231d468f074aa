/*
 * Defines two data-contract classes that carry records between this client and a remote service:
 * BC_PAR_UsuariosArqueo holds one user entry with its audit fields, and VTA_BC_CamposReporte
 * describes one report field with its process, database, table and column. The serializer reads
 * and writes each value through the public properties, so deserialization goes through the same
 * setters that client code uses. Each setter stores the value only when it differs from the
 * current one, then calls RaisePropertyChanged so bound listeners are told about the change. Any
 * members the service sends that these classes do not declare are kept in ExtensionData and sent
 * back unchanged on the next serialization.
 */
namespace LogicaNegociosCaja.Proxy.wcfCajas {
    /// <summary>
    /// The debugger steps over this type's members. The wire contract is fixed by the Name and
    /// Namespace in DataContractAttribute, not by the class name, so renaming the class is
    /// harmless, but editing either string stops it matching what the service sends.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BC_PAR_UsuariosArqueo", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class BC_PAR_UsuariosArqueo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// This field is excluded from [Serializable] formatter serialization. It is still filled
        /// and written by the data-contract serializer through the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// With OptionalField on every backing field, formatter-based deserialization accepts input
        /// that lacks any of them and leaves the default instead: null for strings, 0 for ints,
        /// DateTime.MinValue for dates.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string envio_posField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_arqueo_bovedaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_arqueo_cajaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_cedulaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_estadoField;
        
        /// <summary>
        /// Until it is set, this holds DateTime.MinValue, which is the value serialized if the
        /// caller never assigns it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ua_fecha_creacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ua_fecha_modificacionField;
        
        /// <summary>
        /// Value-type integer, so it reads 0 until it is set; an explicit 0 cannot be told apart
        /// from "not set".
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ua_idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_nombre_usuarioField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_nombresField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_usuario_creacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ua_usuario_modificacionField;
        
        /// <summary>
        /// Browsable(false) hides this property from designers and property grids. Its setter only
        /// stores the value and never raises PropertyChanged.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// The wire member name is the property name exactly as written, because DataMember gives
        /// no Name; renaming the property changes the contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string envio_pos {
            get {
                return this.envio_posField;
            }
            set {
                // The check compares string references, not contents. Two separately built strings
                // with the same text, such as "A" read twice from input, are different instances,
                // so the field is reassigned and PropertyChanged fires anyway. Assigning null when
                // the field is already null raises nothing.
                if ((object.ReferenceEquals(this.envio_posField, value) != true)) {
                    this.envio_posField = value;
                    this.RaisePropertyChanged("envio_pos");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_arqueo_boveda {
            get {
                return this.ua_arqueo_bovedaField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_arqueo_bovedaField, value) != true)) {
                    this.ua_arqueo_bovedaField = value;
                    this.RaisePropertyChanged("ua_arqueo_boveda");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_arqueo_caja {
            get {
                return this.ua_arqueo_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_arqueo_cajaField, value) != true)) {
                    this.ua_arqueo_cajaField = value;
                    this.RaisePropertyChanged("ua_arqueo_caja");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_cedula {
            get {
                return this.ua_cedulaField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_cedulaField, value) != true)) {
                    this.ua_cedulaField = value;
                    this.RaisePropertyChanged("ua_cedula");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_estado {
            get {
                return this.ua_estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_estadoField, value) != true)) {
                    this.ua_estadoField = value;
                    this.RaisePropertyChanged("ua_estado");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ua_fecha_creacion {
            get {
                return this.ua_fecha_creacionField;
            }
            set {
                // DateTime.Equals compares only ticks and ignores Kind. Setting a value with the
                // same ticks but a different Kind (Utc instead of Local) leaves the old value and
                // its Kind in place and raises no event.
                if ((this.ua_fecha_creacionField.Equals(value) != true)) {
                    this.ua_fecha_creacionField = value;
                    this.RaisePropertyChanged("ua_fecha_creacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ua_fecha_modificacion {
            get {
                return this.ua_fecha_modificacionField;
            }
            set {
                if ((this.ua_fecha_modificacionField.Equals(value) != true)) {
                    this.ua_fecha_modificacionField = value;
                    this.RaisePropertyChanged("ua_fecha_modificacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ua_id {
            get {
                return this.ua_idField;
            }
            set {
                // Value comparison: setting 5 when the field already holds 5 does nothing. Any
                // other number is stored and announced.
                if ((this.ua_idField.Equals(value) != true)) {
                    this.ua_idField = value;
                    this.RaisePropertyChanged("ua_id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_nombre_usuario {
            get {
                return this.ua_nombre_usuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_nombre_usuarioField, value) != true)) {
                    this.ua_nombre_usuarioField = value;
                    this.RaisePropertyChanged("ua_nombre_usuario");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_nombres {
            get {
                return this.ua_nombresField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_nombresField, value) != true)) {
                    this.ua_nombresField = value;
                    this.RaisePropertyChanged("ua_nombres");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_usuario_creacion {
            get {
                return this.ua_usuario_creacionField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_usuario_creacionField, value) != true)) {
                    this.ua_usuario_creacionField = value;
                    this.RaisePropertyChanged("ua_usuario_creacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ua_usuario_modificacion {
            get {
                return this.ua_usuario_modificacionField;
            }
            set {
                if ((object.ReferenceEquals(this.ua_usuario_modificacionField, value) != true)) {
                    this.ua_usuario_modificacionField = value;
                    this.RaisePropertyChanged("ua_usuario_modificacion");
                }
            }
        }
        
        /// <summary>
        /// Raised by every DataMember setter except ExtensionData's, once per actual change, with
        /// the property's own name as the argument.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The name passed in must match the property name exactly, since listeners such as data
        /// bindings use it to find which property to re-read.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The handler is copied into a local first, so a listener that unsubscribes between
            // the null check and the call cannot make the invocation fail with a null reference.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This class uses the same attribute set and contract namespace as BC_PAR_UsuariosArqueo, so
    /// both types must stay in step with the same service schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="VTA_BC_CamposReporte", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped")]
    public class VTA_BC_CamposReporte : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Like the field in the other class, this one is skipped by formatter serialization but
        /// round-trips unknown contract members through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// This backing field starts with a capital letter, unlike the others in this class. The
        /// matching property's wire name is therefore "Proceso", and case matters when the service
        /// matches members.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcesoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bddField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string columnaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descripcionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tablaField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Receives its value through this setter during deserialization as well, so a listener
        /// attached beforehand is notified as each incoming record is read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Proceso {
            get {
                return this.ProcesoField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcesoField, value) != true)) {
                    this.ProcesoField = value;
                    this.RaisePropertyChanged("Proceso");
                }
            }
        }
        
        /// <summary>
        /// Same reference-equality rule as every other string property here: equal text held in a
        /// different instance still counts as a change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string bdd {
            get {
                return this.bddField;
            }
            set {
                if ((object.ReferenceEquals(this.bddField, value) != true)) {
                    this.bddField = value;
                    this.RaisePropertyChanged("bdd");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string columna {
            get {
                return this.columnaField;
            }
            set {
                if ((object.ReferenceEquals(this.columnaField, value) != true)) {
                    this.columnaField = value;
                    this.RaisePropertyChanged("columna");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                if ((object.ReferenceEquals(this.descripcionField, value) != true)) {
                    this.descripcionField = value;
                    this.RaisePropertyChanged("descripcion");
                }
            }
        }
        
        /// <summary>
        /// A null from the service stays null here; nothing in this class fills in or checks
        /// values.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string tabla {
            get {
                return this.tablaField;
            }
            set {
                if ((object.ReferenceEquals(this.tablaField, value) != true)) {
                    this.tablaField = value;
                    this.RaisePropertyChanged("tabla");
                }
            }
        }
        
        /// <summary>
        /// Each instance has its own subscriber list, and that list is not part of the serialized
        /// data, so a deserialized copy starts with no listeners.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a subclass can raise notifications for members it adds while reusing the
        /// same null-safe pattern.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The same local-copy pattern as the other class keeps a concurrent unsubscribe from
            // causing a null reference during the call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

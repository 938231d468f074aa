/*
 * Five WCF data contracts in the Cajas.Configuracion contract namespace: ClsPeriodoCustodio,
 * ClsCamposReporte, ClsCamposReporteDetalle, ClsCambioCustodio and clsUsuariosArqueo. Every class
 * follows one pattern: private backing fields, public properties marked as data members, and
 * setters that store a value and raise PropertyChanged only when the setter's own comparison sees
 * a difference. DataContractSerializer reads and writes through those properties, so
 * deserialization runs the setters. On a freshly created object no handler is attached yet, so
 * those raises do nothing. Elements the receiver does not recognise are kept in ExtensionData, so
 * they survive a round trip. The classes share no state; ClsPeriodoCustodio only holds a reference
 * to a BC_PAR_CustodiosPeriodo.
 */
namespace LogicaNegociosCaja.Proxy.wcfCajas {
    using System.Runtime.Serialization;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClsPeriodoCustodio", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Configuracion")]
    [global::System.SerializableAttribute()]
    public partial class ClsPeriodoCustodio : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// ClsPeriodoCustodio gets its wire name and namespace from the explicit DataContract
        /// attribute, so renaming the C# class leaves the message format unchanged, while renaming
        /// a property renames its XML element. This field holds the unrecognised members.
        /// NonSerialized keeps it out of binary [Serializable] streams, so those members are
        /// dropped if an instance is copied that way. The class-level DebuggerStepThrough makes
        /// step-into pass over these accessors.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets an older binary stream that lacks this field still deserialize. When
        /// the data contract message omits the Id element, the field keeps its default of 0, so an
        /// absent Id cannot be told apart from an explicit 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        /// <summary>
        /// Nested contract reference. A missing element leaves it null, so code reading it must
        /// check before dereferencing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_CustodiosPeriodo bc_PAR_CustodiosPeriodoField;
        
        /// <summary>
        /// This is the only nullable date in ClsPeriodoCustodio. An absent or nil value reads as
        /// null here, whereas the other dates fall back to DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> cusp_fecha_creacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cusp_usuario_creacionField;
        
        /// <summary>
        /// Free-form state text. No set of allowed values is enforced here; whatever arrives is
        /// stored as it is.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estadoField;
        
        /// <summary>
        /// Non-nullable, so when the message omits it the field stays DateTime.MinValue. That
        /// default is indistinguishable from a value actually sent as DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_finField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_inicioField;
        
        /// <summary>
        /// Also non-nullable: a record whose message carries no fecha_modificacion element still
        /// reads as DateTime.MinValue, never null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_modificacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usuario_custodioField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usuario_modificacionField;
        
        /// <summary>
        /// DataContractSerializer fills this with elements it has no member for, and writes them
        /// back on serialization. Because the serializer is order-sensitive, an element that
        /// arrives out of the expected order also lands here instead of in its property.
        /// Browsable(false) hides it from property grids. The setter has no change check and raises
        /// no event.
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
        /// No Order or Name is given, so the element is named "Id" and members are emitted in
        /// ordinal alphabetical order. Uppercase sorts before lowercase, so Id comes before
        /// bc_PAR_CustodiosPeriodo, and estado comes before fecha_fin. Renaming a property can
        /// therefore move its element as well as rename it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                // int.Equals compares values. Assigning 5 when the field already holds 5 skips
                // both the store and the event; any other value is stored and then announced under
                // the literal "Id". That literal must match the property name for bindings to
                // refresh.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LogicaNegociosCaja.Proxy.wcfCajas.BC_PAR_CustodiosPeriodo bc_PAR_CustodiosPeriodo {
            get {
                return this.bc_PAR_CustodiosPeriodoField;
            }
            set {
                // This is a reference comparison. Assigning the same instance after changing its
                // contents raises nothing, so listeners see no change. Only a different object, or
                // a switch between null and non-null, notifies.
                if ((object.ReferenceEquals(this.bc_PAR_CustodiosPeriodoField, value) != true)) {
                    this.bc_PAR_CustodiosPeriodoField = value;
                    this.RaisePropertyChanged("bc_PAR_CustodiosPeriodo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> cusp_fecha_creacion {
            get {
                return this.cusp_fecha_creacionField;
            }
            set {
                // Nullable<DateTime>.Equals treats two nulls as equal and compares ticks when both
                // have values. Null to null is silent; null to any date notifies.
                if ((this.cusp_fecha_creacionField.Equals(value) != true)) {
                    this.cusp_fecha_creacionField = value;
                    this.RaisePropertyChanged("cusp_fecha_creacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cusp_usuario_creacion {
            get {
                return this.cusp_usuario_creacionField;
            }
            set {
                // String setters compare references, not text. A separate string with the same
                // characters, such as one just deserialized or built by concatenation, counts as a
                // change and raises PropertyChanged again. Null to null, or reassigning the very
                // same instance, is silent.
                if ((object.ReferenceEquals(this.cusp_usuario_creacionField, value) != true)) {
                    this.cusp_usuario_creacionField = value;
                    this.RaisePropertyChanged("cusp_usuario_creacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.estadoField, value) != true)) {
                    this.estadoField = value;
                    this.RaisePropertyChanged("estado");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fecha_fin {
            get {
                return this.fecha_finField;
            }
            set {
                // DateTime.Equals compares ticks only and ignores Kind. Replacing a Local value
                // with a Utc value of the same ticks raises nothing, and the stored Kind stays the
                // old one.
                if ((this.fecha_finField.Equals(value) != true)) {
                    this.fecha_finField = value;
                    this.RaisePropertyChanged("fecha_fin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fecha_inicio {
            get {
                return this.fecha_inicioField;
            }
            set {
                // The fecha_inicio and fecha_fin setters are independent and accept any pair of
                // values in any order.
                if ((this.fecha_inicioField.Equals(value) != true)) {
                    this.fecha_inicioField = value;
                    this.RaisePropertyChanged("fecha_inicio");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string usuario_custodio {
            get {
                return this.usuario_custodioField;
            }
            set {
                if ((object.ReferenceEquals(this.usuario_custodioField, value) != true)) {
                    this.usuario_custodioField = value;
                    this.RaisePropertyChanged("usuario_custodio");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Handlers run synchronously inside the setter, on the caller's thread, after the field
        /// has been written. A handler that reads the property therefore sees the new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a subclass or another part of this partial class can announce changes too,
        /// for example for values it computes.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local before the null test matters across threads. If the
            // last handler is removed on another thread between the test and the call, the local
            // copy still holds a non-null delegate to invoke. With no subscribers the method does
            // nothing.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClsCamposReporte", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Configuracion")]
    [global::System.SerializableAttribute()]
    public partial class ClsCamposReporte : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// ClsCamposReporte repeats the same field, setter and notify pattern with its own copy of
        /// RaisePropertyChanged. No base class is shared, so a change to the pattern must be made
        /// in each class separately.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlineacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreCampoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreTablaField;
        
        /// <summary>
        /// An absent Orden reads as 0, the same as an explicit 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrdenField;
        
        /// <summary>
        /// Kept as a string rather than a flag. No conversion or validation of its text happens
        /// here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TieneDesgloseField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TipoUbicacionField;
        
        /// <summary>
        /// Same extension store as in ClsPeriodoCustodio. It round-trips unknown elements only
        /// through DataContractSerializer, not through binary serialization.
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Alineacion {
            get {
                return this.AlineacionField;
            }
            set {
                // Reference test on strings: the same text held in a new instance still raises
                // "Alineacion".
                if ((object.ReferenceEquals(this.AlineacionField, value) != true)) {
                    this.AlineacionField = value;
                    this.RaisePropertyChanged("Alineacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion {
            get {
                return this.DescripcionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionField, value) != true)) {
                    this.DescripcionField = value;
                    this.RaisePropertyChanged("Descripcion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Estado {
            get {
                return this.EstadoField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoField, value) != true)) {
                    this.EstadoField = value;
                    this.RaisePropertyChanged("Estado");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreCampo {
            get {
                return this.NombreCampoField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreCampoField, value) != true)) {
                    this.NombreCampoField = value;
                    this.RaisePropertyChanged("NombreCampo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreTabla {
            get {
                return this.NombreTablaField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreTablaField, value) != true)) {
                    this.NombreTablaField = value;
                    this.RaisePropertyChanged("NombreTabla");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Orden {
            get {
                return this.OrdenField;
            }
            set {
                // Value comparison on int: setting Orden from 3 to 3 raises nothing, and from 3 to
                // 4 raises "Orden" once.
                if ((this.OrdenField.Equals(value) != true)) {
                    this.OrdenField = value;
                    this.RaisePropertyChanged("Orden");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TieneDesglose {
            get {
                return this.TieneDesgloseField;
            }
            set {
                if ((object.ReferenceEquals(this.TieneDesgloseField, value) != true)) {
                    this.TieneDesgloseField = value;
                    this.RaisePropertyChanged("TieneDesglose");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoUbicacion {
            get {
                return this.TipoUbicacionField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoUbicacionField, value) != true)) {
                    this.TipoUbicacionField = value;
                    this.RaisePropertyChanged("TipoUbicacion");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Identical to the other classes' helper. The propertyName text is passed through
        /// unchecked, so a misspelt literal in a setter would notify for a property that does not
        /// exist.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClsCamposReporteDetalle", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Configuracion")]
    [global::System.SerializableAttribute()]
    public partial class ClsCamposReporteDetalle : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// ClsCamposReporteDetalle carries all eight ClsCamposReporte members plus Id and
        /// IDReporteCabecera. It does not inherit from ClsCamposReporte, so one cannot be used
        /// where the other is expected, and values have to be copied member by member.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlineacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoField;
        
        /// <summary>
        /// Plain int defaulting to 0 when absent. Nothing here checks that it refers to an existing
        /// record.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDReporteCabeceraField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreCampoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreTablaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrdenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TieneDesgloseField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TipoUbicacionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Alineacion {
            get {
                return this.AlineacionField;
            }
            set {
                if ((object.ReferenceEquals(this.AlineacionField, value) != true)) {
                    this.AlineacionField = value;
                    this.RaisePropertyChanged("Alineacion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion {
            get {
                return this.DescripcionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionField, value) != true)) {
                    this.DescripcionField = value;
                    this.RaisePropertyChanged("Descripcion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Estado {
            get {
                return this.EstadoField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoField, value) != true)) {
                    this.EstadoField = value;
                    this.RaisePropertyChanged("Estado");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IDReporteCabecera {
            get {
                return this.IDReporteCabeceraField;
            }
            set {
                // Raises "IDReporteCabecera". This name and "Id" are separate members, both on the
                // wire and in notifications, and both are matched case-sensitively.
                if ((this.IDReporteCabeceraField.Equals(value) != true)) {
                    this.IDReporteCabeceraField = value;
                    this.RaisePropertyChanged("IDReporteCabecera");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreCampo {
            get {
                return this.NombreCampoField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreCampoField, value) != true)) {
                    this.NombreCampoField = value;
                    this.RaisePropertyChanged("NombreCampo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreTabla {
            get {
                return this.NombreTablaField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreTablaField, value) != true)) {
                    this.NombreTablaField = value;
                    this.RaisePropertyChanged("NombreTabla");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Orden {
            get {
                return this.OrdenField;
            }
            set {
                if ((this.OrdenField.Equals(value) != true)) {
                    this.OrdenField = value;
                    this.RaisePropertyChanged("Orden");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TieneDesglose {
            get {
                return this.TieneDesgloseField;
            }
            set {
                if ((object.ReferenceEquals(this.TieneDesgloseField, value) != true)) {
                    this.TieneDesgloseField = value;
                    this.RaisePropertyChanged("TieneDesglose");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoUbicacion {
            get {
                return this.TipoUbicacionField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoUbicacionField, value) != true)) {
                    this.TipoUbicacionField = value;
                    this.RaisePropertyChanged("TipoUbicacion");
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
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClsCambioCustodio", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Configuracion")]
    [global::System.SerializableAttribute()]
    public partial class ClsCambioCustodio : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// ClsCambioCustodio holds one user name and one cedula for each side, plus an amount and a
        /// date. Nothing here ties each pair together or checks that the two sides differ.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsuarioCustodioEntregaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsuarioCustodioRecepcionField;
        
        /// <summary>
        /// decimal keeps base-10 amounts exact. If the element is absent, the value stays 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValorFondoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cedulaCustodioEntregaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cedulaCustodioRecepcionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fechaCambioField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UsuarioCustodioEntrega {
            get {
                return this.UsuarioCustodioEntregaField;
            }
            set {
                if ((object.ReferenceEquals(this.UsuarioCustodioEntregaField, value) != true)) {
                    this.UsuarioCustodioEntregaField = value;
                    this.RaisePropertyChanged("UsuarioCustodioEntrega");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UsuarioCustodioRecepcion {
            get {
                return this.UsuarioCustodioRecepcionField;
            }
            set {
                if ((object.ReferenceEquals(this.UsuarioCustodioRecepcionField, value) != true)) {
                    this.UsuarioCustodioRecepcionField = value;
                    this.RaisePropertyChanged("UsuarioCustodioRecepcion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ValorFondo {
            get {
                return this.ValorFondoField;
            }
            set {
                // decimal.Equals compares numeric value and ignores scale. Changing 10.0m to
                // 10.00m counts as no change: the field keeps 10.0m and no event fires.
                if ((this.ValorFondoField.Equals(value) != true)) {
                    this.ValorFondoField = value;
                    this.RaisePropertyChanged("ValorFondo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cedulaCustodioEntrega {
            get {
                return this.cedulaCustodioEntregaField;
            }
            set {
                if ((object.ReferenceEquals(this.cedulaCustodioEntregaField, value) != true)) {
                    this.cedulaCustodioEntregaField = value;
                    this.RaisePropertyChanged("cedulaCustodioEntrega");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cedulaCustodioRecepcion {
            get {
                return this.cedulaCustodioRecepcionField;
            }
            set {
                if ((object.ReferenceEquals(this.cedulaCustodioRecepcionField, value) != true)) {
                    this.cedulaCustodioRecepcionField = value;
                    this.RaisePropertyChanged("cedulaCustodioRecepcion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime fechaCambio {
            get {
                return this.fechaCambioField;
            }
            set {
                // Same tick-only DateTime comparison as the other date setters, so a change of
                // Kind alone is not announced.
                if ((this.fechaCambioField.Equals(value) != true)) {
                    this.fechaCambioField = value;
                    this.RaisePropertyChanged("fechaCambio");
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
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="clsUsuariosArqueo", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Configuracion")]
    [global::System.SerializableAttribute()]
    public partial class clsUsuariosArqueo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// clsUsuariosArqueo starts with a lowercase letter in both the class name and the contract
        /// Name, and its members are lowercase as well. Wire names are case-sensitive, so each must
        /// stay exactly as written for the service to match them.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cedulaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estadoField;
        
        /// <summary>
        /// Non-nullable, unlike cusp_fecha_creacion in ClsPeriodoCustodio. A missing value here is
        /// DateTime.MinValue, not null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_creacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime fecha_modificacionField;
        
        /// <summary>
        /// Lowercase id, unlike Id in the other classes. Code that binds or reflects by member name
        /// must use "id" for this type.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nombresField;
        
        /// <summary>
        /// puede_boveda and puede_caja are strings, not booleans. Their text is stored as sent,
        /// with no interpretation here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string puede_bovedaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string puede_cajaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usuarioField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string usuario_creacionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cedula {
            get {
                return this.cedulaField;
            }
            set {
                if ((object.ReferenceEquals(this.cedulaField, value) != true)) {
                    this.cedulaField = value;
                    this.RaisePropertyChanged("cedula");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                if ((object.ReferenceEquals(this.estadoField, value) != true)) {
                    this.estadoField = value;
                    this.RaisePropertyChanged("estado");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                // Value comparison on int, so only a different number stores and raises "id".
                if ((this.idField.Equals(value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nombres {
            get {
                return this.nombresField;
            }
            set {
                if ((object.ReferenceEquals(this.nombresField, value) != true)) {
                    this.nombresField = value;
                    this.RaisePropertyChanged("nombres");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string puede_boveda {
            get {
                return this.puede_bovedaField;
            }
            set {
                if ((object.ReferenceEquals(this.puede_bovedaField, value) != true)) {
                    this.puede_bovedaField = value;
                    this.RaisePropertyChanged("puede_boveda");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string puede_caja {
            get {
                return this.puede_cajaField;
            }
            set {
                if ((object.ReferenceEquals(this.puede_cajaField, value) != true)) {
                    this.puede_cajaField = value;
                    this.RaisePropertyChanged("puede_caja");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string usuario {
            get {
                return this.usuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.usuarioField, value) != true)) {
                    this.usuarioField = value;
                    this.RaisePropertyChanged("usuario");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Same synchronous, after-write notification as in the other classes. Subscribers are per
        /// instance, and nothing here removes them.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Each class keeps its own copy of this helper, so changing how notifications are raised
        /// means editing all five.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // The sender is always this instance. The args carry only the property name, never
                // the old or new value.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

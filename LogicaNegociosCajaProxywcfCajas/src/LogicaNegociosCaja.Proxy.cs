#pragma warning disable 1591

namespace LogicaNegociosCaja.Proxy.wcfCajas {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Usuario", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Entities.Seguridad")]
    public class Usuario : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Actualiza_DatosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AliasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApellidoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Aprobacion_GeneralField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Cambio_ClaveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CedulaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodGrupoFinancieroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Codigo_ReferenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Codigo_SucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DireccionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ENVIO_POSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Envio_NotificacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Fuente_Informacion_XMLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GrupoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GrupoUsuarioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> Id_PersonaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Manejo_GrupoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Niveles_Montos_GeneralField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NomGrupoFinancieroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NombreCortoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Nombre_OfBancoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Nombre_SucursalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Oficina_BancoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Perfil_ReferenciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Perfil_TipoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Restriccion_CuentasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TipoUsuarioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tipo_EmpresaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tipo_IdentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tipos_Firmas_GeneralField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TodasEmpServField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Unico_LogonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserAdminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserAdminBancoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserSuperAdminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> UsuarioADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Usuario_SupervisorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string id_agenciaField;
        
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
        public bool Actualiza_Datos {
            get {
                return this.Actualiza_DatosField;
            }
            set {
                if ((this.Actualiza_DatosField.Equals(value) != true)) {
                    this.Actualiza_DatosField = value;
                    this.RaisePropertyChanged("Actualiza_Datos");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.AliasField, value) != true)) {
                    this.AliasField = value;
                    this.RaisePropertyChanged("Alias");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Apellido {
            get {
                return this.ApellidoField;
            }
            set {
                if ((object.ReferenceEquals(this.ApellidoField, value) != true)) {
                    this.ApellidoField = value;
                    this.RaisePropertyChanged("Apellido");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Aprobacion_General {
            get {
                return this.Aprobacion_GeneralField;
            }
            set {
                if ((this.Aprobacion_GeneralField.Equals(value) != true)) {
                    this.Aprobacion_GeneralField = value;
                    this.RaisePropertyChanged("Aprobacion_General");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Cambio_Clave {
            get {
                return this.Cambio_ClaveField;
            }
            set {
                if ((this.Cambio_ClaveField.Equals(value) != true)) {
                    this.Cambio_ClaveField = value;
                    this.RaisePropertyChanged("Cambio_Clave");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Cedula {
            get {
                return this.CedulaField;
            }
            set {
                if ((object.ReferenceEquals(this.CedulaField, value) != true)) {
                    this.CedulaField = value;
                    this.RaisePropertyChanged("Cedula");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodGrupoFinanciero {
            get {
                return this.CodGrupoFinancieroField;
            }
            set {
                if ((object.ReferenceEquals(this.CodGrupoFinancieroField, value) != true)) {
                    this.CodGrupoFinancieroField = value;
                    this.RaisePropertyChanged("CodGrupoFinanciero");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo_Referencia {
            get {
                return this.Codigo_ReferenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.Codigo_ReferenciaField, value) != true)) {
                    this.Codigo_ReferenciaField = value;
                    this.RaisePropertyChanged("Codigo_Referencia");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo_Sucursal {
            get {
                return this.Codigo_SucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.Codigo_SucursalField, value) != true)) {
                    this.Codigo_SucursalField = value;
                    this.RaisePropertyChanged("Codigo_Sucursal");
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
        public string Direccion {
            get {
                return this.DireccionField;
            }
            set {
                if ((object.ReferenceEquals(this.DireccionField, value) != true)) {
                    this.DireccionField = value;
                    this.RaisePropertyChanged("Direccion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ENVIO_POS {
            get {
                return this.ENVIO_POSField;
            }
            set {
                if ((object.ReferenceEquals(this.ENVIO_POSField, value) != true)) {
                    this.ENVIO_POSField = value;
                    this.RaisePropertyChanged("ENVIO_POS");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Envio_Notificacion {
            get {
                return this.Envio_NotificacionField;
            }
            set {
                if ((this.Envio_NotificacionField.Equals(value) != true)) {
                    this.Envio_NotificacionField = value;
                    this.RaisePropertyChanged("Envio_Notificacion");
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
        public string Fuente_Informacion_XML {
            get {
                return this.Fuente_Informacion_XMLField;
            }
            set {
                if ((object.ReferenceEquals(this.Fuente_Informacion_XMLField, value) != true)) {
                    this.Fuente_Informacion_XMLField = value;
                    this.RaisePropertyChanged("Fuente_Informacion_XML");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Grupo {
            get {
                return this.GrupoField;
            }
            set {
                if ((object.ReferenceEquals(this.GrupoField, value) != true)) {
                    this.GrupoField = value;
                    this.RaisePropertyChanged("Grupo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool GrupoUsuario {
            get {
                return this.GrupoUsuarioField;
            }
            set {
                if ((this.GrupoUsuarioField.Equals(value) != true)) {
                    this.GrupoUsuarioField = value;
                    this.RaisePropertyChanged("GrupoUsuario");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Id_Persona {
            get {
                return this.Id_PersonaField;
            }
            set {
                if ((this.Id_PersonaField.Equals(value) != true)) {
                    this.Id_PersonaField = value;
                    this.RaisePropertyChanged("Id_Persona");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Manejo_Grupo {
            get {
                return this.Manejo_GrupoField;
            }
            set {
                if ((this.Manejo_GrupoField.Equals(value) != true)) {
                    this.Manejo_GrupoField = value;
                    this.RaisePropertyChanged("Manejo_Grupo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Niveles_Montos_General {
            get {
                return this.Niveles_Montos_GeneralField;
            }
            set {
                if ((object.ReferenceEquals(this.Niveles_Montos_GeneralField, value) != true)) {
                    this.Niveles_Montos_GeneralField = value;
                    this.RaisePropertyChanged("Niveles_Montos_General");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NomGrupoFinanciero {
            get {
                return this.NomGrupoFinancieroField;
            }
            set {
                if ((object.ReferenceEquals(this.NomGrupoFinancieroField, value) != true)) {
                    this.NomGrupoFinancieroField = value;
                    this.RaisePropertyChanged("NomGrupoFinanciero");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreCorto {
            get {
                return this.NombreCortoField;
            }
            set {
                if ((object.ReferenceEquals(this.NombreCortoField, value) != true)) {
                    this.NombreCortoField = value;
                    this.RaisePropertyChanged("NombreCorto");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre_OfBanco {
            get {
                return this.Nombre_OfBancoField;
            }
            set {
                if ((object.ReferenceEquals(this.Nombre_OfBancoField, value) != true)) {
                    this.Nombre_OfBancoField = value;
                    this.RaisePropertyChanged("Nombre_OfBanco");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre_Sucursal {
            get {
                return this.Nombre_SucursalField;
            }
            set {
                if ((object.ReferenceEquals(this.Nombre_SucursalField, value) != true)) {
                    this.Nombre_SucursalField = value;
                    this.RaisePropertyChanged("Nombre_Sucursal");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Oficina_Banco {
            get {
                return this.Oficina_BancoField;
            }
            set {
                if ((object.ReferenceEquals(this.Oficina_BancoField, value) != true)) {
                    this.Oficina_BancoField = value;
                    this.RaisePropertyChanged("Oficina_Banco");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Perfil_Referencia {
            get {
                return this.Perfil_ReferenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.Perfil_ReferenciaField, value) != true)) {
                    this.Perfil_ReferenciaField = value;
                    this.RaisePropertyChanged("Perfil_Referencia");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Perfil_Tipo {
            get {
                return this.Perfil_TipoField;
            }
            set {
                if ((object.ReferenceEquals(this.Perfil_TipoField, value) != true)) {
                    this.Perfil_TipoField = value;
                    this.RaisePropertyChanged("Perfil_Tipo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Restriccion_Cuentas {
            get {
                return this.Restriccion_CuentasField;
            }
            set {
                if ((this.Restriccion_CuentasField.Equals(value) != true)) {
                    this.Restriccion_CuentasField = value;
                    this.RaisePropertyChanged("Restriccion_Cuentas");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool TipoUsuario {
            get {
                return this.TipoUsuarioField;
            }
            set {
                if ((this.TipoUsuarioField.Equals(value) != true)) {
                    this.TipoUsuarioField = value;
                    this.RaisePropertyChanged("TipoUsuario");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Tipo_Empresa {
            get {
                return this.Tipo_EmpresaField;
            }
            set {
                if ((object.ReferenceEquals(this.Tipo_EmpresaField, value) != true)) {
                    this.Tipo_EmpresaField = value;
                    this.RaisePropertyChanged("Tipo_Empresa");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Tipo_Ident {
            get {
                return this.Tipo_IdentField;
            }
            set {
                if ((object.ReferenceEquals(this.Tipo_IdentField, value) != true)) {
                    this.Tipo_IdentField = value;
                    this.RaisePropertyChanged("Tipo_Ident");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Tipos_Firmas_General {
            get {
                return this.Tipos_Firmas_GeneralField;
            }
            set {
                if ((object.ReferenceEquals(this.Tipos_Firmas_GeneralField, value) != true)) {
                    this.Tipos_Firmas_GeneralField = value;
                    this.RaisePropertyChanged("Tipos_Firmas_General");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool TodasEmpServ {
            get {
                return this.TodasEmpServField;
            }
            set {
                if ((this.TodasEmpServField.Equals(value) != true)) {
                    this.TodasEmpServField = value;
                    this.RaisePropertyChanged("TodasEmpServ");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Token {
            get {
                return this.TokenField;
            }
            set {
                if ((this.TokenField.Equals(value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Unico_Logon {
            get {
                return this.Unico_LogonField;
            }
            set {
                if ((this.Unico_LogonField.Equals(value) != true)) {
                    this.Unico_LogonField = value;
                    this.RaisePropertyChanged("Unico_Logon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserAdmin {
            get {
                return this.UserAdminField;
            }
            set {
                if ((this.UserAdminField.Equals(value) != true)) {
                    this.UserAdminField = value;
                    this.RaisePropertyChanged("UserAdmin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserAdminBanco {
            get {
                return this.UserAdminBancoField;
            }
            set {
                if ((this.UserAdminBancoField.Equals(value) != true)) {
                    this.UserAdminBancoField = value;
                    this.RaisePropertyChanged("UserAdminBanco");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserSuperAdmin {
            get {
                return this.UserSuperAdminField;
            }
            set {
                if ((this.UserSuperAdminField.Equals(value) != true)) {
                    this.UserSuperAdminField = value;
                    this.RaisePropertyChanged("UserSuperAdmin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> UsuarioAD {
            get {
                return this.UsuarioADField;
            }
            set {
                if ((this.UsuarioADField.Equals(value) != true)) {
                    this.UsuarioADField = value;
                    this.RaisePropertyChanged("UsuarioAD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Usuario_Supervisor {
            get {
                return this.Usuario_SupervisorField;
            }
            set {
                if ((this.Usuario_SupervisorField.Equals(value) != true)) {
                    this.Usuario_SupervisorField = value;
                    this.RaisePropertyChanged("Usuario_Supervisor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string id_agencia {
            get {
                return this.id_agenciaField;
            }
            set {
                if ((object.ReferenceEquals(this.id_agenciaField, value) != true)) {
                    this.id_agenciaField = value;
                    this.RaisePropertyChanged("id_agencia");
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

namespace LogicaNegociosCaja.Proxy.wcfCajas {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PV_IPCLIENTES", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Application.Mapped.Mapped")]
    public class PV_IPCLIENTES : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PV_IPSERVIDOR PV_IPSERVIDORField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ipClienteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ipServidorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> numCajaField;
        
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
        public PV_IPSERVIDOR PV_IPSERVIDOR {
            get {
                return this.PV_IPSERVIDORField;
            }
            set {
                if ((object.ReferenceEquals(this.PV_IPSERVIDORField, value) != true)) {
                    this.PV_IPSERVIDORField = value;
                    this.RaisePropertyChanged("PV_IPSERVIDOR");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ipCliente {
            get {
                return this.ipClienteField;
            }
            set {
                if ((object.ReferenceEquals(this.ipClienteField, value) != true)) {
                    this.ipClienteField = value;
                    this.RaisePropertyChanged("ipCliente");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ipServidor {
            get {
                return this.ipServidorField;
            }
            set {
                if ((object.ReferenceEquals(this.ipServidorField, value) != true)) {
                    this.ipServidorField = value;
                    this.RaisePropertyChanged("ipServidor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> numCaja {
            get {
                return this.numCajaField;
            }
            set {
                if ((this.numCajaField.Equals(value) != true)) {
                    this.numCajaField = value;
                    this.RaisePropertyChanged("numCaja");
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

#pragma warning restore 1591

namespace LogicaNegociosPV.Proxy.ws_pventa {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CabeceraReceta : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string numeroRecetaField;
        
        private string unidadOperativaField;
        
        private string identificacionMedicoField;
        
        private string nombreMedicoField;
        
        private string especialidadMedicoField;
        
        private System.DateTime fechaRecetaField;
        
        private int diasVigenciaField;
        
        private string estadoField;
        
        private string identificacionPacienteField;
        
        private string nombrePacienteField;
        
        private string exoneracionPorcentajeDispensacionField;
        
        private decimal porcentajeCopagoField;
        
        private decimal totalCopagoField;
        
        private decimal totalIvaCopagoField;
        
        private decimal totalRecetaField;
        
        private string tokenField;
        
        private string mensajeField;
        
        private DetalleReceta[] detalleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string NumeroReceta {
            get {
                return this.numeroRecetaField;
            }
            set {
                this.numeroRecetaField = value;
                this.RaisePropertyChanged("NumeroReceta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UnidadOperativa {
            get {
                return this.unidadOperativaField;
            }
            set {
                this.unidadOperativaField = value;
                this.RaisePropertyChanged("UnidadOperativa");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IdentificacionMedico {
            get {
                return this.identificacionMedicoField;
            }
            set {
                this.identificacionMedicoField = value;
                this.RaisePropertyChanged("IdentificacionMedico");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string NombreMedico {
            get {
                return this.nombreMedicoField;
            }
            set {
                this.nombreMedicoField = value;
                this.RaisePropertyChanged("NombreMedico");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string EspecialidadMedico {
            get {
                return this.especialidadMedicoField;
            }
            set {
                this.especialidadMedicoField = value;
                this.RaisePropertyChanged("EspecialidadMedico");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime FechaReceta {
            get {
                return this.fechaRecetaField;
            }
            set {
                this.fechaRecetaField = value;
                this.RaisePropertyChanged("FechaReceta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int DiasVigencia {
            get {
                return this.diasVigenciaField;
            }
            set {
                this.diasVigenciaField = value;
                this.RaisePropertyChanged("DiasVigencia");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
                this.RaisePropertyChanged("Estado");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string IdentificacionPaciente {
            get {
                return this.identificacionPacienteField;
            }
            set {
                this.identificacionPacienteField = value;
                this.RaisePropertyChanged("IdentificacionPaciente");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string NombrePaciente {
            get {
                return this.nombrePacienteField;
            }
            set {
                this.nombrePacienteField = value;
                this.RaisePropertyChanged("NombrePaciente");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ExoneracionPorcentajeDispensacion {
            get {
                return this.exoneracionPorcentajeDispensacionField;
            }
            set {
                this.exoneracionPorcentajeDispensacionField = value;
                this.RaisePropertyChanged("ExoneracionPorcentajeDispensacion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal PorcentajeCopago {
            get {
                return this.porcentajeCopagoField;
            }
            set {
                this.porcentajeCopagoField = value;
                this.RaisePropertyChanged("PorcentajeCopago");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal TotalCopago {
            get {
                return this.totalCopagoField;
            }
            set {
                this.totalCopagoField = value;
                this.RaisePropertyChanged("TotalCopago");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal TotalIvaCopago {
            get {
                return this.totalIvaCopagoField;
            }
            set {
                this.totalIvaCopagoField = value;
                this.RaisePropertyChanged("TotalIvaCopago");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public decimal TotalReceta {
            get {
                return this.totalRecetaField;
            }
            set {
                this.totalRecetaField = value;
                this.RaisePropertyChanged("TotalReceta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("Token");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
                this.RaisePropertyChanged("mensaje");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=17)]
        public DetalleReceta[] detalle {
            get {
                return this.detalleField;
            }
            set {
                this.detalleField = value;
                this.RaisePropertyChanged("detalle");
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

namespace LogicaNegociosPV.Proxy.ws_pventa {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getfiles", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class getfilesRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string rootCompleted;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string nombrearchivo;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string extencion;
        
        public getfilesRequest() {
        }
        
        public getfilesRequest(string rootCompleted, string nombrearchivo, string extencion) {
            this.rootCompleted = rootCompleted;
            this.nombrearchivo = nombrearchivo;
            this.extencion = extencion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getfilesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class getfilesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] getfilesResult;
        
        public getfilesResponse() {
        }
        
        public getfilesResponse(byte[] getfilesResult) {
            this.getfilesResult = getfilesResult;
        }
    }
}

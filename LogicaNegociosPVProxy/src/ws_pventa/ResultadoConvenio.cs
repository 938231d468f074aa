namespace LogicaNegociosPV.Proxy.ws_pventa {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ResultadoConvenio : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Data.DataTable dtArticulosPerteneceField;
        
        private System.Data.DataTable dtArticulosErrorField;

        private string strRespuestaField;

        private string tipoField;

        private System.Data.DataTable dtproductotipoPlanField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Data.DataTable dtArticulosPertenece {
            get {
                return this.dtArticulosPerteneceField;
            }
            set {
                this.dtArticulosPerteneceField = value;
                this.RaisePropertyChanged("dtArticulosPertenece");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Data.DataTable dtArticulosError {
            get {
                return this.dtArticulosErrorField;
            }
            set {
                this.dtArticulosErrorField = value;
                this.RaisePropertyChanged("dtArticulosError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string strRespuesta {
            get {
                return this.strRespuestaField;
            }
            set {
                this.strRespuestaField = value;
                this.RaisePropertyChanged("strRespuesta");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
                this.RaisePropertyChanged("tipo");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.Data.DataTable dtproductotipoPlan {
            get {
                return this.dtproductotipoPlanField;
            }
            set {
                this.dtproductotipoPlanField = value;
                this.RaisePropertyChanged("dtproductotipoPlan");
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

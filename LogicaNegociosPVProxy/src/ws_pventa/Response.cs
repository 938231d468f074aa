namespace LogicaNegociosPV.Proxy.ws_pventa {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Response : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;
        
        private string codigoErrorField;
        
        private string mensajeField;
        
        private string resultField;
        
        private string serieMovimientoBovedaField;
        
        private string serieMovimientoCajaField;
        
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
        public string CodigoError {
            get {
                return this.codigoErrorField;
            }
            set {
                this.codigoErrorField = value;
                this.RaisePropertyChanged("CodigoError");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
                this.RaisePropertyChanged("Mensaje");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string SerieMovimientoBoveda {
            get {
                return this.serieMovimientoBovedaField;
            }
            set {
                this.serieMovimientoBovedaField = value;
                this.RaisePropertyChanged("SerieMovimientoBoveda");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string SerieMovimientoCaja {
            get {
                return this.serieMovimientoCajaField;
            }
            set {
                this.serieMovimientoCajaField = value;
                this.RaisePropertyChanged("SerieMovimientoCaja");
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

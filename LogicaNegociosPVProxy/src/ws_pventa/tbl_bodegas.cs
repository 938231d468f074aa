namespace LogicaNegociosPV.Proxy.ws_pventa {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class tbl_bodegas : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ExtensionDataObject extensionDataField;

        private string companiaField;
        
        private string oficinaField;

        private Oficina oficina1Field;

        private string sucursalField;

        private decimal alquiler_localField;

        private decimal costo_metros_cuadradoField;

        private string direccionField;

        private string estado_oficinaField;

        private string extension_ipField;

        private System.DateTime fecha_creacionField;

        private System.DateTime fecha_modificacionField;

        private string forma_parte_disponibilidadField;

        private string id_administrador1Field;

        private string id_administrador2Field;

        private string id_intensidadCompetenciaField;

        private string id_topVentasField;

        private string idbodegaField;

        private double metros_cuadradosFarmaField;

        private double metros_cuadradosnoFarmaField;

        private double metros_cuadradosotrosField;

        private string nombreField;

        private int puntos_ventaField;

        private string telefonoField;

        private int total_personalField;

        private string usuario_creacionField;

        private string usuario_modificacionField;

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
        public string Compania {
            get {
                return this.companiaField;
            }
            set {
                this.companiaField = value;
                this.RaisePropertyChanged("Compania");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Oficina {
            get {
                return this.oficinaField;
            }
            set {
                this.oficinaField = value;
                this.RaisePropertyChanged("Oficina");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Oficina Oficina1 {
            get {
                return this.oficina1Field;
            }
            set {
                this.oficina1Field = value;
                this.RaisePropertyChanged("Oficina1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Sucursal {
            get {
                return this.sucursalField;
            }
            set {
                this.sucursalField = value;
                this.RaisePropertyChanged("Sucursal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal alquiler_local {
            get {
                return this.alquiler_localField;
            }
            set {
                this.alquiler_localField = value;
                this.RaisePropertyChanged("alquiler_local");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal costo_metros_cuadrado {
            get {
                return this.costo_metros_cuadradoField;
            }
            set {
                this.costo_metros_cuadradoField = value;
                this.RaisePropertyChanged("costo_metros_cuadrado");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
                this.RaisePropertyChanged("direccion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string estado_oficina {
            get {
                return this.estado_oficinaField;
            }
            set {
                this.estado_oficinaField = value;
                this.RaisePropertyChanged("estado_oficina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string extension_ip {
            get {
                return this.extension_ipField;
            }
            set {
                this.extension_ipField = value;
                this.RaisePropertyChanged("extension_ip");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime fecha_creacion {
            get {
                return this.fecha_creacionField;
            }
            set {
                this.fecha_creacionField = value;
                this.RaisePropertyChanged("fecha_creacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime fecha_modificacion {
            get {
                return this.fecha_modificacionField;
            }
            set {
                this.fecha_modificacionField = value;
                this.RaisePropertyChanged("fecha_modificacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string forma_parte_disponibilidad {
            get {
                return this.forma_parte_disponibilidadField;
            }
            set {
                this.forma_parte_disponibilidadField = value;
                this.RaisePropertyChanged("forma_parte_disponibilidad");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string id_administrador1 {
            get {
                return this.id_administrador1Field;
            }
            set {
                this.id_administrador1Field = value;
                this.RaisePropertyChanged("id_administrador1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string id_administrador2 {
            get {
                return this.id_administrador2Field;
            }
            set {
                this.id_administrador2Field = value;
                this.RaisePropertyChanged("id_administrador2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string id_intensidadCompetencia {
            get {
                return this.id_intensidadCompetenciaField;
            }
            set {
                this.id_intensidadCompetenciaField = value;
                this.RaisePropertyChanged("id_intensidadCompetencia");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string id_topVentas {
            get {
                return this.id_topVentasField;
            }
            set {
                this.id_topVentasField = value;
                this.RaisePropertyChanged("id_topVentas");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string idbodega {
            get {
                return this.idbodegaField;
            }
            set {
                this.idbodegaField = value;
                this.RaisePropertyChanged("idbodega");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public double metros_cuadradosFarma {
            get {
                return this.metros_cuadradosFarmaField;
            }
            set {
                this.metros_cuadradosFarmaField = value;
                this.RaisePropertyChanged("metros_cuadradosFarma");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public double metros_cuadradosnoFarma {
            get {
                return this.metros_cuadradosnoFarmaField;
            }
            set {
                this.metros_cuadradosnoFarmaField = value;
                this.RaisePropertyChanged("metros_cuadradosnoFarma");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public double metros_cuadradosotros {
            get {
                return this.metros_cuadradosotrosField;
            }
            set {
                this.metros_cuadradosotrosField = value;
                this.RaisePropertyChanged("metros_cuadradosotros");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
                this.RaisePropertyChanged("nombre");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public int puntos_venta {
            get {
                return this.puntos_ventaField;
            }
            set {
                this.puntos_ventaField = value;
                this.RaisePropertyChanged("puntos_venta");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
                this.RaisePropertyChanged("telefono");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int total_personal {
            get {
                return this.total_personalField;
            }
            set {
                this.total_personalField = value;
                this.RaisePropertyChanged("total_personal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string usuario_creacion {
            get {
                return this.usuario_creacionField;
            }
            set {
                this.usuario_creacionField = value;
                this.RaisePropertyChanged("usuario_creacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string usuario_modificacion {
            get {
                return this.usuario_modificacionField;
            }
            set {
                this.usuario_modificacionField = value;
                this.RaisePropertyChanged("usuario_modificacion");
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

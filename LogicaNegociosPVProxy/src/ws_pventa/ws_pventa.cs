#pragma warning disable 1591

namespace LogicaNegociosPV.Proxy.ws_pventa {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaCredito : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string de_celularField;
        
        private string de_mailField;
        
        private int cr_numtransField;
        
        private int cr_autnumcontField;
        
        private string cr_autnumplanField;
        
        private int de_autcodigoField;
        
        private int ti_codigoField;
        
        private int cr_autnumdiagField;
        
        private string cr_obsField;
        
        private System.DateTime cr_fecatenField;
        
        private System.DateTime cr_fecexpField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string de_celular {
            get {
                return this.de_celularField;
            }
            set {
                this.de_celularField = value;
                this.RaisePropertyChanged("de_celular");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string de_mail {
            get {
                return this.de_mailField;
            }
            set {
                this.de_mailField = value;
                this.RaisePropertyChanged("de_mail");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int cr_numtrans {
            get {
                return this.cr_numtransField;
            }
            set {
                this.cr_numtransField = value;
                this.RaisePropertyChanged("cr_numtrans");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int cr_autnumcont {
            get {
                return this.cr_autnumcontField;
            }
            set {
                this.cr_autnumcontField = value;
                this.RaisePropertyChanged("cr_autnumcont");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string cr_autnumplan {
            get {
                return this.cr_autnumplanField;
            }
            set {
                this.cr_autnumplanField = value;
                this.RaisePropertyChanged("cr_autnumplan");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int de_autcodigo {
            get {
                return this.de_autcodigoField;
            }
            set {
                this.de_autcodigoField = value;
                this.RaisePropertyChanged("de_autcodigo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int ti_codigo {
            get {
                return this.ti_codigoField;
            }
            set {
                this.ti_codigoField = value;
                this.RaisePropertyChanged("ti_codigo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int cr_autnumdiag {
            get {
                return this.cr_autnumdiagField;
            }
            set {
                this.cr_autnumdiagField = value;
                this.RaisePropertyChanged("cr_autnumdiag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string cr_obs {
            get {
                return this.cr_obsField;
            }
            set {
                this.cr_obsField = value;
                this.RaisePropertyChanged("cr_obs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime cr_fecaten {
            get {
                return this.cr_fecatenField;
            }
            set {
                this.cr_fecatenField = value;
                this.RaisePropertyChanged("cr_fecaten");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime cr_fecexp {
            get {
                return this.cr_fecexpField;
            }
            set {
                this.cr_fecexpField = value;
                this.RaisePropertyChanged("cr_fecexp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaDependiente : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string de_tipoidentField;
        
        private string de_cedulaField;
        
        private string de_nombreField;
        
        private string de_mailField;
        
        private string de_telefonoField;
        
        private string de_tipoField;
        
        private string de_autcodigoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string de_tipoident {
            get {
                return this.de_tipoidentField;
            }
            set {
                this.de_tipoidentField = value;
                this.RaisePropertyChanged("de_tipoident");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string de_cedula {
            get {
                return this.de_cedulaField;
            }
            set {
                this.de_cedulaField = value;
                this.RaisePropertyChanged("de_cedula");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string de_nombre {
            get {
                return this.de_nombreField;
            }
            set {
                this.de_nombreField = value;
                this.RaisePropertyChanged("de_nombre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string de_mail {
            get {
                return this.de_mailField;
            }
            set {
                this.de_mailField = value;
                this.RaisePropertyChanged("de_mail");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string de_telefono {
            get {
                return this.de_telefonoField;
            }
            set {
                this.de_telefonoField = value;
                this.RaisePropertyChanged("de_telefono");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string de_tipo {
            get {
                return this.de_tipoField;
            }
            set {
                this.de_tipoField = value;
                this.RaisePropertyChanged("de_tipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string de_autcodigo {
            get {
                return this.de_autcodigoField;
            }
            set {
                this.de_autcodigoField = value;
                this.RaisePropertyChanged("de_autcodigo");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaTitular : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ti_tipoidentField;
        
        private string ti_cedulaField;
        
        private string ti_estadoField;
        
        private int ti_autnumcontField;
        
        private string ti_codplanField;
        
        private int ti_autcodigoField;
        
        private string ti_nomplanField;
        
        private RecetaDependiente[] rec_dependienteField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ti_tipoident {
            get {
                return this.ti_tipoidentField;
            }
            set {
                this.ti_tipoidentField = value;
                this.RaisePropertyChanged("ti_tipoident");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ti_cedula {
            get {
                return this.ti_cedulaField;
            }
            set {
                this.ti_cedulaField = value;
                this.RaisePropertyChanged("ti_cedula");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ti_estado {
            get {
                return this.ti_estadoField;
            }
            set {
                this.ti_estadoField = value;
                this.RaisePropertyChanged("ti_estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int ti_autnumcont {
            get {
                return this.ti_autnumcontField;
            }
            set {
                this.ti_autnumcontField = value;
                this.RaisePropertyChanged("ti_autnumcont");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ti_codplan {
            get {
                return this.ti_codplanField;
            }
            set {
                this.ti_codplanField = value;
                this.RaisePropertyChanged("ti_codplan");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int ti_autcodigo {
            get {
                return this.ti_autcodigoField;
            }
            set {
                this.ti_autcodigoField = value;
                this.RaisePropertyChanged("ti_autcodigo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ti_nomplan {
            get {
                return this.ti_nomplanField;
            }
            set {
                this.ti_nomplanField = value;
                this.RaisePropertyChanged("ti_nomplan");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        public RecetaDependiente[] rec_dependiente {
            get {
                return this.rec_dependienteField;
            }
            set {
                this.rec_dependienteField = value;
                this.RaisePropertyChanged("rec_dependiente");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaFacturacion : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string rec_recetaField;
        
        private string serie_facturaField;
        
        private string id_clienteField;
        
        private string nombre_sucursalField;
        
        private string nombre_oficinaField;
        
        private string autorizacionField;
        
        private decimal valor_copagoField;
        
        private System.DateTime fecha_facturaField;
        
        private decimal total_facturaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string rec_receta {
            get {
                return this.rec_recetaField;
            }
            set {
                this.rec_recetaField = value;
                this.RaisePropertyChanged("rec_receta");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string serie_factura {
            get {
                return this.serie_facturaField;
            }
            set {
                this.serie_facturaField = value;
                this.RaisePropertyChanged("serie_factura");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string id_cliente {
            get {
                return this.id_clienteField;
            }
            set {
                this.id_clienteField = value;
                this.RaisePropertyChanged("id_cliente");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nombre_sucursal {
            get {
                return this.nombre_sucursalField;
            }
            set {
                this.nombre_sucursalField = value;
                this.RaisePropertyChanged("nombre_sucursal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string nombre_oficina {
            get {
                return this.nombre_oficinaField;
            }
            set {
                this.nombre_oficinaField = value;
                this.RaisePropertyChanged("nombre_oficina");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string autorizacion {
            get {
                return this.autorizacionField;
            }
            set {
                this.autorizacionField = value;
                this.RaisePropertyChanged("autorizacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal valor_copago {
            get {
                return this.valor_copagoField;
            }
            set {
                this.valor_copagoField = value;
                this.RaisePropertyChanged("valor_copago");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime fecha_factura {
            get {
                return this.fecha_facturaField;
            }
            set {
                this.fecha_facturaField = value;
                this.RaisePropertyChanged("fecha_factura");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal total_factura {
            get {
                return this.total_facturaField;
            }
            set {
                this.total_facturaField = value;
                this.RaisePropertyChanged("total_factura");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaDiagnostico : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string diag_codigoField;
        
        private string diag_nombre_diagnosticoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string diag_codigo {
            get {
                return this.diag_codigoField;
            }
            set {
                this.diag_codigoField = value;
                this.RaisePropertyChanged("diag_codigo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string diag_nombre_diagnostico {
            get {
                return this.diag_nombre_diagnosticoField;
            }
            set {
                this.diag_nombre_diagnosticoField = value;
                this.RaisePropertyChanged("diag_nombre_diagnostico");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaDetalle : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string rec_codigoProductoField;
        
        private string rec_descripcionProductoField;
        
        private int rec_principioActivoField;
        
        private int rec_cantidadField;
        
        private int rec_prioridadField;
        
        private int rec_cantidadEntregadaField;
        
        private decimal rec_valorField;
        
        private decimal rec_coberturaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string rec_codigoProducto {
            get {
                return this.rec_codigoProductoField;
            }
            set {
                this.rec_codigoProductoField = value;
                this.RaisePropertyChanged("rec_codigoProducto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string rec_descripcionProducto {
            get {
                return this.rec_descripcionProductoField;
            }
            set {
                this.rec_descripcionProductoField = value;
                this.RaisePropertyChanged("rec_descripcionProducto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int rec_principioActivo {
            get {
                return this.rec_principioActivoField;
            }
            set {
                this.rec_principioActivoField = value;
                this.RaisePropertyChanged("rec_principioActivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int rec_cantidad {
            get {
                return this.rec_cantidadField;
            }
            set {
                this.rec_cantidadField = value;
                this.RaisePropertyChanged("rec_cantidad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int rec_prioridad {
            get {
                return this.rec_prioridadField;
            }
            set {
                this.rec_prioridadField = value;
                this.RaisePropertyChanged("rec_prioridad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int rec_cantidadEntregada {
            get {
                return this.rec_cantidadEntregadaField;
            }
            set {
                this.rec_cantidadEntregadaField = value;
                this.RaisePropertyChanged("rec_cantidadEntregada");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal rec_valor {
            get {
                return this.rec_valorField;
            }
            set {
                this.rec_valorField = value;
                this.RaisePropertyChanged("rec_valor");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal rec_cobertura {
            get {
                return this.rec_coberturaField;
            }
            set {
                this.rec_coberturaField = value;
                this.RaisePropertyChanged("rec_cobertura");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaCab : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int rec_recetaField;
        
        private string rec_rucEmisorRecetaField;
        
        private System.DateTime rec_fechaField;
        
        private string rec_idPacienteField;
        
        private string rec_nombrePacienteField;
        
        private string rec_telefonoPacienteField;
        
        private string rec_medicoField;
        
        private string rec_nombreMedicoField;
        
        private string rec_EspecialidadMedicoField;
        
        private string rec_filialField;
        
        private decimal rec_copagoField;
        
        private string rec_estadoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int rec_receta {
            get {
                return this.rec_recetaField;
            }
            set {
                this.rec_recetaField = value;
                this.RaisePropertyChanged("rec_receta");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string rec_rucEmisorReceta {
            get {
                return this.rec_rucEmisorRecetaField;
            }
            set {
                this.rec_rucEmisorRecetaField = value;
                this.RaisePropertyChanged("rec_rucEmisorReceta");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime rec_fecha {
            get {
                return this.rec_fechaField;
            }
            set {
                this.rec_fechaField = value;
                this.RaisePropertyChanged("rec_fecha");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string rec_idPaciente {
            get {
                return this.rec_idPacienteField;
            }
            set {
                this.rec_idPacienteField = value;
                this.RaisePropertyChanged("rec_idPaciente");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string rec_nombrePaciente {
            get {
                return this.rec_nombrePacienteField;
            }
            set {
                this.rec_nombrePacienteField = value;
                this.RaisePropertyChanged("rec_nombrePaciente");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string rec_telefonoPaciente {
            get {
                return this.rec_telefonoPacienteField;
            }
            set {
                this.rec_telefonoPacienteField = value;
                this.RaisePropertyChanged("rec_telefonoPaciente");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string rec_medico {
            get {
                return this.rec_medicoField;
            }
            set {
                this.rec_medicoField = value;
                this.RaisePropertyChanged("rec_medico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string rec_nombreMedico {
            get {
                return this.rec_nombreMedicoField;
            }
            set {
                this.rec_nombreMedicoField = value;
                this.RaisePropertyChanged("rec_nombreMedico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string rec_EspecialidadMedico {
            get {
                return this.rec_EspecialidadMedicoField;
            }
            set {
                this.rec_EspecialidadMedicoField = value;
                this.RaisePropertyChanged("rec_EspecialidadMedico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string rec_filial {
            get {
                return this.rec_filialField;
            }
            set {
                this.rec_filialField = value;
                this.RaisePropertyChanged("rec_filial");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal rec_copago {
            get {
                return this.rec_copagoField;
            }
            set {
                this.rec_copagoField = value;
                this.RaisePropertyChanged("rec_copago");
            }
        }  
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string rec_estado {
            get {
                return this.rec_estadoField;
            }
            set {
                this.rec_estadoField = value;
                this.RaisePropertyChanged("rec_estado");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RecetaGen : object, System.ComponentModel.INotifyPropertyChanged {
        
        private RecetaCab recetaField;
        
        private RecetaDetalle[] rec_itemsField;
        
        private RecetaDiagnostico[] rec_diagnosticoField;
        
        private RecetaFacturacion rec_facturacionField;
        
        private RecetaTitular[] rec_titularField;
        
        private RecetaCredito rec_creditoField;
        
        private Result resultField;
        
        private string tipo_facturacionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RecetaCab receta {
            get {
                return this.recetaField;
            }
            set {
                this.recetaField = value;
                this.RaisePropertyChanged("receta");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public RecetaDetalle[] rec_items {
            get {
                return this.rec_itemsField;
            }
            set {
                this.rec_itemsField = value;
                this.RaisePropertyChanged("rec_items");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public RecetaDiagnostico[] rec_diagnostico {
            get {
                return this.rec_diagnosticoField;
            }
            set {
                this.rec_diagnosticoField = value;
                this.RaisePropertyChanged("rec_diagnostico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public RecetaFacturacion rec_facturacion {
            get {
                return this.rec_facturacionField;
            }
            set {
                this.rec_facturacionField = value;
                this.RaisePropertyChanged("rec_facturacion");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public RecetaTitular[] rec_titular {
            get {
                return this.rec_titularField;
            }
            set {
                this.rec_titularField = value;
                this.RaisePropertyChanged("rec_titular");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public RecetaCredito rec_credito {
            get {
                return this.rec_creditoField;
            }
            set {
                this.rec_creditoField = value;
                this.RaisePropertyChanged("rec_credito");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Result result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("result");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string tipo_facturacion {
            get {
                return this.tipo_facturacionField;
            }
            set {
                this.tipo_facturacionField = value;
                this.RaisePropertyChanged("tipo_facturacion");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DetalleReceta : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codigoProductoField;
        
        private string nombreProductoField;
        
        private int cantidadField;
        
        private decimal precioField;
        
        private decimal totalField;
        
        private string codigoTorrarexField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CodigoProducto {
            get {
                return this.codigoProductoField;
            }
            set {
                this.codigoProductoField = value;
                this.RaisePropertyChanged("CodigoProducto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string NombreProducto {
            get {
                return this.nombreProductoField;
            }
            set {
                this.nombreProductoField = value;
                this.RaisePropertyChanged("NombreProducto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
                this.RaisePropertyChanged("Cantidad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal Precio {
            get {
                return this.precioField;
            }
            set {
                this.precioField = value;
                this.RaisePropertyChanged("Precio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
                this.RaisePropertyChanged("Total");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CodigoTorrarex {
            get {
                return this.codigoTorrarexField;
            }
            set {
                this.codigoTorrarexField = value;
                this.RaisePropertyChanged("CodigoTorrarex");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Result : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool statusField;
        
        private string mensajeField;
        
        private string autorizacionField;
        
        private long recetaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
                this.RaisePropertyChanged("mensaje");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string autorizacion {
            get {
                return this.autorizacionField;
            }
            set {
                this.autorizacionField = value;
                this.RaisePropertyChanged("autorizacion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long receta {
            get {
                return this.recetaField;
            }
            set {
                this.recetaField = value;
                this.RaisePropertyChanged("receta");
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

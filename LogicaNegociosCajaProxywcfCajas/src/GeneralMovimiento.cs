namespace LogicaNegociosCaja.Proxy.wcfCajas {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GeneralMovimiento", Namespace="http://schemas.datacontract.org/2004/07/Cajas.Configuracion")]
    public class GeneralMovimiento : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal CantidadField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal CantidadBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal CantidadChequeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal CantidadEfectivoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodigoMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodigoMovimientoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ComentarioDepositoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompaniaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescripcionMovimientoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescuentoAplicadoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<DetalleMovimiento> DetallesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<DetalleCheque> DetallesChequeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DiferenciaArqueoChequeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DiferenciaArqueoEfectivoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnvioPosField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EsDescuentoCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoAceptacionAvanceField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoArqueoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoAvanceField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoCuadreField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstadoParametrizacionesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FechaAperturaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FechaCierreField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FechaMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FechaMovimientoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IPMaquinaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdBodegaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MovimientoBovedaUltimoAvance24HField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MovimientoUltimoAvanceField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumeroMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumeroMovimientoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumeroMovimientoRefField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObservacionCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObservacionSobrantesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OficinaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenciaBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaldoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaldoBovedaChequesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaldoBovedaEfectivoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaldoCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaldoCajaChequesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SerieMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SucursalField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TipoMonedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TipoMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TipoOperacionField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TipoProcesoMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TipoProcesoMovimientoBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TipoProcesosField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TipoProcesosBovedaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TirillaDocumentosCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UbicacionSistemaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UltimoAvance24HField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsuarioField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsuarioCajaField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsuarioCustodioField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValorAvanceField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValorAvanceOriginalField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VentasChequeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VentasCheque24HField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VentasEfectivoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VentasEfectivo24HField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisualizaResumenventasField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ajusteChequeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ajusteEfectivoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime filFechaFinField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime filFechaInicioField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string filMovimientoField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string filestadoField;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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
        public decimal Cantidad {
            get {
                return this.CantidadField;
            }
            set {
                if ((this.CantidadField.Equals(value) != true)) {
                    this.CantidadField = value;
                    this.RaisePropertyChanged("Cantidad");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CantidadBoveda {
            get {
                return this.CantidadBovedaField;
            }
            set {
                if ((this.CantidadBovedaField.Equals(value) != true)) {
                    this.CantidadBovedaField = value;
                    this.RaisePropertyChanged("CantidadBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CantidadCheque {
            get {
                return this.CantidadChequeField;
            }
            set {
                if ((this.CantidadChequeField.Equals(value) != true)) {
                    this.CantidadChequeField = value;
                    this.RaisePropertyChanged("CantidadCheque");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CantidadEfectivo {
            get {
                return this.CantidadEfectivoField;
            }
            set {
                if ((this.CantidadEfectivoField.Equals(value) != true)) {
                    this.CantidadEfectivoField = value;
                    this.RaisePropertyChanged("CantidadEfectivo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoMovimiento {
            get {
                return this.CodigoMovimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.CodigoMovimientoField, value) != true)) {
                    this.CodigoMovimientoField = value;
                    this.RaisePropertyChanged("CodigoMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoMovimientoBoveda {
            get {
                return this.CodigoMovimientoBovedaField;
            }
            set {
                if ((object.ReferenceEquals(this.CodigoMovimientoBovedaField, value) != true)) {
                    this.CodigoMovimientoBovedaField = value;
                    this.RaisePropertyChanged("CodigoMovimientoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComentarioDeposito {
            get {
                return this.ComentarioDepositoField;
            }
            set {
                if ((object.ReferenceEquals(this.ComentarioDepositoField, value) != true)) {
                    this.ComentarioDepositoField = value;
                    this.RaisePropertyChanged("ComentarioDeposito");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DescripcionMovimiento {
            get {
                return this.DescripcionMovimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionMovimientoField, value) != true)) {
                    this.DescripcionMovimientoField = value;
                    this.RaisePropertyChanged("DescripcionMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DescripcionMovimientoBoveda {
            get {
                return this.DescripcionMovimientoBovedaField;
            }
            set {
                if ((object.ReferenceEquals(this.DescripcionMovimientoBovedaField, value) != true)) {
                    this.DescripcionMovimientoBovedaField = value;
                    this.RaisePropertyChanged("DescripcionMovimientoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DescuentoAplicado {
            get {
                return this.DescuentoAplicadoField;
            }
            set {
                if ((object.ReferenceEquals(this.DescuentoAplicadoField, value) != true)) {
                    this.DescuentoAplicadoField = value;
                    this.RaisePropertyChanged("DescuentoAplicado");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<DetalleMovimiento> Detalles {
            get {
                return this.DetallesField;
            }
            set {
                if ((object.ReferenceEquals(this.DetallesField, value) != true)) {
                    this.DetallesField = value;
                    this.RaisePropertyChanged("Detalles");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<DetalleCheque> DetallesCheque {
            get {
                return this.DetallesChequeField;
            }
            set {
                if ((object.ReferenceEquals(this.DetallesChequeField, value) != true)) {
                    this.DetallesChequeField = value;
                    this.RaisePropertyChanged("DetallesCheque");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiferenciaArqueoCheque {
            get {
                return this.DiferenciaArqueoChequeField;
            }
            set {
                if ((this.DiferenciaArqueoChequeField.Equals(value) != true)) {
                    this.DiferenciaArqueoChequeField = value;
                    this.RaisePropertyChanged("DiferenciaArqueoCheque");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiferenciaArqueoEfectivo {
            get {
                return this.DiferenciaArqueoEfectivoField;
            }
            set {
                if ((this.DiferenciaArqueoEfectivoField.Equals(value) != true)) {
                    this.DiferenciaArqueoEfectivoField = value;
                    this.RaisePropertyChanged("DiferenciaArqueoEfectivo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EnvioPos {
            get {
                return this.EnvioPosField;
            }
            set {
                if ((object.ReferenceEquals(this.EnvioPosField, value) != true)) {
                    this.EnvioPosField = value;
                    this.RaisePropertyChanged("EnvioPos");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EsDescuentoCaja {
            get {
                return this.EsDescuentoCajaField;
            }
            set {
                if ((this.EsDescuentoCajaField.Equals(value) != true)) {
                    this.EsDescuentoCajaField = value;
                    this.RaisePropertyChanged("EsDescuentoCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoAceptacionAvance {
            get {
                return this.EstadoAceptacionAvanceField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoAceptacionAvanceField, value) != true)) {
                    this.EstadoAceptacionAvanceField = value;
                    this.RaisePropertyChanged("EstadoAceptacionAvance");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoArqueo {
            get {
                return this.EstadoArqueoField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoArqueoField, value) != true)) {
                    this.EstadoArqueoField = value;
                    this.RaisePropertyChanged("EstadoArqueo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoAvance {
            get {
                return this.EstadoAvanceField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoAvanceField, value) != true)) {
                    this.EstadoAvanceField = value;
                    this.RaisePropertyChanged("EstadoAvance");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoBoveda {
            get {
                return this.EstadoBovedaField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoBovedaField, value) != true)) {
                    this.EstadoBovedaField = value;
                    this.RaisePropertyChanged("EstadoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoCaja {
            get {
                return this.EstadoCajaField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoCajaField, value) != true)) {
                    this.EstadoCajaField = value;
                    this.RaisePropertyChanged("EstadoCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoCuadre {
            get {
                return this.EstadoCuadreField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoCuadreField, value) != true)) {
                    this.EstadoCuadreField = value;
                    this.RaisePropertyChanged("EstadoCuadre");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EstadoParametrizaciones {
            get {
                return this.EstadoParametrizacionesField;
            }
            set {
                if ((object.ReferenceEquals(this.EstadoParametrizacionesField, value) != true)) {
                    this.EstadoParametrizacionesField = value;
                    this.RaisePropertyChanged("EstadoParametrizaciones");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaApertura {
            get {
                return this.FechaAperturaField;
            }
            set {
                if ((this.FechaAperturaField.Equals(value) != true)) {
                    this.FechaAperturaField = value;
                    this.RaisePropertyChanged("FechaApertura");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaCierre {
            get {
                return this.FechaCierreField;
            }
            set {
                if ((this.FechaCierreField.Equals(value) != true)) {
                    this.FechaCierreField = value;
                    this.RaisePropertyChanged("FechaCierre");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaMovimiento {
            get {
                return this.FechaMovimientoField;
            }
            set {
                if ((this.FechaMovimientoField.Equals(value) != true)) {
                    this.FechaMovimientoField = value;
                    this.RaisePropertyChanged("FechaMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaMovimientoBoveda {
            get {
                return this.FechaMovimientoBovedaField;
            }
            set {
                if ((this.FechaMovimientoBovedaField.Equals(value) != true)) {
                    this.FechaMovimientoBovedaField = value;
                    this.RaisePropertyChanged("FechaMovimientoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IPMaquina {
            get {
                return this.IPMaquinaField;
            }
            set {
                if ((object.ReferenceEquals(this.IPMaquinaField, value) != true)) {
                    this.IPMaquinaField = value;
                    this.RaisePropertyChanged("IPMaquina");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IdBodega {
            get {
                return this.IdBodegaField;
            }
            set {
                if ((object.ReferenceEquals(this.IdBodegaField, value) != true)) {
                    this.IdBodegaField = value;
                    this.RaisePropertyChanged("IdBodega");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IdCaja {
            get {
                return this.IdCajaField;
            }
            set {
                if ((object.ReferenceEquals(this.IdCajaField, value) != true)) {
                    this.IdCajaField = value;
                    this.RaisePropertyChanged("IdCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool MovimientoBovedaUltimoAvance24H {
            get {
                return this.MovimientoBovedaUltimoAvance24HField;
            }
            set {
                if ((this.MovimientoBovedaUltimoAvance24HField.Equals(value) != true)) {
                    this.MovimientoBovedaUltimoAvance24HField = value;
                    this.RaisePropertyChanged("MovimientoBovedaUltimoAvance24H");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool MovimientoUltimoAvance {
            get {
                return this.MovimientoUltimoAvanceField;
            }
            set {
                if ((this.MovimientoUltimoAvanceField.Equals(value) != true)) {
                    this.MovimientoUltimoAvanceField = value;
                    this.RaisePropertyChanged("MovimientoUltimoAvance");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumeroMovimiento {
            get {
                return this.NumeroMovimientoField;
            }
            set {
                if ((this.NumeroMovimientoField.Equals(value) != true)) {
                    this.NumeroMovimientoField = value;
                    this.RaisePropertyChanged("NumeroMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumeroMovimientoBoveda {
            get {
                return this.NumeroMovimientoBovedaField;
            }
            set {
                if ((this.NumeroMovimientoBovedaField.Equals(value) != true)) {
                    this.NumeroMovimientoBovedaField = value;
                    this.RaisePropertyChanged("NumeroMovimientoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumeroMovimientoRef {
            get {
                return this.NumeroMovimientoRefField;
            }
            set {
                if ((this.NumeroMovimientoRefField.Equals(value) != true)) {
                    this.NumeroMovimientoRefField = value;
                    this.RaisePropertyChanged("NumeroMovimientoRef");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ObservacionCaja {
            get {
                return this.ObservacionCajaField;
            }
            set {
                if ((object.ReferenceEquals(this.ObservacionCajaField, value) != true)) {
                    this.ObservacionCajaField = value;
                    this.RaisePropertyChanged("ObservacionCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ObservacionSobrantes {
            get {
                return this.ObservacionSobrantesField;
            }
            set {
                if ((object.ReferenceEquals(this.ObservacionSobrantesField, value) != true)) {
                    this.ObservacionSobrantesField = value;
                    this.RaisePropertyChanged("ObservacionSobrantes");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenciaBoveda {
            get {
                return this.ReferenciaBovedaField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenciaBovedaField, value) != true)) {
                    this.ReferenciaBovedaField = value;
                    this.RaisePropertyChanged("ReferenciaBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaldoBoveda {
            get {
                return this.SaldoBovedaField;
            }
            set {
                if ((this.SaldoBovedaField.Equals(value) != true)) {
                    this.SaldoBovedaField = value;
                    this.RaisePropertyChanged("SaldoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaldoBovedaCheques {
            get {
                return this.SaldoBovedaChequesField;
            }
            set {
                if ((this.SaldoBovedaChequesField.Equals(value) != true)) {
                    this.SaldoBovedaChequesField = value;
                    this.RaisePropertyChanged("SaldoBovedaCheques");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaldoBovedaEfectivo {
            get {
                return this.SaldoBovedaEfectivoField;
            }
            set {
                if ((this.SaldoBovedaEfectivoField.Equals(value) != true)) {
                    this.SaldoBovedaEfectivoField = value;
                    this.RaisePropertyChanged("SaldoBovedaEfectivo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaldoCaja {
            get {
                return this.SaldoCajaField;
            }
            set {
                if ((this.SaldoCajaField.Equals(value) != true)) {
                    this.SaldoCajaField = value;
                    this.RaisePropertyChanged("SaldoCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaldoCajaCheques {
            get {
                return this.SaldoCajaChequesField;
            }
            set {
                if ((this.SaldoCajaChequesField.Equals(value) != true)) {
                    this.SaldoCajaChequesField = value;
                    this.RaisePropertyChanged("SaldoCajaCheques");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SerieMovimiento {
            get {
                return this.SerieMovimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.SerieMovimientoField, value) != true)) {
                    this.SerieMovimientoField = value;
                    this.RaisePropertyChanged("SerieMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoMoneda {
            get {
                return this.TipoMonedaField;
            }
            set {
                if ((this.TipoMonedaField.Equals(value) != true)) {
                    this.TipoMonedaField = value;
                    this.RaisePropertyChanged("TipoMoneda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoMovimiento {
            get {
                return this.TipoMovimientoField;
            }
            set {
                if ((this.TipoMovimientoField.Equals(value) != true)) {
                    this.TipoMovimientoField = value;
                    this.RaisePropertyChanged("TipoMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoOperacion {
            get {
                return this.TipoOperacionField;
            }
            set {
                if ((object.ReferenceEquals(this.TipoOperacionField, value) != true)) {
                    this.TipoOperacionField = value;
                    this.RaisePropertyChanged("TipoOperacion");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoProcesoMovimiento {
            get {
                return this.TipoProcesoMovimientoField;
            }
            set {
                if ((this.TipoProcesoMovimientoField.Equals(value) != true)) {
                    this.TipoProcesoMovimientoField = value;
                    this.RaisePropertyChanged("TipoProcesoMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoProcesoMovimientoBoveda {
            get {
                return this.TipoProcesoMovimientoBovedaField;
            }
            set {
                if ((this.TipoProcesoMovimientoBovedaField.Equals(value) != true)) {
                    this.TipoProcesoMovimientoBovedaField = value;
                    this.RaisePropertyChanged("TipoProcesoMovimientoBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoProcesos {
            get {
                return this.TipoProcesosField;
            }
            set {
                if ((this.TipoProcesosField.Equals(value) != true)) {
                    this.TipoProcesosField = value;
                    this.RaisePropertyChanged("TipoProcesos");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoProcesosBoveda {
            get {
                return this.TipoProcesosBovedaField;
            }
            set {
                if ((this.TipoProcesosBovedaField.Equals(value) != true)) {
                    this.TipoProcesosBovedaField = value;
                    this.RaisePropertyChanged("TipoProcesosBoveda");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TirillaDocumentosCaja {
            get {
                return this.TirillaDocumentosCajaField;
            }
            set {
                if ((object.ReferenceEquals(this.TirillaDocumentosCajaField, value) != true)) {
                    this.TirillaDocumentosCajaField = value;
                    this.RaisePropertyChanged("TirillaDocumentosCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UbicacionSistema {
            get {
                return this.UbicacionSistemaField;
            }
            set {
                if ((object.ReferenceEquals(this.UbicacionSistemaField, value) != true)) {
                    this.UbicacionSistemaField = value;
                    this.RaisePropertyChanged("UbicacionSistema");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UltimoAvance24H {
            get {
                return this.UltimoAvance24HField;
            }
            set {
                if ((this.UltimoAvance24HField.Equals(value) != true)) {
                    this.UltimoAvance24HField = value;
                    this.RaisePropertyChanged("UltimoAvance24H");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Usuario {
            get {
                return this.UsuarioField;
            }
            set {
                if ((object.ReferenceEquals(this.UsuarioField, value) != true)) {
                    this.UsuarioField = value;
                    this.RaisePropertyChanged("Usuario");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UsuarioCaja {
            get {
                return this.UsuarioCajaField;
            }
            set {
                if ((object.ReferenceEquals(this.UsuarioCajaField, value) != true)) {
                    this.UsuarioCajaField = value;
                    this.RaisePropertyChanged("UsuarioCaja");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UsuarioCustodio {
            get {
                return this.UsuarioCustodioField;
            }
            set {
                if ((object.ReferenceEquals(this.UsuarioCustodioField, value) != true)) {
                    this.UsuarioCustodioField = value;
                    this.RaisePropertyChanged("UsuarioCustodio");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ValorAvance {
            get {
                return this.ValorAvanceField;
            }
            set {
                if ((this.ValorAvanceField.Equals(value) != true)) {
                    this.ValorAvanceField = value;
                    this.RaisePropertyChanged("ValorAvance");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ValorAvanceOriginal {
            get {
                return this.ValorAvanceOriginalField;
            }
            set {
                if ((this.ValorAvanceOriginalField.Equals(value) != true)) {
                    this.ValorAvanceOriginalField = value;
                    this.RaisePropertyChanged("ValorAvanceOriginal");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VentasCheque {
            get {
                return this.VentasChequeField;
            }
            set {
                if ((this.VentasChequeField.Equals(value) != true)) {
                    this.VentasChequeField = value;
                    this.RaisePropertyChanged("VentasCheque");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VentasCheque24H {
            get {
                return this.VentasCheque24HField;
            }
            set {
                if ((this.VentasCheque24HField.Equals(value) != true)) {
                    this.VentasCheque24HField = value;
                    this.RaisePropertyChanged("VentasCheque24H");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VentasEfectivo {
            get {
                return this.VentasEfectivoField;
            }
            set {
                if ((this.VentasEfectivoField.Equals(value) != true)) {
                    this.VentasEfectivoField = value;
                    this.RaisePropertyChanged("VentasEfectivo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VentasEfectivo24H {
            get {
                return this.VentasEfectivo24HField;
            }
            set {
                if ((this.VentasEfectivo24HField.Equals(value) != true)) {
                    this.VentasEfectivo24HField = value;
                    this.RaisePropertyChanged("VentasEfectivo24H");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisualizaResumenventas {
            get {
                return this.VisualizaResumenventasField;
            }
            set {
                if ((object.ReferenceEquals(this.VisualizaResumenventasField, value) != true)) {
                    this.VisualizaResumenventasField = value;
                    this.RaisePropertyChanged("VisualizaResumenventas");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ajusteCheque {
            get {
                return this.ajusteChequeField;
            }
            set {
                if ((this.ajusteChequeField.Equals(value) != true)) {
                    this.ajusteChequeField = value;
                    this.RaisePropertyChanged("ajusteCheque");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ajusteEfectivo {
            get {
                return this.ajusteEfectivoField;
            }
            set {
                if ((this.ajusteEfectivoField.Equals(value) != true)) {
                    this.ajusteEfectivoField = value;
                    this.RaisePropertyChanged("ajusteEfectivo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime filFechaFin {
            get {
                return this.filFechaFinField;
            }
            set {
                if ((this.filFechaFinField.Equals(value) != true)) {
                    this.filFechaFinField = value;
                    this.RaisePropertyChanged("filFechaFin");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime filFechaInicio {
            get {
                return this.filFechaInicioField;
            }
            set {
                if ((this.filFechaInicioField.Equals(value) != true)) {
                    this.filFechaInicioField = value;
                    this.RaisePropertyChanged("filFechaInicio");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string filMovimiento {
            get {
                return this.filMovimientoField;
            }
            set {
                if ((object.ReferenceEquals(this.filMovimientoField, value) != true)) {
                    this.filMovimientoField = value;
                    this.RaisePropertyChanged("filMovimiento");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string filestado {
            get {
                return this.filestadoField;
            }
            set {
                if ((object.ReferenceEquals(this.filestadoField, value) != true)) {
                    this.filestadoField = value;
                    this.RaisePropertyChanged("filestado");
                }
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace Farma_Facturacion.F_Facturacion
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="XmlInput", Namespace="http://schemas.datacontract.org/2004/07/ValdaLor.EasyGestionEmpresarial.Servi" +
        "ces.InvoincingServices.DTO")]
    [System.SerializableAttribute()]
    public class XmlInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MaestroFactura MaestroFacturaField;
        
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
        public MaestroFactura MaestroFactura {
            get {
                return this.MaestroFacturaField;
            }
            set {
                if ((object.ReferenceEquals(this.MaestroFacturaField, value) != true)) {
                    this.MaestroFacturaField = value;
                    this.RaisePropertyChanged("MaestroFactura");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName){
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancellationBreakdown", Namespace="http://schemas.datacontract.org/2004/07/ValdaLor.EasyGestionEmpresarial.Entiti" +
        "es.Invoincing")]
    [System.SerializableAttribute()]
    public class CancellationBreakdown : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AccountIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AffectsQuotaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CancellationMaster CancellationMasterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardAuthorizationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardExpirationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CheckDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CheckNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreditNoteInvoiceSeriesAppliedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DocumentRegistrationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InvoiceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvoiceSeriesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVerifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedgerAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MovementNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfficeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginalCheckDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReceivableNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RetainsCustomerIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RetainsCustomerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RetentionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RetentionNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RetentionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SequentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeriesSingleTransactionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tipo_PagoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransactionCancellationNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionCancellationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VendorDocumentNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XIsVerifiedField;
        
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
        public int AccountIdentification {
            get {
                return this.AccountIdentificationField;
            }
            set {
                if ((this.AccountIdentificationField.Equals(value) != true)) {
                    this.AccountIdentificationField = value;
                    this.RaisePropertyChanged("AccountIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true)) {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountTypeField, value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AffectsQuota {
            get {
                return this.AffectsQuotaField;
            }
            set {
                if ((object.ReferenceEquals(this.AffectsQuotaField, value) != true)) {
                    this.AffectsQuotaField = value;
                    this.RaisePropertyChanged("AffectsQuota");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bank {
            get {
                return this.BankField;
            }
            set {
                if ((object.ReferenceEquals(this.BankField, value) != true)) {
                    this.BankField = value;
                    this.RaisePropertyChanged("Bank");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankName {
            get {
                return this.BankNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BankNameField, value) != true)) {
                    this.BankNameField = value;
                    this.RaisePropertyChanged("BankName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Branch {
            get {
                return this.BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.BranchField, value) != true)) {
                    this.BranchField = value;
                    this.RaisePropertyChanged("Branch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancellationMaster CancellationMaster {
            get {
                return this.CancellationMasterField;
            }
            set {
                if ((object.ReferenceEquals(this.CancellationMasterField, value) != true)) {
                    this.CancellationMasterField = value;
                    this.RaisePropertyChanged("CancellationMaster");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardAuthorization {
            get {
                return this.CardAuthorizationField;
            }
            set {
                if ((object.ReferenceEquals(this.CardAuthorizationField, value) != true)) {
                    this.CardAuthorizationField = value;
                    this.RaisePropertyChanged("CardAuthorization");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardExpiration {
            get {
                return this.CardExpirationField;
            }
            set {
                if ((object.ReferenceEquals(this.CardExpirationField, value) != true)) {
                    this.CardExpirationField = value;
                    this.RaisePropertyChanged("CardExpiration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardIdentification {
            get {
                return this.CardIdentificationField;
            }
            set {
                if ((object.ReferenceEquals(this.CardIdentificationField, value) != true)) {
                    this.CardIdentificationField = value;
                    this.RaisePropertyChanged("CardIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNumber {
            get {
                return this.CardNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CardNumberField, value) != true)) {
                    this.CardNumberField = value;
                    this.RaisePropertyChanged("CardNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CheckDate {
            get {
                return this.CheckDateField;
            }
            set {
                if ((this.CheckDateField.Equals(value) != true)) {
                    this.CheckDateField = value;
                    this.RaisePropertyChanged("CheckDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CheckNumber {
            get {
                return this.CheckNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CheckNumberField, value) != true)) {
                    this.CheckNumberField = value;
                    this.RaisePropertyChanged("CheckNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentField, value) != true)) {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditNoteInvoiceSeriesApplied {
            get {
                return this.CreditNoteInvoiceSeriesAppliedField;
            }
            set {
                if ((object.ReferenceEquals(this.CreditNoteInvoiceSeriesAppliedField, value) != true)) {
                    this.CreditNoteInvoiceSeriesAppliedField = value;
                    this.RaisePropertyChanged("CreditNoteInvoiceSeriesApplied");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DocumentRegistrationDate {
            get {
                return this.DocumentRegistrationDateField;
            }
            set {
                if ((this.DocumentRegistrationDateField.Equals(value) != true)) {
                    this.DocumentRegistrationDateField = value;
                    this.RaisePropertyChanged("DocumentRegistrationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentType {
            get {
                return this.DocumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentTypeField, value) != true)) {
                    this.DocumentTypeField = value;
                    this.RaisePropertyChanged("DocumentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InvoiceNumber {
            get {
                return this.InvoiceNumberField;
            }
            set {
                if ((this.InvoiceNumberField.Equals(value) != true)) {
                    this.InvoiceNumberField = value;
                    this.RaisePropertyChanged("InvoiceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceSeries {
            get {
                return this.InvoiceSeriesField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceSeriesField, value) != true)) {
                    this.InvoiceSeriesField = value;
                    this.RaisePropertyChanged("InvoiceSeries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVerified {
            get {
                return this.IsVerifiedField;
            }
            set {
                if ((this.IsVerifiedField.Equals(value) != true)) {
                    this.IsVerifiedField = value;
                    this.RaisePropertyChanged("IsVerified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LedgerAccount {
            get {
                return this.LedgerAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.LedgerAccountField, value) != true)) {
                    this.LedgerAccountField = value;
                    this.RaisePropertyChanged("LedgerAccount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MovementNumber {
            get {
                return this.MovementNumberField;
            }
            set {
                if ((this.MovementNumberField.Equals(value) != true)) {
                    this.MovementNumberField = value;
                    this.RaisePropertyChanged("MovementNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Office {
            get {
                return this.OfficeField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeField, value) != true)) {
                    this.OfficeField = value;
                    this.RaisePropertyChanged("Office");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalCheckDate {
            get {
                return this.OriginalCheckDateField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalCheckDateField, value) != true)) {
                    this.OriginalCheckDateField = value;
                    this.RaisePropertyChanged("OriginalCheckDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReceivableNumber {
            get {
                return this.ReceivableNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ReceivableNumberField, value) != true)) {
                    this.ReceivableNumberField = value;
                    this.RaisePropertyChanged("ReceivableNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RetainsCustomerIdentification {
            get {
                return this.RetainsCustomerIdentificationField;
            }
            set {
                if ((object.ReferenceEquals(this.RetainsCustomerIdentificationField, value) != true)) {
                    this.RetainsCustomerIdentificationField = value;
                    this.RaisePropertyChanged("RetainsCustomerIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RetainsCustomerName {
            get {
                return this.RetainsCustomerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RetainsCustomerNameField, value) != true)) {
                    this.RetainsCustomerNameField = value;
                    this.RaisePropertyChanged("RetainsCustomerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RetentionDate {
            get {
                return this.RetentionDateField;
            }
            set {
                if ((object.ReferenceEquals(this.RetentionDateField, value) != true)) {
                    this.RetentionDateField = value;
                    this.RaisePropertyChanged("RetentionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RetentionNumber {
            get {
                return this.RetentionNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RetentionNumberField, value) != true)) {
                    this.RetentionNumberField = value;
                    this.RaisePropertyChanged("RetentionNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RetentionType {
            get {
                return this.RetentionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.RetentionTypeField, value) != true)) {
                    this.RetentionTypeField = value;
                    this.RaisePropertyChanged("RetentionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Sequential {
            get {
                return this.SequentialField;
            }
            set {
                if ((this.SequentialField.Equals(value) != true)) {
                    this.SequentialField = value;
                    this.RaisePropertyChanged("Sequential");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SeriesSingleTransaction {
            get {
                return this.SeriesSingleTransactionField;
            }
            set {
                if ((object.ReferenceEquals(this.SeriesSingleTransactionField, value) != true)) {
                    this.SeriesSingleTransactionField = value;
                    this.RaisePropertyChanged("SeriesSingleTransaction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tipo_Pago {
            get {
                return this.Tipo_PagoField;
            }
            set {
                if ((object.ReferenceEquals(this.Tipo_PagoField, value) != true)) {
                    this.Tipo_PagoField = value;
                    this.RaisePropertyChanged("Tipo_Pago");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionCancellationNumber {
            get {
                return this.TransactionCancellationNumberField;
            }
            set {
                if ((this.TransactionCancellationNumberField.Equals(value) != true)) {
                    this.TransactionCancellationNumberField = value;
                    this.RaisePropertyChanged("TransactionCancellationNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionCancellationType {
            get {
                return this.TransactionCancellationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionCancellationTypeField, value) != true)) {
                    this.TransactionCancellationTypeField = value;
                    this.RaisePropertyChanged("TransactionCancellationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VendorDocumentNumber {
            get {
                return this.VendorDocumentNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorDocumentNumberField, value) != true)) {
                    this.VendorDocumentNumberField = value;
                    this.RaisePropertyChanged("VendorDocumentNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XIsVerified {
            get {
                return this.XIsVerifiedField;
            }
            set {
                if ((object.ReferenceEquals(this.XIsVerifiedField, value) != true)) {
                    this.XIsVerifiedField = value;
                    this.RaisePropertyChanged("XIsVerified");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName){
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

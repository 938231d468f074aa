namespace Farma_Facturacion.F_Facturacion
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceRequest", Namespace="http://schemas.datacontract.org/2004/07/ValdaLor.VelvaVan" +
        ".Services.InvoincingServices.DTO")]
    public class InvoiceRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CancellationMaster CancellationMasterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Customer CustomerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Customer CustomerRelatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GenerateGuideField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceMaster InvoiceMasterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMatrixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private XmlInput XmlInvoiceStructureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlParametersField;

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
        public Customer Customer {
            get {
                return this.CustomerField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerField, value) != true)) {
                    this.CustomerField = value;
                    this.RaisePropertyChanged("Customer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Customer CustomerRelated {
            get {
                return this.CustomerRelatedField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerRelatedField, value) != true)) {
                    this.CustomerRelatedField = value;
                    this.RaisePropertyChanged("CustomerRelated");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GenerateGuide {
            get {
                return this.GenerateGuideField;
            }
            set {
                if ((this.GenerateGuideField.Equals(value) != true)) {
                    this.GenerateGuideField = value;
                    this.RaisePropertyChanged("GenerateGuide");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoiceMaster InvoiceMaster {
            get {
                return this.InvoiceMasterField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceMasterField, value) != true)) {
                    this.InvoiceMasterField = value;
                    this.RaisePropertyChanged("InvoiceMaster");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMatrix {
            get {
                return this.IsMatrixField;
            }
            set {
                if ((this.IsMatrixField.Equals(value) != true)) {
                    this.IsMatrixField = value;
                    this.RaisePropertyChanged("IsMatrix");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XmlInvoice {
            get {
                return this.XmlInvoiceField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlInvoiceField, value) != true)) {
                    this.XmlInvoiceField = value;
                    this.RaisePropertyChanged("XmlInvoice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public XmlInput XmlInvoiceStructure {
            get {
                return this.XmlInvoiceStructureField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlInvoiceStructureField, value) != true)) {
                    this.XmlInvoiceStructureField = value;
                    this.RaisePropertyChanged("XmlInvoiceStructure");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XmlParameters {
            get {
                return this.XmlParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlParametersField, value) != true)) {
                    this.XmlParametersField = value;
                    this.RaisePropertyChanged("XmlParameters");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancellationMaster", Namespace="http://schemas.datacontract.org/2004/07/ValdaLor.VelvaVan.E" +
        "ntities.Invoincing")]
    public class CancellationMaster : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> AccountingReverseDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AccountingReverseNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountingReverseTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountingVoucherTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AlternatingNumberingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CancellationBreakdown[] CancellationBreakdownField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CancellationDetail[] CancellationDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CancellationDetailBreakdown[] CancellationDetailBreakdownField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ChangeTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerIdentificationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GeneratedFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentificationNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvoiceSeriesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPostedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfficeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentreceiptNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PostedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RegisterDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeriesCxCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SingleTransacctionSeriesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short StationIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalMarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> TotalValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransactionCancellationAssociatedNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionCancellationAssociatedTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransactionCancellationNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionCancellationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransactionChannelNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> VoucherNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XIsPostedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XStatusField;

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
        public System.Nullable<System.DateTime> AccountingReverseDate {
            get {
                return this.AccountingReverseDateField;
            }
            set {
                if ((this.AccountingReverseDateField.Equals(value) != true)) {
                    this.AccountingReverseDateField = value;
                    this.RaisePropertyChanged("AccountingReverseDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountingReverseNumber {
            get {
                return this.AccountingReverseNumberField;
            }
            set {
                if ((this.AccountingReverseNumberField.Equals(value) != true)) {
                    this.AccountingReverseNumberField = value;
                    this.RaisePropertyChanged("AccountingReverseNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountingReverseType {
            get {
                return this.AccountingReverseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountingReverseTypeField, value) != true)) {
                    this.AccountingReverseTypeField = value;
                    this.RaisePropertyChanged("AccountingReverseType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountingVoucherType {
            get {
                return this.AccountingVoucherTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountingVoucherTypeField, value) != true)) {
                    this.AccountingVoucherTypeField = value;
                    this.RaisePropertyChanged("AccountingVoucherType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AlternatingNumbering {
            get {
                return this.AlternatingNumberingField;
            }
            set {
                if ((this.AlternatingNumberingField.Equals(value) != true)) {
                    this.AlternatingNumberingField = value;
                    this.RaisePropertyChanged("AlternatingNumbering");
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
        public CancellationBreakdown[] CancellationBreakdown {
            get {
                return this.CancellationBreakdownField;
            }
            set {
                if ((object.ReferenceEquals(this.CancellationBreakdownField, value) != true)) {
                    this.CancellationBreakdownField = value;
                    this.RaisePropertyChanged("CancellationBreakdown");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancellationDetail[] CancellationDetail {
            get {
                return this.CancellationDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.CancellationDetailField, value) != true)) {
                    this.CancellationDetailField = value;
                    this.RaisePropertyChanged("CancellationDetail");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancellationDetailBreakdown[] CancellationDetailBreakdown {
            get {
                return this.CancellationDetailBreakdownField;
            }
            set {
                if ((object.ReferenceEquals(this.CancellationDetailBreakdownField, value) != true)) {
                    this.CancellationDetailBreakdownField = value;
                    this.RaisePropertyChanged("CancellationDetailBreakdown");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ChangeType {
            get {
                return this.ChangeTypeField;
            }
            set {
                if ((this.ChangeTypeField.Equals(value) != true)) {
                    this.ChangeTypeField = value;
                    this.RaisePropertyChanged("ChangeType");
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
        public string CustomerIdentificationType {
            get {
                return this.CustomerIdentificationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerIdentificationTypeField, value) != true)) {
                    this.CustomerIdentificationTypeField = value;
                    this.RaisePropertyChanged("CustomerIdentificationType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GeneratedFile {
            get {
                return this.GeneratedFileField;
            }
            set {
                if ((object.ReferenceEquals(this.GeneratedFileField, value) != true)) {
                    this.GeneratedFileField = value;
                    this.RaisePropertyChanged("GeneratedFile");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificationNumber {
            get {
                return this.IdentificationNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentificationNumberField, value) != true)) {
                    this.IdentificationNumberField = value;
                    this.RaisePropertyChanged("IdentificationNumber");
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
        public bool IsPosted {
            get {
                return this.IsPostedField;
            }
            set {
                if ((this.IsPostedField.Equals(value) != true)) {
                    this.IsPostedField = value;
                    this.RaisePropertyChanged("IsPosted");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Money {
            get {
                return this.MoneyField;
            }
            set {
                if ((object.ReferenceEquals(this.MoneyField, value) != true)) {
                    this.MoneyField = value;
                    this.RaisePropertyChanged("Money");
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
        public string PaymentreceiptNumber {
            get {
                return this.PaymentreceiptNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PaymentreceiptNumberField, value) != true)) {
                    this.PaymentreceiptNumberField = value;
                    this.RaisePropertyChanged("PaymentreceiptNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PostedDate {
            get {
                return this.PostedDateField;
            }
            set {
                if ((this.PostedDateField.Equals(value) != true)) {
                    this.PostedDateField = value;
                    this.RaisePropertyChanged("PostedDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RegisterDate {
            get {
                return this.RegisterDateField;
            }
            set {
                if ((this.RegisterDateField.Equals(value) != true)) {
                    this.RegisterDateField = value;
                    this.RaisePropertyChanged("RegisterDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SeriesCxC {
            get {
                return this.SeriesCxCField;
            }
            set {
                if ((object.ReferenceEquals(this.SeriesCxCField, value) != true)) {
                    this.SeriesCxCField = value;
                    this.RaisePropertyChanged("SeriesCxC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SingleTransacctionSeries {
            get {
                return this.SingleTransacctionSeriesField;
            }
            set {
                if ((object.ReferenceEquals(this.SingleTransacctionSeriesField, value) != true)) {
                    this.SingleTransacctionSeriesField = value;
                    this.RaisePropertyChanged("SingleTransacctionSeries");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short StationIdentification {
            get {
                return this.StationIdentificationField;
            }
            set {
                if ((this.StationIdentificationField.Equals(value) != true)) {
                    this.StationIdentificationField = value;
                    this.RaisePropertyChanged("StationIdentification");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalMark {
            get {
                return this.TotalMarkField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalMarkField, value) != true)) {
                    this.TotalMarkField = value;
                    this.RaisePropertyChanged("TotalMark");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> TotalValue {
            get {
                return this.TotalValueField;
            }
            set {
                if ((this.TotalValueField.Equals(value) != true)) {
                    this.TotalValueField = value;
                    this.RaisePropertyChanged("TotalValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionCancellationAssociatedNumber {
            get {
                return this.TransactionCancellationAssociatedNumberField;
            }
            set {
                if ((this.TransactionCancellationAssociatedNumberField.Equals(value) != true)) {
                    this.TransactionCancellationAssociatedNumberField = value;
                    this.RaisePropertyChanged("TransactionCancellationAssociatedNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionCancellationAssociatedType {
            get {
                return this.TransactionCancellationAssociatedTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionCancellationAssociatedTypeField, value) != true)) {
                    this.TransactionCancellationAssociatedTypeField = value;
                    this.RaisePropertyChanged("TransactionCancellationAssociatedType");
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
        public int TransactionChannelNumber {
            get {
                return this.TransactionChannelNumberField;
            }
            set {
                if ((this.TransactionChannelNumberField.Equals(value) != true)) {
                    this.TransactionChannelNumberField = value;
                    this.RaisePropertyChanged("TransactionChannelNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserIdentification {
            get {
                return this.UserIdentificationField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdentificationField, value) != true)) {
                    this.UserIdentificationField = value;
                    this.RaisePropertyChanged("UserIdentification");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> VoucherNumber {
            get {
                return this.VoucherNumberField;
            }
            set {
                if ((this.VoucherNumberField.Equals(value) != true)) {
                    this.VoucherNumberField = value;
                    this.RaisePropertyChanged("VoucherNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XIsPosted {
            get {
                return this.XIsPostedField;
            }
            set {
                if ((object.ReferenceEquals(this.XIsPostedField, value) != true)) {
                    this.XIsPostedField = value;
                    this.RaisePropertyChanged("XIsPosted");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XStatus {
            get {
                return this.XStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.XStatusField, value) != true)) {
                    this.XStatusField = value;
                    this.RaisePropertyChanged("XStatus");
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

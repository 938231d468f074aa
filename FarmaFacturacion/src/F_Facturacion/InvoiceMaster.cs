namespace Farma_Facturacion.F_Facturacion {
    using System.Runtime.Serialization;
    using System;
    

    /// <summary>
    /// Objeto formado por cabecera y detalle de la factura
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceMaster", Namespace="http://schemas.datacontract.org/2004/07/ValdaLor.EasyGestionEmpresarial.E" +
        "ntities.Invoincing")]
    [System.SerializableAttribute()]
    public partial class InvoiceMaster : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short AddressIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressMatrixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BalanceInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CellarIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CostCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerIdentificationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DiscountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float DiscountInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ExchangeTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpirationAuthorizationInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double FreightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GeneratedVTCIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentificationNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime InvoiceDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime InvoiceDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Farma_Facturacion.F_Facturacion.InvoiceDetail[] InvoiceDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InvoiceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvoiceSeriesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IpAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsGeneratedVTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsPostedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double IvaPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> LinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LumpsMeasurementUnitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MedicalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameBranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameOfficeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double NotSubtotalsIvaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> NoteNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberAuthorizationInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double NumberOfPackagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberOfPrintsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> NumberOfReturnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberOrdenInstField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberReferralGuideField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObservationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfficeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short PaymentFormField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneMatrixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PostingDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrintNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProofTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RegistrationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> RetencionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnDocumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> ReturnReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> ReturnTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SaleSubtotalsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SalesCommissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShippingNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SocialReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpecialContributorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short StationIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SubtotalsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SubtotalsIceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> TaxGroupIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short TermField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TotalInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdentificationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ValueIvaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VendorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> VoucherNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XIsActiveField;
        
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
        public short AddressIdentification {
            get {
                return this.AddressIdentificationField;
            }
            set {
                if ((this.AddressIdentificationField.Equals(value) != true)) {
                    this.AddressIdentificationField = value;
                    this.RaisePropertyChanged("AddressIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressMatrix {
            get {
                return this.AddressMatrixField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressMatrixField, value) != true)) {
                    this.AddressMatrixField = value;
                    this.RaisePropertyChanged("AddressMatrix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BalanceInvoice {
            get {
                return this.BalanceInvoiceField;
            }
            set {
                if ((this.BalanceInvoiceField.Equals(value) != true)) {
                    this.BalanceInvoiceField = value;
                    this.RaisePropertyChanged("BalanceInvoice");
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
        public string CellarIdentification {
            get {
                return this.CellarIdentificationField;
            }
            set {
                if ((object.ReferenceEquals(this.CellarIdentificationField, value) != true)) {
                    this.CellarIdentificationField = value;
                    this.RaisePropertyChanged("CellarIdentification");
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
        public string CostCenter {
            get {
                return this.CostCenterField;
            }
            set {
                if ((object.ReferenceEquals(this.CostCenterField, value) != true)) {
                    this.CostCenterField = value;
                    this.RaisePropertyChanged("CostCenter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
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
        public double Discount {
            get {
                return this.DiscountField;
            }
            set {
                if ((this.DiscountField.Equals(value) != true)) {
                    this.DiscountField = value;
                    this.RaisePropertyChanged("Discount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float DiscountInvoice {
            get {
                return this.DiscountInvoiceField;
            }
            set {
                if ((this.DiscountInvoiceField.Equals(value) != true)) {
                    this.DiscountInvoiceField = value;
                    this.RaisePropertyChanged("DiscountInvoice");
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
        public double ExchangeType {
            get {
                return this.ExchangeTypeField;
            }
            set {
                if ((this.ExchangeTypeField.Equals(value) != true)) {
                    this.ExchangeTypeField = value;
                    this.RaisePropertyChanged("ExchangeType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpirationAuthorizationInvoice {
            get {
                return this.ExpirationAuthorizationInvoiceField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpirationAuthorizationInvoiceField, value) != true)) {
                    this.ExpirationAuthorizationInvoiceField = value;
                    this.RaisePropertyChanged("ExpirationAuthorizationInvoice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Freight {
            get {
                return this.FreightField;
            }
            set {
                if ((this.FreightField.Equals(value) != true)) {
                    this.FreightField = value;
                    this.RaisePropertyChanged("Freight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GeneratedVTCIdentification {
            get {
                return this.GeneratedVTCIdentificationField;
            }
            set {
                if ((this.GeneratedVTCIdentificationField.Equals(value) != true)) {
                    this.GeneratedVTCIdentificationField = value;
                    this.RaisePropertyChanged("GeneratedVTCIdentification");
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
        public string InputCode {
            get {
                return this.InputCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.InputCodeField, value) != true)) {
                    this.InputCodeField = value;
                    this.RaisePropertyChanged("InputCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InvoiceDate {
            get {
                return this.InvoiceDateField;
            }
            set {
                if ((this.InvoiceDateField.Equals(value) != true)) {
                    this.InvoiceDateField = value;
                    this.RaisePropertyChanged("InvoiceDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InvoiceDateTime {
            get {
                return this.InvoiceDateTimeField;
            }
            set {
                if ((this.InvoiceDateTimeField.Equals(value) != true)) {
                    this.InvoiceDateTimeField = value;
                    this.RaisePropertyChanged("InvoiceDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Farma_Facturacion.F_Facturacion.InvoiceDetail[] InvoiceDetail {
            get {
                return this.InvoiceDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceDetailField, value) != true)) {
                    this.InvoiceDetailField = value;
                    this.RaisePropertyChanged("InvoiceDetail");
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
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.IpAddressField, value) != true)) {
                    this.IpAddressField = value;
                    this.RaisePropertyChanged("IpAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsGeneratedVTC {
            get {
                return this.IsGeneratedVTCField;
            }
            set {
                if ((object.ReferenceEquals(this.IsGeneratedVTCField, value) != true)) {
                    this.IsGeneratedVTCField = value;
                    this.RaisePropertyChanged("IsGeneratedVTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsPosted {
            get {
                return this.IsPostedField;
            }
            set {
                if ((object.ReferenceEquals(this.IsPostedField, value) != true)) {
                    this.IsPostedField = value;
                    this.RaisePropertyChanged("IsPosted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double IvaPercentage {
            get {
                return this.IvaPercentageField;
            }
            set {
                if ((this.IvaPercentageField.Equals(value) != true)) {
                    this.IvaPercentageField = value;
                    this.RaisePropertyChanged("IvaPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Link {
            get {
                return this.LinkField;
            }
            set {
                if ((this.LinkField.Equals(value) != true)) {
                    this.LinkField = value;
                    this.RaisePropertyChanged("Link");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LumpsMeasurementUnit {
            get {
                return this.LumpsMeasurementUnitField;
            }
            set {
                if ((object.ReferenceEquals(this.LumpsMeasurementUnitField, value) != true)) {
                    this.LumpsMeasurementUnitField = value;
                    this.RaisePropertyChanged("LumpsMeasurementUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MedicalCode {
            get {
                return this.MedicalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MedicalCodeField, value) != true)) {
                    this.MedicalCodeField = value;
                    this.RaisePropertyChanged("MedicalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameBranch {
            get {
                return this.NameBranchField;
            }
            set {
                if ((object.ReferenceEquals(this.NameBranchField, value) != true)) {
                    this.NameBranchField = value;
                    this.RaisePropertyChanged("NameBranch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameOffice {
            get {
                return this.NameOfficeField;
            }
            set {
                if ((object.ReferenceEquals(this.NameOfficeField, value) != true)) {
                    this.NameOfficeField = value;
                    this.RaisePropertyChanged("NameOffice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NotSubtotalsIva {
            get {
                return this.NotSubtotalsIvaField;
            }
            set {
                if ((this.NotSubtotalsIvaField.Equals(value) != true)) {
                    this.NotSubtotalsIvaField = value;
                    this.RaisePropertyChanged("NotSubtotalsIva");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NoteNumber {
            get {
                return this.NoteNumberField;
            }
            set {
                if ((this.NoteNumberField.Equals(value) != true)) {
                    this.NoteNumberField = value;
                    this.RaisePropertyChanged("NoteNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberAuthorizationInvoice {
            get {
                return this.NumberAuthorizationInvoiceField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberAuthorizationInvoiceField, value) != true)) {
                    this.NumberAuthorizationInvoiceField = value;
                    this.RaisePropertyChanged("NumberAuthorizationInvoice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NumberOfPackages {
            get {
                return this.NumberOfPackagesField;
            }
            set {
                if ((this.NumberOfPackagesField.Equals(value) != true)) {
                    this.NumberOfPackagesField = value;
                    this.RaisePropertyChanged("NumberOfPackages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfPrints {
            get {
                return this.NumberOfPrintsField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberOfPrintsField, value) != true)) {
                    this.NumberOfPrintsField = value;
                    this.RaisePropertyChanged("NumberOfPrints");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfReturn {
            get {
                return this.NumberOfReturnField;
            }
            set {
                if ((this.NumberOfReturnField.Equals(value) != true)) {
                    this.NumberOfReturnField = value;
                    this.RaisePropertyChanged("NumberOfReturn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOrdenInst {
            get {
                return this.NumberOrdenInstField;
            }
            set {
                if ((this.NumberOrdenInstField.Equals(value) != true)) {
                    this.NumberOrdenInstField = value;
                    this.RaisePropertyChanged("NumberOrdenInst");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberReferralGuide {
            get {
                return this.NumberReferralGuideField;
            }
            set {
                if ((this.NumberReferralGuideField.Equals(value) != true)) {
                    this.NumberReferralGuideField = value;
                    this.RaisePropertyChanged("NumberReferralGuide");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Observation {
            get {
                return this.ObservationField;
            }
            set {
                if ((object.ReferenceEquals(this.ObservationField, value) != true)) {
                    this.ObservationField = value;
                    this.RaisePropertyChanged("Observation");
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
        public int OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                if ((this.OrderNumberField.Equals(value) != true)) {
                    this.OrderNumberField = value;
                    this.RaisePropertyChanged("OrderNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderType {
            get {
                return this.OrderTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderTypeField, value) != true)) {
                    this.OrderTypeField = value;
                    this.RaisePropertyChanged("OrderType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PaymentForm {
            get {
                return this.PaymentFormField;
            }
            set {
                if ((this.PaymentFormField.Equals(value) != true)) {
                    this.PaymentFormField = value;
                    this.RaisePropertyChanged("PaymentForm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentStatus {
            get {
                return this.PaymentStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.PaymentStatusField, value) != true)) {
                    this.PaymentStatusField = value;
                    this.RaisePropertyChanged("PaymentStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneMatrix {
            get {
                return this.PhoneMatrixField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneMatrixField, value) != true)) {
                    this.PhoneMatrixField = value;
                    this.RaisePropertyChanged("PhoneMatrix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PostingDate {
            get {
                return this.PostingDateField;
            }
            set {
                if ((this.PostingDateField.Equals(value) != true)) {
                    this.PostingDateField = value;
                    this.RaisePropertyChanged("PostingDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceList {
            get {
                return this.PriceListField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceListField, value) != true)) {
                    this.PriceListField = value;
                    this.RaisePropertyChanged("PriceList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrintNumber {
            get {
                return this.PrintNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PrintNumberField, value) != true)) {
                    this.PrintNumberField = value;
                    this.RaisePropertyChanged("PrintNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProofType {
            get {
                return this.ProofTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProofTypeField, value) != true)) {
                    this.ProofTypeField = value;
                    this.RaisePropertyChanged("ProofType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RegistrationDate {
            get {
                return this.RegistrationDateField;
            }
            set {
                if ((this.RegistrationDateField.Equals(value) != true)) {
                    this.RegistrationDateField = value;
                    this.RaisePropertyChanged("RegistrationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Retencion {
            get {
                return this.RetencionField;
            }
            set {
                if ((this.RetencionField.Equals(value) != true)) {
                    this.RetencionField = value;
                    this.RaisePropertyChanged("Retencion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnDocumentType {
            get {
                return this.ReturnDocumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnDocumentTypeField, value) != true)) {
                    this.ReturnDocumentTypeField = value;
                    this.RaisePropertyChanged("ReturnDocumentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> ReturnReason {
            get {
                return this.ReturnReasonField;
            }
            set {
                if ((this.ReturnReasonField.Equals(value) != true)) {
                    this.ReturnReasonField = value;
                    this.RaisePropertyChanged("ReturnReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> ReturnType {
            get {
                return this.ReturnTypeField;
            }
            set {
                if ((this.ReturnTypeField.Equals(value) != true)) {
                    this.ReturnTypeField = value;
                    this.RaisePropertyChanged("ReturnType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SaleSubtotals {
            get {
                return this.SaleSubtotalsField;
            }
            set {
                if ((this.SaleSubtotalsField.Equals(value) != true)) {
                    this.SaleSubtotalsField = value;
                    this.RaisePropertyChanged("SaleSubtotals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SalesCommission {
            get {
                return this.SalesCommissionField;
            }
            set {
                if ((this.SalesCommissionField.Equals(value) != true)) {
                    this.SalesCommissionField = value;
                    this.RaisePropertyChanged("SalesCommission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingName {
            get {
                return this.ShippingNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ShippingNameField, value) != true)) {
                    this.ShippingNameField = value;
                    this.RaisePropertyChanged("ShippingName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SocialReason {
            get {
                return this.SocialReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.SocialReasonField, value) != true)) {
                    this.SocialReasonField = value;
                    this.RaisePropertyChanged("SocialReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialContributor {
            get {
                return this.SpecialContributorField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialContributorField, value) != true)) {
                    this.SpecialContributorField = value;
                    this.RaisePropertyChanged("SpecialContributor");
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
        public double Subtotals {
            get {
                return this.SubtotalsField;
            }
            set {
                if ((this.SubtotalsField.Equals(value) != true)) {
                    this.SubtotalsField = value;
                    this.RaisePropertyChanged("Subtotals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SubtotalsIce {
            get {
                return this.SubtotalsIceField;
            }
            set {
                if ((this.SubtotalsIceField.Equals(value) != true)) {
                    this.SubtotalsIceField = value;
                    this.RaisePropertyChanged("SubtotalsIce");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TaxGroupIdentification {
            get {
                return this.TaxGroupIdentificationField;
            }
            set {
                if ((this.TaxGroupIdentificationField.Equals(value) != true)) {
                    this.TaxGroupIdentificationField = value;
                    this.RaisePropertyChanged("TaxGroupIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short Term {
            get {
                return this.TermField;
            }
            set {
                if ((this.TermField.Equals(value) != true)) {
                    this.TermField = value;
                    this.RaisePropertyChanged("Term");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalInvoice {
            get {
                return this.TotalInvoiceField;
            }
            set {
                if ((this.TotalInvoiceField.Equals(value) != true)) {
                    this.TotalInvoiceField = value;
                    this.RaisePropertyChanged("TotalInvoice");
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
        public double ValueIva {
            get {
                return this.ValueIvaField;
            }
            set {
                if ((this.ValueIvaField.Equals(value) != true)) {
                    this.ValueIvaField = value;
                    this.RaisePropertyChanged("ValueIva");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VendorCode {
            get {
                return this.VendorCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorCodeField, value) != true)) {
                    this.VendorCodeField = value;
                    this.RaisePropertyChanged("VendorCode");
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
        public string XIsActive {
            get {
                return this.XIsActiveField;
            }
            set {
                if ((object.ReferenceEquals(this.XIsActiveField, value) != true)) {
                    this.XIsActiveField = value;
                    this.RaisePropertyChanged("XIsActive");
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

namespace PairTradeAnalyser.PTAService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Session", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class Session : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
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
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionIdField, value) != true)) {
                    this.SessionIdField = value;
                    this.RaisePropertyChanged("SessionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Settings", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BTCommissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BTCorrelationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BTRatioToCalculateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BTStdDevFromMeanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BTStdDevPeriodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool BTZScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CashAllotmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CorrelationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DataToAnaliseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FirstInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDStdDevFromMeanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDStdDevPeriodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCashAllotmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCustomField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLotSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecommendedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ProfitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ProfitAlertField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RatiosToCalculateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StdDevFromMeanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StdDevPeriodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double StopLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StopLossAlertField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double StopLossInBTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ZScoreField;
        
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
        public string BTCommission {
            get {
                return this.BTCommissionField;
            }
            set {
                if ((object.ReferenceEquals(this.BTCommissionField, value) != true)) {
                    this.BTCommissionField = value;
                    this.RaisePropertyChanged("BTCommission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BTCorrelation {
            get {
                return this.BTCorrelationField;
            }
            set {
                if ((this.BTCorrelationField.Equals(value) != true)) {
                    this.BTCorrelationField = value;
                    this.RaisePropertyChanged("BTCorrelation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BTRatioToCalculate {
            get {
                return this.BTRatioToCalculateField;
            }
            set {
                if ((this.BTRatioToCalculateField.Equals(value) != true)) {
                    this.BTRatioToCalculateField = value;
                    this.RaisePropertyChanged("BTRatioToCalculate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BTStdDevFromMean {
            get {
                return this.BTStdDevFromMeanField;
            }
            set {
                if ((this.BTStdDevFromMeanField.Equals(value) != true)) {
                    this.BTStdDevFromMeanField = value;
                    this.RaisePropertyChanged("BTStdDevFromMean");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BTStdDevPeriod {
            get {
                return this.BTStdDevPeriodField;
            }
            set {
                if ((this.BTStdDevPeriodField.Equals(value) != true)) {
                    this.BTStdDevPeriodField = value;
                    this.RaisePropertyChanged("BTStdDevPeriod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BTZScore {
            get {
                return this.BTZScoreField;
            }
            set {
                if ((this.BTZScoreField.Equals(value) != true)) {
                    this.BTZScoreField = value;
                    this.RaisePropertyChanged("BTZScore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CashAllotment {
            get {
                return this.CashAllotmentField;
            }
            set {
                if ((this.CashAllotmentField.Equals(value) != true)) {
                    this.CashAllotmentField = value;
                    this.RaisePropertyChanged("CashAllotment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Correlation {
            get {
                return this.CorrelationField;
            }
            set {
                if ((this.CorrelationField.Equals(value) != true)) {
                    this.CorrelationField = value;
                    this.RaisePropertyChanged("Correlation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DataToAnalise {
            get {
                return this.DataToAnaliseField;
            }
            set {
                if ((this.DataToAnaliseField.Equals(value) != true)) {
                    this.DataToAnaliseField = value;
                    this.RaisePropertyChanged("DataToAnalise");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FirstInserted {
            get {
                return this.FirstInsertedField;
            }
            set {
                if ((this.FirstInsertedField.Equals(value) != true)) {
                    this.FirstInsertedField = value;
                    this.RaisePropertyChanged("FirstInserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDStdDevFromMean {
            get {
                return this.IDStdDevFromMeanField;
            }
            set {
                if ((this.IDStdDevFromMeanField.Equals(value) != true)) {
                    this.IDStdDevFromMeanField = value;
                    this.RaisePropertyChanged("IDStdDevFromMean");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDStdDevPeriod {
            get {
                return this.IDStdDevPeriodField;
            }
            set {
                if ((this.IDStdDevPeriodField.Equals(value) != true)) {
                    this.IDStdDevPeriodField = value;
                    this.RaisePropertyChanged("IDStdDevPeriod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCashAllotment {
            get {
                return this.IsCashAllotmentField;
            }
            set {
                if ((this.IsCashAllotmentField.Equals(value) != true)) {
                    this.IsCashAllotmentField = value;
                    this.RaisePropertyChanged("IsCashAllotment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCustom {
            get {
                return this.IsCustomField;
            }
            set {
                if ((this.IsCustomField.Equals(value) != true)) {
                    this.IsCustomField = value;
                    this.RaisePropertyChanged("IsCustom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLotSize {
            get {
                return this.IsLotSizeField;
            }
            set {
                if ((this.IsLotSizeField.Equals(value) != true)) {
                    this.IsLotSizeField = value;
                    this.RaisePropertyChanged("IsLotSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecommended {
            get {
                return this.IsRecommendedField;
            }
            set {
                if ((this.IsRecommendedField.Equals(value) != true)) {
                    this.IsRecommendedField = value;
                    this.RaisePropertyChanged("IsRecommended");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdated {
            get {
                return this.LastUpdatedField;
            }
            set {
                if ((this.LastUpdatedField.Equals(value) != true)) {
                    this.LastUpdatedField = value;
                    this.RaisePropertyChanged("LastUpdated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Profit {
            get {
                return this.ProfitField;
            }
            set {
                if ((this.ProfitField.Equals(value) != true)) {
                    this.ProfitField = value;
                    this.RaisePropertyChanged("Profit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProfitAlert {
            get {
                return this.ProfitAlertField;
            }
            set {
                if ((this.ProfitAlertField.Equals(value) != true)) {
                    this.ProfitAlertField = value;
                    this.RaisePropertyChanged("ProfitAlert");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RatiosToCalculate {
            get {
                return this.RatiosToCalculateField;
            }
            set {
                if ((this.RatiosToCalculateField.Equals(value) != true)) {
                    this.RatiosToCalculateField = value;
                    this.RaisePropertyChanged("RatiosToCalculate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StdDevFromMean {
            get {
                return this.StdDevFromMeanField;
            }
            set {
                if ((this.StdDevFromMeanField.Equals(value) != true)) {
                    this.StdDevFromMeanField = value;
                    this.RaisePropertyChanged("StdDevFromMean");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StdDevPeriod {
            get {
                return this.StdDevPeriodField;
            }
            set {
                if ((this.StdDevPeriodField.Equals(value) != true)) {
                    this.StdDevPeriodField = value;
                    this.RaisePropertyChanged("StdDevPeriod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StopLoss {
            get {
                return this.StopLossField;
            }
            set {
                if ((this.StopLossField.Equals(value) != true)) {
                    this.StopLossField = value;
                    this.RaisePropertyChanged("StopLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StopLossAlert {
            get {
                return this.StopLossAlertField;
            }
            set {
                if ((this.StopLossAlertField.Equals(value) != true)) {
                    this.StopLossAlertField = value;
                    this.RaisePropertyChanged("StopLossAlert");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StopLossInBT {
            get {
                return this.StopLossInBTField;
            }
            set {
                if ((this.StopLossInBTField.Equals(value) != true)) {
                    this.StopLossInBTField = value;
                    this.RaisePropertyChanged("StopLossInBT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ZScore {
            get {
                return this.ZScoreField;
            }
            set {
                if ((this.ZScoreField.Equals(value) != true)) {
                    this.ZScoreField = value;
                    this.RaisePropertyChanged("ZScore");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Announcements", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class Announcements : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AnnouncementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AnnouncementsIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SnoField;
        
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
        public string Announcement {
            get {
                return this.AnnouncementField;
            }
            set {
                if ((object.ReferenceEquals(this.AnnouncementField, value) != true)) {
                    this.AnnouncementField = value;
                    this.RaisePropertyChanged("Announcement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AnnouncementsId {
            get {
                return this.AnnouncementsIdField;
            }
            set {
                if ((this.AnnouncementsIdField.Equals(value) != true)) {
                    this.AnnouncementsIdField = value;
                    this.RaisePropertyChanged("AnnouncementsId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Sno {
            get {
                return this.SnoField;
            }
            set {
                if ((this.SnoField.Equals(value) != true)) {
                    this.SnoField = value;
                    this.RaisePropertyChanged("Sno");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultCalendar", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class ResultCalendar : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PurposeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ResultDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SnoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolField;
        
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
        public string Purpose {
            get {
                return this.PurposeField;
            }
            set {
                if ((object.ReferenceEquals(this.PurposeField, value) != true)) {
                    this.PurposeField = value;
                    this.RaisePropertyChanged("Purpose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ResultDate {
            get {
                return this.ResultDateField;
            }
            set {
                if ((this.ResultDateField.Equals(value) != true)) {
                    this.ResultDateField = value;
                    this.RaisePropertyChanged("ResultDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Sno {
            get {
                return this.SnoField;
            }
            set {
                if ((this.SnoField.Equals(value) != true)) {
                    this.SnoField = value;
                    this.RaisePropertyChanged("Sno");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Symbol {
            get {
                return this.SymbolField;
            }
            set {
                if ((object.ReferenceEquals(this.SymbolField, value) != true)) {
                    this.SymbolField = value;
                    this.RaisePropertyChanged("Symbol");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CFutures", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class CFutures : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FavouritesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FutureIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FutureNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SectorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SectorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolField;
        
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
        public bool Favourites {
            get {
                return this.FavouritesField;
            }
            set {
                if ((this.FavouritesField.Equals(value) != true)) {
                    this.FavouritesField = value;
                    this.RaisePropertyChanged("Favourites");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FutureId {
            get {
                return this.FutureIdField;
            }
            set {
                if ((this.FutureIdField.Equals(value) != true)) {
                    this.FutureIdField = value;
                    this.RaisePropertyChanged("FutureId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FutureName {
            get {
                return this.FutureNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FutureNameField, value) != true)) {
                    this.FutureNameField = value;
                    this.RaisePropertyChanged("FutureName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LotSize {
            get {
                return this.LotSizeField;
            }
            set {
                if ((this.LotSizeField.Equals(value) != true)) {
                    this.LotSizeField = value;
                    this.RaisePropertyChanged("LotSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SNo {
            get {
                return this.SNoField;
            }
            set {
                if ((this.SNoField.Equals(value) != true)) {
                    this.SNoField = value;
                    this.RaisePropertyChanged("SNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SectorId {
            get {
                return this.SectorIdField;
            }
            set {
                if ((this.SectorIdField.Equals(value) != true)) {
                    this.SectorIdField = value;
                    this.RaisePropertyChanged("SectorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SectorName {
            get {
                return this.SectorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SectorNameField, value) != true)) {
                    this.SectorNameField = value;
                    this.RaisePropertyChanged("SectorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Symbol {
            get {
                return this.SymbolField;
            }
            set {
                if ((object.ReferenceEquals(this.SymbolField, value) != true)) {
                    this.SymbolField = value;
                    this.RaisePropertyChanged("Symbol");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CSectors", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class CSectors : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SectorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SectorNameField;
        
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
        public int SectorId {
            get {
                return this.SectorIdField;
            }
            set {
                if ((this.SectorIdField.Equals(value) != true)) {
                    this.SectorIdField = value;
                    this.RaisePropertyChanged("SectorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SectorName {
            get {
                return this.SectorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SectorNameField, value) != true)) {
                    this.SectorNameField = value;
                    this.RaisePropertyChanged("SectorName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CFavourites", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class CFavourites : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FavouritesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FirstInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserField;
        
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
        public string Favourites {
            get {
                return this.FavouritesField;
            }
            set {
                if ((object.ReferenceEquals(this.FavouritesField, value) != true)) {
                    this.FavouritesField = value;
                    this.RaisePropertyChanged("Favourites");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FirstInserted {
            get {
                return this.FirstInsertedField;
            }
            set {
                if ((this.FirstInsertedField.Equals(value) != true)) {
                    this.FirstInsertedField = value;
                    this.RaisePropertyChanged("FirstInserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdated {
            get {
                return this.LastUpdatedField;
            }
            set {
                if ((this.LastUpdatedField.Equals(value) != true)) {
                    this.LastUpdatedField = value;
                    this.RaisePropertyChanged("LastUpdated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User {
            get {
                return this.UserField;
            }
            set {
                if ((object.ReferenceEquals(this.UserField, value) != true)) {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="VirtualData", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class VirtualData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EntryRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EntrySpreadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ExitDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double InvestmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LTPOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LTPTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PairItemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QuantityOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QuantityTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RecommendationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TradeDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TradePriceOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TradePriceTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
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
        public double EntryRatio {
            get {
                return this.EntryRatioField;
            }
            set {
                if ((this.EntryRatioField.Equals(value) != true)) {
                    this.EntryRatioField = value;
                    this.RaisePropertyChanged("EntryRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EntrySpread {
            get {
                return this.EntrySpreadField;
            }
            set {
                if ((this.EntrySpreadField.Equals(value) != true)) {
                    this.EntrySpreadField = value;
                    this.RaisePropertyChanged("EntrySpread");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExitDate {
            get {
                return this.ExitDateField;
            }
            set {
                if ((this.ExitDateField.Equals(value) != true)) {
                    this.ExitDateField = value;
                    this.RaisePropertyChanged("ExitDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Investment {
            get {
                return this.InvestmentField;
            }
            set {
                if ((this.InvestmentField.Equals(value) != true)) {
                    this.InvestmentField = value;
                    this.RaisePropertyChanged("Investment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LTPOne {
            get {
                return this.LTPOneField;
            }
            set {
                if ((this.LTPOneField.Equals(value) != true)) {
                    this.LTPOneField = value;
                    this.RaisePropertyChanged("LTPOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LTPTwo {
            get {
                return this.LTPTwoField;
            }
            set {
                if ((this.LTPTwoField.Equals(value) != true)) {
                    this.LTPTwoField = value;
                    this.RaisePropertyChanged("LTPTwo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LotSizeOne {
            get {
                return this.LotSizeOneField;
            }
            set {
                if ((this.LotSizeOneField.Equals(value) != true)) {
                    this.LotSizeOneField = value;
                    this.RaisePropertyChanged("LotSizeOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LotSizeTwo {
            get {
                return this.LotSizeTwoField;
            }
            set {
                if ((this.LotSizeTwoField.Equals(value) != true)) {
                    this.LotSizeTwoField = value;
                    this.RaisePropertyChanged("LotSizeTwo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PairItem {
            get {
                return this.PairItemField;
            }
            set {
                if ((object.ReferenceEquals(this.PairItemField, value) != true)) {
                    this.PairItemField = value;
                    this.RaisePropertyChanged("PairItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QuantityOne {
            get {
                return this.QuantityOneField;
            }
            set {
                if ((this.QuantityOneField.Equals(value) != true)) {
                    this.QuantityOneField = value;
                    this.RaisePropertyChanged("QuantityOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QuantityTwo {
            get {
                return this.QuantityTwoField;
            }
            set {
                if ((this.QuantityTwoField.Equals(value) != true)) {
                    this.QuantityTwoField = value;
                    this.RaisePropertyChanged("QuantityTwo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Recommendation {
            get {
                return this.RecommendationField;
            }
            set {
                if ((this.RecommendationField.Equals(value) != true)) {
                    this.RecommendationField = value;
                    this.RaisePropertyChanged("Recommendation");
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
        public System.DateTime TradeDate {
            get {
                return this.TradeDateField;
            }
            set {
                if ((this.TradeDateField.Equals(value) != true)) {
                    this.TradeDateField = value;
                    this.RaisePropertyChanged("TradeDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TradePriceOne {
            get {
                return this.TradePriceOneField;
            }
            set {
                if ((this.TradePriceOneField.Equals(value) != true)) {
                    this.TradePriceOneField = value;
                    this.RaisePropertyChanged("TradePriceOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TradePriceTwo {
            get {
                return this.TradePriceTwoField;
            }
            set {
                if ((this.TradePriceTwoField.Equals(value) != true)) {
                    this.TradePriceTwoField = value;
                    this.RaisePropertyChanged("TradePriceTwo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CoIntegration", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class CoIntegration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DFTStaticField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LagOrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PairField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double pValueField;
        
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
        public double DFTStatic {
            get {
                return this.DFTStaticField;
            }
            set {
                if ((this.DFTStaticField.Equals(value) != true)) {
                    this.DFTStaticField = value;
                    this.RaisePropertyChanged("DFTStatic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LagOrder {
            get {
                return this.LagOrderField;
            }
            set {
                if ((this.LagOrderField.Equals(value) != true)) {
                    this.LagOrderField = value;
                    this.RaisePropertyChanged("LagOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair {
            get {
                return this.PairField;
            }
            set {
                if ((object.ReferenceEquals(this.PairField, value) != true)) {
                    this.PairField = value;
                    this.RaisePropertyChanged("Pair");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolOne {
            get {
                return this.SymbolOneField;
            }
            set {
                if ((object.ReferenceEquals(this.SymbolOneField, value) != true)) {
                    this.SymbolOneField = value;
                    this.RaisePropertyChanged("SymbolOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolTwo {
            get {
                return this.SymbolTwoField;
            }
            set {
                if ((object.ReferenceEquals(this.SymbolTwoField, value) != true)) {
                    this.SymbolTwoField = value;
                    this.RaisePropertyChanged("SymbolTwo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double pValue {
            get {
                return this.pValueField;
            }
            set {
                if ((this.pValueField.Equals(value) != true)) {
                    this.pValueField = value;
                    this.RaisePropertyChanged("pValue");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Login", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class Login : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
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
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UserMachineInfor", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class UserMachineInfor : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MacAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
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
        public string MacAddress {
            get {
                return this.MacAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.MacAddressField, value) != true)) {
                    this.MacAddressField = value;
                    this.RaisePropertyChanged("MacAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UserProfile", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class UserProfile : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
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
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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

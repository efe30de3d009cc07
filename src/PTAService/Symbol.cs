namespace PairTradeAnalyser.PTAService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Symbol", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class Symbol : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AdjCloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayCloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayHighField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayLastPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayLowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayOpenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ExpiryDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FirstInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double HAVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double HighField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double OpenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrevCloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SymbolDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SymbolIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double THourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TodayDataIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long VolumeField;
        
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
        public double AdjClose {
            get {
                return this.AdjCloseField;
            }
            set {
                if ((this.AdjCloseField.Equals(value) != true)) {
                    this.AdjCloseField = value;
                    this.RaisePropertyChanged("AdjClose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Close {
            get {
                return this.CloseField;
            }
            set {
                if ((this.CloseField.Equals(value) != true)) {
                    this.CloseField = value;
                    this.RaisePropertyChanged("Close");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayClose {
            get {
                return this.DisplayCloseField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayCloseField, value) != true)) {
                    this.DisplayCloseField = value;
                    this.RaisePropertyChanged("DisplayClose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayHigh {
            get {
                return this.DisplayHighField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayHighField, value) != true)) {
                    this.DisplayHighField = value;
                    this.RaisePropertyChanged("DisplayHigh");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayLastPrice {
            get {
                return this.DisplayLastPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayLastPriceField, value) != true)) {
                    this.DisplayLastPriceField = value;
                    this.RaisePropertyChanged("DisplayLastPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayLow {
            get {
                return this.DisplayLowField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayLowField, value) != true)) {
                    this.DisplayLowField = value;
                    this.RaisePropertyChanged("DisplayLow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayOpen {
            get {
                return this.DisplayOpenField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayOpenField, value) != true)) {
                    this.DisplayOpenField = value;
                    this.RaisePropertyChanged("DisplayOpen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExpiryDate {
            get {
                return this.ExpiryDateField;
            }
            set {
                if ((this.ExpiryDateField.Equals(value) != true)) {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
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
        public double HAV {
            get {
                return this.HAVField;
            }
            set {
                if ((this.HAVField.Equals(value) != true)) {
                    this.HAVField = value;
                    this.RaisePropertyChanged("HAV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double High {
            get {
                return this.HighField;
            }
            set {
                if ((this.HighField.Equals(value) != true)) {
                    this.HighField = value;
                    this.RaisePropertyChanged("High");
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
        public double Low {
            get {
                return this.LowField;
            }
            set {
                if ((this.LowField.Equals(value) != true)) {
                    this.LowField = value;
                    this.RaisePropertyChanged("Low");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Open {
            get {
                return this.OpenField;
            }
            set {
                if ((this.OpenField.Equals(value) != true)) {
                    this.OpenField = value;
                    this.RaisePropertyChanged("Open");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrevClose {
            get {
                return this.PrevCloseField;
            }
            set {
                if ((object.ReferenceEquals(this.PrevCloseField, value) != true)) {
                    this.PrevCloseField = value;
                    this.RaisePropertyChanged("PrevClose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SymbolDate {
            get {
                return this.SymbolDateField;
            }
            set {
                if ((this.SymbolDateField.Equals(value) != true)) {
                    this.SymbolDateField = value;
                    this.RaisePropertyChanged("SymbolDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SymbolId {
            get {
                return this.SymbolIdField;
            }
            set {
                if ((this.SymbolIdField.Equals(value) != true)) {
                    this.SymbolIdField = value;
                    this.RaisePropertyChanged("SymbolId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SymbolName {
            get {
                return this.SymbolNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SymbolNameField, value) != true)) {
                    this.SymbolNameField = value;
                    this.RaisePropertyChanged("SymbolName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double THour {
            get {
                return this.THourField;
            }
            set {
                if ((this.THourField.Equals(value) != true)) {
                    this.THourField = value;
                    this.RaisePropertyChanged("THour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TMinute {
            get {
                return this.TMinuteField;
            }
            set {
                if ((this.TMinuteField.Equals(value) != true)) {
                    this.TMinuteField = value;
                    this.RaisePropertyChanged("TMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TodayDataId {
            get {
                return this.TodayDataIdField;
            }
            set {
                if ((this.TodayDataIdField.Equals(value) != true)) {
                    this.TodayDataIdField = value;
                    this.RaisePropertyChanged("TodayDataId");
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
        public long Volume {
            get {
                return this.VolumeField;
            }
            set {
                if ((this.VolumeField.Equals(value) != true)) {
                    this.VolumeField = value;
                    this.RaisePropertyChanged("Volume");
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

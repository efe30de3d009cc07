namespace PairTradeAnalyser.PTAService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StrongSymbols", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class StrongSymbols : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorrelationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PairField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RatioSignalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SectorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SnoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadSignalField;
        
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
        public string Correlation {
            get {
                return this.CorrelationField;
            }
            set {
                if ((object.ReferenceEquals(this.CorrelationField, value) != true)) {
                    this.CorrelationField = value;
                    this.RaisePropertyChanged("Correlation");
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
        public string RatioSignal {
            get {
                return this.RatioSignalField;
            }
            set {
                if ((object.ReferenceEquals(this.RatioSignalField, value) != true)) {
                    this.RatioSignalField = value;
                    this.RaisePropertyChanged("RatioSignal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sector {
            get {
                return this.SectorField;
            }
            set {
                if ((object.ReferenceEquals(this.SectorField, value) != true)) {
                    this.SectorField = value;
                    this.RaisePropertyChanged("Sector");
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
        public string SpreadSignal {
            get {
                return this.SpreadSignalField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadSignalField, value) != true)) {
                    this.SpreadSignalField = value;
                    this.RaisePropertyChanged("SpreadSignal");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PairsCorrelation", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")] 
    [System.SerializableAttribute()]
    public partial class PairsCorrelation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PairField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PercentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioReversionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SectorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadReversionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> dtBuySellExit_PriceRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> dtBuySellExit_SpreadField;
        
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
        public string Percent {
            get {
                return this.PercentField;
            }
            set {
                if ((object.ReferenceEquals(this.PercentField, value) != true)) {
                    this.PercentField = value;
                    this.RaisePropertyChanged("Percent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceRatioReversion {
            get {
                return this.PriceRatioReversionField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioReversionField, value) != true)) {
                    this.PriceRatioReversionField = value;
                    this.RaisePropertyChanged("PriceRatioReversion");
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
        public string Sector {
            get {
                return this.SectorField;
            }
            set {
                if ((object.ReferenceEquals(this.SectorField, value) != true)) {
                    this.SectorField = value;
                    this.RaisePropertyChanged("Sector");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpreadReversion {
            get {
                return this.SpreadReversionField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadReversionField, value) != true)) {
                    this.SpreadReversionField = value;
                    this.RaisePropertyChanged("SpreadReversion");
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
        public System.Nullable<System.DateTime> dtBuySellExit_PriceRatio {
            get {
                return this.dtBuySellExit_PriceRatioField;
            }
            set {
                if ((this.dtBuySellExit_PriceRatioField.Equals(value) != true)) {
                    this.dtBuySellExit_PriceRatioField = value;
                    this.RaisePropertyChanged("dtBuySellExit_PriceRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> dtBuySellExit_Spread {
            get {
                return this.dtBuySellExit_SpreadField;
            }
            set {
                if ((this.dtBuySellExit_SpreadField.Equals(value) != true)) {
                    this.dtBuySellExit_SpreadField = value;
                    this.RaisePropertyChanged("dtBuySellExit_Spread");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="EodSummary", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class EodSummary : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CorrelationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HAVOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HAVTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LTPOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LTPTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LotSizeTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatioCurrentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatioMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatioMeanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatioMinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioReversionValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioZScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SpreadCurrentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SpreadMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SpreadMeanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SpreadMinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadReversionValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadZScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolTwoField;
        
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
        public string Correlation {
            get {
                return this.CorrelationField;
            }
            set {
                if ((object.ReferenceEquals(this.CorrelationField, value) != true)) {
                    this.CorrelationField = value;
                    this.RaisePropertyChanged("Correlation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HAVOne {
            get {
                return this.HAVOneField;
            }
            set {
                if ((object.ReferenceEquals(this.HAVOneField, value) != true)) {
                    this.HAVOneField = value;
                    this.RaisePropertyChanged("HAVOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HAVTwo {
            get {
                return this.HAVTwoField;
            }
            set {
                if ((object.ReferenceEquals(this.HAVTwoField, value) != true)) {
                    this.HAVTwoField = value;
                    this.RaisePropertyChanged("HAVTwo");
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
        public double PriceRatioCurrent {
            get {
                return this.PriceRatioCurrentField;
            }
            set {
                if ((this.PriceRatioCurrentField.Equals(value) != true)) {
                    this.PriceRatioCurrentField = value;
                    this.RaisePropertyChanged("PriceRatioCurrent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PriceRatioMax {
            get {
                return this.PriceRatioMaxField;
            }
            set {
                if ((this.PriceRatioMaxField.Equals(value) != true)) {
                    this.PriceRatioMaxField = value;
                    this.RaisePropertyChanged("PriceRatioMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PriceRatioMean {
            get {
                return this.PriceRatioMeanField;
            }
            set {
                if ((this.PriceRatioMeanField.Equals(value) != true)) {
                    this.PriceRatioMeanField = value;
                    this.RaisePropertyChanged("PriceRatioMean");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PriceRatioMin {
            get {
                return this.PriceRatioMinField;
            }
            set {
                if ((this.PriceRatioMinField.Equals(value) != true)) {
                    this.PriceRatioMinField = value;
                    this.RaisePropertyChanged("PriceRatioMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceRatioReversionValue {
            get {
                return this.PriceRatioReversionValueField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioReversionValueField, value) != true)) {
                    this.PriceRatioReversionValueField = value;
                    this.RaisePropertyChanged("PriceRatioReversionValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceRatioZScore {
            get {
                return this.PriceRatioZScoreField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioZScoreField, value) != true)) {
                    this.PriceRatioZScoreField = value;
                    this.RaisePropertyChanged("PriceRatioZScore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SpreadCurrent {
            get {
                return this.SpreadCurrentField;
            }
            set {
                if ((this.SpreadCurrentField.Equals(value) != true)) {
                    this.SpreadCurrentField = value;
                    this.RaisePropertyChanged("SpreadCurrent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SpreadMax {
            get {
                return this.SpreadMaxField;
            }
            set {
                if ((this.SpreadMaxField.Equals(value) != true)) {
                    this.SpreadMaxField = value;
                    this.RaisePropertyChanged("SpreadMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SpreadMean {
            get {
                return this.SpreadMeanField;
            }
            set {
                if ((this.SpreadMeanField.Equals(value) != true)) {
                    this.SpreadMeanField = value;
                    this.RaisePropertyChanged("SpreadMean");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SpreadMin {
            get {
                return this.SpreadMinField;
            }
            set {
                if ((this.SpreadMinField.Equals(value) != true)) {
                    this.SpreadMinField = value;
                    this.RaisePropertyChanged("SpreadMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpreadReversionValue {
            get {
                return this.SpreadReversionValueField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadReversionValueField, value) != true)) {
                    this.SpreadReversionValueField = value;
                    this.RaisePropertyChanged("SpreadReversionValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpreadZScore {
            get {
                return this.SpreadZScoreField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadZScoreField, value) != true)) {
                    this.SpreadZScoreField = value;
                    this.RaisePropertyChanged("SpreadZScore");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TrendingPairs", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class TrendingPairs : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EndingCapitalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double InitalCapitalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ProfitOrLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SectorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignalsBasedOnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SnoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StarDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolTwoField;
        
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
        public System.DateTime EndDate {
            get {
                return this.EndDateField;
            }
            set {
                if ((this.EndDateField.Equals(value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EndingCapital {
            get {
                return this.EndingCapitalField;
            }
            set {
                if ((this.EndingCapitalField.Equals(value) != true)) {
                    this.EndingCapitalField = value;
                    this.RaisePropertyChanged("EndingCapital");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InitalCapital {
            get {
                return this.InitalCapitalField;
            }
            set {
                if ((this.InitalCapitalField.Equals(value) != true)) {
                    this.InitalCapitalField = value;
                    this.RaisePropertyChanged("InitalCapital");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ProfitOrLoss {
            get {
                return this.ProfitOrLossField;
            }
            set {
                if ((this.ProfitOrLossField.Equals(value) != true)) {
                    this.ProfitOrLossField = value;
                    this.RaisePropertyChanged("ProfitOrLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sector {
            get {
                return this.SectorField;
            }
            set {
                if ((object.ReferenceEquals(this.SectorField, value) != true)) {
                    this.SectorField = value;
                    this.RaisePropertyChanged("Sector");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignalsBasedOn {
            get {
                return this.SignalsBasedOnField;
            }
            set {
                if ((object.ReferenceEquals(this.SignalsBasedOnField, value) != true)) {
                    this.SignalsBasedOnField = value;
                    this.RaisePropertyChanged("SignalsBasedOn");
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
        public System.DateTime StarDate {
            get {
                return this.StarDateField;
            }
            set {
                if ((this.StarDateField.Equals(value) != true)) {
                    this.StarDateField = value;
                    this.RaisePropertyChanged("StarDate");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Alerts", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    [System.SerializableAttribute()]
    public partial class Alerts : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlertField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AlertIdField;
        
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
        public string Alert {
            get {
                return this.AlertField;
            }
            set {
                if ((object.ReferenceEquals(this.AlertField, value) != true)) {
                    this.AlertField = value;
                    this.RaisePropertyChanged("Alert");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AlertId {
            get {
                return this.AlertIdField;
            }
            set {
                if ((this.AlertIdField.Equals(value) != true)) {
                    this.AlertIdField = value;
                    this.RaisePropertyChanged("AlertId");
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

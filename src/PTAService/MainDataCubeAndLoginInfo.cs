namespace PairTradeAnalyser.PTAService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MainDataCube", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    public class MainDataCube : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRP1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRP2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRP3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRS2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CRS3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LTPOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LTPTwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PairField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioSignalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioSignal_OneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioSignal_ThreeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceRatioSignal_TwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PriceRatio_One_IsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatio_One_ProfitLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PriceRatio_Three_IsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatio_Three_ProfitLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PriceRatio_Two_IsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceRatio_Two_ProfitLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SectorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadSignalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadSignal_OneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadSignal_ThreeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpreadSignal_TwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Spread_One_IsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Spread_One_ProfitLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Spread_Three_IsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Spread_Three_ProfitLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Spread_Two_IsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double Spread_Two_ProfitLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool bIsExistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_PriceRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_PriceRatio_OneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dtBuySell_PriceRatio_One_ValField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_PriceRatio_ThreeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dtBuySell_PriceRatio_Three_ValField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_PriceRatio_TwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dtBuySell_PriceRatio_Two_ValField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_SpreadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_Spread_OneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dtBuySell_Spread_One_ValField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_Spread_ThreeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dtBuySell_Spread_Three_ValField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dtBuySell_Spread_TwoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dtBuySell_Spread_Two_ValField;
        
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
        public double CI {
            get {
                return this.CIField;
            }
            set {
                if ((this.CIField.Equals(value) != true)) {
                    this.CIField = value;
                    this.RaisePropertyChanged("CI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CR {
            get {
                return this.CRField;
            }
            set {
                if ((object.ReferenceEquals(this.CRField, value) != true)) {
                    this.CRField = value;
                    this.RaisePropertyChanged("CR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRP1 {
            get {
                return this.CRP1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CRP1Field, value) != true)) {
                    this.CRP1Field = value;
                    this.RaisePropertyChanged("CRP1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRP2 {
            get {
                return this.CRP2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CRP2Field, value) != true)) {
                    this.CRP2Field = value;
                    this.RaisePropertyChanged("CRP2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRP3 {
            get {
                return this.CRP3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CRP3Field, value) != true)) {
                    this.CRP3Field = value;
                    this.RaisePropertyChanged("CRP3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRS2 {
            get {
                return this.CRS2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CRS2Field, value) != true)) {
                    this.CRS2Field = value;
                    this.RaisePropertyChanged("CRS2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRS3 {
            get {
                return this.CRS3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CRS3Field, value) != true)) {
                    this.CRS3Field = value;
                    this.RaisePropertyChanged("CRS3");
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
        public string PriceRatioSignal {
            get {
                return this.PriceRatioSignalField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioSignalField, value) != true)) {
                    this.PriceRatioSignalField = value;
                    this.RaisePropertyChanged("PriceRatioSignal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceRatioSignal_One {
            get {
                return this.PriceRatioSignal_OneField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioSignal_OneField, value) != true)) {
                    this.PriceRatioSignal_OneField = value;
                    this.RaisePropertyChanged("PriceRatioSignal_One");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceRatioSignal_Three {
            get {
                return this.PriceRatioSignal_ThreeField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioSignal_ThreeField, value) != true)) {
                    this.PriceRatioSignal_ThreeField = value;
                    this.RaisePropertyChanged("PriceRatioSignal_Three");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceRatioSignal_Two {
            get {
                return this.PriceRatioSignal_TwoField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceRatioSignal_TwoField, value) != true)) {
                    this.PriceRatioSignal_TwoField = value;
                    this.RaisePropertyChanged("PriceRatioSignal_Two");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PriceRatio_One_IsExisted {
            get {
                return this.PriceRatio_One_IsExistedField;
            }
            set {
                if ((this.PriceRatio_One_IsExistedField.Equals(value) != true)) {
                    this.PriceRatio_One_IsExistedField = value;
                    this.RaisePropertyChanged("PriceRatio_One_IsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PriceRatio_One_ProfitLoss {
            get {
                return this.PriceRatio_One_ProfitLossField;
            }
            set {
                if ((this.PriceRatio_One_ProfitLossField.Equals(value) != true)) {
                    this.PriceRatio_One_ProfitLossField = value;
                    this.RaisePropertyChanged("PriceRatio_One_ProfitLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PriceRatio_Three_IsExisted {
            get {
                return this.PriceRatio_Three_IsExistedField;
            }
            set {
                if ((this.PriceRatio_Three_IsExistedField.Equals(value) != true)) {
                    this.PriceRatio_Three_IsExistedField = value;
                    this.RaisePropertyChanged("PriceRatio_Three_IsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PriceRatio_Three_ProfitLoss {
            get {
                return this.PriceRatio_Three_ProfitLossField;
            }
            set {
                if ((this.PriceRatio_Three_ProfitLossField.Equals(value) != true)) {
                    this.PriceRatio_Three_ProfitLossField = value;
                    this.RaisePropertyChanged("PriceRatio_Three_ProfitLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PriceRatio_Two_IsExisted {
            get {
                return this.PriceRatio_Two_IsExistedField;
            }
            set {
                if ((this.PriceRatio_Two_IsExistedField.Equals(value) != true)) {
                    this.PriceRatio_Two_IsExistedField = value;
                    this.RaisePropertyChanged("PriceRatio_Two_IsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PriceRatio_Two_ProfitLoss {
            get {
                return this.PriceRatio_Two_ProfitLossField;
            }
            set {
                if ((this.PriceRatio_Two_ProfitLossField.Equals(value) != true)) {
                    this.PriceRatio_Two_ProfitLossField = value;
                    this.RaisePropertyChanged("PriceRatio_Two_ProfitLoss");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpreadSignal_One {
            get {
                return this.SpreadSignal_OneField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadSignal_OneField, value) != true)) {
                    this.SpreadSignal_OneField = value;
                    this.RaisePropertyChanged("SpreadSignal_One");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpreadSignal_Three {
            get {
                return this.SpreadSignal_ThreeField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadSignal_ThreeField, value) != true)) {
                    this.SpreadSignal_ThreeField = value;
                    this.RaisePropertyChanged("SpreadSignal_Three");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpreadSignal_Two {
            get {
                return this.SpreadSignal_TwoField;
            }
            set {
                if ((object.ReferenceEquals(this.SpreadSignal_TwoField, value) != true)) {
                    this.SpreadSignal_TwoField = value;
                    this.RaisePropertyChanged("SpreadSignal_Two");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Spread_One_IsExisted {
            get {
                return this.Spread_One_IsExistedField;
            }
            set {
                if ((this.Spread_One_IsExistedField.Equals(value) != true)) {
                    this.Spread_One_IsExistedField = value;
                    this.RaisePropertyChanged("Spread_One_IsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_One_ProfitLoss {
            get {
                return this.Spread_One_ProfitLossField;
            }
            set {
                if ((this.Spread_One_ProfitLossField.Equals(value) != true)) {
                    this.Spread_One_ProfitLossField = value;
                    this.RaisePropertyChanged("Spread_One_ProfitLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Spread_Three_IsExisted {
            get {
                return this.Spread_Three_IsExistedField;
            }
            set {
                if ((this.Spread_Three_IsExistedField.Equals(value) != true)) {
                    this.Spread_Three_IsExistedField = value;
                    this.RaisePropertyChanged("Spread_Three_IsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_Three_ProfitLoss {
            get {
                return this.Spread_Three_ProfitLossField;
            }
            set {
                if ((this.Spread_Three_ProfitLossField.Equals(value) != true)) {
                    this.Spread_Three_ProfitLossField = value;
                    this.RaisePropertyChanged("Spread_Three_ProfitLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Spread_Two_IsExisted {
            get {
                return this.Spread_Two_IsExistedField;
            }
            set {
                if ((this.Spread_Two_IsExistedField.Equals(value) != true)) {
                    this.Spread_Two_IsExistedField = value;
                    this.RaisePropertyChanged("Spread_Two_IsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_Two_ProfitLoss {
            get {
                return this.Spread_Two_ProfitLossField;
            }
            set {
                if ((this.Spread_Two_ProfitLossField.Equals(value) != true)) {
                    this.Spread_Two_ProfitLossField = value;
                    this.RaisePropertyChanged("Spread_Two_ProfitLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bIsExisted {
            get {
                return this.bIsExistedField;
            }
            set {
                if ((this.bIsExistedField.Equals(value) != true)) {
                    this.bIsExistedField = value;
                    this.RaisePropertyChanged("bIsExisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_PriceRatio {
            get {
                return this.dtBuySell_PriceRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_PriceRatioField, value) != true)) {
                    this.dtBuySell_PriceRatioField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_PriceRatio_One {
            get {
                return this.dtBuySell_PriceRatio_OneField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_PriceRatio_OneField, value) != true)) {
                    this.dtBuySell_PriceRatio_OneField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio_One");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dtBuySell_PriceRatio_One_Val {
            get {
                return this.dtBuySell_PriceRatio_One_ValField;
            }
            set {
                if ((this.dtBuySell_PriceRatio_One_ValField.Equals(value) != true)) {
                    this.dtBuySell_PriceRatio_One_ValField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio_One_Val");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_PriceRatio_Three {
            get {
                return this.dtBuySell_PriceRatio_ThreeField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_PriceRatio_ThreeField, value) != true)) {
                    this.dtBuySell_PriceRatio_ThreeField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio_Three");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dtBuySell_PriceRatio_Three_Val {
            get {
                return this.dtBuySell_PriceRatio_Three_ValField;
            }
            set {
                if ((this.dtBuySell_PriceRatio_Three_ValField.Equals(value) != true)) {
                    this.dtBuySell_PriceRatio_Three_ValField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio_Three_Val");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_PriceRatio_Two {
            get {
                return this.dtBuySell_PriceRatio_TwoField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_PriceRatio_TwoField, value) != true)) {
                    this.dtBuySell_PriceRatio_TwoField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio_Two");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dtBuySell_PriceRatio_Two_Val {
            get {
                return this.dtBuySell_PriceRatio_Two_ValField;
            }
            set {
                if ((this.dtBuySell_PriceRatio_Two_ValField.Equals(value) != true)) {
                    this.dtBuySell_PriceRatio_Two_ValField = value;
                    this.RaisePropertyChanged("dtBuySell_PriceRatio_Two_Val");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_Spread {
            get {
                return this.dtBuySell_SpreadField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_SpreadField, value) != true)) {
                    this.dtBuySell_SpreadField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_Spread_One {
            get {
                return this.dtBuySell_Spread_OneField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_Spread_OneField, value) != true)) {
                    this.dtBuySell_Spread_OneField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread_One");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dtBuySell_Spread_One_Val {
            get {
                return this.dtBuySell_Spread_One_ValField;
            }
            set {
                if ((this.dtBuySell_Spread_One_ValField.Equals(value) != true)) {
                    this.dtBuySell_Spread_One_ValField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread_One_Val");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_Spread_Three {
            get {
                return this.dtBuySell_Spread_ThreeField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_Spread_ThreeField, value) != true)) {
                    this.dtBuySell_Spread_ThreeField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread_Three");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dtBuySell_Spread_Three_Val {
            get {
                return this.dtBuySell_Spread_Three_ValField;
            }
            set {
                if ((this.dtBuySell_Spread_Three_ValField.Equals(value) != true)) {
                    this.dtBuySell_Spread_Three_ValField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread_Three_Val");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dtBuySell_Spread_Two {
            get {
                return this.dtBuySell_Spread_TwoField;
            }
            set {
                if ((object.ReferenceEquals(this.dtBuySell_Spread_TwoField, value) != true)) {
                    this.dtBuySell_Spread_TwoField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread_Two");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dtBuySell_Spread_Two_Val {
            get {
                return this.dtBuySell_Spread_Two_ValField;
            }
            set {
                if ((this.dtBuySell_Spread_Two_ValField.Equals(value) != true)) {
                    this.dtBuySell_Spread_Two_ValField = value;
                    this.RaisePropertyChanged("dtBuySell_Spread_Two_Val");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginInfo", Namespace="http://schemas.datacontract.org/2004/07/PairTradingWebService")]
    public class LoginInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> IntimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LoginInfoIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MacAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OuttimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserProfile UserProfileField;
        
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
        public System.Nullable<System.DateTime> Intime {
            get {
                return this.IntimeField;
            }
            set {
                if ((this.IntimeField.Equals(value) != true)) {
                    this.IntimeField = value;
                    this.RaisePropertyChanged("Intime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoginInfoId {
            get {
                return this.LoginInfoIdField;
            }
            set {
                if ((this.LoginInfoIdField.Equals(value) != true)) {
                    this.LoginInfoIdField = value;
                    this.RaisePropertyChanged("LoginInfoId");
                }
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
        public System.Nullable<System.DateTime> Outtime {
            get {
                return this.OuttimeField;
            }
            set {
                if ((this.OuttimeField.Equals(value) != true)) {
                    this.OuttimeField = value;
                    this.RaisePropertyChanged("Outtime");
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
        public System.Nullable<bool> Status {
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
        public UserProfile UserProfile {
            get {
                return this.UserProfileField;
            }
            set {
                if ((object.ReferenceEquals(this.UserProfileField, value) != true)) {
                    this.UserProfileField = value;
                    this.RaisePropertyChanged("UserProfile");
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

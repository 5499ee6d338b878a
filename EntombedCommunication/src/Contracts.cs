namespace EntombedCommunication.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MarketplaceItem", Namespace="http://game-studio.example/")]
    [System.SerializableAttribute()]
    public partial class MarketplaceItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int IDField;
        
        private int UserIDField;
        
        private EntombedCommunication.ServiceReference1.MarketplaceType TypeField;
        
        private int UseTypeField;
        
        private int CostField;
        
        private int QualityLevelField;
        
        private int FloorGeneratedField;
        
        private string HexField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public EntombedCommunication.ServiceReference1.MarketplaceType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int UseType {
            get {
                return this.UseTypeField;
            }
            set {
                if ((this.UseTypeField.Equals(value) != true)) {
                    this.UseTypeField = value;
                    this.RaisePropertyChanged("UseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int Cost {
            get {
                return this.CostField;
            }
            set {
                if ((this.CostField.Equals(value) != true)) {
                    this.CostField = value;
                    this.RaisePropertyChanged("Cost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int QualityLevel {
            get {
                return this.QualityLevelField;
            }
            set {
                if ((this.QualityLevelField.Equals(value) != true)) {
                    this.QualityLevelField = value;
                    this.RaisePropertyChanged("QualityLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int FloorGenerated {
            get {
                return this.FloorGeneratedField;
            }
            set {
                if ((this.FloorGeneratedField.Equals(value) != true)) {
                    this.FloorGeneratedField = value;
                    this.RaisePropertyChanged("FloorGenerated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string Hex {
            get {
                return this.HexField;
            }
            set {
                if ((object.ReferenceEquals(this.HexField, value) != true)) {
                    this.HexField = value;
                    this.RaisePropertyChanged("Hex");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="MarketplaceMetric", Namespace="http://game-studio.example/")]
    [System.SerializableAttribute()]
    public partial class MarketplaceMetric : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int UseSkillField;
        
        private int NumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int UseSkill {
            get {
                return this.UseSkillField;
            }
            set {
                if ((this.UseSkillField.Equals(value) != true)) {
                    this.UseSkillField = value;
                    this.RaisePropertyChanged("UseSkill");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int Number {
            get {
                return this.NumberField;
            }
            set {
                if ((this.NumberField.Equals(value) != true)) {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://game-studio.example/", ItemName="string")]
    [System.SerializableAttribute()]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class StoreItemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StoreItem", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.StoreItemRequestBody Body;
        
        public StoreItemRequest() {
        }
        
        public StoreItemRequest(EntombedCommunication.ServiceReference1.StoreItemRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class StoreItemRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntombedCommunication.ServiceReference1.MarketplaceItem Item;
        
        public StoreItemRequestBody() {
        }
        
        public StoreItemRequestBody(EntombedCommunication.ServiceReference1.MarketplaceItem Item) {
            this.Item = Item;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class StoreItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StoreItemResponse", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.StoreItemResponseBody Body;
        
        public StoreItemResponse() {
        }
        
        public StoreItemResponse(EntombedCommunication.ServiceReference1.StoreItemResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class StoreItemResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool StoreItemResult;
        
        public StoreItemResponseBody() {
        }
        
        public StoreItemResponseBody(bool StoreItemResult) {
            this.StoreItemResult = StoreItemResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PurchaseItemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PurchaseItem", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.PurchaseItemRequestBody Body;
        
        public PurchaseItemRequest() {
        }
        
        public PurchaseItemRequest(EntombedCommunication.ServiceReference1.PurchaseItemRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class PurchaseItemRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int itemID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int purchaserID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string itemName;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int amount;
        
        public PurchaseItemRequestBody() {
        }
        
        public PurchaseItemRequestBody(int itemID, int purchaserID, string itemName, int amount) {
            this.itemID = itemID;
            this.purchaserID = purchaserID;
            this.itemName = itemName;
            this.amount = amount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PurchaseItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PurchaseItemResponse", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.PurchaseItemResponseBody Body;
        
        public PurchaseItemResponse() {
        }
        
        public PurchaseItemResponse(EntombedCommunication.ServiceReference1.PurchaseItemResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class PurchaseItemResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool PurchaseItemResult;
        
        public PurchaseItemResponseBody() {
        }
        
        public PurchaseItemResponseBody(bool PurchaseItemResult) {
            this.PurchaseItemResult = PurchaseItemResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetItemsByUserIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetItemsByUserID", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetItemsByUserIDRequestBody Body;
        
        public GetItemsByUserIDRequest() {
        }
        
        public GetItemsByUserIDRequest(EntombedCommunication.ServiceReference1.GetItemsByUserIDRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetItemsByUserIDRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int userID;
        
        public GetItemsByUserIDRequestBody() {
        }
        
        public GetItemsByUserIDRequestBody(int userID) {
            this.userID = userID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetItemsByUserIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetItemsByUserIDResponse", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetItemsByUserIDResponseBody Body;
        
        public GetItemsByUserIDResponse() {
        }
        
        public GetItemsByUserIDResponse(EntombedCommunication.ServiceReference1.GetItemsByUserIDResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetItemsByUserIDResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntombedCommunication.ServiceReference1.MarketplaceItem[] GetItemsByUserIDResult;
        
        public GetItemsByUserIDResponseBody() {
        }
        
        public GetItemsByUserIDResponseBody(EntombedCommunication.ServiceReference1.MarketplaceItem[] GetItemsByUserIDResult) {
            this.GetItemsByUserIDResult = GetItemsByUserIDResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPlayerMessagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPlayerMessages", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetPlayerMessagesRequestBody Body;
        
        public GetPlayerMessagesRequest() {
        }
        
        public GetPlayerMessagesRequest(EntombedCommunication.ServiceReference1.GetPlayerMessagesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetPlayerMessagesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int userID;
        
        public GetPlayerMessagesRequestBody() {
        }
        
        public GetPlayerMessagesRequestBody(int userID) {
            this.userID = userID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPlayerMessagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPlayerMessagesResponse", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetPlayerMessagesResponseBody Body;
        
        public GetPlayerMessagesResponse() {
        }
        
        public GetPlayerMessagesResponse(EntombedCommunication.ServiceReference1.GetPlayerMessagesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetPlayerMessagesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntombedCommunication.ServiceReference1.ArrayOfString GetPlayerMessagesResult;
        
        public GetPlayerMessagesResponseBody() {
        }
        
        public GetPlayerMessagesResponseBody(EntombedCommunication.ServiceReference1.ArrayOfString GetPlayerMessagesResult) {
            this.GetPlayerMessagesResult = GetPlayerMessagesResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetItemsByUseTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetItemsByUseType", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetItemsByUseTypeRequestBody Body;
        
        public GetItemsByUseTypeRequest() {
        }
        
        public GetItemsByUseTypeRequest(EntombedCommunication.ServiceReference1.GetItemsByUseTypeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetItemsByUseTypeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int skill;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int maximumLevel;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int userID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int page;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int quality;
        
        public GetItemsByUseTypeRequestBody() {
        }
        
        public GetItemsByUseTypeRequestBody(int skill, int maximumLevel, int userID, int page, int quality) {
            this.skill = skill;
            this.maximumLevel = maximumLevel;
            this.userID = userID;
            this.page = page;
            this.quality = quality;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetItemsByUseTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetItemsByUseTypeResponse", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetItemsByUseTypeResponseBody Body;
        
        public GetItemsByUseTypeResponse() {
        }
        
        public GetItemsByUseTypeResponse(EntombedCommunication.ServiceReference1.GetItemsByUseTypeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetItemsByUseTypeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntombedCommunication.ServiceReference1.MarketplaceItem[] GetItemsByUseTypeResult;
        
        public GetItemsByUseTypeResponseBody() {
        }
        
        public GetItemsByUseTypeResponseBody(EntombedCommunication.ServiceReference1.MarketplaceItem[] GetItemsByUseTypeResult) {
            this.GetItemsByUseTypeResult = GetItemsByUseTypeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetBazaarStatisticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetBazaarStatistics", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetBazaarStatisticsRequestBody Body;
        
        public GetBazaarStatisticsRequest() {
        }
        
        public GetBazaarStatisticsRequest(EntombedCommunication.ServiceReference1.GetBazaarStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetBazaarStatisticsRequestBody {
        
        public GetBazaarStatisticsRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetBazaarStatisticsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetBazaarStatisticsResponse", Namespace="http://game-studio.example/", Order=0)]
        public EntombedCommunication.ServiceReference1.GetBazaarStatisticsResponseBody Body;
        
        public GetBazaarStatisticsResponse() {
        }
        
        public GetBazaarStatisticsResponse(EntombedCommunication.ServiceReference1.GetBazaarStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://game-studio.example/")]
    public partial class GetBazaarStatisticsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntombedCommunication.ServiceReference1.MarketplaceMetric[] GetBazaarStatisticsResult;
        
        public GetBazaarStatisticsResponseBody() {
        }
        
        public GetBazaarStatisticsResponseBody(EntombedCommunication.ServiceReference1.MarketplaceMetric[] GetBazaarStatisticsResult) {
            this.GetBazaarStatisticsResult = GetBazaarStatisticsResult;
        }
    }
}

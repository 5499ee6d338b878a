namespace EntombedCommunication.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Service1SoapClient : System.ServiceModel.ClientBase<Service1Soap>, Service1Soap {
        public Service1SoapClient() {
        }

        public Service1SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public Service1SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public Service1SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public Service1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreItemResponse Service1Soap.StoreItem(StoreItemRequest request) {
            return base.Channel.StoreItem(request);
        }

        public bool StoreItem(MarketplaceItem Item) {
            StoreItemRequest inValue = new StoreItemRequest();
            inValue.Body = new StoreItemRequestBody();
            inValue.Body.Item = Item;
            StoreItemResponse retVal = ((Service1Soap)(this)).StoreItem(inValue);
            return retVal.Body.StoreItemResult;
        }

        public bool RemoveItem(int itemID, int user_id) {
            return base.Channel.RemoveItem(itemID, user_id);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PurchaseItemResponse Service1Soap.PurchaseItem(PurchaseItemRequest request) {
            return base.Channel.PurchaseItem(request);
        }

        public bool PurchaseItem(int itemID, int purchaserID, string itemName, int amount) {
            PurchaseItemRequest inValue = new PurchaseItemRequest();
            inValue.Body = new PurchaseItemRequestBody();
            inValue.Body.itemID = itemID;
            inValue.Body.purchaserID = purchaserID;
            inValue.Body.itemName = itemName;
            inValue.Body.amount = amount;
            PurchaseItemResponse retVal = ((Service1Soap)(this)).PurchaseItem(inValue);
            return retVal.Body.PurchaseItemResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetItemsByUserIDResponse Service1Soap.GetItemsByUserID(GetItemsByUserIDRequest request) {
            return base.Channel.GetItemsByUserID(request);
        }

        public MarketplaceItem[] GetItemsByUserID(int userID) {
            GetItemsByUserIDRequest inValue = new GetItemsByUserIDRequest();
            inValue.Body = new GetItemsByUserIDRequestBody();
            inValue.Body.userID = userID;
            GetItemsByUserIDResponse retVal = ((Service1Soap)(this)).GetItemsByUserID(inValue);
            return retVal.Body.GetItemsByUserIDResult;
        }

        public void RemovePlayerMessages(int userID) {
            base.Channel.RemovePlayerMessages(userID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPlayerMessagesResponse Service1Soap.GetPlayerMessages(GetPlayerMessagesRequest request) {
            return base.Channel.GetPlayerMessages(request);
        }

        public ArrayOfString GetPlayerMessages(int userID) {
            GetPlayerMessagesRequest inValue = new GetPlayerMessagesRequest();
            inValue.Body = new GetPlayerMessagesRequestBody();
            inValue.Body.userID = userID;
            GetPlayerMessagesResponse retVal = ((Service1Soap)(this)).GetPlayerMessages(inValue);
            return retVal.Body.GetPlayerMessagesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetItemsByUseTypeResponse Service1Soap.GetItemsByUseType(GetItemsByUseTypeRequest request) {
            return base.Channel.GetItemsByUseType(request);
        }

        public MarketplaceItem[] GetItemsByUseType(int skill, int maximumLevel, int userID, int page, int quality) {
            GetItemsByUseTypeRequest inValue = new GetItemsByUseTypeRequest();
            inValue.Body = new GetItemsByUseTypeRequestBody();
            inValue.Body.skill = skill;
            inValue.Body.maximumLevel = maximumLevel;
            inValue.Body.userID = userID;
            inValue.Body.page = page;
            inValue.Body.quality = quality;
            GetItemsByUseTypeResponse retVal = ((Service1Soap)(this)).GetItemsByUseType(inValue);
            return retVal.Body.GetItemsByUseTypeResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBazaarStatisticsResponse Service1Soap.GetBazaarStatistics(GetBazaarStatisticsRequest request) {
            return base.Channel.GetBazaarStatistics(request);
        }

        public MarketplaceMetric[] GetBazaarStatistics() {
            GetBazaarStatisticsRequest inValue = new GetBazaarStatisticsRequest();
            inValue.Body = new GetBazaarStatisticsRequestBody();
            GetBazaarStatisticsResponse retVal = ((Service1Soap)(this)).GetBazaarStatistics(inValue);
            return retVal.Body.GetBazaarStatisticsResult;
        }

        public int NumberOfListings(int user_id) {
            return base.Channel.NumberOfListings(user_id);
        }

        public long GetPlayerBankedGold(int user_id) {
            return base.Channel.GetPlayerBankedGold(user_id);
        }

        public long AdjustPlayerBankedGold(int user_id, long amount) {
            return base.Channel.AdjustPlayerBankedGold(user_id, amount);
        }
    }
}

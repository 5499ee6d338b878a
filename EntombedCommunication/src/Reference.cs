namespace EntombedCommunication.ServiceReference1 {
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MarketplaceType", Namespace="http://game-studio.example/")]
    public enum MarketplaceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weapon = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Armor = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scroll = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Potion = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Special = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Character = 6,
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://game-studio.example/", ConfigurationName="ServiceReference1.Service1Soap")]
    public interface Service1Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/StoreItem", ReplyAction="*")]
        EntombedCommunication.ServiceReference1.StoreItemResponse StoreItem(EntombedCommunication.ServiceReference1.StoreItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/RemoveItem", ReplyAction="*")]
        bool RemoveItem(int itemID, int user_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/PurchaseItem", ReplyAction="*")]
        EntombedCommunication.ServiceReference1.PurchaseItemResponse PurchaseItem(EntombedCommunication.ServiceReference1.PurchaseItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/GetItemsByUserID", ReplyAction="*")]
        EntombedCommunication.ServiceReference1.GetItemsByUserIDResponse GetItemsByUserID(EntombedCommunication.ServiceReference1.GetItemsByUserIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/RemovePlayerMessages", ReplyAction="*")]
        void RemovePlayerMessages(int userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/GetPlayerMessages", ReplyAction="*")]
        EntombedCommunication.ServiceReference1.GetPlayerMessagesResponse GetPlayerMessages(EntombedCommunication.ServiceReference1.GetPlayerMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/GetItemsByUseType", ReplyAction="*")]
        EntombedCommunication.ServiceReference1.GetItemsByUseTypeResponse GetItemsByUseType(EntombedCommunication.ServiceReference1.GetItemsByUseTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/GetBazaarStatistics", ReplyAction="*")]
        EntombedCommunication.ServiceReference1.GetBazaarStatisticsResponse GetBazaarStatistics(EntombedCommunication.ServiceReference1.GetBazaarStatisticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/NumberOfListings", ReplyAction="*")]
        int NumberOfListings(int user_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/GetPlayerBankedGold", ReplyAction="*")]
        long GetPlayerBankedGold(int user_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://game-studio.example/AdjustPlayerBankedGold", ReplyAction="*")]
        long AdjustPlayerBankedGold(int user_id, long amount);
    }
}

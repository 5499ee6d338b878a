// Stand-in for the game's servers, written for this game: the marketplace web service
// (Service1Soap, SOAP 1.1 over BasicHttpBinding), answering from the in-memory ServerData.
using System;
using System.ServiceModel;
using EntombedCommunication.ServiceReference1;

namespace EntombedServers
{
    /// <summary>
    /// The bazaar's operations. One instance serves every call; ServerData does the locking.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MarketplaceService : Service1Soap
    {
        /// <summary>
        /// How many listings one page of GetItemsByUseType holds.
        /// </summary>
        public const int PageSize = 50;

        private readonly ServerData data;

        public MarketplaceService(ServerData data)
        {
            this.data = data;
        }

        /// <summary>
        /// SOAP 1.1 without security, listening on the exact host of its address (127.0.0.1, and
        /// beside the communicator on the same port) rather than on every address. A listing's Hex may hold up to 20,000 characters, and a page
        /// of them far more than the default 64 KB, so the size limits are raised (the client's
        /// binding in the game's .config raises them the same way).
        /// </summary>
        public static BasicHttpBinding CreateBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.HostNameComparisonMode = HostNameComparisonMode.Exact;
            binding.MaxReceivedMessageSize = 16777216;
            binding.MaxBufferSize = 16777216;
            binding.ReaderQuotas.MaxStringContentLength = 1048576;
            binding.ReaderQuotas.MaxArrayLength = 1048576;
            return binding;
        }

        public StoreItemResponse StoreItem(StoreItemRequest request)
        {
            MarketplaceItem item = request.Body == null ? null : request.Body.Item;
            bool stored = data.StoreItem(item);
            if (item != null) Log("StoreItem " + item.ID + " of user " + item.UserID + " (use " + item.UseType + ", cost " + item.Cost + "): " + stored);
            return new StoreItemResponse(new StoreItemResponseBody(stored));
        }

        public bool RemoveItem(int itemID, int user_id)
        {
            bool removed = data.RemoveItem(itemID, user_id);
            Log("RemoveItem " + itemID + " of user " + user_id + ": " + removed);
            return removed;
        }

        public PurchaseItemResponse PurchaseItem(PurchaseItemRequest request)
        {
            PurchaseItemRequestBody b = request.Body ?? new PurchaseItemRequestBody();
            bool bought = data.PurchaseItem(b.itemID, b.purchaserID, b.itemName, b.amount);
            Log("PurchaseItem " + b.itemID + " (" + b.itemName + ") by user " + b.purchaserID + " for " + b.amount + ": " + bought);
            return new PurchaseItemResponse(new PurchaseItemResponseBody(bought));
        }

        public GetItemsByUserIDResponse GetItemsByUserID(GetItemsByUserIDRequest request)
        {
            int userID = request.Body == null ? 0 : request.Body.userID;
            return new GetItemsByUserIDResponse(new GetItemsByUserIDResponseBody(data.ItemsOfUser(userID)));
        }

        public void RemovePlayerMessages(int userID)
        {
            data.RemoveMessages(userID);
        }

        public GetPlayerMessagesResponse GetPlayerMessages(GetPlayerMessagesRequest request)
        {
            ArrayOfString result = new ArrayOfString();
            result.AddRange(data.Messages(request.Body == null ? 0 : request.Body.userID));
            return new GetPlayerMessagesResponse(new GetPlayerMessagesResponseBody(result));
        }

        public GetItemsByUseTypeResponse GetItemsByUseType(GetItemsByUseTypeRequest request)
        {
            GetItemsByUseTypeRequestBody b = request.Body ?? new GetItemsByUseTypeRequestBody();
            MarketplaceItem[] items = data.ItemsByUseType(b.skill, b.maximumLevel, b.userID, b.page, b.quality, PageSize);
            Log("GetItemsByUseType use " + b.skill + ", level " + b.maximumLevel + ", quality " + b.quality + " for user " + b.userID + ": " + items.Length + " found");
            return new GetItemsByUseTypeResponse(new GetItemsByUseTypeResponseBody(items));
        }

        public GetBazaarStatisticsResponse GetBazaarStatistics(GetBazaarStatisticsRequest request)
        {
            return new GetBazaarStatisticsResponse(new GetBazaarStatisticsResponseBody(data.Statistics()));
        }

        public int NumberOfListings(int user_id)
        {
            return data.NumberOfListings(user_id);
        }

        public long GetPlayerBankedGold(int user_id)
        {
            return data.BankedGold(user_id);
        }

        public long AdjustPlayerBankedGold(int user_id, long amount)
        {
            long gold = data.AdjustBankedGold(user_id, amount);
            Log("AdjustPlayerBankedGold user " + user_id + " by " + amount + ": " + gold);
            return gold;
        }

        private static void Log(string line)
        {
            Console.WriteLine("marketplace: " + line);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using EntombedCommunication.ServiceReference1;

namespace EntombedCommunication
{
    /// <summary>
    /// The bazaar's calls to the marketplace web service, through Service1SoapClient and the
    /// "ServiceReference1.Service1Soap" client endpoint of the program's .config. Each call opens
    /// its own client and closes it again. When the service cannot be reached the call gives its
    /// failure answer (false, nothing found, no coins) instead of throwing, so the bazaar speaks
    /// its own "unable to" message.
    /// </summary>
    public static class Marketplace
    {
        /// <summary>
        /// The items others have listed for the use skill (-1 for special items), found no deeper
        /// than the given level, of the given quality (0 for any), first page of the listing.
        /// The player's own listings are left out.
        /// </summary>
        public static List<MarketplaceItem> GetItemsByUseSkill(int useSkill, int maximumLevel, int userID, int page, int quality)
        {
            MarketplaceItem[] items = Call(c => c.GetItemsByUseType(useSkill, maximumLevel, userID, page, quality), null);
            return items == null ? new List<MarketplaceItem>() : items.ToList();
        }

        /// <summary>
        /// Lists the item in the bazaar. True when the service stored it.
        /// </summary>
        public static bool PlaceItem(MarketplaceItem item)
        {
            return Call(c => c.StoreItem(item), false);
        }

        /// <summary>
        /// Takes the player's own listing out of the bazaar. True when it was removed.
        /// </summary>
        public static bool RemoveItem(int itemID, int userID)
        {
            return Call(c => c.RemoveItem(itemID, userID), false);
        }

        /// <summary>
        /// Buys the listed item for the amount: the listing is taken out and the seller is paid and
        /// told. The buyer's banked coins are not touched here (see AdjustPlayerBankedGold). True
        /// when the purchase went through.
        /// </summary>
        public static bool PurchaseItem(int itemID, int purchaserID, string itemName, int amount)
        {
            return Call(c => c.PurchaseItem(itemID, purchaserID, itemName, amount), false);
        }

        /// <summary>
        /// How many items the player has listed in the bazaar now.
        /// </summary>
        public static int NumberOfListings(int userID)
        {
            return Call(c => c.NumberOfListings(userID), 0);
        }

        /// <summary>
        /// The player's own listings.
        /// </summary>
        public static List<MarketplaceItem> GetItemsByUserID(int userID)
        {
            MarketplaceItem[] items = Call(c => c.GetItemsByUserID(userID), null);
            return items == null ? new List<MarketplaceItem>() : items.ToList();
        }

        /// <summary>
        /// How many items are for sale for each use skill (-1 for special items).
        /// </summary>
        public static List<MarketplaceMetric> GetBazaarStatistics()
        {
            MarketplaceMetric[] metrics = Call(c => c.GetBazaarStatistics(), null);
            return metrics == null ? new List<MarketplaceMetric>() : metrics.ToList();
        }

        /// <summary>
        /// The trade coins the player has banked with the bazaar.
        /// </summary>
        public static long GetPlayerBankedGold(int userID)
        {
            return Call(c => c.GetPlayerBankedGold(userID), 0L);
        }

        /// <summary>
        /// Adds the amount (a negative amount takes it away) to the player's banked trade coins
        /// and returns the new balance.
        /// </summary>
        public static long AdjustPlayerBankedGold(int userID, long amount)
        {
            return Call(c => c.AdjustPlayerBankedGold(userID, amount), 0L);
        }

        /// <summary>
        /// Deletes the messages the bazaar holds for the player (such as news of items sold).
        /// </summary>
        public static void RemovePlayerMessages(int userID)
        {
            Call(c => { c.RemovePlayerMessages(userID); return true; }, false);
        }

        /// <summary>
        /// Makes one call on a new client and closes it. A communication failure or time-out aborts
        /// the client and gives the failure value. The call waits on the bazaar window's thread, so
        /// it runs without that window's synchronization context, to which the web request could
        /// otherwise hand its reply and wait for it until the time-out.
        /// </summary>
        private static T Call<T>(Func<Service1SoapClient, T> call, T failure)
        {
            Service1SoapClient client = null;
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                client = new Service1SoapClient();
                T result = call(client);
                client.Close();
                return result;
            }
            catch (CommunicationException)
            {
                if (client != null) client.Abort();
                return failure;
            }
            catch (TimeoutException)
            {
                if (client != null) client.Abort();
                return failure;
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}

// Stand-in for the game's servers, written for this game: what the account communicator and the
// marketplace service keep, in memory only (gone when the program stops).
using System;
using System.Collections.Generic;
using System.Linq;
using EntombedCommunication.ServiceReference1;

namespace EntombedServers
{
    /// <summary>
    /// Accounts, online scores, bazaar listings, banked trade coins and players' messages. Every member locks
    /// the whole store, so the communicator and the marketplace service can use it at once.
    /// </summary>
    public class ServerData
    {
        public class Account
        {
            public int UserID;
            public string Login;
            /// <summary>The password as the game sends it: MyHash.ComputeHash with '=', '&amp;', '*' replaced.</summary>
            public string Password;
            public string FirstName;
            public string LastName;
            public string Email;
            public bool Contact;
        }

        private readonly object sync = new object();
        private readonly List<Account> accounts = new List<Account>();
        private readonly List<MarketplaceItem> listings = new List<MarketplaceItem>();
        private readonly Dictionary<int, long> bankedGold = new Dictionary<int, long>();
        private readonly Dictionary<int, List<string>> messages = new Dictionary<int, List<string>>();
        private readonly List<Score> scores = new List<Score>();
        private int nextUserID = 1;

        #region accounts

        /// <summary>
        /// Makes an account. Null and a reason ("usernameexisting", "emailexisting") when the
        /// nickname or the email address is taken (in any case).
        /// </summary>
        public Account CreateAccount(string login, string password, string firstName, string lastName, string email, bool contact, out string reason)
        {
            lock (sync)
            {
                reason = null;
                if (accounts.Any(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase)))
                {
                    reason = "usernameexisting";
                    return null;
                }
                if (accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                {
                    reason = "emailexisting";
                    return null;
                }
                Account account = new Account
                {
                    UserID = nextUserID++,
                    Login = login,
                    Password = password,
                    FirstName = firstName,
                    LastName = lastName,
                    Email = email,
                    Contact = contact
                };
                accounts.Add(account);
                return account;
            }
        }

        /// <summary>
        /// The account with the nickname (in any case) and exactly this password, or null.
        /// </summary>
        public Account FindAccount(string login, string password)
        {
            lock (sync)
            {
                return accounts.FirstOrDefault(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase) && a.Password == password);
            }
        }

        public Account FindAccountByEmail(string email)
        {
            lock (sync)
            {
                return accounts.FirstOrDefault(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
            }
        }

        public Account FindAccount(int userID)
        {
            lock (sync)
            {
                return accounts.FirstOrDefault(a => a.UserID == userID);
            }
        }

        /// <summary>
        /// Sets a new password when the nickname and current password match. False otherwise.
        /// </summary>
        public bool ChangePassword(string login, string password, string newPassword)
        {
            lock (sync)
            {
                Account account = FindAccount(login, password);
                if (account == null) return false;
                account.Password = newPassword;
                return true;
            }
        }

        public void SetPassword(Account account, string password)
        {
            lock (sync)
            {
                account.Password = password;
            }
        }

        #endregion

        #region scores

        /// <summary>One ended adventure as the game sends it: the two parts of the leader's name, the score and the details.</summary>
        public class Score
        {
            public int UserID;
            public string Leader;
            public string Party;
            public long Points;
            public string Details;
        }

        public void AddScore(Score score)
        {
            lock (sync)
            {
                scores.Add(score);
            }
        }

        /// <summary>The scores sent so far, highest first.</summary>
        public Score[] Scores()
        {
            lock (sync)
            {
                return scores.OrderByDescending(s => s.Points).ToArray();
            }
        }

        #endregion

        #region bazaar

        /// <summary>
        /// Lists the item. False when it has no data or an item with its ID is already listed (a
        /// purchase names the listing by the item's ID alone).
        /// </summary>
        public bool StoreItem(MarketplaceItem item)
        {
            lock (sync)
            {
                if (item == null || string.IsNullOrEmpty(item.Hex)) return false;
                if (listings.Any(l => l.ID == item.ID)) return false;
                listings.Add(item);
                return true;
            }
        }

        /// <summary>
        /// Takes the user's own listing out. False when the user has no listing with that ID.
        /// </summary>
        public bool RemoveItem(int itemID, int userID)
        {
            lock (sync)
            {
                return listings.RemoveAll(l => l.ID == itemID && l.UserID == userID) > 0;
            }
        }

        /// <summary>
        /// Sells the listing to the purchaser for its cost: the listing goes, the seller's banked
        /// coins rise by the amount and the seller gets a message. False when there is no such
        /// listing of another user or the amount is not its cost. (The game takes the buyer's coins
        /// itself with AdjustPlayerBankedGold.)
        /// </summary>
        public bool PurchaseItem(int itemID, int purchaserID, string itemName, int amount)
        {
            lock (sync)
            {
                MarketplaceItem listing = listings.FirstOrDefault(l => l.ID == itemID && l.UserID != purchaserID);
                if (listing == null || listing.Cost != amount) return false;
                listings.Remove(listing);
                AdjustBankedGold(listing.UserID, amount);
                AddMessage(listing.UserID, "Your " + itemName + " sold in the bazaar for " + amount + " trade coins.");
                return true;
            }
        }

        public MarketplaceItem[] ItemsOfUser(int userID)
        {
            lock (sync)
            {
                return listings.Where(l => l.UserID == userID).ToArray();
            }
        }

        public int NumberOfListings(int userID)
        {
            lock (sync)
            {
                return listings.Count(l => l.UserID == userID);
            }
        }

        /// <summary>
        /// Listings of other users for the use skill (-1: special items), found no deeper than
        /// maximumLevel, of the quality (0: any), pageSize at a time from page 0.
        /// </summary>
        public MarketplaceItem[] ItemsByUseType(int skill, int maximumLevel, int userID, int page, int quality, int pageSize)
        {
            lock (sync)
            {
                return listings
                    .Where(l => l.UserID != userID)
                    .Where(l => UseSkillOf(l) == skill)
                    .Where(l => l.FloorGenerated <= maximumLevel)
                    .Where(l => quality == 0 || l.QualityLevel == quality)
                    .Skip(Math.Max(page, 0) * pageSize)
                    .Take(pageSize)
                    .ToArray();
            }
        }

        /// <summary>
        /// The number of listings for each use skill (-1: special items), by use skill.
        /// </summary>
        public MarketplaceMetric[] Statistics()
        {
            lock (sync)
            {
                return listings
                    .GroupBy(l => UseSkillOf(l))
                    .OrderBy(g => g.Key)
                    .Select(g => new MarketplaceMetric { UseSkill = g.Key, Number = g.Count() })
                    .ToArray();
            }
        }

        /// <summary>
        /// The use skill a listing is found under: special items under -1.
        /// </summary>
        private static int UseSkillOf(MarketplaceItem item)
        {
            return item.Type == MarketplaceType.Special ? -1 : item.UseType;
        }

        #endregion

        #region banked gold and messages

        public long BankedGold(int userID)
        {
            lock (sync)
            {
                long gold;
                bankedGold.TryGetValue(userID, out gold);
                return gold;
            }
        }

        /// <summary>
        /// Adds the amount (taken away when negative) and returns the new balance. An amount that
        /// would leave less than nothing is not applied.
        /// </summary>
        public long AdjustBankedGold(int userID, long amount)
        {
            lock (sync)
            {
                long gold = BankedGold(userID);
                if (gold + amount < 0) return gold;
                bankedGold[userID] = gold + amount;
                return gold + amount;
            }
        }

        public void AddMessage(int userID, string message)
        {
            lock (sync)
            {
                List<string> list;
                if (!messages.TryGetValue(userID, out list))
                {
                    list = new List<string>();
                    messages[userID] = list;
                }
                list.Add(message);
            }
        }

        public string[] Messages(int userID)
        {
            lock (sync)
            {
                List<string> list;
                return messages.TryGetValue(userID, out list) ? list.ToArray() : new string[0];
            }
        }

        public void RemoveMessages(int userID)
        {
            lock (sync)
            {
                messages.Remove(userID);
            }
        }

        #endregion
    }
}

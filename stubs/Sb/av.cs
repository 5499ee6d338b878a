// Stand-in for the outside library Sb's three-value holder av<,,>, written for this game from
// its callers in Inventory.cs: a key, an item and a count.
namespace Sb
{
    public class av<TKey, TItem, TCount>
    {
        public av(TKey key, TItem item, TCount inStack)
        {
            Key = key;
            Item = item;
            InStack = inStack;
        }

        public TKey Key { get; set; }
        public TItem Item { get; set; }
        public TCount InStack { get; set; }
    }
}

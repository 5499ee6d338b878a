/*
 * Couples an item type with a name string; both are set in the constructor and stay freely
 * writable through their properties, with no validation.
 */
using System;

namespace AudioGame1
{
    public class Category
    {
        private ItemType type;
        private string name;

        public Category(ItemType t, string n)
        {
            type = t;
            name = n;
        }

        public ItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}

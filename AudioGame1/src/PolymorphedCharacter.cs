/*
 * Stores what a character had before being turned into a monster: the character's name,
 * identifier, inventory and equipped items, and a monster type number. The inventory and
 * equipped-item list have no initializer, so they stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    [Serializable()]
    public class PolymorphedCharacter
    {
        string originalName;
        int characterID;
        int monsterType;
        Inventory inventory;
        List<Item> equippedItems;

        public string OriginalName
        {
            get { return originalName; }
            set { originalName = value; }
        }
        public int CharacterID
        {
            get { return characterID; }
            set { characterID = value; }
        }
        public int MonsterType
        {
            get { return monsterType; }
            set { monsterType = value; }
        }
        public Inventory Inventory
        {
            get { return inventory; }
            set { inventory = value; }
        }
        public List<Item> EquippedItems
        {
            get { return equippedItems; }
            set { equippedItems = value; }
        }
    }
}

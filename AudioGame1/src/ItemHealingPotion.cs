using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class ItemHealingPotion : Item
    {
        /// <summary>
        /// Stacks under StackType.HealingPotion and is consumed when used or thrown.
        /// </summary>
        public ItemHealingPotion()
        {
            stackable = true;
            activateable = true;
            expendible = true;
            HasAdditionalMenus = true;
            ActivatesWhenThrown = true;
            stackType = StackType.HealingPotion;
            InStack = 1;
            name = "Unidentified Potion";
            IdentifiedName = "Healing Potion";

            Piece p1 = new Piece() { M = new Material() { Name = "Glass", Hardness = 9 }, Name = "Flask", Mass = 10 };
            Piece p2 = new Piece() { M = new Material() { Name = "Sweet smelling", Hardness = 9 }, Name = "liquid", Mass = 10 };
            body.Add(p1);
            body.Add(p2);

            Type = ItemType.Expendible;
            CalculateParameters();
            WorksOn = MagicWorksOn.Actors;
            Disposition = Disposition.Beneficial;
            Parameters.Craftsmanship = 1f;

            BaseWorth = 10;
            fragile = true;
        }

        public override void Activate(ItemActivationAttributes ia)
        {
            Actor quaffer = ia.Target as Actor;
            // Anything that isn't an Actor gets nothing and the potion stays unidentified.
            if (quaffer == null)
            {
                Item i = ia.Target as Item;
                G.SpeakAsync("You empty the potion over the " + (i != null ? i.Name : "ground") + " but nothing happens.");
                return;
            }
            if (quaffer.Dead)
            {
                G.SpeakAsync("You stuff the potion into " + quaffer.Name.Trim() + "'s lifeless throat, but nothing happens.");
                return;
            }

            // Only use on a living actor identifies the potion.
            Identified = true;

            if (!ia.Thrown)
            {
                G.SpeakAsync(quaffer.Name + " quaffs " + SH.AAn(SingularName) + SingularName + ".");
            }
            else
            {
                G.soundBank.PlayCue("PotionBreak");
                // Lets the breaking-glass cue be heard before the healing cue starts.
                System.Threading.Thread.Sleep(400);
            }

            G.soundBank.PlayCue("PotionUseHeal");
            // Heals a fifth of maximum HP, shared evenly over the parts that are neither severed
            // nor broken, each part capped at its own MaxHP; the actor's HP is then the sum of
            // its parts, as whole-body healing magic does. With MaxHP 60 and 6 intact parts each
            // part gains 2.
            List<Part> parts = quaffer.Body.Where(p => !p.Severed && !p.Broken).ToList();
            if (parts.Count > 0)
            {
                float perPart = quaffer.MaxHP * 0.2f / parts.Count;
                foreach (Part part in parts)
                {
                    float oldHealth = part.HP;
                    float newHealth = oldHealth + perPart;
                    if (newHealth > part.MaxHP) newHealth = part.MaxHP;
                    part.HP = newHealth;
                    // A part brought back above zero can be used again while its parent can.
                    if (part.Useless && part.HP > 0 && (part.Parent == null || !part.Parent.Useless))
                    {
                        part.Useless = false;
                        G.SpeakAsync(part.Name + " has mended.");
                    }
                }
                quaffer.HP = quaffer.Body.Select(h => h.HP).Sum();
            }

            G.SpeakAsync(quaffer.Name + " looks healthier.");
        }
    }
}

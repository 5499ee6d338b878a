/*
 * Defines a stackable, throwable, fragile potion that restores magic to an actor. The constructor
 * fixes its flags, a two-piece glass-and-liquid body and its value. Activate reads the target from
 * the activation attributes, ends early for item targets and dead actors, and otherwise identifies
 * the potion, plays quaff or break feedback and adds a fifth of the target's maximum MP.
 */
using System;

namespace AudioGame1
{
    [Serializable]
    public class ItemMagicPotion : Item
    {
        public ItemMagicPotion()
        {
            stackable = true;
            activateable = true;
            expendible = true;
            HasAdditionalMenus = true;
            ActivatesWhenThrown = true;
            stackType = StackType.MagicPotion;
            InStack = 1;
            name = "Unidentified Potion";
            IdentifiedName = "Magic Potion";

            Piece p1 = new Piece() { M = new Material() { Name = "Glass", Hardness = 9 }, Name = "Flask", Mass = 10 };
            Piece p2 = new Piece() { M = new Material() { Name = "Foul smelling", Hardness = 9 }, Name = "liquid", Mass = 10 };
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

        bool thrown = false;
        public override void Activate(ItemActivationAttributes ia)
        {
            Actor quaffer = new Actor();
            try
            {
                // A target that is not an Actor makes this cast throw, and the catch then handles
                // it as an Item and leaves without effect.
                quaffer = (Actor)ia.Target;
            }
            catch
            {
                Item i = (Item)ia.Target;
                G.SpeakAsync("You empty the potion over the " + i.Name + " but nothing happens.");
                return;
            }
            thrown = ia.Thrown;
            if (quaffer.Dead)
            {
                G.SpeakAsync("You stuff the potion into " + quaffer.Name.Trim() + "'s lifeless throat, but nothing happens.");
            }
            else
            {
                // Only a living actor target marks the potion as identified.
                Identified = true;

                if (!thrown)
                {
                    G.SpeakAsync(quaffer.Name + " quaffs " + SH.AAn(SingularName) + SingularName + ".");
                }
                else
                {
                    G.soundBank.PlayCue("PotionBreak");
                    // Blocks the calling thread for 400 ms between the break cue and the heal cue.
                    System.Threading.Thread.Sleep(400);
                }

                G.soundBank.PlayCue("PotionUseHeal");
                // Example: MaxMP 50 and MP 45 gives 45 + 10 = 55, which the next check clamps to
                // 50.
                quaffer.MP += quaffer.MaxMP * 0.2f;
                if (quaffer.MP > quaffer.MaxMP)
                    quaffer.MP = quaffer.MaxMP;

                G.SpeakAsync(quaffer.Name + " restores some magic.");
            }
        }
    }
}

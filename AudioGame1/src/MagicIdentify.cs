/*
 * Implements the Identify spell for items. Cast checks whether the item is already identified and
 * whether the caster has enough MP, then spends MP unless the spell is flagged as scroll-cast. It
 * plays the cue, marks the item identified and announces its name with the matching article. For
 * stackable items it also adds the item's StackType to the player's IdentifiedGroups.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AudioGame1
{
    /// <summary>
    /// Reveals an unidentified item. A target that is not an Item, or one already identified,
    /// just yields "Nothing happens."
    /// </summary>
    [Serializable]
    public class MagicIdentify : MagicMold
    {
        /// <summary>
        /// No damage values are set because the spell only changes item state. It reuses the
        /// "MagicHeal" sound cue.
        /// </summary>
        public MagicIdentify()
        {
            Name = "Identify";
            school = MagicSchoolType.General;
            Disposition = Disposition.Neutral;
            magicType = Magics.Identify;
            delay = 100;
            soundDelay = 300;
            soundCue = "MagicHeal";
            mpCost = 10;
            UsableIn = AbilityUsableIn.All;
            Family = AbilityFamily.None;
            UsableIn = AbilityUsableIn.All;
            WorksOn = MagicWorksOn.Items;
        }
        
        public override CastResult Cast(CastAttributes attr)
        {
            try
            {
                Item item = (Item)attr.Target;

                // An item that is already identified is rejected before the MP check, so no MP is
                // spent.
                if (item.Identified)
                {
                    return new CastResult(false, "Nothing happens.");
                }

                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
                if (!CastFromScroll)
                    Caster.MP -= mpCost;

                G.soundBank.PlayCue(soundCue);
                System.Threading.Thread.Sleep(soundDelay);

                item.Identified = true;

                // SH.AAn supplies the article placed before the item's singular name.
                G.SpeakAsync("This appears to be " + SH.AAn(item.SingularName) + item.SingularName + ".");

                if (item.Stackable)
                    Player.GetPlayer().IdentifiedGroups.Add(item.StackType);
                return new CastResult(true);
            }
            catch
            {
                return new CastResult(false, "Nothing happens.");
            }
        }
    }
}

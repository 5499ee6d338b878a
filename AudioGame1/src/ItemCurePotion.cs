using System;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// A potion that ends one condition (poison, petrification or zombie rot) on whoever drinks
    /// it or is splashed with it. Each condition has its own stack type.
    /// </summary>
    [Serializable]
    public class ItemCurePotion : Item
    {
        SpellEffects cures;

        /// <summary>
        /// A potion that cures the given effect: Poison, Petrify or ZombieRot.
        /// </summary>
        public ItemCurePotion(SpellEffects effect)
        {
            Setup(effect, StackTypeFor(effect));
        }

        /// <summary>
        /// The potion stored under a cure stack type: CurePoisonPotion, CurePetrifyPotion or
        /// ZombieRotPotion.
        /// </summary>
        public ItemCurePotion(StackType type)
        {
            Setup(EffectFor(type), type);
        }

        void Setup(SpellEffects effect, StackType type)
        {
            cures = effect;
            stackable = true;
            activateable = true;
            expendible = true;
            HasAdditionalMenus = true;
            ActivatesWhenThrown = true;
            stackType = type;
            InStack = 1;
            name = "Unidentified Potion";
            IdentifiedName = "Cure " + EffectName(effect) + " Potion";

            Piece p1 = new Piece() { M = new Material() { Name = "Glass", Hardness = 9 }, Name = "Flask", Mass = 10 };
            Piece p2 = new Piece() { M = new Material() { Name = "Bitter smelling", Hardness = 9 }, Name = "liquid", Mass = 10 };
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

        /// <summary>
        /// The condition this potion ends.
        /// </summary>
        public SpellEffects Cures
        {
            get { return cures; }
        }

        static StackType StackTypeFor(SpellEffects effect)
        {
            switch (effect)
            {
                case SpellEffects.Poison: return StackType.CurePoisonPotion;
                case SpellEffects.Petrify: return StackType.CurePetrifyPotion;
                case SpellEffects.ZombieRot: return StackType.ZombieRotPotion;
            }
            throw new ArgumentOutOfRangeException("effect", effect, "No cure potion exists for this effect.");
        }

        static SpellEffects EffectFor(StackType type)
        {
            switch (type)
            {
                case StackType.CurePoisonPotion: return SpellEffects.Poison;
                case StackType.CurePetrifyPotion: return SpellEffects.Petrify;
                case StackType.ZombieRotPotion: return SpellEffects.ZombieRot;
            }
            throw new ArgumentOutOfRangeException("type", type, "This stack type is not a cure potion.");
        }

        static string EffectName(SpellEffects effect)
        {
            switch (effect)
            {
                case SpellEffects.ZombieRot: return "Zombie Rot";
                default: return effect.ToString();
            }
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
                // Lets the breaking-glass cue be heard before the cure cue starts.
                System.Threading.Thread.Sleep(400);
            }

            G.soundBank.PlayCue("PotionUseHeal");

            // The tracker given with the use, else the encounter's. Every spell and condition
            // carrying the effect on this actor is ended.
            SpellTracker tracker = ia.SpellTracker;
            if (tracker == null && ia.Encounter != null) tracker = ia.Encounter.SpellsTracker;
            if (tracker != null && tracker.EffectActiveOnActor(cures, quaffer))
            {
                tracker.RemoveEffectBySpellEffect(cures, quaffer);
                G.SpeakAsync(quaffer.Name + " is cured of " + EffectName(cures).ToLower() + ".");
            }
            else
            {
                G.SpeakAsync(quaffer.Name + " feels no different.");
            }
        }
    }
}

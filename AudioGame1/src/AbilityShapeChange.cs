/*
 * Active shaman ability that turns its host into a bear and later turns it back. Act records the
 * IDs of every worn and wielded item, then builds a ShapeChanger whose two factors grow with the
 * host's AnimalForm skill. It swaps Host for the changed actor and attaches a ShapeChange spell
 * effect through a GenericCondition whose RemoveMethod is Remove. Remove reverts through the same
 * Changer and re-equips the recorded items. Changer and itemsRemoved are shared between the two
 * calls, so Remove depends on the most recent Act.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;


namespace AudioGame1
{
    [Serializable()]
    class AbilityShapeChange : AbilityMold
    {
        /// <summary>
        /// Set by Act and read by Remove to revert; it stays null until Act has run once.
        /// </summary>
        ShapeChanger changer;
        public ShapeChanger Changer
        {
            get { return changer; }
            set { changer = value; }
        }

        /// <summary>
        /// Holds IDs of items on the body just before the change; it is cleared at the start of
        /// each change.
        /// </summary>
        List<int> itemsRemoved = new List<int>();

        public AbilityShapeChange()
        {
            Name = "Animal Form";

            UsedBy.Add(Jobs.Shaman, 1);

            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Buff;
            DoesntRequireTarget = true;
            RelatedSkills.Add(SkillTypes.AnimalForm);
        }

        /// <summary>
        /// Returns true to block use when a standard failure applies, the host is undead, or a
        /// ShapeChange effect is already on the host.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;

            if (CheckStandardAbilityFailures(encounter, AbilityID, Host))
                return true;

            if (Host.Undead != UndeadTypes.None)
                return true;

            if (G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, Host))
                return true;

            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            if (aa.ActingActor != null)
                Host = aa.ActingActor;

            // An actor without an AnimalForm skill (a foe whose job gives none) changes at level 0.
            int skillLevel = Host.GetSkills().Where(p => p.Value.Type == SkillTypes.AnimalForm).Select(p => p.Value.Level).FirstOrDefault();

            // This check comes before base.Act and the delay, so a refused change costs the
            // combatant no delay.
            if (G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, Host))
            {
                G.SpeakAsync("Shape change failed. You are already changed.");

                return;
            }

            base.Act(aa);
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);

            G.soundBank.PlayCue("charm1");
            Thread.Sleep(300);

            itemsRemoved.Clear();

            // A part that both wears and wields adds two IDs.
            foreach (Part part in Host.Body)
            {
                if (part.Wearing)
                {
                    itemsRemoved.Add(part.Worn.ID);
                }

                if (part.Wielding)
                {
                    itemsRemoved.Add(part.Equipped.ID);
                }
            }

            // Both factors are 1 + 0.2 × skill level: level 3 gives 1.6 each, and level 0 gives
            // 1.0.
            Changer = new ShapeChanger(Host, MonsterTypes.Bear,
            (1 + (skillLevel * .2f)), (1 + (skillLevel * .2f)));

            // From here Host is the changed actor, so the effect, the condition target and the
            // applied message's race name all refer to it.
            Host = Changer.Change();

            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
            effects.Add(SpellEffects.ShapeChange, 0);

            SpellEffect effect = new SpellEffect()
            {
                Caster = Host,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 10000,
                Targets = new List<Actor>() { Host },
                Name = "Animal Form"
            };

            GenericCondition condition = new GenericCondition()
            {
                ActiveTurns = MyMath.RandomInt(1, (skillLevel + 2)) + 1,
                Target = Host,
                AppliedMessage = Host.Name + " has changed into a " + Host.Race.Name + "!",
                RemovedMessage = Host.Name + " has returned to normal.",
                FadesOnAction = false,
                MissesTurn = false,
                FadesOnHit = false,
                NeverExpires = true,
                Precondition = "shape changed into " + Host.Name,
                HasPrecondition = true,
                Effect = effect,
                RemoveMethod = Remove
            };

            ConditionMold mold = condition.Apply(Host, condition);

            aa.Encounter.SpellsTracker.TrackCondition(mold);
        }

        /// <summary>
        /// Remove must follow Act, because Changer and itemsRemoved come from it. Each recorded ID
        /// is looked up among items not in use, in the player's inventory for a player character or
        /// otherwise in the actor's own inventory. IDs with no match are skipped.
        /// </summary>
        public void Remove()
        {
            Host = Changer.Revert();

            Item item;

            foreach (int id in itemsRemoved)
            {
                item = Host.IsPlayerCharacter ?
                    Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i =>
                    i.InUse == false && i.ID == id).FirstOrDefault() :
                    Host.Inv.Items.Where(i =>
                    i.InUse == false && i.ID == id).FirstOrDefault();

                if (item != null)
                {
                    Host.Equip(item);
                }
            }

            G.soundBank.PlayCue("charm1");
            Thread.Sleep(300);
        }
    }
}

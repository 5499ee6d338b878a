/*
 * Passive ability that can change its host into the ChangeTo monster type when the host acts in an
 * encounter. On each event it first filters by attacker, active effect, a random roll and undead
 * status. It then records the worn and wielded item IDs, changes the host with factors of 1, and
 * attaches a ShapeChange effect through a GenericCondition. It registers that condition with the
 * global G.SpellTracker. Remove reverts through the stored Changer and re-equips the recorded
 * items, as in the active Animal Form ability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EntombedCommunication;

namespace AudioGame1
{
    [Serializable()]
    class AbilityShapeChangePassive : AbilityMold
    {
        ShapeChanger changer;

        public ShapeChanger Changer
        {
          get { return changer; }
          set { changer = value; }
        }

        /// <summary>
        /// Must be set before a change happens; otherwise the enum's default value is used.
        /// </summary>
        MonsterTypes changeTo;

        public MonsterTypes ChangeTo
        {
          get { return changeTo; }
          set { changeTo = value; }
        }

        string abilityName;

        public string AbilityName
        {
            get { return abilityName; }
            set { abilityName = value; }
        }

        List<int> itemsRemoved = new List<int>();

        public AbilityShapeChangePassive()
        {
            Name = "Unstable Form";
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Passive;
            Class = AbilityClass.Technique;
            Activation = AbilityPassiveActivation.OnAction;
            Family = AbilityFamily.Buff;
            DoesntRequireTarget = true;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;

            if (CheckStandardAbilityFailures(encounter, AbilityID, Host))
                return true;

            if (G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, Host))
                return true;

            return false;
        }

        public override void OnEncounterEvent(object sender, EncounterEventArgs e)
        {
            // Reacts only to events whose attacker has the host's ID.
            if (e.Attacker.ID != Host.ID)
                return;

            if (G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, Host))
                return;

            // The change goes ahead only when the roll is 0.97 or higher.
            if (MyMath.RandomNumber(0, 1) < 0.97)
                return;

            if (Host.Undead != UndeadTypes.None)
                return;

            // Host is replaced by the event's attacker object, which has the same ID. The effect
            // check is then repeated on that object.
            Host = e.Attacker;

            if (G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, Host))
                return;

            G.soundBank.PlayCue("charm1");
            Thread.Sleep(300);

            itemsRemoved.Clear();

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

            // Both factors are fixed at 1, so no skill level affects the new form.
            Changer = new ShapeChanger(Host, changeTo, 1, 1);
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
                Name = "Shape Change"
            };

            GenericCondition condition = new GenericCondition()
            {
                ActiveTurns = MyMath.RandomInt(1, (8)),
                Target = Host,
                AppliedMessage = Host.Name + " has changed into a " + Host.Race.Name + "!",
                RemovedMessage = Host.Name + " has returned to normal.",
                FadesOnAction = false,
                MissesTurn = false,
                FadesOnHit = false,
                NeverExpires = true,
                Precondition = "shape changed into a " + Host.Race.Name,
                HasPrecondition = true,
                Effect = effect,
                RemoveMethod = Remove
            };

            ConditionMold mold = condition.Apply(Host, condition);

            // The condition is tracked globally, not by the encounter's tracker.
            G.SpellTracker.TrackCondition(mold);
        }

        /// <summary>
        /// Uses the Changer and item IDs from the last change. Unused items matching a recorded ID
        /// are re-equipped, and items that are missing or in use are skipped.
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

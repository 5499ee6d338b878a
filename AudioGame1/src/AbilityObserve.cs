/*
 * Wanderer technique that lets its host study one enemy race and learn racial abilities that
 * members of that race use during the encounter. GetMenuAtStage lists the distinct enemy races and
 * remembers the encounter. Finalize then stores the chosen race and subscribes to that encounter's
 * ActorUsedAbility event, so GetMenuAtStage must run before Finalize. Every reported ability is
 * screened in e_ActorUsedAbility. Reset announces the end of the observation and clears the race.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityObserve : AbilityMold
    {
        /// <summary>
        /// Set in GetMenuAtStage and read in Finalize. It is not serialized, so it only holds
        /// within the running encounter.
        /// </summary>
        [NonSerialized]
        private Encounter stage;

        public AbilityObserve()
            : base()
        {
            this.Name = "Observe";
            this.UsedBy.Add(Jobs.Wanderer, 1);
            this.Disposition = Disposition.Neutral;

            this.Type = AbilityTypes.Active;
            this.Class = AbilityClass.Technique;
            this.Family = AbilityFamily.Buff;

            this.NeedsAdditionalMenus = true;
            this.MenuCurrentStage = 1;
            this.MenuStages = 1;
            this.Delay = 200f;
        }

        /// <summary>
        /// Null means nothing is being observed, and the event handler then ignores every ability.
        /// </summary>
        private Race chosenObservation;

        public Race ChosenObservation
        {
            get
            {
                return this.chosenObservation;
            }
            set
            {
                this.chosenObservation = value;
            }
        }

        /// <summary>
        /// Does nothing when no race is chosen, so repeated resets stay silent.
        /// </summary>
        public override void Reset(object thing)
        {
            if (this.ChosenObservation == null) return;
            G.SpeakAsync(this.Host.Name + " has stopped observing " + SH.pluralize(this.ChosenObservation.Name) + ".");
            this.ChosenObservation = null;
        }

        public override void Act(AbilityAttributes aa)
        {
            Encounter en = aa.Encounter;
            en.ActorUsedAbility += new Encounter.EncounterEventHandler(e_ActorUsedAbility);
            IEnumerable<Race> races = en.GetMyEnemyList(this.Host).Select(em => em.Race).Distinct();
            Menu tm = new Menu();
            int x = 0;
            foreach (Race race in races)
            {
                tm.MenuItems.Add(new MenuItem(race.Name, x, race));
                x++;
            }

            tm.Active = true;
            tm.Changed = true;
            tm.Type = MenuType.SpellMenuStage;
            tm.ReturnToPrevious = true;
            tm.CanCancel = true;
            tm.SpellMenuStage = 1;
            tm.PreviousMenu = en.BattleMenu;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // Always returns true, whatever is passed in.
            return true;
        }

        void e_ActorUsedAbility(object sender, EncounterEventArgs e)
        {
            if (!e.AbilityUsed.Racial)
                return; // Only care about abilities produced by a monster type.

            if (!e.AbilityUsed.CanLearn) return; // Abilities that can't be learned won't be.

            // Races are matched by MonsterType rather than by reference, so any attacker of the
            // observed monster type counts.
            if (this.ChosenObservation == null || this.ChosenObservation.MonsterType != e.Attacker.Race.MonsterType) return;

            // An ability the host already holds through its race or any of its jobs is not learned
            // a second time.
            if (this.Host.Race.Abilities.AllAbilityIDs().Contains(e.AbilityUsed.AbilityID))
                return;

            if (this.Host.Job.AllAbilities().AllAbilityIDs().Contains(e.AbilityUsed.AbilityID))
                return;

            // The learned ability is stored in the host's Wanderer job, whatever other jobs the
            // host holds.
            Job job = this.Host.Job.Where(j => j.Type == Jobs.Wanderer).FirstOrDefault();
            job.LearnAbility(this.Host, e.AbilityUsed);

            G.SpeakAsync(this.Host.Name + " learned " + e.AbilityUsed.Name + "!");
        }

        public override Menu GetMenuAtStage(int stage, object thing)
        {
            Encounter en = (Encounter)thing;
            IEnumerable<Race> races = en.GetMyEnemyList(this.Host).Select(em => em.Race).Distinct();
            Menu tm = new Menu();
            int x = 0;
            foreach (Race race in races)
            {
                // Races sharing a name appear only once, even when Distinct kept them as separate
                // objects. x numbers only the items actually added.
                MenuItem temp = tm.MenuItems.Where(z => z.Name == race.Name).FirstOrDefault();
                if (temp == null)
                {
                    tm.MenuItems.Add(new MenuItem(race.Name, x, race));
                    x++;
                }
            }

            G.SpeakAsync("Choose the object of your study: ");

            tm.Active = true;
            tm.Changed = true;
            tm.Type = MenuType.AbilityMenuStage;
            tm.ReturnToPrevious = true;
            tm.CanCancel = true;
            tm.SpellMenuStage = 1;
            this.stage = en;
            return tm;
        }

        public override void Finalize(object chosen)
        {
            base.Act(null);
            this.ChosenObservation = (Race)chosen;
            G.SpeakAsync(Host.Name + " begins observing " + SH.pluralize(this.ChosenObservation.Name) + ".");

            this.stage.ActorUsedAbility += new Encounter.EncounterEventHandler(e_ActorUsedAbility);
        }
    }
}

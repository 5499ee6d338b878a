using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// Carries one encounter event (an action taken, an ability used, an attack about to be made,
    /// a hit, the battle's end) to the abilities and trackers listening for it. Only the members
    /// that concern the event are set; the rest stay null or false.
    /// </summary>
    public class EncounterEventArgs : EventArgs
    {
        Actor attacker;
        Actor target;
        Part attackingPart;
        Part partWeapon;
        Part targetPart;
        PartLocation attackLocation;
        Item weaponUsed;
        bool aimed;
        AbilityMold abilityUsed;
        List<Actor> heroes;
        List<Actor> foes;

        public EncounterEventArgs()
        {
        }

        /// <summary>
        /// A hit: target struck by attacker with weapon on part.
        /// </summary>
        public EncounterEventArgs(Actor target, Actor attacker, Item weapon, Part part)
        {
            this.target = target;
            this.attacker = attacker;
            this.weaponUsed = weapon;
            this.targetPart = part;
        }

        /// <summary>
        /// Whoever acted, attacked or used the ability.
        /// </summary>
        public Actor Attacker
        {
            get { return attacker; }
            set { attacker = value; }
        }

        public Actor Target
        {
            get { return target; }
            set { target = value; }
        }

        public Part AttackingPart
        {
            get { return attackingPart; }
            set { attackingPart = value; }
        }

        /// <summary>
        /// The part whose weapon (wielded or natural) makes the attack.
        /// </summary>
        public Part PartWeapon
        {
            get { return partWeapon; }
            set { partWeapon = value; }
        }

        public Part TargetPart
        {
            get { return targetPart; }
            set { targetPart = value; }
        }

        public PartLocation AttackLocation
        {
            get { return attackLocation; }
            set { attackLocation = value; }
        }

        public Item WeaponUsed
        {
            get { return weaponUsed; }
            set { weaponUsed = value; }
        }

        public bool Aimed
        {
            get { return aimed; }
            set { aimed = value; }
        }

        public AbilityMold AbilityUsed
        {
            get { return abilityUsed; }
            set { abilityUsed = value; }
        }

        public List<Actor> Heroes
        {
            get { return heroes; }
            set { heroes = value; }
        }

        public List<Actor> Foes
        {
            get { return foes; }
            set { foes = value; }
        }
    }
}

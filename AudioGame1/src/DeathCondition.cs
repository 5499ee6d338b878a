/*
 * Records how a monster died and turns that record into one English sentence. Callers fill the
 * properties and the Preconditions list, then call Describe with the dead actor. Describe picks a
 * sentence pattern by DeathBy and by the fatal part's flags, and GetPreconditions supplies the
 * clause that links the victim to the cause. Describe can set Suicide as a side effect, so reading
 * the record can change it.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// A record of the how, when, and by whom a monster was killed so this can be 
    /// Described later to the player.
    /// </summary>
    [Serializable]
    public class DeathCondition
    {
        WaysToDie _deathBy;
        Actor _killedBy;
        ConditionMold _condition;
        MagicMold _spell;
        Part _part;
        Item _item;
        GameDate _dateDied;
        bool _suicide;

        public DeathCondition()
        {

        }

        public WaysToDie DeathBy { get { return _deathBy; } set { _deathBy = value; } }
        public Actor KilledBy { get { return _killedBy; } set { _killedBy = value; } }
        public ConditionMold FatalCondition { get { return _condition; } set { _condition = value; } }
        public MagicMold FatalSpell { get { return _spell; } set { _spell = value; } }
        public Part FatalPart { get { return _part; } set { _part = value; } }
        public Item WeaponUsed { get { return _item; } set { _item = value; } }
        public GameDate DateDied { get { return _dateDied; } set { _dateDied = value; } }
        public bool Suicide { get { return _suicide; } set { _suicide = value; } }

        /// <summary>
        /// The list starts empty, so a record with nothing added produces the plain "when " clause.
        /// The Preconditions property exposes this same list, and setting it to null would make
        /// GetPreconditions throw on Count.
        /// </summary>
        public List<string> preconditions = new List<string>();
        public List<string> Preconditions { get { return preconditions; } set { preconditions = value; } }

        /// <summary>
        /// Builds the clause placed after "was killed" or "died". No entries give "when ", and
        /// ["asleep"] gives "while asleep, when ". For ["poisoned","blind","asleep"], index 0 adds
        /// ", ", index 1 adds " and " and index 2 adds nothing, giving "while poisoned, blind and
        /// asleep, when ".
        /// </summary>
        private string GetPreconditions()
        {
            if (Preconditions.Count == 0) return "when ";

            string theString = "while ";
            if (Preconditions.Count > 1)
            {
                for (int i = 0; i < Preconditions.Count; i++)
                {
                    theString += Preconditions[i];
                    // The entry just before the last gets " and " so the list reads naturally.
                    // With two entries, index 0 is Count-2, and the result is "while A and B, when
                    // ".
                    if (i == Preconditions.Count - 2)
                    {
                        theString += " and ";
                    }
                    else if (i < Preconditions.Count - 1)
                    {
                        theString += ", ";
                    }
                }
                theString += ", when ";
            }
            else
            {
                theString += Preconditions[0] + ", when ";
            }
            return theString;
        }

        /// <summary>
        /// Returns how this monster died, blending in the monster's description
        /// provided by the monster.
        /// </summary>
        public string Describe(Actor me)
        {
            // Marks the record as a suicide when the killer compares equal to the victim. This
            // writes to Suicide, so it stays set for later calls, and only the Spell branch reads
            // it.
            if (this.KilledBy == me) this.Suicide = true;
           

            String part1;
            String part2;

            // Any DeathBy value other than Battle, Condition or Spell reaches the final return and
            // yields an empty string.
            switch (this.DeathBy)
            {
                case WaysToDie.Battle:

                    part1 = "";
                    part2 = "";

                    // The weapon clause is built first. BodyItem weapons take the killer's
                    // possessive pronoun, and other items take an article chosen from the item's
                    // name.
                    if (this.WeaponUsed != null)
                    {
                        if (this.WeaponUsed.BodyItem)
                        {
                            part2 += " with " + SH.HisHer(this.KilledBy) + this.WeaponUsed.Name + ".";
                        }
                        else
                        {
                            part2 += " with " + SH.AAn(this.WeaponUsed.Name) + this.WeaponUsed.Name + ".";
                        }
                    }

                    // Only a part that is not the default target gets a part-specific verb.
                    // Severed is tested before Broken, so a part with both flags reads as severed.
                    // KilledBy must be non-null here because its Named and Name are read.
                    if (this.FatalPart != null && FatalPart.DefaultTarget == false)
                    {
                        if (this.FatalPart.Severed)
                        {
                            part1 = me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name.Trim() + " severed " + SH.HisHer(me) + this.FatalPart.Name + part2;
                        }
                        else if (this.FatalPart.Broken)
                        {
                            part1 = me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name.Trim() + " crushed " + SH.HisHer(me) + this.FatalPart.Name + part2;
                        }
                        else
                        {
                            part1 = me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name.Trim() + " mangled " + SH.HisHer(me) + this.FatalPart.Name + part2;
                        }
                    }
                    else
                    {
                        // With no part, or with the default target, the sentence ends at the
                        // victim's pronoun and the weapon clause in part2 is not appended.
                        part1 = me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name.Trim() + " mortally wounded " + SH.HimHer(me).Trim() + ". ";
                    }

                    return part1;

                case WaysToDie.Condition:
                    part1 = "";

                    // FatalCondition must be set for this branch. A condition with its own death
                    // sentence returns it unchanged, without the victim's name or the precondition
                    // clause.
                    if (this.FatalCondition.HasUniqueDeathSentence)
                    {
                        return this.FatalCondition.UniqueDeathSentence;
                    }
                    else if (this.FatalPart != null)
                    {
                        if (this.FatalPart.Severed)
                        {
                            part1 = me.Name + " died " + GetPreconditions() + this.FatalCondition.Name + " caused " + SH.HisHer(me) + " " + this.FatalPart.Name + " to fall off prematurely.";
                        }
                        else if (this.FatalPart.Broken)
                        {
                            part1 = me.Name + " died " + GetPreconditions() + this.FatalCondition.Name + " caused " + SH.HisHer(me) + " " + this.FatalPart.Name + " to shatter.";
                        }
                        else
                        {
                            part1 = me.Name + " died " + GetPreconditions() + this.FatalCondition.Name + " caused " + SH.HisHer(me) + " " + this.FatalPart.Name + " to stop functioning.";
                        }
                    }
                    else
                    {
                        part1 = me.Name + " died " + GetPreconditions() + " complications brought on by " + this.FatalCondition.Name + " proved too distressing.";
                    }
                    return part1;

                case WaysToDie.Spell:

                    // Suicide is tested before the part, so a self-kill ignores FatalPart and
                    // KilledBy. FatalSpell must be set on every path of this branch.
                    if (this.Suicide)
                    {
                        return me.Name + " accidentally killed themselves " + GetPreconditions() + " they blasted themsleves to the netherworld with " + this.FatalSpell.Name + (FatalSpell.CastFromScroll ? " cast from a spell scroll." : ".");
                    }

                    if (this.FatalPart != null)
                    {
                        if (this.FatalPart.Severed)
                        {
                            return me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name + " blew off " + SH.HisHer(me) + this.FatalPart.Name + " with " + this.FatalSpell.Name + ".";
                        }
                        else if (this.FatalPart.Broken)
                        {
                            return me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name + " shattered " + SH.HisHer(me) + this.FatalPart.Name + " with " + this.FatalSpell.Name + ".";
                        }
                        else
                        {
                            // A part with the Fatal flag names the body location. A non-Fatal part
                            // reads the same as no part at all.
                            if (this.FatalPart.Fatal)
                            {
                                return me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name + " blasted " + SH.HimHer(me) + "in the " + this.FatalPart.Name + " with " + this.FatalSpell.Name + ".";
                            }
                            else
                            {
                                return me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name + " blasted " + SH.HimHer(me) + " with " + this.FatalSpell.Name + ".";
                            }
                        }
                    }
                    else
                    {
                        return me.Name + " was killed " + GetPreconditions() + SH.AAnThe(this.KilledBy.Named, this.KilledBy.Name) + this.KilledBy.Name + " blasted " + SH.HimHer(me) + " with " + this.FatalSpell.Name + ".";
                    }

            }

            return "";

        }
    }
}

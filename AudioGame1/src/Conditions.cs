using System;
using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis;
using GWSPEAKLib;


namespace AudioGame1
{
    /************
     * Petrify
     * *********/
    
    [Serializable]
    public class ConditionPetrify : ConditionMold
    {

        #region Constructors

        public ConditionPetrify()
		{
			Name = "Petrify";
			WeaponAdjective = "Petrifying";
            activationType = ConditionActivationTypes.OnHit;
			BaseDuration = 3000f;
			neverExpires = true;
			basePower = 1f;
            ProcChance = 1f;
            HasUniqueDeathSentence = true;
			WeaponProcChance = 0.05f;
			WeaponAquireChance = 0.2f;
		}

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified, adds it to the battle spell tracker, and shows the spell progress gump.
        /// </summary>
        /// <param name="Target"></param>
        public override ConditionMold Apply(object Target)
		{
			ConditionPetrify p = new ConditionPetrify();
			p.Effect = new SpellEffect();
			p.effect.AnnounceFadeOnlyInBattle = false;
			p.effect.FadesAfterBattle = false;
			p.effect.Name = Name;
			p.effect.Effects.Add(SpellEffects.Petrify, basePower);
			// The returned condition keeps Duration at 100000 while the part-based overload uses
			// 3000; neverExpires is set in the constructor, so what ends the effect depends on the
			// spell tracker's rules.
			p.effect.Duration = 100000f;
			p.effect.Targets.Add((Actor)Target);
			p.target = Target;
			p.FadesOnAction = false;
			p.JustApplied = true;
            p.FadesOnHit = false;
			p.ActiveTurns = ActiveTurns;

            // ActOnExpire makes Act, which does the petrifying, run when the effect runs out
            // rather than on every tick.
            p.ActOnExpire = true;

            p.HasUniqueDeathSentence = true;

			SpellTracker st = G.SpellTracker;
			Actor a = (Actor)Target;

			// The announcement is skipped when petrification is already tracked on the actor, but
			// a new condition is still returned either way.
			if (!st.EffectActiveOnActor(SpellEffects.Petrify, a) && !a.Dead)
			{

				G.SpeakAsync(((Actor)Target).Name + " is starting to turn to stone!");
				
			}
			return p;
		}

        /// <summary>
        /// Applies this spell to the target specified given the current condition's target parameters.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, Part part, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;

            // Returning null means the actor already has petrification tracked, and the caller
            // gets no new condition.
            if (st.EffectActiveOnActor(SpellEffects.Petrify, (Actor)target)) return null;
            
            // Define what this condition will become
            condition.Effect = new SpellEffect();
            condition.Effect.AnnounceFade = true;
            condition.Effect.FadesAfterBattle = false;
            condition.Effect.Name = Name;
            condition.Effect.Effects.Add(SpellEffects.Petrify, condition.BasePower);
            condition.Effect.Duration = 3000f;
            condition.Effect.Targets.Clear();
            condition.Effect.Targets.Add((Actor)target);
            condition.Target = target;
            // This assigns ActiveTurns to itself and leaves it unchanged.
            condition.ActiveTurns = condition.ActiveTurns;
            condition.ActOnExpire = true;
            condition.HasUniqueDeathSentence = true;

            return this.Apply(target, condition);
        }

        /// <summary>
        /// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)target;

            if (!st.EffectActiveOnActor(SpellEffects.Petrify, a) && !a.Dead)
            {

                G.SpeakAsync(a.Name + " is starting to turn to stone!");

            }

            return condition;
        }

		public override void Remove()
		{
			// The message plays only while the effect is still active and the target is alive, so
			// a second Remove, or one after death, stays silent.
			if (effect.Active && !((Actor)Target).Dead)
				G.SpeakAsync(((Actor)Target).Name + " is returning to normal!");
			effect.Active = false;
		}

        /// <summary>
        /// The target animates into a living statue.
        /// </summary>
        public override void Act()
        {
            Actor a = (Actor)target;
            
            // If the target dies, remove the condition.
            if (a.Dead)
            {
                Remove();
            }
            else
            {

                // IsPhantom is raised around Kill and lowered right after, so Kill runs with the
                // actor in its phantom state. Moving either line changes what Kill sees.
                a.IsPhantom = true;
                // Kill the actor.
                a.Kill();
                a.IsPhantom = false;
                
                // Turn the actor into a statue of a material (based on rarity of said material).
                
                float rarity = MyMath.RandomNumber(0, 1);

                var items =
                    (from m in Material.Materials.Values
                     where rarity >= m.Rarity &&
                     m.MakeUp == MaterialMakeUp.Mineral && !m.IsGem
                     select m).ToList();

                // RandomInt's upper bound is items.Count, so an empty list gives no valid index.
                Material statueMaterial = items[MyMath.RandomInt(0, items.Count)].Copy();

                // Add the statue as a piece of art to the target's tile.                
                Item statueItem = new AudioGame1.Item()
                {
                    Name = statueMaterial.Name + " " + a.Name + " statue",
                    Mass = a.Mass,
                    Body = new List<Piece>() { new Piece() { Name = " carving with an incredible likeness to " + SH.AAn(a) + a.Name, M = statueMaterial } },
                    Identified = true,
                    Size = a.Size
                };
                
                // Mass is filled from the actor, then recalculated from the Body pieces, so the
                // final mass comes from the statue material.
                statueItem.CalculateMass();
                statueItem.CalculateParameters();                
                
                // The statue goes into the player's current location inventory, not into the dead
                // actor's own tile.
                Player.GetPlayerLocationInventory().Items.Add(statueItem);

                G.SpeakAsync(a.Name + " has turned into " + SH.AAn(statueMaterial.Name) + statueMaterial.Name + " statue!");

                // This sentence must be set before OnActorDeath fires, because
                // HasUniqueDeathSentence tells listeners to use it instead of a generic death
                // message.
                this.UniqueDeathSentence = a.Name + " was killed when turned into " + SH.AAn(statueMaterial.Name) + statueMaterial.Name + " statue!";

                // Remove this condition.
                Remove();

                // Remove has already run here, so the fade message is skipped (Dead is now true)
                // before the death event is raised with the unique sentence set above.
                this.OnActorDeath(new ConditionEventArgs() { Host = a });
            }
        }

        #endregion
    }

    /************
     * Poison
     * *********/

    [Serializable]
    public class ConditionPoison : ConditionMold
    {
        #region Fields

        List<Part> poisonedParts = new List<Part>();

        #endregion

        #region Constructors

        public ConditionPoison()
		{
            Name = "Poison";
            WeaponAdjective = "Poisonous";
            WeaponCondition = WeaponConditions.Poison;
			activationType = ConditionActivationTypes.OnHit;
			frequency = 100f;
			baseDuration = 1000f;
			basePower = 0.15f;
			neverExpires = false;
            procChance = 1f;
            Effect = new SpellEffect();
			Effect.AnnounceFade = true;
			Effect.FadesAfterBattle = true;
            Name = Name;
            Effect.Effects.Add(SpellEffects.Poison, basePower);
            Effect.Duration = BaseDuration;
			WeaponProcChance = 0.05f;
			WeaponAquireChance = 0.7f;
		}

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified, adds it to the battle spell tracker, and shows the spell progress gump.
        /// </summary>
        /// <param name="Target"></param>
        public override ConditionMold Apply(object Target)
		{
            // Either a specific Poison resistance or a general resistance roll blocks the poison.
            // For example, with GeneralResistance 0.25, a roll below 0.25 resists.
            if (this.IsResisted(SpellEffects.Poison, (Actor)Target) || MyMath.RandomNumber(0, 1) < GeneralResistance)
            {
                G.SpeakAsync(((Actor)Target).Name + " resists poison.");
                return null;
            }
            ConditionPoison p = new ConditionPoison();
            p.effect = new SpellEffect();
            p.effect.AnnounceFade = true;
            p.effect.FadesAfterBattle = false;
            p.effect.Name = Name;
            p.effect.Effects.Add(SpellEffects.Poison, basePower);
            // Duration here is 800, while the constructor and the part-based overload use
            // BaseDuration (1000 by default).
            p.effect.Duration = 800;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.TargetPart = TargetPart;
			
			SpellTracker st = G.SpellTracker;
			Actor a = (Actor)Target;

			if (!st.EffectActiveOnActor(SpellEffects.Poison, a) && !a.Dead)
			{
				
				G.SpeakAsync(((Actor)Target).Name + " has been poisoned!");
				
			}
			return p;
		}
		
		/// <summary>
		/// Applies this spell to the target specified given the current condition's target parameters.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="condition"></param>
		public override ConditionMold Apply(object target, Part part, ConditionMold condition)
		{
            // TargetPart is stored on this template and then copied to the condition, so ActOn
            // starts from the part that was hit.
            TargetPart = part;

			// Define what this condition will become
			condition.Effect = new SpellEffect();
			condition.Effect.AnnounceFade = true;
			condition.Effect.FadesAfterBattle = false;
			condition.Effect.Name = Name;
			condition.Effect.Effects.Add(SpellEffects.Poison, basePower);
			condition.Effect.Duration = condition.BaseDuration;
			condition.Effect.Targets.Clear(); condition.Effect.Targets.Add((Actor)target);
			condition.Target = target; condition.TargetPart = this.TargetPart;

			return Apply(target, condition);
		}

		/// <summary>
		/// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
		/// </summary>
		/// <param name="target"></param>
		/// <param name="condition"></param>
		public override ConditionMold Apply(object target, ConditionMold condition)
		{
			SpellTracker st = G.SpellTracker;
			Actor a = (Actor)target;
			
			if (!st.EffectActiveOnActor(SpellEffects.Poison, a) && !a.Dead)
			{
				
				G.SpeakAsync(a.Name + " has been poisoned!");
				
			}

			return condition;
		}
		
		
		/// <summary>
		/// The target regains or loses HP.
		/// </summary>
		public override void Act()
		{
            // If target isn't an actor, stop: this effect is only for actors at the moment
            ObjectTypes type = G.GetObjectType(target.GetType().ToString());
            
            if (type != ObjectTypes.Actor) return;

            ActOn((Actor)target); // See below
		}

        /// <summary>
        /// This is where the poison effect is actually performed on an actor.
        /// </summary>
        /// <param name="actor"></param>
        public void ActOn(Actor actor)
        {
            if (!actor.Dead)
            {
                // The starting part is chosen only once, while the list is empty. It is the hit
                // part if it is still usable, otherwise the actor's part at PartLocation.None.
                if (poisonedParts.Count == 0)
                {

                    Part part = null;
                    if (TargetPart == null || this.TargetPart.Useless)
                    {
                        part = actor.GetPartFromLocation(PartLocation.None);
                    }
                    else part = TargetPart;

                    // If the starting part is already useless nothing is added, the list stays
                    // empty and the cleanup below removes the condition.
                    if (!part.Useless)
                    {
                        G.SpeakAsync("Poison seeps into " + SH.The(actor) + actor.Name.Trim() + "'s " + part.Name + "!");
                        poisonedParts.Add(part);
                    }
                }

                // This placeholder is marked Useless, so it is added to the list only when a part
                // is actually destroyed and the poison spreads.
                Part affectedPart = new Part();
                affectedPart.Useless = true;

                foreach (Part p in poisonedParts)
                {
                    if (!p.Useless && !p.Severed)
                    {
                        // Each tick takes basePower of the part's MaxHP, 15% by default. A part
                        // with MaxHP 40 loses 6 per tick and is gone after 7 ticks.
                        float damage = p.MaxHP * basePower;

                        // Actor HP loss is capped at the part's remaining HP, so overkill on a
                        // part does not spill into the actor's HP. With HP 4 and damage 6, the
                        // actor loses only 4.
                        if (damage > p.HP)
                        {
                            actor.HP -= p.HP;
                        }
                        else
                        {
                            actor.HP -= damage;
                        }

                        p.HP -= damage;

                        if (p.HP <= 0)
                        {
                            if (p.Severable)
                            {
                                G.SpeakAsync(SH.The(actor) + actor.Name.Trim() + "'s " + p.Name + " falls off! ");
                            }
                            else
                            {
                                G.SpeakAsync(SH.The(actor) + actor.Name.Trim() + "'s " + p.Name + " whithers away. ");
                            }

                            // When the part cannot be severed, it is passed as not severable and
                            // stays attached while being removed from function.
                            actor.RemoveFromDamage(p, p.Severable);

                            if (!actor.Dead)
                            {
                                // The poison moves to the actor's part at the destroyed part's
                                // location, which may differ from the destroyed part.
                                Part newlyAffected = actor.GetPartFromLocation(p.Location);
                                affectedPart = newlyAffected;
                                G.SpeakAsync("Poison spreads to " + SH.The(actor) + actor.Name.Trim() + "'s " + newlyAffected.Name + "!");
                            }
                            else
                            {
                                G.SpeakAsync(SH.The(actor) + actor.Name + " dies from acute poisoning. ");
                                actor.Kill();
                                this.OnActorDeath(new ConditionEventArgs() { Host = actor });
                            }
                        }
                    }
                }

                // Because the affectedPart is arbitrarily set to the hit part due to the poisonParts count,
                // it is possible this part isn't useless, yet all poisonParts are. In this situation, 
                // we add the arbitrary part to poisonParts to avoid this condition ending prematurely (below)

                if (!affectedPart.Useless) poisonedParts.Add(affectedPart);
            }

            // Remove all severed parts form initial list
            for (int p = 0; p < poisonedParts.Count; p++) if (poisonedParts[p].Useless || poisonedParts[p].Severed) poisonedParts.RemoveAt(p--);
            
            // One the actor is dead, or the poison list is empty, remove this condition
            if (actor.Dead || poisonedParts.Count == 0) Remove();
            
        }

        /// <summary>
		/// Removes this condition from battle and returns the target a normal state. Can be overridden for special conditions.
		/// </summary>
		/// <returns></returns>
		public override void Remove()
		{
			// Poison and rot end without a spoken message here; any fade notice comes from the
			// effect's AnnounceFade handling.
			effect.Active = false;
		}

        #endregion
    }

    /************
     * Silence
     * *********/

    [Serializable]
    public class ConditionSilence : ConditionMold
    {
        #region Constructors

        public ConditionSilence()
        {

            Name = "Silence";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 3000f;
            neverExpires = false;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified, adds it to the battle spell tracker, and shows the spell progress gump.
        /// </summary>
        /// <param name="Target"></param>
        public override ConditionMold Apply(object Target)
        {
            ConditionSilence p = new ConditionSilence();
            p.Effect = new SpellEffect();
            p.effect.AnnounceFadeOnlyInBattle = false;
            p.effect.FadesAfterBattle = false;
            p.effect.Name = Name;
            p.effect.Effects.Add(SpellEffects.Silence, basePower);
            p.effect.Duration = 100000f;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.FadesOnAction = false;
            p.JustApplied = true;
            p.FadesOnHit = false;
            // Silence lasts five active turns, while the effect's Duration is set much higher and
            // does not bound it.
            p.ActiveTurns = 5;

            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)Target;

            if (!st.EffectActiveOnActor(SpellEffects.Silence, a) && !a.Dead)
            {

                G.SpeakAsync(((Actor)Target).Name + " is silenced!");

            }
            return p;
        }

        /// <summary>
        /// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            // This overload and the Sleep, SpeedChange, Stasis and Web overloads read the actor
            // from condition.Target and ignore the target argument, so condition.Target must be
            // set beforehand.
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Silence, a) && !a.Dead)
            {

                G.SpeakAsync(a.Name + " is silenced!");

            }

            return condition;
        }

        public override void Remove()
        {
            if (effect.Active && !((Actor)Target).Dead)
                G.SpeakAsync(((Actor)Target).Name + " is no longer silenced!");
            effect.Active = false;
        }

        #endregion
    }

    /************
     * Sleep
     * *********/

    [Serializable]
    public class ConditionSleep : ConditionMold
    {
        #region Constructors

        public ConditionSleep()
        {

            Name = "Sleep";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 200f;
            neverExpires = false;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified, adds it to the battle spell tracker, and shows the spell progress gump.
        /// </summary>
        /// <param name="Target"></param>
        public override ConditionMold Apply(object Target)
        {
            ConditionSleep p = new ConditionSleep();
            p.Effect = new SpellEffect();
            p.effect.AnnounceFadeOnlyInBattle = true;
            p.effect.FadesAfterBattle = true;
            p.effect.Name = Name;
            p.effect.Effects.Add(SpellEffects.Sleep, basePower);
            p.effect.Duration = 1000f;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.FadesOnAction = false;
            p.JustApplied = true;
            // Sleep breaks when the sleeper is hit, skips turns while active, and fades with the
            // battle.
            p.FadesOnHit = true;
            p.MissesTurn = true;
            p.MissedTurns = 2;

            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)Target;

            if (!st.EffectActiveOnActor(SpellEffects.Sleep, a) && !a.Dead)
            {

                G.SpeakAsync(((Actor)Target).Name + " falls asleep!");

            }
            // The missed-turn message captures the name at apply time.
            p.MissedTurnMessage = ((Actor)Target).Name + " is asleep!";
            return p;
        }

        /// <summary>
        /// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Sleep, a) && !a.Dead)
            {

                G.SpeakAsync(a.Name + " falls asleep!");

            }

            return condition;
        }

        public override void Remove()
        {
            if (effect.Active && !((Actor)Target).Dead)
                G.SpeakAsync(((Actor)Target).Name + " wakes up!");
            effect.Active = false;
        }

        #endregion
    }

    /******************
     * Speed Change
     * ***************/

    [Serializable]
    public class ConditionSpeedChange : ConditionMold
    {

        #region Constructors

        public ConditionSpeedChange()
        {

            Name = "Unknown";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 200f;
            neverExpires = false;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;
            // The only way to determine whether or not the speed is being UP'ed is from checking
            // the ActionSpeedChange var of the given condition
            bool slow = condition.ActionSpeedChange > 0;
            if (slow)
            {
                if (!st.EffectActiveOnActor(SpellEffects.Slow, a) && !a.Dead)
                {

                    G.SpeakAsync(a.Name.Trim() + "'s actions slow down!");

                }
            }
            else
            {
                if (!st.EffectActiveOnActor(SpellEffects.Haste, a) && !a.Dead)
                {

                    G.SpeakAsync(a.Name.Trim() + "'s actions speed up!");

                }
            }
            return condition;
        }

        public override void Remove()
        {
            // Remove picks its message from the same sign test used in Apply, so the change must
            // keep its sign for the right message.
            if (ActionSpeedChange > 0)
            {

                if (effect.Active && !((Actor)Target).Dead)
                    G.SpeakAsync(((Actor)Target).Name + " is no longer slowed!");

            }
            else
            {

                if (effect.Active && !((Actor)Target).Dead)
                    G.SpeakAsync(((Actor)Target).Name + " is no longer hastened!");

            }

            effect.Active = false;
        }

        #endregion
    }

    /************
     * Stasis
     * *********/

    [Serializable]
    public class ConditionStasis : ConditionMold
    {
        #region Constructors

        public ConditionStasis()
        {

            Name = "Stasis";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 10000f;
            neverExpires = true;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified, adds it to the battle spell tracker, and shows the spell progress gump.
        /// </summary>
        /// <param name="Target"></param>
        public override ConditionMold Apply(object Target)
        {
            ConditionStasis p = new ConditionStasis();
            p.Effect = new SpellEffect();
            p.effect.AnnounceFadeOnlyInBattle = false;
            p.effect.FadesAfterBattle = true;
            p.effect.Name = Name;
            p.effect.Effects.Add(SpellEffects.Stasis, basePower);
            p.effect.Duration = 100000f;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.FadesOnAction = false;
            p.JustApplied = true;
            p.FadesOnHit = false;
            // Stasis gives no spoken notice when applied or removed. It is ended by battle end or
            // by its 500 active turns.
            p.ActiveTurns = 500;
            return p;
        }

        /// <summary>
        /// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            return condition;
        }

        public override void Remove()
        {
            effect.Active = false;
        }

        #endregion
    }

    /************
     * Web
     * *********/

    [Serializable]
    public class ConditionWeb : ConditionMold
    {
        #region Constructors

        public ConditionWeb()
        {

            Name = "Web";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 200f;
            neverExpires = false;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Web, a) && !a.Dead)
            {

                G.SpeakAsync(a.Name + " is entangled in webs!");

            }

            return condition;
        }

        public override void Remove()
        {
            if (effect.Active && !((Actor)Target).Dead)
                G.SpeakAsync(((Actor)Target).Name + " is no longer covered in webs!");
            effect.Active = false;
        }

        #endregion
    }

    /************
     * Zombie Rot
     * *********/

    [Serializable]
    public class ConditionZombieRot : ConditionMold
    {
        #region Fields

        float rotChance;
        List<Part> rottenParts = new List<Part>();

        #endregion

        #region Constructors

        public ConditionZombieRot()
		{
			Name = "Zombie Rot";
			WeaponAdjective = "Sickly";
            WeaponCondition = WeaponConditions.ZombieRot;
			activationType = ConditionActivationTypes.OnHit;
			Frequency = 300f;
			BaseDuration = 2000f;
			neverExpires = true;
			basePower = 1f;
			rotChance = 0.1f;
			ProcChance = 0.9f;
			WeaponProcChance = 0.05f;
			WeaponAquireChance = 1f;
		}

        #endregion

        #region Methods

        /// <summary>
        /// Applies the spell to the target specified, adds it to the battle spell tracker, and shows the spell progress gump.
        /// </summary>
        /// <param name="Target"></param>
        public override ConditionMold Apply(object Target)
        {
            // The resistance check comes before the new condition is created, so a resisted hit
            // returns null and nothing is tracked.
            if (this.IsResisted(SpellEffects.ZombieRot, (Actor)Target) || MyMath.RandomNumber(0, 1) < GeneralResistance)
            {
                G.SpeakAsync(((Actor)Target).Name + " resists the disease.");
                return null;
            }
            
            ConditionZombieRot p = new ConditionZombieRot();
			p.Effect = new SpellEffect();
			p.effect.AnnounceFade = true;
			p.effect.FadesAfterBattle = false;
			p.effect.Name = Name;
			p.effect.Effects.Add(SpellEffects.ZombieRot, basePower);
			p.effect.Duration = 300f;
			p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.TargetPart = this.TargetPart;
			
			SpellTracker st = G.SpellTracker;
			Actor a = (Actor)Target;

			if (!st.EffectActiveOnActor(SpellEffects.ZombieRot, a) && !a.Dead)
			{
				
				G.SpeakAsync(((Actor)Target).Name + " feels unwell.");
				
			}
			return p;
		}
		
		/// <summary>
		/// Applies this spell to the target specified given the current condition's target parameters.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="condition"></param>
		public override ConditionMold Apply(object target, Part part, ConditionMold condition)
		{
			SpellTracker st = G.SpellTracker;

            // An active rot on the actor blocks reapplication before any resistance roll, so no
            // "resists" message is spoken for it.
            if (st.EffectActiveOnActor(SpellEffects.ZombieRot, (Actor)target)) return null;
            if (this.IsResisted(SpellEffects.ZombieRot, (Actor)target) || MyMath.RandomNumber(0, 1) < GeneralResistance)
            {
                G.SpeakAsync(((Actor)target).Name + " resists the disease.");
                return null;
            }

			TargetPart = part;
			// Define what this condition will become
			condition.Effect = new SpellEffect();
			condition.Effect.AnnounceFade = true;
			condition.Effect.FadesAfterBattle = false;
			condition.Effect.Name = Name;
			condition.Effect.Effects.Add(SpellEffects.ZombieRot, condition.BasePower);
			condition.Effect.Duration = 300f;
			condition.Effect.Targets.Add((Actor)target);
			condition.Target = target; condition.TargetPart = this.TargetPart;
            // The template's Effect is pointed at the condition's effect, so both share one Active
            // flag. Removing either one deactivates the other.
            Effect = condition.Effect;
			return Apply(target, condition);
		}

		/// <summary>
		/// Applies the spell to the target specified given the spell tracking parameters of the condition (Effect and Target).
		/// </summary>
		/// <param name="target"></param>
		/// <param name="condition"></param>
		public override ConditionMold Apply(object target, ConditionMold condition)
		{
			SpellTracker st = G.SpellTracker;
			Actor a = (Actor)target;
			
			if (!st.EffectActiveOnActor(SpellEffects.ZombieRot, a) && !a.Dead)
			{
				
				G.SpeakAsync(a.Name + " feels unwell.");
				
			}

			return condition;
		}
		
		/// <summary>
		/// The target suffers damage due to the rot taking hold. The rot also has a chance
		/// to jump to other body parts.
		/// </summary>
		public override void Act()
		{
            // If target isn't an actor, stop: this effect is only for actors at the moment
            ObjectTypes type = G.GetObjectType(target.GetType().ToString());
            
            if (type != ObjectTypes.Actor) return;

            ActOn((Actor)target);
			
		}

        /// <summary>
        /// Performs the rot effect on the actor's parts.
        /// </summary>
        /// <param name="actor"></param>
        public void ActOn(Actor actor)
        {
            // This early return skips the cleanup and Remove below, so an inactive rot leaves its
            // part list unchanged.
            if (!Effect.Active) return;

            if (!actor.Dead)
            {
                if (rottenParts.Count == 0)
                {
                    Part part = null;
                    if (TargetPart == null || this.TargetPart.Useless)
                    {
                        part = actor.GetPartFromLocation(PartLocation.None);
                    }
                    else part = TargetPart;
                    if (!part.Useless)
                    {
                        rottenParts.Add(part);
                    }
                }

                Part affectedPart = new Part();
                affectedPart.Useless = true;

                foreach (Part p in rottenParts)
                {
                    // Each rotten part is rolled separately every tick. With rotChance 0.1 a part
                    // rots about once in ten ticks, and when it does it loses its full MaxHP at
                    // once.
                    if (MyMath.RandomNumber(0, 1) <= rotChance)
                    {
                        if (!p.Useless && !p.Severed)
                        {
                            float damage = p.MaxHP;

                            if (damage > p.HP)
                            {
                                actor.HP -= p.HP;
                            }
                            else
                            {
                                actor.HP -= damage;
                            }

                            p.HP -= damage;

                            if (p.HP <= 0)
                            {
                                if (p.Severable)
                                {
                                    G.SpeakAsync(SH.The(actor) + actor.Name.Trim() + "'s " + p.Name + " rots off! ");
                                    // Only rot marks severable parts as severed itself; poison
                                    // relies on RemoveFromDamage for that.
                                    p.Severed = true;
                                }
                                else
                                {
                                    G.SpeakAsync(SH.The(actor) + actor.Name.Trim() + "'s " + p.Name + " rots away. ");
                                }

                                actor.RemoveFromDamage(p, p.Severable);

                                if (!actor.Dead)
                                {
                                    Part newlyAffected = actor.GetPartFromLocation(p.Location);
                                    affectedPart = newlyAffected;

                                    G.SpeakAsync("Zombie Rot spreads to " + SH.The(actor) + actor.Name.Trim() + "'s " + newlyAffected.Name + "!");
                                }
                                else
                                {
                                    G.SpeakAsync(SH.The(actor) + actor.Name + " dies from zombie rot. ");
                                    actor.Kill();
                                    this.OnActorDeath(new ConditionEventArgs() { Host = actor });
                                }
                            }
                        }
                    }
                }

                // Because the affectedPart is arbitrarily set to the hit part due to the rottenParts count,
                // it is possible this part isn't useless, yet all rottenParts are. In this situation, 
                // we add the arbitrary part to rottenParts to avoid this condition ending prematurely (below)

                if (!affectedPart.Useless) rottenParts.Add(affectedPart);
            }

            // Remove all severed parts form initial list
            for (int p = 0; p < rottenParts.Count; p++) if (rottenParts[p].Useless || rottenParts[p].Severed) rottenParts.RemoveAt(p--);

            // One the actor is dead, or the rot list is empty, remove this condition

            if (actor.Dead || rottenParts.Count == 0) Remove();

        }

		/// <summary>
		/// Removes this condition from battle and returns the target a normal state. Can be overridden for special conditions.
		/// </summary>
		/// <returns></returns>
		public override void Remove()
		{
			effect.Active = false;
		}

        #endregion
    }
}

/*
 * Five spells derived from MagicMold are defined here: Reincarnate, Rock Fall, Shrink, Silence and
 * Sleep. Each parameterless constructor sets the spell's fixed stats, and the constructor taking
 * an Actor chains to it and then sets the caster. ShouldNotBeUsed is the AI check: it returns true
 * when the spell should be skipped, and for Reincarnate, Silence and Sleep it also picks a random
 * PreferredTarget. Cast(CastAttributes) validates the target, charges MP unless cast from a
 * scroll, plays a sound cue and blocks the calling thread for soundDelay milliseconds, then
 * applies the effect. Shrink and Sleep also provide Remove to undo their effects, and the spells
 * that create a SpellEffect take its ID from the shared G.Spell_ID counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
/// <summary>
/// Reincarnate
/// </summary>
	[Serializable()]
	public class MagicReincarnate: MagicMold
	{
        /// <summary>
        /// IncludeDeadTargets is set because this spell only succeeds on a dead actor, and Cast
        /// rejects a living one.
        /// </summary>
        public MagicReincarnate()
		{
			Name = "Reincarnate";
			school = MagicSchoolType.Nature;
			this.Disposition = Disposition.Beneficial;
			magicType = Magics.Reincarnate;
			delay = 100;
			soundDelay = 6000;
			soundCue = "Choir";
			mpCost = 1f;
			Family=AbilityFamily.RaiseDead;
			UsableIn=AbilityUsableIn.All;
			WorksOn=MagicWorksOn.Actors;
			IncludeDeadTargets=true;
			ScrollRarity=0.9f;
			ScrollsMade.Lower=1;
			ScrollsMade.Upper=1;
			Type=AbilityTypes.Active;
		}

		/// <summary>
		/// Runs the default constructor first, so every stat is set before Caster is assigned.
		/// </summary>
		public MagicReincarnate(Actor caster):this()
		{
			Caster=caster;
		}
        
        /// <summary>
        /// Candidates are dead friends of the caster that have not been reincarnated and are not
        /// clones, phantoms or undead. The list is then narrowed to those whose corpse item lies in
        /// the player's location inventory.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
		{
			if (this.CheckStandardSpellFailures((Encounter)thingToAssess)) return true;
            Encounter e=(Encounter)thingToAssess;
			// find a target
			List<Actor> lActorTargets = e.GetMyFriendsList(Caster).Where(p => p.Dead == true && p.Reincarnated==false && p.IsClone==false && p.IsPhantom==false && p.Undead == UndeadTypes.None).ToList();
			if (lActorTargets == null || lActorTargets.Count < 1)
			{
				return true;
			}
			// Each candidate is paired with every item at the location and kept once for each item
			// it owns as a corpse, so an actor with two corpse items appears twice. Only the
			// location inventory is searched here, while Cast also searches the player's own
			// inventory.
			lActorTargets = lActorTargets.SelectMany(p => Player.GetPlayerLocationInventory().Items, (p, i) => new { p, i }).Where(a => a.i.CorpseOwner != null && a.i.CorpseOwner.ID == a.p.ID).Select(a => a.p).ToList();
			if (lActorTargets == null || lActorTargets.Count < 1)
			{
				return true;
			}
			// The random index makes every remaining entry a possible pick, and duplicate entries
			// raise an actor's share.
			PreferredTarget=lActorTargets[MyMath.RandomInt(0,lActorTargets.Count)];
			return false;
		}

		public override CastResult Cast(CastAttributes attr)
		{
			// On a scroll, the cast to Actor only tests the target's type, and a failed cast
			// becomes "Nothing happens." On a normal cast only the MP check runs here, and the MP
			// itself is taken further down.
			if (attr.CastFromScroll)
			{
				try
				{
                    Actor a = (Actor)attr.Target;
				}
				catch
				{
					return new CastResult(false, "Nothing happens.");
				}
			}
			else
			{
				if (!EnoughMP()) return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
			}
			// Caster is replaced from attr, so the caster given to the constructor is not used
			// past this point.
			Caster = attr.Caster;
			Player player = Player.GetPlayer();
            var target = (Actor)attr.Target;
			string strTargetName = target.Name;
			// The rejections run in this order: undead, already reincarnated, phantom, then the
			// caster targeting itself.
			if (target.Undead != UndeadTypes.None)
			{
				return new CastResult(false, "Reincarnation failed. " + target.Name.Trim() + "'s corrupt body is unsuitable for reincarnation.");
			}
			if (target.Reincarnated == true)
			{
				return new CastResult(false, "Reincarnation failed. " + target.Name.Trim() + "'s soul is shattered from a previous reincarnation.");
			}
			if (target.IsPhantom == true)
			{
				return new CastResult(false, "Reincarnation failed. Illusions have no soul.");
			}
			if (Caster == target)
			{
				return new CastResult(false, "Reincarnation failed. Casting reincarnation on yourself while you're still living would create a universe-ending paradox.");
			}
            // The corpse may lie at the player's location or in the player's inventory, and the
            // first item whose CorpseOwner ID matches the target is used.
            var corpse = Player.GetPlayerLocationInventory().Items.Union(Inventory.PlayerInventory(Player.GetPlayer()).Items).Where(i => i.CorpseOwner != null && i.CorpseOwner.ID == target.ID).FirstOrDefault();
			if (corpse == null)
			{
				return new CastResult(false, "Reincarnation failed. " + target.Name.Trim() + "'s corpse is not present.");
			}
			// MP is spent and the cue plays before the living-target check further down, so a
			// living target still costs MP and the wait.
			if (CastFromScroll == false) Caster.MP -= mpCost;
			G.soundBank.PlayCue(soundCue);
			// Blocks the calling thread for soundDelay milliseconds, which is 6000 for this spell,
			// so the choir cue can play out.
			System.Threading.Thread.Sleep(soundDelay);
			// Each bonus is how far the target's stat is above the top (Y) of its current race
			// template's range, floored at 0. For example, Strength 14 against a StrengthRange.Y
			// of 10 keeps a bonus of 4, and Strength 8 keeps 0. MaxHP 50 against an HPMaxRange.Y
			// of 40 keeps 10 HP.
			float DeterminedTargetHP = (MonsterTemplate.Template(target.Race.MonsterType)).HPMaxRange.Y;
			float OriginalHP = target.MaxHP;
			float BonusStrength = target.Strength - (MonsterTemplate.Template(target.Race.MonsterType)).StrengthRange.Y;
			if (BonusStrength < 0f) BonusStrength = 0f;
			float BonusIntelligence = target.Intelligence - (MonsterTemplate.Template(target.Race.MonsterType)).IntelligenceRange.Y;
			if (BonusIntelligence < 0f) BonusIntelligence = 0f;
			float BonusCreativity = target.Creativity - (MonsterTemplate.Template(target.Race.MonsterType)).CreativityRange.Y;
			if (BonusCreativity < 0f) BonusCreativity = 0f;
			float BonusCoordination = target.Coordination - (MonsterTemplate.Template(target.Race.MonsterType)).CoordinationRange.Y;
			if (BonusCoordination < 0f) BonusCoordination = 0f;
			float BonusFortune = target.Fortune - (MonsterTemplate.Template(target.Race.MonsterType)).FortuneRange.Y;
			if (BonusFortune < 0f) BonusFortune = 0f;
			float BonusSpeed = target.Speed - (MonsterTemplate.Template(target.Race.MonsterType)).SpeedRange.Y;
			if (BonusSpeed < 0f) BonusSpeed = 0f;
			float BonusHP = OriginalHP - DeterminedTargetHP;
			if (BonusHP < 0f) BonusHP = 0f;
			if (target.Dead == false)
			{
				G.SpeakAsync(target.Name + " looks at you curiously.");
				return new CastResult(false, "Reincarnation failed. The target is living.");
			}
			// A type is eligible only if its template is implemented, its SummonProbability is at
			// least the roll, and player.Floor+3 reaches its FloorRange.Lower, or 0 when it has no
			// range. For example, on floor 2 a type with Lower 6 is excluded because 5 < 6. A
			// higher roll leaves fewer types eligible.
			float reincarnateRoll = MyMath.RandomNumber(0d, 1d);
			var possibleTypes = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Where(m => MonsterTemplate.Template(m).IsImplemented == true && 
			    MonsterTemplate.Template(m).SummonProbability >= reincarnateRoll && 
			    (player.Floor+3) >= (MonsterTemplate.Template(m).FloorRange!=null ? MonsterTemplate.Template(m).FloorRange.Lower:0)).ToList();
			MonsterTypes finalType = possibleTypes[MyMath.RandomInt(0,possibleTypes.Count)];
            // The new race takes its name, body type and ranges from the chosen template. MaxHP is
            // a random value in the template's HP range plus the carried HP bonus, so a roll of 30
            // with a bonus of 10 gives 40.
            Race newRace = new Race()
            {
                Name = MonsterTemplate.Template(finalType).Race,
                BodyType = MonsterTemplate.Template(finalType).BodyType,
                MassRange = new FloatRange(MonsterTemplate.Template(finalType).MassRange.X, MonsterTemplate.Template(finalType).MassRange.Y),
                HPRange = new FloatRange(MonsterTemplate.Template(finalType).HPMaxRange.X, MonsterTemplate.Template(finalType).HPMaxRange.Y),
                MonsterType = MonsterTemplate.Template(finalType).Type,
			    MaxHP = MyMath.RandomNumber(MonsterTemplate.Template(finalType).HPMaxRange.X,MonsterTemplate.Template(finalType).HPMaxRange.Y) + BonusHP,
                Host = target,
                BonusCoordination = BonusCoordination,
                BonusIntelligence = BonusIntelligence,
                BonusCreativity = BonusCreativity,
                BonusSpeed = BonusSpeed,
                BonusSrength = BonusStrength,
                BonusFortune = BonusFortune
            };
			// The order matters: the race changes first, then a body is built from it, the
			// creature type is set from the new body type, and balance and coordination are
			// recomputed against that body.
			target.Race.ChangeInto(newRace);
            target.Body = target.Race.GetNewBody();
			target.SetCreatureType(target.Race.BodyType);
			target.Race.MonsterType = finalType;
			target.UpdateMaxBalanceAndCoordination();
            target.Sounds=new EventSounds();
            target.Sounds=MonsterTemplate.Template(finalType).Sounds;
            // Female targets get the template's female sounds only when that set defines a Struck
            // cue. Otherwise the general template sounds stay.
            if (target.Gender==Sex.Female && MonsterTemplate.Template(finalType).FemaleSounds.Struck.Cue!=null) 
            {
                target.Sounds=MonsterTemplate.Template(finalType).FemaleSounds;
            }
			// Body weapons and abilities are rebuilt only after the body and race are replaced, so
			// they reflect the new form.
			target.BuildBodyWeapons();

			target.FinalizeAbilities();

			// A target whose first job is None pays no ability points for the new race's
			// abilities.
			if (target.Job[0].Type == Jobs.None)
			{
				foreach (AbilityMold ability in target.Race.Abilities)
				{
					ability.AbilityPointCost = 0;
				}
			}
			// In an active encounter, a reincarnated foe's combatant entry is renamed so its
			// battle name shows the change.
			if (attr.Encounter.Active)
			{
				if (attr.Encounter.Foes.Contains(target))
				{
					Combatant thisCombatant = attr.Encounter.EnemyCombatants.Where(c => c.Fighter.ID == target.ID).FirstOrDefault();
					thisCombatant.BattleName = "Reincarnated " + target.Name;
				}
			}
			// Dead is cleared only after the transformation is complete. The corpse is removed
			// from both inventories, since it could have been found in either one.
			target.Dead = false;
			G.SpeakAsync(strTargetName + " has been reincarnated as " + SH.AAn(target.Race.Name) + target.Race.Name + "!");
			Inventory.PlayerInventory(Player.GetPlayer()).Items.Remove(corpse);
			Player.GetPlayerLocationInventory().Items.Remove(corpse);
            // Setting this flag blocks any later reincarnation of the target, both in the AI check
            // and in Cast.
            target.Reincarnated=true;
			return new CastResult(true, "");
		}
	}
	
/// <summary>
/// Rock Fall
/// </summary>
	[Serializable()]
	public class MagicRockFall: MagicMold
	{
		/// <summary>
		/// baseAmount is added per skill level to both ends of the 2–10 DamageRange when the spell
		/// is cast.
		/// </summary>
		public MagicRockFall()
		{
			Name = "Rock Fall";
			school=MagicSchoolType.Elemental;
			this.Disposition = Disposition.Harmful;
			magicType = Magics.RockFall;
			baseAmount = 2f;
			DamageRange = new FloatRange(2f,10f);
			delay = 100;
			soundDelay = 800;
			soundCue = "RockDrop";
			mpCost = 10f;
			Element=MagicElements.Earth;
			UsableIn=AbilityUsableIn.CombatOnly;
			Family=AbilityFamily.Damage;
			WorksOn=MagicWorksOn.Actors;
			RelatedSkills.Add(SkillTypes.RockFall);
			Type=AbilityTypes.Active;
		}
        
		public MagicRockFall(Actor Caster):this()
		{
			caster=Caster;
		}
		
		/// <summary>
		/// No target is chosen here, so the caller must supply one.
		/// </summary>
		public override bool ShouldNotBeUsed(object thingToAssess)
		{
		    if (this.CheckStandardSpellFailures((Encounter)thingToAssess)) return true;

			return false;
		}
		
		public override CastResult Cast(CastAttributes attr)
		{
			if (attr.CastFromScroll)
			{
				try
				{
					Actor a = (Actor)attr.Target;
				}
				catch
				{
					return new CastResult(false, "Nothing happens.");
				}
			}
			else
			{
				if (!EnoughMP()) return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
			}
			// MP is taken before the damage is resolved, so it is spent whether or not the attack
			// lands.
			if (!CastFromScroll) Caster.MP-=mpCost;
			G.soundBank.PlayCue(soundCue);
			System.Threading.Thread.Sleep(soundDelay);
			// The skill level is the caster's RockFall level, raised to at least ScrollLevel. If
			// the lookup throws, ScrollLevel is used instead.
			var pSkill=new Skill();
            try
            {
                pSkill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.RockFall).FirstOrDefault().Value.Level;
                if (pSkill.Level<ScrollLevel) 
                    pSkill.Level=ScrollLevel;
            }
            catch
            {
                pSkill.Level=ScrollLevel;
            }
			// The range is shifted by baseAmount × level. For example, at level 3 the range 2–10
			// becomes 8–16.
			FloatRange newDamageRange = new FloatRange(DamageRange.Lower + (baseAmount * pSkill.Level), DamageRange.Upper + (baseAmount * pSkill.Level));
			// Damage is resolved by the encounter, with the single target wrapped in a list.
			attr.Encounter.MagicAttack(new MagicAttackAttributes()
			{
				Caster = attr.Caster,
				DamageRange = newDamageRange,
				Spell = this,
				Location = attr.Location,
				Targets = new List<Actor>() { (Actor)attr.Target }
			});
			return new CastResult(true, "");
		}
	}
	
/// <summary>
/// Shrink
/// </summary>
	[Serializable()]
	public class MagicShrink: MagicMold
	{
		/// <summary>
		/// Holds the CastAttributes from the last Cast(CastAttributes) call so that ApplyTo can
		/// reach its SpellTracker. This means Cast(object) depends on that method having been
		/// called first.
		/// </summary>
		CastAttributes attributes;
		/// <summary>
		/// The effect lasts 200 plus 50 per skill level, so level 2 gives 300.
		/// </summary>
		float baseDuration = 200;

		public MagicShrink()
		{
			Name = "Shrink";
			school=MagicSchoolType.Alteration;
			this.Disposition = Disposition.Harmful;
			magicType = Magics.Shrink;
			baseAmount = 0.5f;
			delay = 100;
			soundDelay = 300;
			mpCost = 10f;
			soundCue = "MagicShrink";
			effect=new SpellEffect();
			UsableIn=AbilityUsableIn.CombatOnly;
			Family=AbilityFamily.Debuff | AbilityFamily.Size;
			WorksOn=MagicWorksOn.Actors;
			HasPrecondition=true;
		}

		public MagicShrink(Actor Caster):this()
		{
			caster=Caster;
		}

        /// <summary>
        /// The tracker and attributes are stored before anything else, because ApplyTo reads them.
        /// A scroll cast needs an active encounter. A normal cast checks for an existing size
        /// effect on the targets field, which Cast(object) sets.
        /// </summary>
        public override CastResult Cast(CastAttributes attr)
		{
            tracker=attr.SpellTracker;
            attributes=attr;
			if (attr.CastFromScroll)
			{
				try
				{
                    Actor a=(Actor)attr.Target;
					if (attr.Encounter.Active == false)
					{
						return new CastResult(false, "Nothing happens.");
					}
					return Cast(attr.Target);
				}
				catch
				{
					return new CastResult(false, "Nothing happens.");
				}
			}
			else
			{
				if (attr.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Size, (Actor)targets) == true)
				{
					return new CastResult(false, ((Actor)targets).Name + " is already affected by a spell altering their size.");
				}
				return Cast(attr.Target);
			}
		}

		/// <summary>
		/// Dispatches on the target's runtime type. A single actor fails if ApplyTo fails. A list
		/// succeeds if at least one member is affected, and each failure is announced as a resist.
		/// Any other type falls through and reports success with no effect.
		/// </summary>
		public override CastResult Cast(object target)
		{
			targets=target;
			switch(G.GetObjectType(targets.GetType().ToString()))
			{
				case(ObjectTypes.Actor):
					var c=(Actor)targets;
					CastResult cr=ApplyTo(c);
					if (cr.SpellCast==false) return cr;
					G.soundBank.PlayCue(soundCue);
					System.Threading.Thread.Sleep(soundDelay);
					G.SpeakAsync(c.Name+" shrinks down to a smaller version of itself!");
					break;
				case(ObjectTypes.ListActor):
                    int Affected=0;
					foreach(Actor c1 in (List<Actor>)targets)
					{
						cr=ApplyTo(c1);
						if (cr.SpellCast==true) Affected++;
						else G.SpeakAsync(c1.Name+" resists. ");
					}
					if (Affected==0)
					{
						return new CastResult(false, "There is a more powerful effect on this group!");
					}
					break;
			}
			return new CastResult(true, "");
		}
		
		public override void Describe()
		{
			base.Describe ();
			G.SpeakAsync("This spell shrinks a target, lowering size and mass.");
		}
	
		/// <summary>
		/// Like the non-scroll path of Cast, this checks the targets field rather than a chosen
		/// target.
		/// </summary>
		public override bool ShouldNotBeUsed(object thingToAssess)
		{
		    Encounter e=(Encounter)thingToAssess;
		    if (this.CheckStandardSpellFailures((Encounter)thingToAssess)) return true;
			if (e.SpellsTracker.EffectActiveOnActor(SpellEffects.Size,(Actor)targets))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// ApplyTo runs the base cast first, then builds a fresh SpellEffect. The shrink factor is
		/// 1 + baseAmount × level, so level 2 gives a factor of 2: a Size of 10 becomes 5, and the
		/// effect lasts 300.
		/// </summary>
		CastResult ApplyTo(Actor target)
		{
			var cr=base.Cast(target);
			if (cr.SpellCast==false) return cr;
			effect=new SpellEffect();
			effect.Effects.Clear();
			effect.Targets.Clear();
			
			var pSkill=new Skill();
            try
            {
                pSkill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Shrink).FirstOrDefault().Value.Level;
                if (pSkill.Level<ScrollLevel) 
                    pSkill.Level=ScrollLevel;
            }
            catch
            {
                pSkill.Level=ScrollLevel;
            }
			float shrinkFactor=1+(baseAmount*pSkill.Level);
			effect.Effects.Add(SpellEffects.Size,shrinkFactor);
			effect.Effects.Add(SpellEffects.Mass,shrinkFactor);
			effect.Targets.Add(target);
			effect.ID=G.Spell_ID++;
			effect.Name="Shrink";
			effect.Caster=caster;
			effect.Duration=baseDuration+(50f*pSkill.Level);
			effect.FadesAfterBattle=true;
			effect.AnnounceFadeOnlyInBattle=true;
            // If a stronger effect already exists, this returns before any MP is charged or any
            // size changes.
            if (NewOrOverwriteSpell(effect)==false)
            {
                return new CastResult(false, "Spell failed. There is a more powerful effect on the target!");
            }
            Effect.Active=true;
            if (CastFromScroll==false) caster.MP-=mpCost;

			G.Debug.Add("Shrink Original Size: " + target.Size);
			G.Debug.Add("Shrink shrunken Size: " + (target.Size / shrinkFactor));
				
			// The actor and every body part are divided by the same factor, and body weapons are
			// rebuilt from the smaller parts.
			target.Size /= shrinkFactor;
			target.Mass /= shrinkFactor;
			
			foreach (Part p in target.Body)
			{
				p.Size /= shrinkFactor;
				p.Mass /= shrinkFactor;
			}

			target.BuildBodyWeapons();

			// The effect is registered with this spell, so the tracker can later reach its Remove.
			attributes.SpellTracker.ActiveSpells.Add(effect,this);

			return new CastResult(true, "");
		}
		
		/// <summary>
		/// Multiplies by the factors stored in the effect, which reverses the division in ApplyTo
		/// apart from float rounding. Nothing happens once Effect.Active is false.
		/// </summary>
		private void RemoveFrom(Actor target)
		{
			if (Effect.Active==false) return;
            target.Size*=effect.Effects[SpellEffects.Size];
            target.Mass*=effect.Effects[SpellEffects.Mass];
            foreach(Part p in target.Body)
            {
                p.Size*=effect.Effects[SpellEffects.Size];
                p.Mass*=effect.Effects[SpellEffects.Mass];

            }

			G.Debug.Add("Shrink removed Size: " + target.Size);

            target.BuildBodyWeapons();
            Precondition="shrunk by "+(CastFromScroll ? "a spell scroll cast by "+SH.AAn(Caster)+Caster.Name: SH.AAn(Caster)+Caster.Name);
		}
		
		/// <summary>
		/// Sets the target before calling Remove(), because Remove() dispatches on the targets
		/// field.
		/// </summary>
		public void Remove(object o)
		{
            targets=o;
            Remove();
		}
		
		/// <summary>
		/// Effect.Active is cleared after all targets are restored, so a second Remove leaves sizes
		/// unchanged.
		/// </summary>
		public override void Remove()
		{
			switch(G.GetObjectType(targets.GetType().ToString()))
			{
				case(ObjectTypes.Actor):
					RemoveFrom((Actor)targets);
					break;
				case(ObjectTypes.ListActor):
					foreach(Actor a in (List<Actor>)targets) RemoveFrom(a);	
					break;
			}
			Effect.Active=false;
		}
	}

/// <summary>
	/// Silence
	/// </summary>
	[Serializable()]
	public class MagicSilence: MagicMold
	{
		/// <summary>
		/// GeneralResistance 0.3 is the base resist chance, and each skill level lowers it by 0.05
		/// in Cast.
		/// </summary>
		public MagicSilence()
		{
			Name = "Silence";
			school=MagicSchoolType.Illusion;
			this.Disposition = Disposition.Harmful;
			magicType = Magics.Silence;
			delay = 100;
			soundDelay = 300;
			soundCue="charm1";
			mpCost = 1f;
			Family=AbilityFamily.Debuff;
			UsableIn=AbilityUsableIn.CombatOnly;
			WorksOn=MagicWorksOn.Actors;
            GeneralResistance=0.3f;
			HasPrecondition=true;
			CausesMissedTurn=true;
			Type=AbilityTypes.Active;
		}

		public MagicSilence(Actor caster):this()
		{
			Caster=caster;
		}

		/// <summary>
		/// Picks a random living enemy that is not already silenced, and returns true when there is
		/// none.
		/// </summary>
		public override bool ShouldNotBeUsed(object thingToAssess)
		{
            Encounter e=(Encounter)thingToAssess;
            if (this.CheckStandardSpellFailures((Encounter)thingToAssess)) return true;
			// find a target
			List<Actor> lActorTargets = e.GetMyEnemyList(Caster).Where(p => !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Silence,p) && !p.Dead).ToList();
			if (lActorTargets.Count == 0) return true;
            PreferredTarget=lActorTargets[MyMath.RandomInt(0,lActorTargets.Count)];
			return false;
		}

		/// <summary>
		/// A scroll cast needs an active encounter. The already-silenced check comes before MP is
		/// spent, but the resist roll comes after it.
		/// </summary>
		public override CastResult Cast(CastAttributes attr)
		{
			if (attr.CastFromScroll)
			{
				try
				{
                    Actor a = (Actor)attr.Target;
				}
				catch
				{
					return new CastResult(false, "Nothing happens.");
				}
				if (attr.Encounter.Active == false) return new CastResult(false, "Nothing happens.");
			}
            else
            {
                if (!EnoughMP()) return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            var target=(Actor)attr.Target;
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Silence,target))
            {
                return new CastResult(false, "Silence failed. " + target.Name + " is already silenced.");
            }
			if (!CastFromScroll) Caster.MP-=mpCost;
			var pSkill=new Skill();
            try
            {
                pSkill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Silence).FirstOrDefault().Value.Level;
                if (pSkill.Level<ScrollLevel) 
                    pSkill.Level=ScrollLevel;
            }
            catch
            {
                pSkill.Level=ScrollLevel;
            }
			G.soundBank.PlayCue(soundCue);
			System.Threading.Thread.Sleep(soundDelay);
			// A resist still returns success, so the turn and MP are used. The roll must fall
			// below 0.3 − 0.05 × level: level 2 gives 0.2, and at level 6 or above only IsResisted
			// can block the spell.
			if (IsResisted(Magics.Silence,target) || MyMath.RandomNumber(0d,1d) < GeneralResistance-(pSkill.Level*0.05f))
			{
				G.SpeakAsync(target.Name + " resists the spell!");
				return new CastResult(true, "");
			}
			// Silence carries no magnitude, so its value is 0. Its long duration is paired with
			// FadesAfterBattle.
			var newEffects = new Dictionary<SpellEffects, float>();
			newEffects.Add(SpellEffects.Silence, 0);
			var sE=new SpellEffect(){
				Caster=this.Caster,
				Effects=newEffects,
				ID=G.Spell_ID++,
				FadesAfterBattle=true,
				Duration=100000,
				Targets=new List<Actor>(){target},
				Name="Silence"
            };

			// MissedTurns is drawn from 21 up to level+21, with MissesTurn false and NeverExpires
			// set. The precondition text depends on whether the spell came from a scroll and
			// whether the caster is named.
			var conditionSilence= new ConditionSilence()
			{
				MissedTurns = MyMath.RandomInt(21,pSkill.Level+21),
				Target = target,
				MissesTurn = false,
				FadesOnHit = false,
				NeverExpires = true,
				ActiveTurns = 5,
                Precondition="silenced from "+(CastFromScroll ? "a spell scroll cast by "+SH.AAn(Caster)+Caster.Name: Caster.Named ? "a spell cast by "+Caster.Name:"a spell cast by "+SH.AAn(Caster)+Caster.Name),
				Effect = sE
			};

			// The condition returned by Apply is the one tracked by the encounter.
			var c=conditionSilence.Apply(target, conditionSilence);
			attr.Encounter.SpellsTracker.TrackCondition(c);
			return new CastResult(true, "");
		}
	}

	/// <summary>
	/// Sleep
	/// </summary>
	[Serializable()]
	public class MagicSleep: MagicMold
	{
		/// <summary>
		/// The effect lasts 200 plus 50 per skill level, so level 3 gives 350.
		/// </summary>
		float baseDuration=200;
		
        public MagicSleep()
		{
			Name = "Sleep";
			school=MagicSchoolType.Illusion;
			this.Disposition = Disposition.Harmful;
			magicType = Magics.Sleep;
			delay = 100;
			soundDelay = 300;
			soundCue="charm1";
			mpCost = 1f;
			Family=AbilityFamily.Debuff;
			UsableIn=AbilityUsableIn.CombatOnly;
			WorksOn=MagicWorksOn.Actors;
            GeneralResistance=0.3f;
			HasPrecondition=true;
			Type=AbilityTypes.Active;
			CausesMissedTurn=true;
		}
		
		public MagicSleep(Actor caster):this()
		{
			Caster=caster;
		}
		
        /// <summary>
        /// The target choice matches Silence, but it checks for an existing Sleep effect instead.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
		{
            Encounter e=(Encounter)thingToAssess;
            if (this.CheckStandardSpellFailures((Encounter)thingToAssess)) return true;
			// find a target
			List<Actor> lActorTargets = e.GetMyEnemyList(Caster).Where(p => !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Sleep,p) && !p.Dead).ToList();
			if (lActorTargets.Count == 0) return true;
            PreferredTarget=lActorTargets[MyMath.RandomInt(0,lActorTargets.Count)];
			return false;
		}

		public override CastResult Cast(CastAttributes attr)
		{
			if (attr.CastFromScroll)
			{
				try
				{
                    Actor a = (Actor)attr.Target;
				}
				catch
				{
					return new CastResult(false, "Nothing happens.");
				}
				if (attr.Encounter.Active == false) return new CastResult(false, "Nothing happens.");
			}
            else
            {
                if (!EnoughMP()) return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
			var target=(Actor)attr.Target;
			if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Sleep,target))
			{
                return new CastResult(false, "Sleep failed. " + target.Name + " is already sleeping.");
			}
			if (!CastFromScroll) Caster.MP-=mpCost;
			var pSkill=new Skill();
            try
            {
                pSkill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Sleep).FirstOrDefault().Value.Level;
                if (pSkill.Level<ScrollLevel) 
                    pSkill.Level=ScrollLevel;
            }
            catch
            {
                pSkill.Level=ScrollLevel;
            }

			G.soundBank.PlayCue(soundCue);
			System.Threading.Thread.Sleep(soundDelay);
			// The resist rule matches Silence: IsResisted or a roll below 0.3 − 0.05 × level, with
			// MP already spent.
			if (IsResisted(Magics.Sleep,target) || MyMath.RandomNumber(0d,1d) < GeneralResistance-(pSkill.Level*0.05f))
			{
				G.SpeakAsync(target.Name + " resists the spell!");
				return new CastResult(true, "");
			}
			var newEffects = new Dictionary<SpellEffects, float>();
			newEffects.Add(SpellEffects.Sleep, 0);
            var sE=new SpellEffect()
			{
				Caster = this.Caster,
				Effects = newEffects,
				ID = G.Spell_ID++,
				FadesAfterBattle = true,
				Duration = baseDuration+(50*pSkill.Level),
				Targets=new List<Actor>(){target},
				Name="Sleep"
			};

			// MissedTurns is drawn from 1 up to level+1. The sleeper misses turns, and the
			// condition fades when it acts or is hit.
			var conditionSleep=new ConditionSleep()
			{
				MissedTurns = MyMath.RandomInt(1,pSkill.Level+1),
				Target = target,
				MissedTurnMessage = target.Name + " is asleep!",
				FadesOnAction = true,
				MissesTurn = true,
				FadesOnHit = true,
				AffectsMeleeAccuracyDefensively = true,
				AffectsMeleeDamageDefensively = true,
				MeleeAccuracyChangeDefensively = 0.01f,
				MeleeDamageChangeDefensively = 2,
				NeverExpires = true,
                Precondition="asleep from "+(CastFromScroll ? "a spell scroll cast by "+SH.AAn(Caster)+Caster.Name: Caster.Named ? "a soothing spell cast by "+Caster.Name:"a soothing spell cast by "+SH.AAn(Caster)+Caster.Name),
				Effect = sE
			};

			var c=conditionSleep.Apply(target, conditionSleep);
			attr.Encounter.SpellsTracker.TrackCondition(c);
			return new CastResult(true, "");
		}

		/// <summary>
		/// Reads targets as a single Actor. TargetNPC is flipped rather than set to a fixed value,
		/// and ForcedAI and AIOnly are cleared only when ForcedAI was set.
		/// </summary>
		public override void Remove()
		{
			Effect.Active=false;
            var a=(Actor)targets;
            a.AI.TargetNPC=!a.AI.TargetNPC;
			if (a.ForcedAI == true)
			{
				a.ForcedAI = false;
				a.AIOnly = false;
			}
			G.SpeakAsync(a.Name + " is no longer asleep!");
		}
    }
}

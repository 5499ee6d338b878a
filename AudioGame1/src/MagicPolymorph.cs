using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Transmutation: turns an enemy into one of the weakest animals for a few turns. The new
    /// form has an animal's body, so the target loses its worn gear and weapons (they stay linked
    /// to the old body) and fights with claws and teeth. When the spell ends, by turns, at the end
    /// of battle or on death, the target gets its own race and body back, keeping any harm it
    /// took as an animal.
    /// </summary>
    [Serializable]
    public class MagicPolymorph : MagicMold
    {
        /// <summary>
        /// What was taken from each polymorphed actor, keyed by actor ID, so Revert can give it
        /// back. Clones of this spell share these collections.
        /// </summary>
        private Dictionary<int, PolymorphedCharacter> polymorphed = new Dictionary<int, PolymorphedCharacter>();
        private Dictionary<int, Actor> polymorphedActors = new Dictionary<int, Actor>();
        private Dictionary<int, Race> originalRaces = new Dictionary<int, Race>();
        private Dictionary<int, List<Part>> originalBodies = new Dictionary<int, List<Part>>();
        private Dictionary<int, EventSounds> originalSounds = new Dictionary<int, EventSounds>();
        private Dictionary<int, List<Skill>> originalSkills = new Dictionary<int, List<Skill>>();
        private Dictionary<int, float[]> originalStats = new Dictionary<int, float[]>();
        private Dictionary<int, float> originalHealth = new Dictionary<int, float>();

        public MagicPolymorph()
            : base()
        {
            Name = "Polymorph";
            school = MagicSchoolType.Transmutation;
            Disposition = Disposition.Harmful;
            magicType = Magics.Polymorph;
            AbilityID = AbilityID.Polymorph;
            delay = 100;
            soundDelay = 300;
            soundCue = "MagicShrink";
            mpCost = 20;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = 0.3f;
            HasPrecondition = true;
            RelatedSkills.Add(SkillTypes.Polymorph);
            Type = AbilityTypes.Active;
        }

        public MagicPolymorph(Actor caster)
            : this()
        {
            Caster = caster;
        }

        /// <summary>
        /// A random living enemy that is not already polymorphed, or skip.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p =>
                !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Polymorphed, p) && !p.Dead).ToList();
            if (targets.Count == 0) return true;
            PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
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
                if (attr.Encounter == null || !attr.Encounter.Active)
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
            {
                if (!EnoughMP())
                {
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
                }
            }

            Actor target = (Actor)attr.Target;
            if (target.Dead)
            {
                return new CastResult(false, "Polymorph failed. " + target.Name + " is dead.");
            }
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Polymorphed, target) || polymorphed.ContainsKey(target.ID))
            {
                return new CastResult(false, "Polymorph failed. " + target.Name + " is already polymorphed.");
            }

            // The weakest animals by template HP; one of the three weakest is chosen.
            List<MonsterTypes> forms = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>()
                .Where(m => m != MonsterTypes.Unspecified && m != target.Race.MonsterType &&
                    MonsterTemplate.Template(m).IsImplemented &&
                    MonsterTemplate.Template(m).classification == Monsterclassification.Animal)
                .OrderBy(m => MonsterTemplate.Template(m).HPMaxRange.Y)
                .Take(3).ToList();
            if (forms.Count == 0)
            {
                return new CastResult(false, "Polymorph failed. There is no form to change " + target.Name + " into.");
            }

            if (!CastFromScroll) Caster.MP -= mpCost;
            Skill skill = new Skill();
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Polymorph).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            // Skill lowers the base 0.3 chance by 0.05 a level. A resisted cast still counts as
            // cast, so the MP stays spent.
            if (IsResisted(Magics.Polymorph, target) || MyMath.RandomNumber(0, 1) < GeneralResistance - (skill.Level * .05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, "");
            }

            string originalName = target.Name;
            MonsterTemplate form = MonsterTemplate.Template(forms[MyMath.RandomInt(0, forms.Count)]);
            Change(target, form);

            var effects = new Dictionary<SpellEffects, float>();
            effects.Add(SpellEffects.Polymorphed, 0f);
            SpellEffect s = new SpellEffect() { Caster = this.Caster, Effects = effects, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 100000f, Targets = new List<Actor>() { target }, Name = "Polymorph" };

            // Two turns plus one per level; the form also ends with the battle, and Revert runs
            // whichever way it ends.
            GenericCondition b = new GenericCondition()
            {
                ActiveTurns = 2 + skill.Level,
                AppliedMessage = originalName + " is turned into " + SH.AAn(form.Race) + form.Race + "!",
                RemovedMessage = originalName + " returns to " + SH.HisHer(target) + " true form.",
                Target = target,
                FadesOnAction = false,
                FadesOnHit = false,
                NeverExpires = true,
                RemovesOnDeath = true,
                RemoveMethod = Revert
            };
            b.Precondition = "polymorphed into " + SH.AAn(form.Race) + form.Race + " by " + ((CastFromScroll) ? "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name : Caster.Named ? Caster.Name : SH.AAn(Caster) + Caster.Name);
            b.HasPrecondition = true;
            b.Effect = s;
            ConditionMold c = b.Apply(target, b);
            attr.Encounter.SpellsTracker.TrackCondition(c);

            return new CastResult(true, "");
        }

        /// <summary>
        /// Records what the target is, then gives it a race of the form's kind (racial abilities,
        /// skills, stats and mass of that animal) and remakes it the way Reincarnate remakes a
        /// body: body from the race, creature type, balance, sounds and body weapons. Its HP
        /// maximum carries over, and every new part starts at the same share of its maximum as
        /// the target's health.
        /// </summary>
        private void Change(Actor target, MonsterTemplate form)
        {
            Race old = target.Race;
            polymorphed[target.ID] = new PolymorphedCharacter()
            {
                OriginalName = target.Name,
                CharacterID = target.ID,
                MonsterType = (int)old.MonsterType,
                Inventory = target.Inv,
                EquippedItems = target.Body.Where(b => b.Wielding && b.Equipped != null).Select(b => b.Equipped)
                    .Union(target.Body.Where(b => b.Wearing && b.Worn != null).Select(b => b.Worn)).ToList()
            };
            polymorphedActors[target.ID] = target;
            originalRaces[target.ID] = old;
            originalBodies[target.ID] = target.Body;
            originalSounds[target.ID] = target.Sounds;
            originalSkills[target.ID] = target.RaceSkills;
            originalStats[target.ID] = new float[] { target.Strength, target.Coordination, target.Intelligence, target.Creativity, target.Speed, target.Fortune, target.Mass };
            float ratio = target.MaxHP > 0 ? target.HP / target.MaxHP : 1f;
            originalHealth[target.ID] = ratio;

            // The old race object is kept whole and put back on revert; the animal gets a race of
            // its own.
            Race animal = new Race() { Host = target };
            animal.ChangeInto(new Race()
            {
                Name = form.Race,
                BodyType = form.BodyType,
                CreatureType = form.CreatureType,
                MassRange = new FloatRange(form.MassRange.X, form.MassRange.Y),
                HPRange = new FloatRange(form.HPMaxRange.X, form.HPMaxRange.Y),
                MonsterType = form.Type,
                MaxHP = old.MaxHP,
                Host = target
            });
            target.Race = animal;
            target.Body = target.Race.GetNewBody();
            target.SetCreatureType(target.Race.BodyType);
            target.UpdateMaxBalanceAndCoordination();
            target.Sounds = form.Sounds;
            foreach (Part part in target.Body)
            {
                part.HP = part.MaxHP * ratio;
            }
            target.HP = target.Body.Select(h => h.HP).Sum();
            target.BuildBodyWeapons();
        }

        /// <summary>
        /// Handed to the condition as its RemoveMethod: gives back the own race, body, skills,
        /// stats and sounds of every actor this spell holds whose polymorph is no longer active.
        /// Harm taken in the animal form lowers the old body's parts by the same share.
        /// </summary>
        public void Revert()
        {
            List<int> done = polymorphedActors.Where(a => !SpellTracker.StaticEffectActiveOnActor(SpellEffects.Polymorphed, a.Value)).Select(a => a.Key).ToList();
            foreach (int id in done)
            {
                Actor target = polymorphedActors[id];
                float ratioNow = target.MaxHP > 0 ? target.HP / target.MaxHP : 1f;
                float ratioBefore = originalHealth[id];
                float[] stats = originalStats[id];

                target.Race = originalRaces[id];
                target.RaceSkills = originalSkills[id];
                target.Strength = stats[0];
                target.Coordination = stats[1];
                target.Intelligence = stats[2];
                target.Creativity = stats[3];
                target.Speed = stats[4];
                target.Fortune = stats[5];
                target.Mass = stats[6];
                target.Body = originalBodies[id];
                target.SetCreatureType(target.Race.BodyType);
                target.UpdateMaxBalanceAndCoordination();
                target.Sounds = originalSounds[id];

                if (ratioBefore > 0 && ratioNow < ratioBefore)
                {
                    float share = ratioNow / ratioBefore;
                    foreach (Part part in target.Body.Where(b => b.HP > 0))
                    {
                        part.HP *= share;
                    }
                }
                target.HP = target.Body.Select(h => h.HP).Sum();
                target.BuildBodyWeapons();

                polymorphed.Remove(id);
                polymorphedActors.Remove(id);
                originalRaces.Remove(id);
                originalBodies.Remove(id);
                originalSounds.Remove(id);
                originalSkills.Remove(id);
                originalStats.Remove(id);
                originalHealth.Remove(id);
            }
        }

        public override void Describe()
        {
            base.Describe();
            G.SpeakAsync("This spell turns an enemy into a weak animal for a few turns.");
        }
    }
}

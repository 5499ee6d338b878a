using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    /// <summary>
    /// What kind of creature an actor is: the monster type and its name, the body type BodyMaker
    /// builds, the ranges its HP and mass were rolled in, the maximum HP it was given, the
    /// bonuses it carries over its kind's best rolls (after a reincarnation), and its racial
    /// abilities. The actor's MaxHP is the race's MaxHP. Saved with the actor.
    /// </summary>
    [Serializable]
    public class Race
    {
        string name = "";
        MonsterTypes monsterType;
        BodyTypes bodyType;
        CreatureType creatureType;
        FloatRange hpRange = new FloatRange(0, 0);
        FloatRange massRange = new FloatRange(0, 0);
        float maxHP;
        float bonusStrength;
        float bonusCoordination;
        float bonusCreativity;
        float bonusFortune;
        float bonusIntelligence;
        float bonusSpeed;
        Actor host;
        List<AbilityMold> abilities = new List<AbilityMold>();

        public Race()
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? ""; }
        }

        public MonsterTypes MonsterType
        {
            get { return monsterType; }
            set { monsterType = value; }
        }

        public BodyTypes BodyType
        {
            get { return bodyType; }
            set { bodyType = value; }
        }

        public CreatureType CreatureType
        {
            get { return creatureType; }
            set { creatureType = value; }
        }

        /// <summary>
        /// The range the race's maximum HP is rolled in.
        /// </summary>
        public FloatRange HPRange
        {
            get { return hpRange; }
            set { hpRange = value; }
        }

        /// <summary>
        /// The range the creature's mass is rolled in.
        /// </summary>
        public FloatRange MassRange
        {
            get { return massRange; }
            set { massRange = value; }
        }

        /// <summary>
        /// The creature's maximum HP; Actor.MaxHP reads and writes this.
        /// </summary>
        public float MaxHP
        {
            get { return maxHP; }
            set { maxHP = value; }
        }

        /// <summary>
        /// Strength above what the kind can roll, kept through a change of race. (The name's
        /// spelling is the one the callers use.)
        /// </summary>
        public float BonusSrength
        {
            get { return bonusStrength; }
            set { bonusStrength = value; }
        }

        public float BonusCoordination
        {
            get { return bonusCoordination; }
            set { bonusCoordination = value; }
        }

        public float BonusCreativity
        {
            get { return bonusCreativity; }
            set { bonusCreativity = value; }
        }

        public float BonusFortune
        {
            get { return bonusFortune; }
            set { bonusFortune = value; }
        }

        public float BonusIntelligence
        {
            get { return bonusIntelligence; }
            set { bonusIntelligence = value; }
        }

        public float BonusSpeed
        {
            get { return bonusSpeed; }
            set { bonusSpeed = value; }
        }

        /// <summary>
        /// The actor of this race.
        /// </summary>
        public Actor Host
        {
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// Racial abilities: those G.RaceAbilities gives the kind, and any a special creature is
        /// handed.
        /// </summary>
        public List<AbilityMold> Abilities
        {
            get { return abilities; }
            set { abilities = value; }
        }

        /// <summary>
        /// Makes this race the given one, keeping this object (and so the actor's hold on it):
        /// name, kind, body type, ranges, maximum HP and bonuses are copied. The host (this race's
        /// one when the other has none) gets the racial abilities and skills of the new kind in
        /// place of the old, a mass rolled in the new range, and strength, coordination,
        /// intelligence, creativity, speed and fortune rolled in the new kind's ranges plus the
        /// bonuses. Its body is not rebuilt here: GetNewBody makes one for the new race.
        /// </summary>
        public void ChangeInto(Race other)
        {
            if (other == null) return;

            name = other.name;
            monsterType = other.monsterType;
            bodyType = other.bodyType;
            creatureType = other.creatureType;
            hpRange = other.hpRange == null ? new FloatRange(0, 0) : new FloatRange(other.hpRange.Lower, other.hpRange.Upper);
            massRange = other.massRange == null ? new FloatRange(0, 0) : new FloatRange(other.massRange.Lower, other.massRange.Upper);
            maxHP = other.maxHP;
            bonusStrength = other.bonusStrength;
            bonusCoordination = other.bonusCoordination;
            bonusCreativity = other.bonusCreativity;
            bonusFortune = other.bonusFortune;
            bonusIntelligence = other.bonusIntelligence;
            bonusSpeed = other.bonusSpeed;
            if (other.host != null) host = other.host;

            // The racial abilities of the new kind, each the actor's own copy.
            abilities = new List<AbilityMold>();
            List<AbilityMold> racial;
            if (G.RaceAbilities.TryGetValue(monsterType, out racial))
            {
                foreach (AbilityMold a in racial)
                {
                    AbilityMold copy = (AbilityMold)a.Clone();
                    copy.Host = host;
                    abilities.Add(copy);
                }
            }

            if (host == null) return;

            List<Skill> skills;
            List<Skill> newSkills = new List<Skill>();
            if (G.RaceSkills.TryGetValue(monsterType, out skills))
            {
                foreach (Skill s in skills)
                {
                    newSkills.Add(new Skill()
                    {
                        Name = s.Name, Description = s.Description, Type = s.Type, Level = s.Level, MaxLevel = s.MaxLevel,
                        AquireCost = s.AquireCost, Cost = s.Cost, InitialLevel = s.InitialLevel,
                        ArmorSkill = s.ArmorSkill, WeaponSkill = s.WeaponSkill, MonsterSkill = s.MonsterSkill
                    });
                }
            }
            host.RaceSkills = newSkills;

            if (massRange.Upper > 0)
                host.Mass = Roll(massRange.Lower, massRange.Upper);

            MonsterTemplate t = MonsterTemplate.Template(monsterType);
            if (t != null)
            {
                host.Strength = Roll(t.StrengthRange) + bonusStrength;
                host.Coordination = Roll(t.CoordinationRange) + bonusCoordination;
                host.Intelligence = Roll(t.IntelligenceRange) + bonusIntelligence;
                host.Creativity = Roll(t.CreativityRange) + bonusCreativity;
                host.Speed = Roll(t.SpeedRange) + bonusSpeed;
                host.Fortune = Roll(t.FortuneRange) + bonusFortune;
                if (host.Speed <= 0) host.Speed = 0.1f;
                if (host.Coordination <= 0) host.Coordination = 0.1f;
            }
        }

        /// <summary>
        /// A new body of this race's body type from BodyMaker, for the host's mass (the middle of
        /// the mass range when there is no host) and this race's maximum HP, all parts whole.
        /// </summary>
        public List<Part> GetNewBody()
        {
            float mass = host != null && host.Mass > 0 ? host.Mass : (massRange.Lower + massRange.Upper) / 2f;
            if (mass <= 0) mass = 1f;
            float hp = maxHP > 0 ? maxHP : 1f;
            return Actor.BuildBody(bodyType, name, mass, hp);
        }

        static float Roll(Vector2 range)
        {
            return Roll(range.X, range.Y);
        }

        static float Roll(float low, float high)
        {
            if (high <= low) return low;
            return MyMath.RandomNumber(low, high);
        }

        public override string ToString()
        {
            return name;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    /// <summary>
    /// Turns an actor into another kind of creature for a while (a shaman's animal form, an
    /// unstable form) and back. The change is made on the actor itself, so every list that holds
    /// the actor (the battle's sides, the party) keeps holding it. Change takes off what the actor
    /// wears and holds, keeps its race, body, build and sounds, and gives it those of the new
    /// kind: strength, coordination and speed rolled in the kind's ranges times the stat factor,
    /// maximum HP rolled in the kind's range times the HP factor, the same share of health it
    /// had. The mind (intelligence, creativity, fortune), jobs and skills stay. Revert puts back
    /// what Change kept, wounds of the old body included, again at the share of health the form
    /// had.
    /// </summary>
    [Serializable]
    public class ShapeChanger
    {
        Actor host;
        MonsterTypes changeInto;
        float statMultiplier;
        float hpMultiplier;
        bool changed;

        Race originalRace;
        List<Part> originalBody;
        List<Skill> originalRaceSkills;
        EventSounds originalSounds;
        float originalStrength;
        float originalCoordination;
        float originalSpeed;
        float originalMass;
        float originalSize;

        /// <summary>
        /// Readies the change of the host into the kind. statMultiplier scales the form's
        /// strength, coordination and speed, hpMultiplier its maximum HP; 1 leaves the kind's
        /// rolls as they are.
        /// </summary>
        public ShapeChanger(Actor host, MonsterTypes changeInto, float statMultiplier, float hpMultiplier)
        {
            this.host = host;
            this.changeInto = changeInto;
            this.statMultiplier = statMultiplier;
            this.hpMultiplier = hpMultiplier;
        }

        public Actor Host
        {
            get { return host; }
        }

        public MonsterTypes ChangeInto
        {
            get { return changeInto; }
        }

        /// <summary>
        /// True between Change and Revert.
        /// </summary>
        public bool Changed
        {
            get { return changed; }
        }

        /// <summary>
        /// Makes the host a creature of the new kind and returns it. Calling it again while
        /// changed does nothing more.
        /// </summary>
        public Actor Change()
        {
            if (host == null || changed) return host;

            MonsterTemplate t = MonsterTemplate.Template(changeInto);
            float healthShare = host.MaxHP > 0 ? host.HP / host.MaxHP : 1f;

            TakeOffGear();

            originalRace = host.Race;
            originalBody = host.Body;
            originalRaceSkills = host.RaceSkills;
            originalSounds = host.Sounds;
            originalStrength = host.Strength;
            originalCoordination = host.Coordination;
            originalSpeed = host.Speed;
            originalMass = host.Mass;
            originalSize = host.Size;

            Race form = new Race()
            {
                Name = t.Race,
                MonsterType = t.Type,
                BodyType = t.BodyType,
                CreatureType = t.CreatureType,
                HPRange = new FloatRange(t.HPMaxRange.X, t.HPMaxRange.Y),
                MassRange = new FloatRange(t.MassRange.X, t.MassRange.Y),
                Host = host
            };
            float maxHP = Roll(t.HPMaxRange) * hpMultiplier;
            form.MaxHP = maxHP >= 1f ? maxHP : 1f;

            // The form's own racial abilities, acting for the host.
            List<AbilityMold> racial;
            if (G.RaceAbilities.TryGetValue(t.Type, out racial))
            {
                foreach (AbilityMold a in racial)
                {
                    AbilityMold copy = (AbilityMold)a.Clone();
                    copy.Host = host;
                    form.Abilities.Add(copy);
                }
            }

            List<Skill> formSkills = new List<Skill>();
            List<Skill> skills;
            if (G.RaceSkills.TryGetValue(t.Type, out skills))
            {
                foreach (Skill s in skills)
                {
                    formSkills.Add(new Skill()
                    {
                        Name = s.Name, Description = s.Description, Type = s.Type, Level = s.Level, MaxLevel = s.MaxLevel,
                        AquireCost = s.AquireCost, Cost = s.Cost, InitialLevel = s.InitialLevel,
                        ArmorSkill = s.ArmorSkill, WeaponSkill = s.WeaponSkill, MonsterSkill = s.MonsterSkill
                    });
                }
            }

            host.Race = form;
            host.RaceSkills = formSkills;
            host.Strength = Roll(t.StrengthRange) * statMultiplier;
            host.Coordination = Roll(t.CoordinationRange) * statMultiplier;
            host.Speed = Roll(t.SpeedRange) * statMultiplier;
            if (host.Coordination <= 0) host.Coordination = 0.1f;
            if (host.Speed <= 0) host.Speed = 0.1f;
            float mass = Roll(t.MassRange);
            host.Mass = mass > 0 ? mass : originalMass;
            float size = Roll(t.SizeRange);
            host.Size = size > 0 ? size : originalSize;

            host.Body = form.GetNewBody();
            host.SetCreatureType(form.BodyType);
            host.UpdateMaxBalanceAndCoordination();
            host.HP = host.MaxHP * healthShare;

            EventSounds sounds = host.Gender == Sex.Female && t.FemaleSounds != null && t.FemaleSounds.Struck != null && t.FemaleSounds.Struck.Cue != null
                ? t.FemaleSounds : t.Sounds;
            if (sounds != null) host.Sounds = sounds;

            host.BuildBodyWeapons();
            host.FinalizeAbilities();

            changed = true;
            return host;
        }

        /// <summary>
        /// Gives the host back its own race, body, build and sounds and returns it. The form's
        /// gear, if it put any on, is taken off first. Calling it when not changed does nothing.
        /// </summary>
        public Actor Revert()
        {
            if (host == null || !changed) return host;

            float healthShare = host.MaxHP > 0 ? host.HP / host.MaxHP : 1f;

            TakeOffGear();

            host.Race = originalRace;
            host.Body = originalBody;
            host.RaceSkills = originalRaceSkills;
            host.Sounds = originalSounds;
            host.Strength = originalStrength;
            host.Coordination = originalCoordination;
            host.Speed = originalSpeed;
            host.Mass = originalMass;
            host.Size = originalSize;

            host.SetCreatureType(originalRace.BodyType);
            host.UpdateMaxBalanceAndCoordination();
            host.HP = host.MaxHP * healthShare;
            host.BuildBodyWeapons();
            host.FinalizeAbilities();

            changed = false;
            originalBody = null;
            return host;
        }

        /// <summary>
        /// Takes off everything the host wears and every item (not natural weapon) it holds.
        /// </summary>
        void TakeOffGear()
        {
            if (host.Body == null) return;
            List<Item> gear = new List<Item>();
            foreach (Part p in host.Body)
            {
                if (p.Wearing && p.Worn != null && !gear.Contains(p.Worn)) gear.Add(p.Worn);
                if (p.Wielding && p.Equipped != null && !p.Equipped.BodyItem && !gear.Contains(p.Equipped)) gear.Add(p.Equipped);
            }
            foreach (Item i in gear)
            {
                host.Remove(i);
            }
        }

        static float Roll(Vector2 range)
        {
            if (range.Y <= range.X) return range.X;
            return MyMath.RandomNumber(range.X, range.Y);
        }
    }
}

/*
 * Defines five combat abilities: a passive extra attack after the host attacks, a card-drawing
 * magic attack, a grapple that sets up a tracked condition, and two follow-ups (weapon grab and
 * head-butt) that work only while the host holds a grapple. Each constructor sets the ability's
 * identity and the jobs that use it. ShouldNotBeUsed is the usability check and can set
 * PreferredTarget. Act applies the effect through the Encounter and usually adds attack delay to
 * the current combatant. The three grapple classes find the host's grapple by searching
 * SpellsTracker.ActiveConditions for the host as instigator and a Grapple effect key, and both
 * follow-ups remove that grapple once they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AudioGame1
{
    #region AbilityMolds

    [Serializable]
    public class AbilityDoubleAttack : AbilityMold
    {
        /// <summary>
        /// Trigger chance per skill level: C = activation * level, so level 4 gives .2 and level 20
        /// gives 1.
        /// </summary>
        private float activation = .05f;

        public AbilityDoubleAttack()
        {
            Name = "Double Attack";
            UsedBy.Add(Jobs.Fighter, 1);
            Disposition = AudioGame1.Disposition.Harmful;
            Type = AbilityTypes.Passive;
            Activation = AbilityPassiveActivation.AfterAttack;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
        }

        /// <summary>
        /// Runs on encounter events, and the sender must be the Encounter. It only fires for a
        /// living target, an attacker with a job, and an attacker that is this ability's Host.
        /// </summary>
        public override void OnEncounterEvent(object sender, EncounterEventArgs e)
        {
            Encounter enc = (Encounter)sender;
            if (e.Target.Dead || e.Attacker.Job == null)
                return;
            // Takes the first DoubleAttack skill, or null when the attacker has none, which ends
            // the handler.
            Skill skill = e.Attacker.GetSkills().Where(s => s.Value.Type == SkillTypes.DoubleAttack).Select(s => s.Value).FirstOrDefault();
            if (skill == null)
                return;
            float C = activation * skill.Level;
            // Because of short-circuiting, the random roll happens only when the attacker is the
            // Host.
            if (e.Attacker == Host && MyMath.RandomNumber(0, 1) <= C)
            {
                G.SpeakAsync("Double attack!");
                // The extra fight reuses the original target, location and attacking part.
                enc.Fight(new AttackAttributes { Attacker = e.Attacker, Defender = e.Target, Location = e.AttackLocation, AttackingPart = e.AttackingPart, Encounter = enc });
            }
        }
    }

    [Serializable]
    public class AbilityDrawCard : AbilityMold
    {
        /// <summary>
        /// Act overwrites this with the Clairvoyance level, so the initial 1 holds only until the
        /// first Act.
        /// </summary>
        private int cardsToDraw = 1;

        public AbilityDrawCard()
        {
            Name = "Draw Card";
            UsedBy.Add(Jobs.FortuneTeller, 1);
            Disposition = AudioGame1.Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
        }

        /// <summary>
        /// Looks only at ability points: thingToAssess is ignored and no PreferredTarget is chosen.
        /// </summary>
        public override bool ShouldNotBeUsed(Object thingToAssess)
        {
            if (Host.AbilityPoints < AbilityPointCost)
            {
                return true;
            }
            else
                return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            base.Act(aa);
            Encounter enc = aa.Encounter;
            Actor t = aa.Target;
            List<Actor> targets = new List<Actor>();
            targets.Add(t);
            JobFortuneTeller j;
            // First throws when the host has no FortuneTeller job, and the cast needs that job to
            // be a JobFortuneTeller.
            j = (JobFortuneTeller)Host.Job.Where(p => p.Type == Jobs.FortuneTeller).First<Job>();
            // Draws one card per Clairvoyance level, so the host must have that skill.
            cardsToDraw = Host.GetSkills()[SkillTypes.Clairvoyance].Level;
            G.soundBank.PlayCue("CardsShuffle");
            JobFortuneTellerCard c;
            for (int n = 0; n < cardsToDraw; n++)
            {
                // Stops drawing once the target dies, so later cards add no damage or delay.
                if (t.Dead)
                    return;
                c = j.GetRandomCard();
                try
                {
                    G.Speak(new SpeakAttributes { Text = "|0| drew |1|.", Item0 = Host.Name, Item1 = c.Name, NoAsync = true });
                }
                catch { }// evil but life is short.
                G.soundBank.PlayCue("SwordShing");
                MagicMold s = new MagicMold { Element = JobFortuneTellerCard.CardElement(c), Name = "Power of the " + c.Name };
                // The upper damage bound is 15 plus the major arcana value for a major card,
                // otherwise the minor arcana value. For example, major value 3 gives a range of 1
                // to 18.
                FloatRange range = new FloatRange(1, (int)(c.IsMajorArcana ? (FortuneTellerCards)(15 + (int)c.MajorArcana) : c.MinorArcana));
                // Delay is added inside the loop, so drawing three cards costs three attack
                // delays.
                enc.CurrentCombatant.Delay += enc.ComputeDelay(enc.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
                enc.MagicAttack(new MagicAttackAttributes { Caster = Host, CantMiss = true, DamageRange = range, Spell = s, Location = PartLocation.Random, Targets = targets });
            }
        }
    }

    [Serializable]
    public class AbilityGrapple : AbilityMold
    {

        public AbilityGrapple()
        {
            Name = "Grapple";
            UsedBy.Add(Jobs.Brawler, 1);
            Disposition = AudioGame1.Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Debuff;

            // Links this ability to the Grapple skill.
            RelatedSkills.Add(SkillTypes.Grapple);
        }

        /// <summary>
        /// Reports unusable on standard failures, when the host already holds a grapple, or when no
        /// foe is at most twice the host's size. Otherwise it picks a random eligible foe as
        /// PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(Object thingToAssess)
        {
            Encounter enc = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(enc, AbilityID, Host))
                return true;
            // Conditions instigated by the host whose effect contains Grapple. The same query in
            // the follow-up abilities finds this grapple.
            var grappleConditions = from g in enc.SpellsTracker.ActiveConditions
                                   where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                   select g;
            if (grappleConditions.Count() > 0)
                return true;
            // Excludes the host itself. A host of size 3 can target foes up to size 6.
            var foes = enc.GetMyEnemyList(Host).Where(g => g.ID != Host.ID && g.Size <= Host.Size * 2).ToList();
            if (foes.Count == 0)
                return true;
            PreferredTarget = foes[MyMath.RandomInt(0, foes.Count)];
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // Rechecks the size limit against the actual target and returns before base.Act when
            // it fails.
            if (aa.Target.Size > Host.Size * 2)
            {
                G.SpeakAsync(aa.Target.Name + " is too large for " + Host.Name + " to grapple.");
                return;
            }
            var grappleConditions = from g in aa.Encounter.SpellsTracker.ActiveConditions
                                    where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                    select g;
            // break their other grapple
            foreach (var gc in grappleConditions)
            {
                G.SpeakAsync(Host.Name + " breaks their grip on " + ((Actor)gc.Value.Target).Name + ".");
                gc.Value.Remove();
            }
            // base.Act runs only after any earlier grip has been broken.
            base.Act(aa);
            Encounter enc = aa.Encounter;
            Actor t = aa.Target;
            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
            // The value is 0; the grapple queries test only whether the Grapple key is present.
            effects.Add(SpellEffects.Grapple, 0);
            // Takes the current G.Spell_ID and then increments the global counter. The long
            // duration is paired with fading after battle.
            SpellEffect e = new SpellEffect
            {
                Caster = Host,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets=new List<Actor>{t},
                Name = "Grapple"
            };
            // Each turn the target has a 30% chance to lose its action, and Hide is blocked. The
            // condition never expires on its own. It ends when the instigator dies, on death, or
            // when a follow-up ability removes it.
            ConditionGrapple c = new ConditionGrapple
            {
                MissedTurns = 3,
                ActiveTurns = 20,
                Target = t,
                ChanceToMissTurn = .3f,
                HasChanceToMissTurn = true,
                MissedTurnMessage = t.Name + " is being grappled by " + Host.Name + " and unable to act!",
                FadesOnAction = false,
                FadesOnHit = false,
                AffectsMeleeAccuracyDefensively = true,
                MeleeAccuracyChangeDefensively = .01f,
                NeverExpires = true,
                Precondition = "being grappled by " + Host.Name,
                HasPrecondition = true,
                FadesWhenInstigatorDies = true,
                Instigator = Host,
                Effect=e,
                PreventedAbilities = new List<AbilityID> { AbilityID.Hide },
                RemovesOnDeath=true
            };
            // The mold returned by Apply is what gets tracked, which makes it visible to the
            // grapple queries above.
            ConditionMold cm = c.Apply(t, c);
            enc.SpellsTracker.TrackCondition(cm);
            enc.CurrentCombatant.Delay += enc.ComputeDelay(enc.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }
    }

    [Serializable]
    public class AbilityGrappleDisarm : AbilityMold
    {
        public AbilityGrappleDisarm()
        {
            Name = "Grab Weapon";
            UsedBy.Add(Jobs.Brawler, 1);
            Disposition = AudioGame1.Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Debuff;
            // No target is needed because the target comes from the host's active grapple.
            DoesntRequireTarget = true;
            RelatedSkills.Add(SkillTypes.GrabWeapon);
            IsCompoundAbility = true;
        }

        /// <summary>
        /// Usable only when the host has a usable limb, holds a grapple, and the grappled actor
        /// wields at least one weapon. That actor then becomes PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(Object thingToAssess)
        {
            Encounter enc = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(enc, AbilityID, Host))
                return true;
            var hands = Host.Body.Where(p => p.Type == PartType.Limb && !p.Useless);
            if (hands.Count() == 0)
                return true;
            var grappleCondition = (from g in enc.SpellsTracker.ActiveConditions
                                   where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                   select g.Value).FirstOrDefault();
            if (grappleCondition != null)
            {
                var di = (from w in ((Actor)grappleCondition.Target).GetWieldedWeapons(QualityTypes.NoBody)
                         select w);
                if (di.Count() == 0)
                    return true;
                else
                {
                    PreferredTarget = grappleCondition.Target;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Menu visibility depends only on holding a grapple. It also sets PreferredTarget as a
        /// side effect.
        /// </summary>
        public override bool ShouldShowUpInMenu(SpellTracker tracker)
        {
            var grappleCondition = (from g in tracker.ActiveConditions
                                    where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                    select g.Value).FirstOrDefault();
            if (grappleCondition != null)
            {
                PreferredTarget = grappleCondition.Target;
                return true;
            }
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            var hand = Host.Body.Where(p => p.Type == PartType.Limb && !p.Useless).FirstOrDefault();
            if(hand==null)
            {
                G.SpeakAsync(Host.Name + " is lacking limbs to grab with.");
                return;
            }
            var grappleCondition = (from g in aa.Encounter.SpellsTracker.ActiveConditions
                                   where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                   select g.Value).FirstOrDefault();

            // There is no null check here, so Act relies on the host holding a grapple.
            Actor t = (Actor)grappleCondition.Target;
            // Weapons are counted here from body parts that wield equipped items, not from
            // GetWieldedWeapons as in ShouldNotBeUsed.
            var w=t.Body.Where(p=>p.Wielding && p.Equipped!=null).ToList<Part>();
            if(w.Count==0)
            {
                G.SpeakAsync(t.Name + " has no weapons!");
                return;
            }
            aa.Target = t;
            base.Act(aa);

            // The grab succeeds when the roll exceeds this chance. Equal strengths give .5, and a
            // target twice as strong as the host gives 1.
            float chance = .5f * (t.CurrentStrength / Host.CurrentStrength );
            if (MyMath.RandomNumber(0, 1) > chance)
            {
                var grabbed = w[MyMath.RandomInt(0, w.Count)].Equipped;
                G.SpeakAsync(Host.Name + " successfully grabs " + SH.AAn(grabbed.Name) + grabbed.Name + "!");
                // The item leaves the target's body first, then its inventory, through the player
                // path for the player character.
                t.Remove(grabbed);
                if (t.IsPlayerCharacter)
                {
                    Inventory.PlayerItemRemove(Player.GetPlayer(), grabbed);
                }
                else
                    t.Inv.Items.Remove(grabbed);
                if (Host.IsPlayerCharacter)
                {
                    Inventory.PlayerItemAdd(Player.GetPlayer(), grabbed);
                }
                else
                {
                    Host.Inv.Items.Add(grabbed);
                    // A non-player host considers equipping the item only when it has the skill
                    // that uses it.
                    if (Host.HasSkill(grabbed.UseSkill))
                    {
                        // b averages IsBetter over the host's wielded weapons, and the host equips
                        // when the average exceeds 1. Scores of 1.5 and 0.7 average 1.1, so it
                        // equips. With nothing wielded, b stays 0.
                        float b = 0;
                        foreach(Item x in Host.GetWieldedWeapons(QualityTypes.NoBody))
                        {
                            b += x.IsBetter(grabbed);
                        }
                        if (Host.GetWieldedWeapons(QualityTypes.NoBody).Count > 1)
                            b /= Host.GetWieldedWeapons(QualityTypes.NoBody).Count;
                        if (b> 1)
                        {
                            Host.Equip(grabbed);
                            G.SpeakAsync(Host.Name + " equips the " + grabbed.Name + ".");
                        }
                    }
                }
            }
            else
            {
                G.SpeakAsync(Host.Name + " fails to grab anything.");
            }
            // The grapple ends on success or failure. The earlier returns (no limb, no weapons)
            // keep the grapple and add no delay.
            grappleCondition.Remove();
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }
    }

    [Serializable]
    public class AbilityHeadButt : AbilityMold
    {
        public AbilityHeadButt()
        {
            Name = "Head-Butt";
            UsedBy.Add(Jobs.Brawler, 1);
            Disposition = AudioGame1.Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            DoesntRequireTarget = true;
            RelatedSkills.Add(SkillTypes.HeadButt);
            IsCompoundAbility = true;
        }

        public override bool ShouldNotBeUsed(Object thingToAssess)
        {
            Encounter enc = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(enc, AbilityID, Host))
                return true;
            // A usable head is required for the butt.
            var heads = Host.Body.Where(p => p.Type == PartType.Head && !p.Useless);
            if (heads.Count() == 0)
                return true;
            var grappleCondition = (from g in enc.SpellsTracker.ActiveConditions
                                    where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                    select g.Value).FirstOrDefault();
            // Unlike the menu check, this also requires the grappled target to be alive.
            if (grappleCondition != null && !((Actor)grappleCondition.Target).Dead)
            {
                PreferredTarget = grappleCondition.Target;
                return false;
            }
            return true;
        }

        public override bool ShouldShowUpInMenu(SpellTracker tracker)
        {
            var grappleCondition = (from g in tracker.ActiveConditions
                                    where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                    select g.Value).FirstOrDefault();
            if (grappleCondition != null)
            {
                PreferredTarget = grappleCondition.Target;
                return true;
            }
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            var head = Host.Body.Where(p => p.Type == PartType.Head && !p.Useless).FirstOrDefault();
            if (head == null)
            {
                G.SpeakAsync(Host.Name + " is lacking a head to butt with.");
                return;
            }
            var grappleCondition = (from g in aa.Encounter.SpellsTracker.ActiveConditions
                                    where g.Value.Instigator != null && g.Value.Instigator.ID == Host.ID && g.Value.Effect.Effects.Keys.Contains(SpellEffects.Grapple)
                                    select g.Value).FirstOrDefault();

            // As with Grab Weapon, this relies on the host holding a grapple, because
            // grappleCondition is not checked for null.
            Actor t = (Actor)grappleCondition.Target;
            
            aa.Target = t;
            base.Act(aa);

            // The target may lack a head, and the attack then hits a random location.
            Part tHead = t.Body.Where(h => h.Type == PartType.Head).FirstOrDefault();

            // A temporary club acts as the head-butt. Its damage is 15 times the host's strength,
            // so strength 4 gives 60. Its material comes from the host's first body part.
            Item attack = ItemMaker.Weapon(new WeaponAttributes { Creator = Host.Race.MonsterType, Quality = 1f, Type = WeaponTypes.Club });
            attack.Parameters.Damage = 15 * Host.CurrentStrength;
            attack.Parameters.M = Host.Body[0].M.Copy();
            // Headgear adds its defence material hardness to the blow, and a bare head adds 1.
            if (head.Wearing)
            {
                attack.Parameters.M.Hardness += head.Worn.Parameters.DefenseMaterial.Hardness;
            }
            else
                attack.Parameters.M.Hardness += 1;
            attack.EquippedBy = head;
            if (tHead != null)
            {
                // CantMiss and AttackAlreadySetup pass the prepared club straight through, aimed
                // at the target's head.
                aa.Encounter.DoAttack(new AttackAttributes
                {
                    Attacker = Host,
                    Defender = aa.Target,
                    AttackingPart = head,
                    CantMiss = true,
                    TargetPart = tHead,
                    Item = attack,
                    AttackAlreadySetup = true,
                    Encounter=aa.Encounter
                });
            }
            else
                aa.Encounter.DoAttack(new AttackAttributes
                {
                    Attacker = Host,
                    Defender = aa.Target,
                    AttackingPart = head,
                    CantMiss = true,
                    Location=PartLocation.Random,
                    Item = attack,
                    AttackAlreadySetup = true,
                    Encounter=aa.Encounter
                });
            attack = null;
            // The grapple is released after the butt. Battle completion is checked before the
            // host's delay is added.
            grappleCondition.Remove();
            aa.Encounter.CheckBattleCompletion(Player.GetPlayer());
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }
    }
    #endregion
}

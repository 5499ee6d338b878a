using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace AudioGame1.Tests
{
    /// <summary>
    /// What spells, abilities and conditions do when used in a battle the game starts
    /// (StartEncounter), through the battle menus and the encounter's turns, and those cast
    /// outside battle.
    /// </summary>
    [Collection("Game")]
    public class SpellTests
    {
        readonly GameHarness h;
        public SpellTests(GameHarness harness) { h = harness; }

        static SpellTracker Tracker { get { return G.SpellTracker; } }

        /// <summary>
        /// A new mage who also knows these as racial abilities, which the battle menus list, at a
        /// skill level no target resists and with MP to spare.
        /// </summary>
        Actor MageWith(params AbilityMold[] known)
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Mage);
            foreach (AbilityMold a in known)
            {
                a.Racial = true;
                hero.Race.Abilities.Add(a);
            }
            Learn(hero, SkillTypes.BanishUndead, SkillTypes.Distract, SkillTypes.Paralyze, SkillTypes.Curse, SkillTypes.Hide, SkillTypes.Regeneration);
            hero.MP = 1000;
            hero.AbilityPoints = 10;
            return hero;
        }

        static void Learn(Actor a, params SkillTypes[] skills)
        {
            foreach (SkillTypes t in skills) a.RaceSkills.Add(new Skill { Type = t, Level = 7 });
        }

        /// <summary>A goblin with no ability points, so a job's technique (a shaman's Animal Form) does not change it before it is held.</summary>
        static Actor Goblin() { return new Actor(MonsterTemplate.Template(MonsterTypes.Goblin), false) { AbilityPoints = 0 }; }

        static void Wound(Actor a)
        {
            foreach (Part p in a.Body) p.HP = p.MaxHP / 2;
            a.HP = a.Body.Sum(p => p.HP);
        }

        void Fight(params Actor[] foes) { h.Call("StartEncounter", EncounterTypes.None, null, foes.ToList()); }

        /// <summary>Runs the battle until this hero has its battle menu; other heroes defend.</summary>
        void TurnOf(Actor hero)
        {
            for (int i = 0; i < 500; i++)
            {
                if (!h.Encounter.Active) break;
                if (G.ActiveMenu.Type == MenuType.Battle && !G.ActiveMenu.Wait && h.Encounter.HeroInAction.Ready)
                {
                    if (h.Encounter.HeroInAction == hero) return;
                    h.Choose(1);
                }
                else h.Tick();
            }
            Assert.True(false, hero.Name + " got no turn");
        }

        void Defend(Actor hero) { TurnOf(hero); h.Choose(1); }

        void Cast(MagicMold spell, Actor target)
        {
            h.Choose(8);
            h.ChooseElement(e => e == spell);
            h.ChooseElement(e => e == target);
        }

        void Use(AbilityMold tech, Actor target = null)
        {
            h.Choose(9);
            h.ChooseElement(e => e == tech);
            if (target != null) h.ChooseElement(e => e == target);
        }

        /// <summary>A foe's spell, cast as the encounter's AI casts it.</summary>
        void FoeCasts(MagicMold spell, Actor foe, Actor target)
        {
            foe.MP = 1000;
            spell.Caster = foe;
            Assert.True(spell.Cast(new CastAttributes { Target = target, Encounter = h.Encounter, Location = PartLocation.Random, SpellTracker = Tracker, Caster = foe }).SpellCast);
        }

        [Fact]
        public void UnholyLightHurtsTheLivingAndFeedsTheUndeadWhileBanishingTakesOnlyTheUndead()
        {
            var light = new MagicUnholyLight();
            var banish = new MagicBanishUndead();
            Actor hero = MageWith(light, banish);
            hero.Speed = 1000; // the foes wait
            Actor goblin = Goblin(), skeleton = Goblin();
            skeleton.TurnIntoUndead(UndeadTypes.Skeleton, false);
            Wound(skeleton);
            Fight(goblin, skeleton);
            TurnOf(hero);
            h.Heard();

            // Banishing the living is refused before any MP is spent, and the turn is kept.
            Cast(banish, goblin);
            Assert.Contains("Banish Undead failed. " + goblin.Name + " is not undead.", h.Heard());
            Assert.Equal(1000, hero.MP);
            Assert.Equal(MenuType.BattleMagic, G.ActiveMenu.Type);

            float hp = goblin.HP;
            h.ChooseElement(e => e == light);
            h.ChooseElement(e => e == goblin);
            Assert.True(goblin.HP < hp);
            Assert.Equal(1000 - 15, hero.MP);

            TurnOf(hero);
            hp = skeleton.HP;
            Cast(light, skeleton);
            Assert.Contains(skeleton.Name + " drinks in the unholy light and grows stronger!", h.Heard());
            Assert.True(skeleton.HP > hp);

            TurnOf(hero);
            Cast(banish, skeleton);
            Assert.Contains(skeleton.Name + " is banished from this world!", h.Heard());
            Assert.True(skeleton.Dead);
            Assert.Equal(banish.Name, skeleton.DeathDetails.FatalSpell.Name);
        }

        [Fact]
        public void ControlSpellsHoldTheTargetOnItsTurnsAndBerzerkFightsOnItsOwnUntilTheBattleEnds()
        {
            var paralyze = new MagicParalyze();
            var distract = new MagicDistract();
            var curse = new MagicCurse();
            Actor hero = MageWith(paralyze, distract, curse);
            Actor goblin = Goblin();
            Fight(goblin);
            TurnOf(hero);
            h.Heard();
            Cast(paralyze, goblin);
            Assert.Contains(goblin.Name + " is paralyzed!", h.Heard());
            float hp = hero.HP;
            TurnOf(hero);
            Cast(distract, goblin);
            TurnOf(hero);
            Cast(curse, goblin);
            string heard = h.Heard();
            Assert.Contains(goblin.Name + " is distracted!", heard);
            Assert.Contains(goblin.Name + " is cursed!", heard);
            Assert.Contains(goblin.Name + " is unable to move!", heard);

            // Distraction (3 + 7 turns) and the curse (2 + 7) run out on the goblin's own turns,
            // all of which the paralysis (21 or more) takes from it. The goblin may get more than
            // one turn between the two casts, so either may run out first.
            for (int i = 0; i < 30 && !(heard.Contains("is no longer distracted") && heard.Contains("is no longer cursed")); i++)
            {
                Defend(hero);
                heard += h.Heard();
            }
            Assert.Contains(goblin.Name + " is no longer cursed!", heard);
            Assert.Contains(goblin.Name + " is no longer distracted.", heard);
            Assert.False(Tracker.EffectActiveOnActor(SpellEffects.Distract, goblin) || Tracker.EffectActiveOnActor(SpellEffects.Curse, goblin));
            Assert.True(Tracker.EffectActiveOnActor(SpellEffects.Paralyze, goblin));
            Assert.Equal(hp, hero.HP);

            // Berzerk takes the hero out of the player's hands: the battle goes on with no choice
            // made, and the hero gets its control back when the battle ends.
            TurnOf(hero);
            Wound(goblin);
            Learn(goblin, SkillTypes.Berzerk);
            FoeCasts(new MagicBerzerk(), goblin, hero);
            Assert.Contains("Ann Tester flies into a berzerk rage!", h.Heard());
            Assert.True(hero.AIOnly);
            h.Choose(1); // the turn it was cast in is still the player's
            for (int i = 0; i < 300 && h.Encounter.Active; i++) h.Tick();
            Assert.True(goblin.Dead && !hero.Dead);
            Assert.Contains("Ann Tester calms down.", h.Heard());
            Assert.False(hero.AIOnly || hero.ForcedAI);
        }

        [Fact]
        public void PolymorphMakesAnAnimalForSomeTurnsThenGivesBackTheOwnFormAndGear()
        {
            var paralyze = new MagicParalyze();
            var polymorph = new MagicPolymorph();
            Actor hero = MageWith(paralyze, polymorph);
            Learn(hero, SkillTypes.Polymorph);
            Actor goblin = Goblin();
            Item sword = ItemMaker.Sword();
            goblin.Inv.Items.Add(sword);
            goblin.Equip(sword);
            string name = goblin.Name;
            Race race = goblin.Race;
            var body = goblin.Body;
            Fight(goblin);
            TurnOf(hero);
            Cast(paralyze, goblin); // so it waits out the spell without harm
            float hp = goblin.HP;
            TurnOf(hero);
            h.Heard();

            Cast(polymorph, goblin);
            Assert.Contains(name + " is turned into a", h.Heard());
            Assert.Equal(CreatureType.Animal, goblin.Race.CreatureType);
            Assert.NotSame(body, goblin.Body);
            Assert.DoesNotContain(sword, goblin.GetWieldedWeapons(QualityTypes.NoBody));
            Assert.Equal(hp, goblin.HP, 2);

            // Two turns plus one per level (7) of the goblin's own, then its true form is back.
            string heard = "";
            for (int i = 0; i < 30 && !heard.Contains(name + " returns to"); i++)
            {
                Assert.Equal(CreatureType.Animal, goblin.Race.CreatureType);
                Defend(hero);
                heard += h.Heard();
            }
            Assert.Contains(name + " returns to", heard);
            Assert.Same(race, goblin.Race);
            Assert.Same(body, goblin.Body);
            Assert.Contains(sword, goblin.GetWieldedWeapons(QualityTypes.NoBody));
            Assert.Equal(hp, goblin.HP, 2);
            Assert.False(Tracker.EffectActiveOnActor(SpellEffects.Polymorphed, goblin));
        }

        [Fact]
        public void RestoreLiftsAfflictionsHidingMakesTheNextBlowSureAndSubDivideSplitsOnce()
        {
            var hide = new AbilityHide();
            var restore = new AbilityRestore();
            var divide = new AbilityDivide();
            var curse = new MagicCurse();
            var charm = new MagicCharm();
            Actor hero = MageWith(hide, restore, divide, curse, charm);
            hero.RaceSkills.Add(new Skill { Type = SkillTypes.Charm, Level = 8 }); // a level no roll resists
            hero.Speed = 1000; // the foes wait
            // A staff that paralyzes whatever it strikes.
            Item staff = ItemMaker.Weapon(new WeaponAttributes { Type = WeaponTypes.Staff, Quality = 1f, Creator = MonsterTypes.Human });
            staff.Body[0].Effect = new ConditionParalysis { ProcChance = 1f };
            staff.CalculateEffects();
            hero.Inv.Items.Add(staff);
            hero.Equip(staff);
            Actor goblin = Goblin(), bear = new Actor(MonsterTemplate.Template(MonsterTypes.Bear), false);
            Learn(goblin, SkillTypes.Distract, SkillTypes.Curse);
            Fight(goblin, bear);
            TurnOf(hero);

            FoeCasts(new MagicDistract(), goblin, hero);
            FoeCasts(new MagicCurse(), goblin, hero);
            Wound(hero);
            float hp = hero.HP;
            h.Heard();
            Use(restore, hero);
            string heard = h.Heard();
            Assert.Contains("Ann Tester is no longer distracted.", heard);
            Assert.Contains("Ann Tester is no longer cursed!", heard);
            Assert.False(Tracker.EffectActiveOnActor(SpellEffects.Distract, hero) || Tracker.EffectActiveOnActor(SpellEffects.Curse, hero));
            Assert.Equal(hp + hero.Body.Sum(p => p.MaxHP) / 4, hero.HP, 2);

            // A cursed bear takes the best of every blow, so the staff's blow always wounds it.
            TurnOf(hero);
            Cast(curse, bear);
            TurnOf(hero);
            Use(hide);
            Assert.Contains("Ann Tester slips into the shadows.", h.Heard());
            TurnOf(hero);
            Assert.True(Tracker.EffectActiveOnActor(SpellEffects.Hidden, hero));
            // The hidden hero's unaimed blow lands, so the staff's paralysis takes hold.
            h.Choose(0);
            h.ChooseElement(e => e == bear);
            Assert.Contains(bear.Name + " is paralyzed!", h.Heard());
            Assert.True(Tracker.EffectActiveOnActor(SpellEffects.Paralyze, bear));
            Assert.False(Tracker.EffectActiveOnActor(SpellEffects.Hidden, hero), "hiding ends when the hero acts");

            // A charmed goblin that the bear restores is back on its own side for good.
            TurnOf(hero);
            Cast(charm, goblin);
            Assert.True(goblin.AI.TargetNPC);
            new AbilityRestore().Act(new AbilityAttributes { Encounter = h.Encounter, Target = goblin, ActingActor = bear });
            Assert.Contains(goblin.Name + " is no longer charmed!", h.Heard());
            TurnOf(hero);
            Assert.False(goblin.AI.TargetNPC);

            // A foe weighing Empower picks one of its own side.
            var empower = new MagicEmpower { Caster = goblin };
            goblin.MP = 1000;
            Assert.False(empower.ShouldNotBeUsed(h.Encounter));
            Assert.Contains((Actor)empower.PreferredTarget, h.Encounter.Foes);

            TurnOf(hero);
            Use(divide);
            Assert.Contains("Ann Tester splits in two!", h.Heard());
            Assert.Equal(2, h.Encounter.Heroes.Count);
            TurnOf(hero);
            Use(divide);
            Assert.Contains("Ann Tester has already multiplied.", h.Heard());
            Assert.Equal(2, h.Encounter.Heroes.Count);
        }

        [Fact]
        public void OutsideBattleLocateSecretFindsNearbySecretsAndRegenerationHealsOverTime()
        {
            var locate = new MagicLocateSecret();
            var regen = new MagicRegeneration();
            Actor hero = MageWith();
            hero.Job[0].Abilities.Add(locate);
            hero.Job[0].Abilities.Add(regen);
            Dungeon d = G.Dungeon[h.Player.Floor];
            Point at = h.Player.Position;
            var passages = (from x in Enumerable.Range(0, d.InflatedGrid.GetLength(0))
                            from y in Enumerable.Range(0, d.InflatedGrid.GetLength(1))
                            let c = d.InflatedGrid[x, y]
                            where c != null && c.Visited && !c.Room
                            orderby Math.Max(Math.Abs(x - at.X), Math.Abs(y - at.Y))
                            select c).ToList();
            Cell near = passages.First(), far = passages.Last();
            near.Hidden = far.Hidden = true;
            h.Heard();

            CastOutsideBattle(hero, MagicSchoolType.General, locate);
            Assert.Contains("Ann Tester senses hidden passage nearby!", h.Heard());
            Assert.False(near.Hidden);
            Assert.True(far.Hidden);
            Assert.Equal(1000 - 10, hero.MP);

            // Identify costs its MP, and a boss's corpse refuses to rise before any is spent.
            var identify = new MagicIdentify { Caster = hero };
            var summon = new MagicSummonSkeleton { Caster = hero };
            hero.Job[0].Abilities.Add(identify);
            hero.Job[0].Abilities.Add(summon);
            Item sword = ItemMaker.Sword();
            sword.Identified = false;
            sword.IdentifiedName = "Sword of Justice";
            Inventory.PlayerItemAdd(h.Player, sword);
            CastOutsideBattle(hero, MagicSchoolType.General, identify, sword);
            Assert.True(sword.Identified);
            Assert.Equal(1000 - 10 - 10, hero.MP);
            Actor boss = Goblin();
            boss.Challenge = ChallengeType.Boss;
            boss.Kill();
            CastOutsideBattle(hero, MagicSchoolType.Necromancy, summon, Player.GetPlayerLocationInventory().Items.Single(i => i.CorpseOwner == boss), false);
            Assert.Contains("too much will power", h.Heard());
            Assert.True(boss.Dead);
            Assert.Equal(UndeadTypes.None, boss.Undead);

            Wound(hero);
            float hp = hero.HP;
            CastOutsideBattle(hero, MagicSchoolType.Nature, regen);
            Assert.Contains("Ann Tester's wounds begin to close.", h.Heard());
            for (int i = 0; i < 120; i++) h.Tick();
            Assert.True(hero.HP > hp, "no wound closed");
            Assert.Contains("Regeneration has worn off Ann Tester.", h.Heard());
            Assert.False(Tracker.EffectActiveOnActor(SpellEffects.Regeneration, hero));
        }

        // A poison tick that kills the last foe ends the battle in the middle of the tracker's
        // update; what fades after battle still fades.
        [Fact]
        public void APoisonedFoesDeathEndsTheBattleAndLiftsTheCurseOnTheHero()
        {
            var paralyze = new MagicParalyze();
            Actor hero = MageWith(paralyze);
            Actor goblin = Goblin();
            Learn(goblin, SkillTypes.Curse);
            Fight(goblin);
            TurnOf(hero);
            Cast(paralyze, goblin);
            FoeCasts(new MagicCurse(), goblin, hero);
            Part heart = goblin.Body.First(p => p.Fatal);
            heart.HP = 1;
            var poison = new ConditionPoison();
            Tracker.TrackCondition(poison.Apply(goblin, heart, poison));
            h.Heard();
            for (int i = 0; i < 300 && h.Encounter.Active; i++)
            {
                if (G.ActiveMenu.Type == MenuType.Battle && !G.ActiveMenu.Wait && h.Encounter.HeroInAction.Ready) h.Choose(1);
                else h.Tick();
            }
            string heard = h.Heard();
            Assert.Contains("dies from acute poisoning", heard);
            Assert.Contains("Ann Tester is no longer cursed!", heard);
            Assert.False(Tracker.EffectActiveOnActor(SpellEffects.Curse, hero));
        }

        /// <summary>M, the caster, the school, the spell and the target (the caster if none is given), as the magic menu goes.</summary>
        void CastOutsideBattle(Actor hero, MagicSchoolType school, MagicMold spell, object target = null, bool cast = true)
        {
            h.Call("MagicMenu");
            h.ChooseElement(e => e == hero);
            h.Choose((int)school);
            h.ChooseElement(e => e == spell);
            h.ChooseElement(e => e == (target ?? hero));
            Assert.Equal(cast, !G.ActiveMenu.Active);
        }

        // Enfeeble weakens the foe it is cast on, not the others: the hero's blow, drawn with the
        // same luck, is as hard as before.
        [Fact]
        public void EnfeeblingAFoeLeavesTheHerosBlowAsItWas()
        {
            var enfeeble = new MagicEnfeeble();
            Actor hero = MageWith(enfeeble);
            Learn(hero, SkillTypes.Enfeeble);
            Actor weak = Goblin(), other = Goblin();
            Fight(weak, other);
            Part hand = hero.Body.First(p => p.CanWield);
            var any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
            Func<int, float> blow = luck =>
            {
                var engine = new CombatEngine();
                typeof(CombatEngine).GetField("r", any).SetValue(engine, new Random(luck));
                typeof(MyMath).GetField("m_Rand", any).SetValue(null, new Random(luck));
                other.BodyPosition = BodyPositions.Standing;
                return engine.Attack(new AttackAttributes { Item = hand.Equipped ?? hand.BodyItem, AttackingPart = hand, TargetPart = other.Body[0], Attacker = hero, Defender = other, Encounter = h.Encounter }).Damage;
            };
            // The first luck that lands a blow.
            int seed = Enumerable.Range(1, 100).First(k => blow(k) > 0);
            float before = blow(seed);
            enfeeble.Cast(new CastAttributes { Target = weak, Encounter = h.Encounter, Location = PartLocation.Random, SpellTracker = Tracker, Caster = hero });
            Assert.True(Tracker.EffectActiveOnActor(SpellEffects.Enfeeble, weak));
            Assert.Equal(before, blow(seed));
            typeof(MyMath).GetField("m_Rand", any).SetValue(null, new Random());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Speech;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using System.Threading;
using System.Net;
using System.Collections.Specialized;
using System.Windows.Forms;
using Keys = Microsoft.Xna.Framework.Input.Keys;
namespace AudioGame1
{
    public partial class Game1:Game
    {
        /// <summary>
        /// Ends the acting hero's turn after an action, or with endTurn false hands the same hero
        /// its battle menu again (after choosing ammunition, or backing out of a battle menu).
        /// Ending the turn charges the delay to the hero's combatant and leaves a waiting battle
        /// menu, so the encounter moves on to whoever acts next. A battle the action has just won,
        /// fled or lost gets no new menu.
        /// </summary>
        void NextTurn(int delay, bool endTurn)
        {
            // If the action ended the game, its menus are not touched.
            if (gameEnded) return;
            if (!endTurn)
            {
                if (!encounter.Active || encounter.HeroInAction == null) return;
                // GetBattleMenu makes the hero's menu the active one.
                encounter.HeroInAction.GetBattleMenu();
                return;
            }
            encounter.CheckBattleCompletion(player);
            if (gameEnded) return;
            if (!encounter.Active)
            {
                if (G.ActiveMenu != null) G.ActiveMenu.Active = false;
                return;
            }
            var hero = encounter.HeroInAction;
            G.ActiveMenu = new Menu();
            G.ActiveMenu.AddSelection(new MenuItem("None", 0));
            G.ActiveMenu.Type = MenuType.Battle;
            G.ActiveMenu.CanCancel = false;
            G.ActiveMenu.ReturnToPrevious = false;
            G.ActiveMenu.WaitOne = true;
            G.ActiveMenu.Changed = true;
            G.ActiveMenu.Active = true;
            if (encounter.BattleQueue.Count > 1) G.ActiveMenu.Changed = true;
            if (encounter.BattleQueue.Count == 0) G.ActiveMenu.Wait = true;
            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, delay);
            // A hero's action ends as an AI fighter's does: a turn towards the next ability point,
            // and conditions that fade on action fade.
            hero.AdvanceTurnForAbilityPoints();
            encounter.FireOnTakenAction(hero);
            hero.Ready = false;
        }

        /// <summary>
        /// Casts the acting hero's spell in battle at the target chosen in the active menu (the
        /// hero itself for a spell that needs none), aimed at the body part whose number key is
        /// held. A failed cast speaks why and costs no turn; a spell that needs more menus goes on
        /// in its stage menus, which finish the turn.
        /// </summary>
        void CastSpellInEncounter(KeyboardState kbs, MagicMold spell)
        {
            var caster = encounter.HeroInAction;
            var chosenLocation = encounter.Target(kbs);
            object target = spell.DoesntRequireTarget ? caster : G.ActiveMenu.GetSelectionObject();
            spell.Caster = caster;
            var result = spell.Cast(new CastAttributes() { Target = target, Encounter = encounter, Location = chosenLocation, SpellTracker = spellTracker, Caster = caster, CurrentDungeon = G.Dungeon[player.Floor], GameMedia = gameMedia });
            if (!result.SpellCast)
            {
                if (!string.IsNullOrEmpty(result.FailReason)) G.SpeakAsync(result.FailReason);
                // Back from the target list to the spell list.
                if (G.ActiveMenu.Type == MenuType.BattleCast && G.ActiveMenu.PreviousMenu != null)
                {
                    G.ActiveMenu = G.ActiveMenu.PreviousMenu;
                }
                G.ActiveMenu.Active = true;
                G.ActiveMenu.Changed = true;
                return;
            }
            if (spell.NeedsAdditionalMenus)
            {
                // The SpellMenuStage case reads the spell from activeSpell and ends the turn at the
                // last stage.
                var nmenu = spell.GetMenuAtStage(spell.MenuCurrentStage);
                if (nmenu != null)
                {
                    nmenu.PreviousMenu = G.ActiveMenu;
                    activeSpell = spell;
                    G.ActiveMenu = nmenu;
                    return;
                }
            }
            if (spell.Effect != null && !spellTracker.ActiveSpells.Keys.Contains(spell.Effect))
            {
                spellTracker.ActiveSpells.Add(spell.Effect, spell);
            }
            NextTurn(spell.Delay, true);
        }

        /// <summary>
        /// Fight: the list of foes to attack (BattleEnemy). A hero whose ranged weapon has no
        /// ammunition chosen picks some first, if the party has any; the turn is not spent on it.
        /// </summary>
        void DoBattleFight(KeyboardState kbs)
        {
            var hero = encounter.HeroInAction;
            var rangedWeapon = hero.GetWieldedWeapons(QualityTypes.NoBody).Where(w => w.UsesAmmo).FirstOrDefault();
            if (rangedWeapon != null && hero.NeedsToChooseAmmo(rangedWeapon, 1))
            {
                actorHolding = hero;
                var battleMenu = G.ActiveMenu;
                ChooseAmmoMenu(rangedWeapon, false);
                if (G.ActiveMenu != battleMenu)
                {
                    G.SpeakAsync("Choose the ammunition for the " + rangedWeapon.Name + ".");
                    return;
                }
            }
            var newmenu = new Menu(encounter.EnemyMenu());
            if (newmenu.MenuItems.Count == 0)
            {
                G.SpeakAsync("There is no one left to fight.");
                return;
            }
            newmenu.Active = true;
            newmenu.Changed = true;
            newmenu.Type = MenuType.BattleEnemy;
            newmenu.CanCancel = true;
            newmenu.ReturnToPrevious = true;
            newmenu.PreviousMenu = G.ActiveMenu;
            G.ActiveMenu = newmenu;
        }

        void DoBattleDefend()
        {
            encounter.ChangeStance(encounter.HeroInAction, StanceType.Defensive);
            NextTurn(G.Base_Defend_Delay_Penalty, true);
        }

        /// <summary>
        /// Magic: the spells the acting hero can cast in battle, from its jobs (those whose
        /// prerequisites it meets, as out of battle) and its race. Choosing one goes to the
        /// BattleMagic case.
        /// </summary>
        void DoBattleMagic()
        {
            var hero = encounter.HeroInAction;
            var spells = new List<MagicMold>();
            foreach (var j in hero.Job.Where(j => j != null && j.Abilities != null))
            {
                var prerequisites = j.MeetsPrerequisites(hero, false);
                if (prerequisites == JobAdvanceResult.UnmetSkillPrerequisite || prerequisites == JobAdvanceResult.UnmetQuestPrerequisite || prerequisites == JobAdvanceResult.NoValidJob) continue;
                spells.AddRange(j.Abilities.OfType<MagicMold>());
            }
            if (hero.Race != null && hero.Race.Abilities != null)
            {
                spells.AddRange(hero.Race.Abilities.OfType<MagicMold>());
            }
            spells = spells.Where(s => s.Type != AbilityTypes.Passive && s.UsableIn != AbilityUsableIn.OutsideCombatOnly && s.ShouldShowUpInMenu(encounter.SpellsTracker)).Distinct().ToList();
            if (spells.Count == 0)
            {
                G.SpeakAsync(hero.Name + " has no spells that can be cast now.");
                return;
            }
            var newmenu = new Menu();
            newmenu.Active = true;
            newmenu.Changed = true;
            newmenu.Type = MenuType.BattleMagic;
            newmenu.Name = "Magic";
            newmenu.CanCancel = true;
            newmenu.ReturnToPrevious = true;
            newmenu.PreviousMenu = G.ActiveMenu;
            int count = 0;
            foreach (var s in spells)
            {
                newmenu.MenuItems.Add(new MenuItem(s.Name, count, s));
                count++;
            }
            G.ActiveMenu = newmenu;
        }

        /// <summary>
        /// Techniques: the acting hero's active abilities that are not spells and that can be
        /// used in battle now (MenuType.Tech).
        /// </summary>
        void DoBattleTechniques()
        {
            var hero = encounter.HeroInAction;
            var techs = hero.GetAllAbilities().Where(a => !(a is MagicMold) && a.Type != AbilityTypes.Passive && a.UsableIn != AbilityUsableIn.OutsideCombatOnly && a.ShouldShowUpInMenu(encounter.SpellsTracker)).ToList();
            if (techs.Count == 0)
            {
                G.SpeakAsync(hero.Name + " has no techniques that can be used now.");
                return;
            }
            var newmenu = new Menu(techs);
            newmenu.Active = true;
            newmenu.Changed = true;
            newmenu.Type = MenuType.Tech;
            newmenu.Name = "Techniques";
            newmenu.CanCancel = true;
            newmenu.ReturnToPrevious = true;
            newmenu.PreviousMenu = G.ActiveMenu;
            G.ActiveMenu = newmenu;
        }

        /// <summary>
        /// Throw: what the party carries and does not use, and the weapons the acting hero wields
        /// (Encounter.Throw takes a thrown item in use off the hero). The Throw case holds the item
        /// in the hero's first equipable part, so a hero without one can throw nothing.
        /// </summary>
        void DoBattleThrow()
        {
            var hero = encounter.HeroInAction;
            if (hero.GetEquipableParts().Count == 0)
            {
                G.SpeakAsync(hero.Name + " has nothing to throw with.");
                return;
            }
            var items = Inventory.PlayerInventory(player).Items.Where(i => !i.InUse && !i.BodyItem).ToList();
            items.AddRange(hero.GetWieldedWeapons(QualityTypes.NoBody).Where(w => !items.Contains(w)));
            if (items.Count == 0)
            {
                G.SpeakAsync(hero.Name + " has nothing to throw.");
                return;
            }
            var newmenu = new Menu(items);
            newmenu.Active = true;
            newmenu.Changed = true;
            newmenu.Type = MenuType.Throw;
            newmenu.Name = "Throw";
            newmenu.CanCancel = true;
            newmenu.ReturnToPrevious = true;
            newmenu.PreviousMenu = G.ActiveMenu;
            G.ActiveMenu = newmenu;
        }

        /// <summary>
        /// Equip: the acting hero's parts that can hold things (BattleEquip, then BattleEquipItem).
        /// </summary>
        void DoBattleEquip()
        {
            var hero = encounter.HeroInAction;
            var parts = hero.GetEquipableParts();
            if (parts.Count == 0)
            {
                G.SpeakAsync(hero.Name + " has nothing to equip things on.");
                return;
            }
            var newmenu = new Menu(parts);
            newmenu.Active = true;
            newmenu.Changed = true;
            newmenu.Type = MenuType.BattleEquip;
            newmenu.Name = "Equip";
            newmenu.CanCancel = true;
            newmenu.ReturnToPrevious = true;
            newmenu.PreviousMenu = G.ActiveMenu;
            G.ActiveMenu = newmenu;
        }

        /// <summary>
        /// Get: the items on the ground where the party stands that can be lifted (BattlePickUp,
        /// which takes them from that ground cell).
        /// </summary>
        void DoBattleGet()
        {
            var items = G.Dungeon[player.Floor].Ground[player.Position.X, player.Position.Y].Items.Where(i => !i.Stationary).ToList();
            if (items.Count == 0)
            {
                G.SpeakAsync("There is nothing here to pick up.");
                return;
            }
            var newmenu = new Menu(items);
            newmenu.Active = true;
            newmenu.Changed = true;
            newmenu.Type = MenuType.BattlePickUp;
            newmenu.Name = "Get";
            newmenu.CanCancel = true;
            newmenu.ReturnToPrevious = true;
            newmenu.PreviousMenu = G.ActiveMenu;
            G.ActiveMenu = newmenu;
        }

        /// <summary>
        /// Retreat: the party tries to flee. A failed attempt costs the hero's turn; a successful
        /// one ends the encounter and closes the battle menu.
        /// </summary>
        void DoBattleRetreat()
        {
            encounter.Flee(player);
            if (encounter.Active)
            {
                NextTurn(G.Base_Flee_Delay_Penalty, true);
            }
            else if (!gameEnded && G.ActiveMenu != null)
            {
                G.ActiveMenu.Active = false;
            }
        }

        /// <summary>
        /// Stand (or fly): a hero on the ground gets up, at the cost of a turn as for an AI
        /// fighter.
        /// </summary>
        void DoBattleStand()
        {
            var hero = encounter.HeroInAction;
            if (hero.BodyPosition != BodyPositions.Sitting)
            {
                G.SpeakAsync(hero.Name + " is already up.");
                return;
            }
            if (!hero.CanStand)
            {
                G.SpeakAsync(hero.Name + " can't get up.");
                return;
            }
            encounter.StandUp(hero);
            NextTurn(G.Base_Defend_Delay_Penalty, true);
        }

        /// <summary>
        /// Time line: who acts next, in order. It costs no turn.
        /// </summary>
        void DoBattleTimeLine()
        {
            var timeLine = encounter.GetTimeLine().Trim().TrimEnd(',');
            G.SpeakAsync(timeLine + ".");
        }
    }
}

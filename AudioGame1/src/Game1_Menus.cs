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
        /// An entry of a ContextMenu holds one of these as its element; choosing the entry closes
        /// the context menu and calls it, so the method may open a menu of its own.
        /// </summary>
        public delegate void DoMenu();

        /// <summary>
        /// Everything the party carries, from every hero's pack. Entry IDs are list positions, as
        /// the ItemUse case needs when it removes a used-up item.
        /// </summary>
        void InventoryMenu()
        {
            var items = Inventory.PlayerInventory(player).Items;
            if (items.Count == 0)
            {
                G.Speak("You aren't carrying anything.");
                return;
            }
            var menu = Opened(new Menu(items.ToList()), MenuType.Inventory, true);
            menu.Name = "Inventory";
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// Opens the target list for an item that is used on something (MenuType.ItemUse, whose
        /// previous menu is the inventory the item was chosen from). An item that needs no target
        /// is used at once, by the same ItemUse handling, on its user.
        /// </summary>
        void ItemActivateMenu(Item item)
        {
            usableItemSelected = item;
            var inBattle = encounter != null && encounter.Active;
            // The same user the ItemUse case picks: the acting hero in battle, otherwise the first
            // living hero the player controls.
            var user = inBattle ? encounter.HeroInAction : player.Hero.Where(h => h.Dead == false && h.AIOnly == false).FirstOrDefault();
            Menu menu;
            if (item.DoesntRequireTarget)
            {
                if (user == null) return;
                menu = new Menu();
                menu.AddSelection(new MenuItem(user.Name, 0, user));
                menu.Type = MenuType.ItemUse;
                menu.Active = true;
                menu.PreviousMenu = G.ActiveMenu;
                menu.ReturnToPrevious = true;
                menu.CanCancel = true;
                G.ActiveMenu = menu;
                DoMenus(Keyboard.GetState());
                return;
            }
            switch (item.WorksOn)
            {
                case MagicWorksOn.Items:
                    // Item targets come from the party's packs and the ground here, as for spells
                    // that work on items.
                    var iChoices = Inventory.PlayerInventory(player).Items.Where(i => i != item && item.Filter(i)).ToList();
                    iChoices.AddRange(Player.GetPlayerLocationInventory().Items.Where(i => item.Filter(i)).ToList());
                    menu = new Menu(iChoices);
                    break;
                default:
                    // In battle a beneficial item goes to the heroes and any other to the foes, as
                    // spells do. Outside battle only the party is there to use it on.
                    if (inBattle)
                    {
                        if (item.Disposition == Disposition.Beneficial)
                        {
                            menu = new Menu(encounter.Heroes.Where(h => item.Filter(h)).ToList());
                        }
                        else
                        {
                            menu = new Menu(encounter.EnemyMenu().Where(m => item.Filter(m.Element)).ToList());
                        }
                    }
                    else
                    {
                        menu = new Menu(player.Hero.Where(h => item.Filter(h)).ToList());
                    }
                    break;
            }
            if (menu.MenuItems.Count == 0)
            {
                G.Speak("There is no current valid target for this item.");
                return;
            }
            G.Speak("Choose a target.");
            menu.Type = MenuType.ItemUse;
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The current shop's wares. Entries are named by the item alone, as the ShopBuy case
        /// renames them after a partial purchase.
        /// </summary>
        void BuyMenu()
        {
            if (G.CurrentShop.Items.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "|0| has nothing for sale.", Item0 = G.CurrentShop.Name });
                return;
            }
            var menu = new Menu(G.CurrentShop.Items.ToList());
            menu.Type = MenuType.ShopBuy;
            menu.Name = "Buy";
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// What the party can sell: items not in use and not marked unsellable, the most valuable
        /// first, as the shop window lists them.
        /// </summary>
        void SellMenu()
        {
            var items = Inventory.PlayerInventory(player).Items.Where(i => !i.InUse && !i.NotSellable).OrderByDescending(i => i.Worth * (i.Stackable ? i.InStack : 1)).ToList();
            if (items.Count == 0)
            {
                G.Speak("You have nothing in your inventory to sell.");
                return;
            }
            var menu = new Menu(items);
            menu.Type = MenuType.ShopSell;
            menu.Name = "Sell";
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The party's ammunition that the weapon fires. With oneShot the choice is for the next
        /// shot only (AmmoSelectOneShot); otherwise it becomes actorHolding's chosen ammunition
        /// (AmmoSelect).
        /// </summary>
        void ChooseAmmoMenu(Item weapon, bool oneShot)
        {
            var ammo = Inventory.PlayerInventory(player).Items.Where(i => i.Type == ItemType.Ammunition && i.StackType == weapon.AmmoType && i.InStack > 0).ToList();
            if (ammo.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "You don't have any ammunition for the |0|.", Item0 = weapon.Name });
                return;
            }
            var menu = new Menu(ammo);
            menu.Type = oneShot ? MenuType.AmmoSelectOneShot : MenuType.AmmoSelect;
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The party. In battle choosing a hero speaks its health (CharacterStatus); outside
        /// battle it opens that hero's details (CharacterDetails).
        /// </summary>
        void CharacterStatusMenu()
        {
            if (player.Hero.Count == 0) return;
            var menu = Opened(new Menu(player.Hero.ToList()), (encounter != null && encounter.Active) ? MenuType.CharacterStatus : MenuType.CharacterDetails, true);
            menu.Name = "Characters";
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// One character's page. Its IDs are those the CharacterDetailsMain case switches on;
        /// spending skill points (6) and choosing a second job (7) are offered only when they
        /// apply.
        /// </summary>
        void CharacterDetailsMenu(Actor actor)
        {
            actorHolding = actor;
            var menu = new Menu();
            menu.Type = MenuType.CharacterDetailsMain;
            menu.Name = actor.Name;
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            menu.MenuItems.Add(new MenuItem("Description", 9));
            menu.MenuItems.Add(new MenuItem("Health", 0));
            menu.MenuItems.Add(new MenuItem("Statistics", 1));
            menu.MenuItems.Add(new MenuItem("Experience", 2));
            menu.MenuItems.Add(new MenuItem("Jobs", 3));
            if (actor.SkillPoints > 0)
            {
                menu.MenuItems.Add(new MenuItem("Spend skill points", 6));
            }
            if (actor.CanChooseSecondJob)
            {
                menu.MenuItems.Add(new MenuItem("Choose a second job", 7));
            }
            menu.MenuItems.Add(new MenuItem("Change name", 8));
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The character's jobs; choosing one opens its page through JobsMainMenu.
        /// </summary>
        void JobsListMenu(Actor actor)
        {
            actorHolding = actor;
            var jobs = actor.Job.Where(j => j != null && j.Type != Jobs.None).ToList();
            if (jobs.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "|0| has no job.", Item0 = actor.Name });
                return;
            }
            var menu = new Menu();
            menu.Type = MenuType.CharacterJobList;
            menu.Name = "Jobs";
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            int count = 0;
            foreach (var j in jobs)
            {
                menu.MenuItems.Add(new MenuItem(string.IsNullOrEmpty(j.Name) ? Actor.JobName(j.Type) : j.Name.Trim(), count, j));
                count++;
            }
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The page of the job chosen in the job list: 0 describes it, 1 lists its abilities and 2
        /// its skills. The job is kept in activeObject, where the CharacterJobMain case reads it.
        /// </summary>
        void JobsMainMenu()
        {
            var job = (Job)G.ActiveMenu.GetSelectionObject();
            activeObject = job;
            var menu = new Menu();
            menu.Type = MenuType.CharacterJobMain;
            menu.Name = string.IsNullOrEmpty(job.Name) ? Actor.JobName(job.Type) : job.Name.Trim();
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            menu.MenuItems.Add(new MenuItem("Description", 0));
            menu.MenuItems.Add(new MenuItem("Abilities", 1));
            menu.MenuItems.Add(new MenuItem("Skills", 2));
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The job's abilities; choosing one describes it (CharacterAbilitiesSelect).
        /// </summary>
        void AbilitiesListMenu(Job job)
        {
            var abilities = job.Abilities == null ? new List<AbilityMold>() : job.Abilities.Where(a => a != null).ToList();
            if (abilities.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "The |0| job has no abilities yet.", Item0 = string.IsNullOrEmpty(job.Name) ? Actor.JobName(job.Type) : job.Name.Trim() });
                G.ActiveMenu.Changed = true;
                return;
            }
            var menu = new Menu(abilities);
            menu.Type = MenuType.CharacterAbilitiesSelect;
            menu.Name = "Abilities";
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The job's skills with their levels; choosing one describes it (CharacterSkillSelect).
        /// </summary>
        void SkillsListMenu(Job job)
        {
            var skills = Extensions.Skills(new List<Job> { job }).Values.Where(s => s != null).OrderBy(s => s.Name).ToList();
            if (skills.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "The |0| job has no skills yet.", Item0 = string.IsNullOrEmpty(job.Name) ? Actor.JobName(job.Type) : job.Name.Trim() });
                G.ActiveMenu.Changed = true;
                return;
            }
            var menu = new Menu();
            menu.Type = MenuType.CharacterSkillSelect;
            menu.Name = "Skills";
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            int count = 0;
            foreach (var s in skills)
            {
                menu.MenuItems.Add(new MenuItem(s.Name + ", level " + s.Level, count, s));
                count++;
            }
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The skills of the character's jobs, to spend skill points on, and -1 to save and leave. The level
        /// each skill has now is kept in skillInitialValues, so points spent here can be taken
        /// back down to it and no further.
        /// </summary>
        void SpendSkillPointsMenu(Actor actor)
        {
            actorHolding = actor;
            var skills = Extensions.Skills(actor.Job).Values.Where(s => s != null).OrderBy(s => s.Name).ToList();
            if (skills.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "|0| has no skills to improve.", Item0 = actor.Name });
                G.ActiveMenu.Changed = true;
                return;
            }
            skillInitialValues.Clear();
            var menu = new Menu();
            menu.Type = MenuType.CharacterSkillSpend;
            menu.Name = "Spend skill points";
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            int count = 0;
            foreach (var s in skills)
            {
                skillInitialValues[s.Type] = s.Level;
                menu.MenuItems.Add(new MenuItem(s.Name + ", level " + s.Level, count, s));
                count++;
            }
            menu.MenuItems.Add(new MenuItem("Save and leave", -1));
            G.Speak(new SpeakAttributes() { Text = "|0| has |1| to spend.", Item0 = actor.Name, Item1 = actor.SkillPoints + " skill point" + SH.S(actor.SkillPoints) });
            G.ActiveMenu = menu;
        }

        /// <summary>
        /// The jobs actorHolding's race may take as a second job (G.MonsterJobCompatibility), less
        /// the job it has. Each entry holds the Jobs value the SelectSecondJob case reads.
        /// </summary>
        void SecondJobMenu()
        {
            if (!actorHolding.CanChooseSecondJob)
            {
                G.Speak(new SpeakAttributes() { Text = "|0| can't choose a second job yet.", Item0 = actorHolding.Name });
                return;
            }
            List<Jobs> allowed;
            if (!G.MonsterJobCompatibility.TryGetValue(actorHolding.Race.MonsterType, out allowed))
            {
                allowed = new List<Jobs>();
            }
            var choices = allowed.Where(j => j != Jobs.None && j != Jobs.All && !actorHolding.Job.Any(h => h != null && h.Type == j)).ToList();
            if (choices.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "There is no other job |0| can learn.", Item0 = actorHolding.Name });
                G.ActiveMenu.Changed = true;
                return;
            }
            G.Speak("Choose a second job.");
            var menu = new Menu();
            menu.Type = MenuType.SelectSecondJob;
            menu.Active = true;
            menu.Changed = true;
            menu.PreviousMenu = G.ActiveMenu;
            menu.ReturnToPrevious = true;
            menu.CanCancel = true;
            int count = 0;
            foreach (var j in choices)
            {
                menu.MenuItems.Add(new MenuItem(Actor.JobName(j), count, j));
                count++;
            }
            G.ActiveMenu = menu;
        }
    }
}

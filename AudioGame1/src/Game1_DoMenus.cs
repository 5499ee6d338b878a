/*
 * Acts on the entry chosen in the game's active menu by switching on the menu's type. The types
 * cover shops, character creation and details, spells and abilities, combat actions, equipment,
 * items on the ground, the main and options menus, and online account and score requests. Most
 * cases either act at once through the speech, inventory and encounter objects, or build a new
 * Menu, set its Type, link it back through PreviousMenu and install it as G.ActiveMenu, so the
 * next selection lands in the case for that type. State passes between cases through fields such
 * as actorHolding, activeActor, activeSpell, activeAbility and characterInCreation, which earlier
 * cases must set before later menus read them. Modal WinForms dialogs collect counts, names and
 * confirmations, with G.InLoadMenu and G.InputDisabled raised around them, and battle actions end
 * by calling NextTurn or by rebuilding a waiting Battle menu with added delay.
 */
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
        /// Acts on G.ActiveMenu's current selection according to the menu's Type. kbs is the
        /// keyboard state at that moment; several cases read held number keys from it to aim at a
        /// body part. Menu types with no case here do nothing.
        /// </summary>
        void DoMenus(KeyboardState kbs)
        {
            // Each case reads the selection through GetSelectionObject or GetSelectionID, so the
            // code that opened a menu must have built its entries with the objects or IDs the
            // matching case expects.
            switch(G.ActiveMenu.Type)
            {


case MenuType.ShopBuy:
{
	// InLoadMenu is raised while this case's dialogs are open; a dispatch that arrives meanwhile
	// returns here instead of starting a second purchase.
	if (G.InLoadMenu) { return; }
	var shopItem=(Item)G.ActiveMenu.GetSelectionObject();
	// The count defaults to one item. For a stack of more than one the player is asked for a
	// count; if the typed text doesn't parse, int.Parse throws, the exception is swallowed and the
	// count stays 1.
	var buyAmount = 1;
	if (shopItem.Stackable && shopItem.InStack > 1)
	{
		G.Speak(new SpeakAttributes() {  Text = "There are |0| in this stack. Buy how many? ", Item0 = shopItem.InStack.ToString() });
		G.InLoadMenu = true;
		var frm =new form_Textbox( InputTypes.Numeric);
		    frm.ShowDialog();
		    G.InLoadMenu = false;
		    try
		    {
		        buyAmount = int.Parse(frm.Textbox.Text);
		    }
		    catch {}
		    // Zero or a negative count cancels. A count larger than the stack is clamped to the
		    // stack size, which then counts as buying the whole stack and skips the confirmation
		    // below.
		    if (buyAmount <= 0)
		    {
		        G.Speak("Cancelled.");
		        break;
		    }
		    if (buyAmount > shopItem.InStack)
		    {
		        buyAmount = shopItem.InStack;
		    }
		}
		                // The price is Worth times the count (stackables only) times the shop's
		                // Markup, rounded and at least 1. Example: Worth 10, count 3, Markup 1.5
		                // gives 45; Worth 1, count 1, Markup 0.4 rounds to 0 and is raised to 1.
		                var cost = (int)Math.Round(shopItem.Worth * (shopItem.Stackable ? buyAmount : 1) * G.CurrentShop.Markup);
		                if (cost < 1) cost = 1;
		                // Confirmation is asked only for a partial stack; a single item or a whole
		                // stack is bought without it. InputDisabled and InLoadMenu stay raised
		                // while the yes/no dialog is shown, and any answer other than Yes ends the
		                // case with no gold spent.
		                if (shopItem.Stackable&& buyAmount != shopItem.InStack)
		                {
		                    G.Speak(new SpeakAttributes() { Text = "|0| will cost you |1| gold. Is this okay?", Item0 = buyAmount.ToString(), Item1 = cost.ToString() });
		                   G.InputDisabled = true;
		                   G.InLoadMenu = true;
		                   var dlg2 = new formYesNo();
		                  var result2 = dlg2.ShowDialog();
		                   G.InputDisabled = false;
		                   G.InLoadMenu = false;
		                   if (result2 != DialogResult.Yes) { break; }
		               }
		                // The gold check comes after any confirmation and uses the same rounded
		                // cost; with too little gold nothing changes except the two spoken
		                // messages.
		                if (player.Gold < cost)
		                {
		                    G.Speak("You don't have enough gold for this purchase.");
		                    G.Speak(new SpeakAttributes() { Text = "You're currently holding |0| gold and need |1| for this item.", Item0 = player.Gold.ToString(), Item1 = cost.ToString() });
		                }
		                else
		                {
		                    player.Gold -= cost;
		                    // There are three ways to hand over the item. A partial stack splits
		                    // off a clone carrying the bought count and leaves the rest in the
		                    // shop; a whole stack, or any single item, moves the shop's own Item
		                    // object to the player and removes it from both the menu and the
		                    // shop's list.
		                    if (shopItem.Stackable && shopItem.InStack > 1)
		                    {
		                        if (buyAmount < shopItem.InStack)
		                        {
		                            // The shop's stack is reduced before cloning, so the clone's
		                            // count must be overwritten with buyAmount. Example: stack 10,
		                            // buy 3: the shop keeps 7 and the player gets a clone holding
		                            // 3. The menu entry's label is then refreshed from the item's
		                            // Name after its count changed.
		                            shopItem.InStack -= buyAmount;
		                        var itemToBuy = (Item)shopItem.Clone();
		                        itemToBuy.InStack = buyAmount;
		                        Inventory.PlayerItemAdd(Player.GetPlayer(), itemToBuy);
		                        G.ActiveMenu.MenuItems[G.ActiveMenu.Selection].Name = shopItem.Name;
		                        G.Speak(new SpeakAttributes() {  Text = "You purchase the |0|.", Item0 = itemToBuy.Name});
		                    }
		                    else
		                    {
		                            Inventory.PlayerItemAdd(Player.GetPlayer(),shopItem);
		                            G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
		                            G.CurrentShop.Items.Remove(shopItem);
		                            G.Speak(new SpeakAttributes() {  Text="You purchase |0|.", Item0 = shopItem.Name});
		                        }
		                    }
		                        else
		                    {
		                        Inventory.PlayerItemAdd(Player.GetPlayer(), shopItem);
		                        G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
		                        G.CurrentShop.Items.Remove(shopItem);
		                        G.Speak(new SpeakAttributes() { Text = "You purchase the |0|.", Item0 = shopItem.Name });
		                    }

		                    // The coin sound and remaining gold follow each successful purchase,
		                    // whichever path handed over the item.
		                    G.soundBank.PlayCue("Coins");
		                    G.Speak(new SpeakAttributes() { Text = "You have |0| gold remaining.", Item0 = player.Gold.ToString() });
		                    // When the shop's list is empty: in town, the town form is re-enabled
		                    // and G.InputDisabled is set; elsewhere the shop menu is deactivated.
		                    if (G.CurrentShop.Items.Count == 0)
		                    {
		                        G.Speak(new SpeakAttributes() { Text = "|0| has sold out of everything.", Item0 = G.CurrentShop.Name });
		                        G.Speak(new SpeakAttributes() { Text = "|0| is happily counting money.", Item0 = G.CurrentShop.ShopKeeper.FirstName });
		                    if (G.InTown)
		                    {
		                        G.MainTownForm.Enabled = true;
		                        G.InputDisabled = true;
		                    }
		                    else
		                    {
		                        G.ActiveMenu.Active = false;
		                    }
		                }

		            }
		    
		            break;
}
		    
		        case MenuType.ShopSell:
		        {
		            // Selling mirrors buying: InLoadMenu blocks a repeated dispatch, and a stack
		            // of more than one asks for a count that stays 1 when the text doesn't parse,
		            // cancels at zero or below and is clamped to the stack.
		            if (G.InLoadMenu) { break; }
		            var itemToSell = (Item)G.ActiveMenu.GetSelectionObject();
		            var sellAmount = 1;
		            if (itemToSell.Stackable && itemToSell.InStack > 1)
		            {
		                G.Speak(new SpeakAttributes() { Text = "There are |0| in this stack. Sell how many? ", Item0 = itemToSell.InStack.ToString() });
		                G.InLoadMenu = true;
		                var frm = new form_Textbox(InputTypes.Numeric);
		                frm.ShowDialog();
		                G.InLoadMenu = false;
		                try
		                {
		                    sellAmount = int.Parse(frm.Textbox.Text);
		                }
		                catch {}
		                if (sellAmount <= 0)
		                {
		                    G.Speak("Cancelled.");
		                    break;
		                }
		                if (sellAmount > itemToSell.InStack)
		                {
		                    sellAmount = itemToSell.InStack;
		                }
		            }
		                // Earnings are Worth times the count (stackables only) times the shop's
		                // MarkDown, rounded, with no lower bound, so a cheap item can sell for 0.
		                // Example: Worth 10, count 3, MarkDown 0.5 gives 15.
		                var earned = (int)Math.Round(itemToSell.Worth * (itemToSell.Stackable ? sellAmount : 1) * G.CurrentShop.MarkDown);
		            // Only a partial stack is confirmed; any answer but Yes ends the case with
		            // nothing changed.
		            if (itemToSell.Stackable && sellAmount != itemToSell.InStack)
			    {
			        G.Speak(new SpeakAttributes(){ Text="|0| will earn you |1| gold. Is this okay?", Item0 = sellAmount.ToString(), Item1 = earned.ToString() });
			       G.InputDisabled = true;
			       G.InLoadMenu = true;
			      var dlg2 = new formYesNo();
			      var result2 = dlg2.ShowDialog();
			       G.InputDisabled = false;
			       G.InLoadMenu = false;
			       if (result2 != DialogResult.Yes) { break; }
			   }
			        // The shop stops buying once its running GoldGiven reaches GoldGivenThreshold.
			        // The check comes before the payout is added, so one sale can carry the total
			        // past the threshold, and the next sale is refused.
			        if (G.CurrentShop.GoldGiven >= G.CurrentShop.GoldGivenThreshold)
			        {
			            G.Speak(new SpeakAttributes() { Text = "|0| isn't interested in buying anything else.", Item0 = G.CurrentShop.ShopKeeper.Name });
			            break;
			        }
			        player.Gold += earned;
			        G.CurrentShop.GoldGiven += earned;
			        // A partial sale leaves the item in the player's inventory with a smaller
			        // count and relabels the menu entry. Selling the rest zeroes the count,
			        // removes the item from the inventory and drops its menu entry; the item is
			        // not added to the shop's list.
			        if (sellAmount < itemToSell.InStack)
			        {
			            itemToSell.InStack -= sellAmount;
			            G.ActiveMenu.MenuItems[G.ActiveMenu.Selection].Name = itemToSell.Name;
			            G.Speak(new SpeakAttributes() { Text="You sold |0| for |1| gold.", Item0 = sellAmount.ToString(), Item1 = earned.ToString() });
			        }
			        else
			        {
			            itemToSell.InStack = 0;
			            Inventory.PlayerItemRemove(Player.GetPlayer(), itemToSell);
			            G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
			            G.Speak(new SpeakAttributes() { Text= "You sold the |0| for |1| gold.", Item0 = itemToSell.Name, Item1 = earned.ToString()});
			        }

			        G.soundBank.PlayCue("Coins");
			        G.Speak(new SpeakAttributes() { Text = "You now have |0| gold.", Item0 = player.Gold.ToString() });
			        // When the sell list runs out, the menu closes.
			        if (G.ActiveMenu.MenuItems.Count == 0)
			        {
			            G.Speak("You have nothing else to sell.");
			            G.ActiveMenu.Active = false;
			        }
			        break;
			    }
			    case MenuType.ChooseItemToIdentify:
			    {
			        // Identification costs Identify_Cost scaled by the shop's Markup, truncated by
			        // the int cast rather than rounded. Example: Markup 1.5 and Identify_Cost 25
			        // give 37. Gold is taken before the item is read from the menu.
			        var idCost = (int)(G.CurrentShop.Markup * G.Identify_Cost);
			        if (player.Gold < idCost)
			        {
			            G.Speak("You don't have enough gold for identification.");
			            break;
			        }
			        player.Gold -= idCost;
			        G.soundBank.PlayCue("Coins");
			        var itemToIdentify = (Item)G.ActiveMenu.GetSelectionObject();
			        itemToIdentify.Identified = true;
			        // Stacks of more than one use the plural wording; for a single item the text
			        // is SH.AAn of the name followed by the name.
			        if (itemToIdentify.Stackable && itemToIdentify.InStack > 1)
			        {
			            G.Speak(new SpeakAttributes() { Text = "It appears these are |0|.", Item0 = itemToIdentify.Name });
			        }
			        else
			        {
			            G.Speak(new SpeakAttributes() { Text = "It appears this is |0|.", Item0 = SH.AAn(itemToIdentify.Name) + " " + itemToIdentify.Name });
			        }
			        // The identified item leaves this menu. If nothing is left, the shop's main
			        // menu, stored as PreviousMenu, becomes active again, and Changed is set on
			        // whichever menu is now active.
			        G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
			        if (G.ActiveMenu.MenuItems.Count == 0)
			        {
			            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			        }
			        G.ActiveMenu.Changed = true;
			        break;
			    }
			    case MenuType.ShopMain:
			    {
			        // Shop main menu IDs: 0 buy, 1 sell, 2 leave, 3 identify.
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            case 2:
			                G.Speak(new SpeakAttributes() { Text = "You leave |0|.", Item0 = G.CurrentShop.Name });
			                G.ActiveMenu.Active = false;
			                // Leaving in town cancels pending speech, re-enables the town form and
			                // sets G.InputDisabled, the same hand-back used when a shop sells out.
			                if (G.InTown)
			                {
			                    G.SpeakCancel();
			                    G.MainTownForm.Enabled = true;
			                    G.InputDisabled = true;
			                }
			                break;
			            case 0:
			                BuyMenu();
			                break;
			            case 1:
			                SellMenu();
			                break;
			            case 3:
			                // Only the player's unidentified items are offered. The price
			                // announced here uses the same truncated formula as
			                // ChooseItemToIdentify, so the spoken figure matches what is charged.
			                var identifyables = new List<Item>(Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i => i.Identified == false));
			                if (identifyables.Count ==0)
			                {
			                    G.Speak("You have nothing that needs to be identified.");
			                    break;
			                }
			                var cost = (int)(G.CurrentShop.Markup * G.Identify_Cost);
			                G.Speak(new SpeakAttributes() { Text = "|0| charges |1| gold per identification.", Item0 = G.CurrentShop.ShopKeeper.Name, Item1 = cost.ToString() });
			                // The identify menu links back to this shop menu; ChooseItemToIdentify
			                // returns to it through PreviousMenu once the list empties.
			                var nmenu = new Menu(identifyables);
			                nmenu.Active = true;
			                nmenu.Changed = true;
			                nmenu.Type = MenuType.ChooseItemToIdentify;
			                nmenu.PreviousMenu = G.ActiveMenu;
			                nmenu.ReturnToPrevious = true;
			                nmenu.CanCancel = true;
			                G.ActiveMenu = nmenu;
			                break;
			        } break;
			    }
			    
			    // Each score-screen choice saves bones first; 0 and 1 then finalize the finished
			    // game (0 after showing score details), and 2 goes on to loading a game.
			    case MenuType.ViewScore:
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            case 0: DoScoreDetails();
			                SaveBones();
			    EndGameFinalize(); break;
			            case 1: SaveBones();
			EndGameFinalize(); break;
			            case 2: SaveBones();
			LoadGame(); break;
			        } break;
			    
			    case MenuType.DungeonCreationMenu:
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            // 0 loads the saved world from EntombedWorld.dat and builds it before
			            // character creation; 1 clears worldData.Loaded and goes straight to
			            // character creation.
			            case 0: {
			                    G.Speak("Loading existing dungeon.");   
			                worldData.Load("EntombedWorld.dat");
			                LoadWorld();
			                CharacterCreationMenu();
			            };
			            break;
			            case 1: {
			                    worldData.Loaded = false;
			                    CharacterCreationMenu();
			                };
			            break;
			        }
			        break;
			    case MenuType.ChooseBranch:
			    {
			        // Finds the dungeon branch whose Id matches the chosen description's BranchID
			        // and stores that description on it before descending. FirstOrDefault yields
			        // null when no branch matches, so the menu's descriptions must belong to
			        // branches in dungeonBranches.
			        DungeonBranch chosenB = dungeonBranches.Where(d => d.Id == ((DungeonBranchDescription)G.ActiveMenu.GetSelectionObject()).BranchID).FirstOrDefault();
			        chosenB.ChosenBranch = (DungeonBranchDescription)G.ActiveMenu.GetSelectionObject();
			        player.CurrentDungeonBranch = chosenB;
			        G.ActiveMenu.Active = false;
			        GoDown();
			        break;
			    }
			    case MenuType.QuestList:
			    {
			        // Quest, ability and skill lists only describe the chosen entry; the menu
			        // stays where it is.
			        var q=(Quest)G.ActiveMenu.GetSelectionObject();
			        q.Describe();
			        break;
			    }
			    case MenuType.CharacterAbilitiesSelect:
			    {
			        var ability=(AbilityMold)G.ActiveMenu.GetSelectionObject();
			        ability.Describe();
			        break;
			    }
			    case MenuType.CharacterSkillSelect:
			    {
			        var createskill=(Skill)G.ActiveMenu.GetSelectionObject();
			        createskill.Describe();
			        break;
			    }
			    case MenuType.CharacterJobMain:
			    {
			        // The job comes from activeObject, not from the menu, so the code that opened
			        // this menu must have stored the job there first. 0 describes it; 1 and 2 list
			        // its abilities and skills.
			        var j = (Job)activeObject;
			         switch (G.ActiveMenu.GetSelectionID())
			        {
			            case 0:
			                j.Describe();
			                break;
			            case 1:
			                AbilitiesListMenu(j);
			                break;
			            case 2:
			                SkillsListMenu(j);
			                break;
			        }
			        break;
			    }
			    case MenuType.CharacterJobList:
			        JobsMainMenu();
			        break;
			    case MenuType.CharacterSkillSpend:
			    {
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            // -1 is the entry that saves and leaves; other IDs do nothing in this
			            // case. Back on the character details menu, the skill spending entry is
			            // dropped once actorHolding has no points left.
			            case -1:
			                G.Speak("Skill point changes saved.");
			                G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			                if (actorHolding.SkillPoints == 0)
			                {
			                    for(int i=0;i<G.ActiveMenu.MenuItems.Count;i++)
			                    {
			                        // The entry with ID 6 is taken out where it stands. RemoveAt
			                        // keeps the other entries' IDs, which the CharacterDetailsMain
			                        // case switches on (RemoveSelection would renumber them).
			                        if (G.ActiveMenu.MenuItems[i].ID == 6) { G.ActiveMenu.MenuItems.RemoveAt(i); break; }
			                    }
			                }
			                G.ActiveMenu.Changed = true;
			                break;
			        }
			        break;
			    }
			    case MenuType.CharacterDetailsMain:
			    {
			        // Details menu IDs act on actorHolding, which the CharacterDetails case sets:
			        // 0 to 2 speak health, stats and experience and refresh the menu; 3 lists
			        // jobs; 6 spends skill points; 7 picks a second job; 8 renames; 9 speaks a
			        // one-line summary.
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            case 0:
			                actorHolding.HealthStatus();
			                G.ActiveMenu.Changed = true;
			                break;
			            case 1:
			                actorHolding.DescribeStats();
			                G.ActiveMenu.Changed = true;
			                break;
			            case 2:
			                actorHolding.DescribeExperience();
			                G.ActiveMenu.Changed = true;
			                break;
			            case 3:
			                JobsListMenu(actorHolding);
			                break;
			            case 6:
			                SpendSkillPointsMenu(actorHolding);
			                break;
			            case 7:
			                SecondJobMenu();
			                break;
			            case 9:
			                // Item1 is "level N " only for actors that gain experience and are
			                // above level 0, else a single space. Item4 holds the first job's
			                // name, plus the second's when there are two, but only when some job
			                // is not Jobs.None. Example: level 3 with two jobs gives "level 3 "
			                // and " <first> <second>".
			                G.Speak(new SpeakAttributes() { Text = "|0| is a |1| |2| |3| |4|.", Item0 = actorHolding.Name, Item1 = (actorHolding.GainsExperience && actorHolding.Level > 0 ? ("level " + actorHolding.Level.ToString() + " ") : " "), Item2 = actorHolding.Gender.ToString(), Item3 = actorHolding.Race.Name, Item4 = actorHolding.Job.Where(p => p.Type != Jobs.None).Count() > 0 ? " " + actorHolding.Job[0].Name + (actorHolding.Job.Count > 1 ? " " + actorHolding.Job[1].Name : "") : "" });
			                break;
			            case 8:
			                // Renaming is skipped while input is disabled, the same state the
			                // dialogs below hold while they are open.
			                if (G.InputDisabled) break;
			                var frm = new form_Textbox();
			                var frm2 = new form_OneCharTextbox() { OneCharType = OneCharType.YesNo };
			                var previousName = actorHolding.Name;
			                // An actor not yet named gets its current Name as the given name and
			                // an empty family name, so both name parts exist before the dialogs
			                // run.
			                if (!actorHolding.Named)
			                {
			                    actorHolding.FirstName = actorHolding.Name;
			                    actorHolding.LastName = "";
			                    actorHolding.Named = true;
			                }
			                lastTextEntered = "";
			                // The loop repeats until the yes/no dialog answers something other
			                // than No without being cancelled. Cancelling either text prompt
			                // returns to the previous menu at once; cancelling the family name
			                // prompt keeps the new given name already assigned.
			                do
			                {
			                    frm.Textbox.Text = "";
			                    frm2.Result = TextBoxResult.None;
			                    G.InputDisabled = true;
			                    G.Speak("Please type the character's given name.");
			                    frm.ShowDialog();
			                    G.InputDisabled = true;
			                    if (frm.Result == TextBoxResult.Cancelled)
			                    {
			                        G.InputDisabled = false;
			                        G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			                        G.ActiveMenu.Changed = true;
			                        return;
			                    }
			                    actorHolding.FirstName = frm.Textbox.Text.Trim();
			                    // An empty given name takes a generated one and skips the family
			                    // name prompt, leaving LastName as it was.
			                    if (actorHolding.FirstName == "")
			                    {
			                        actorHolding.FirstName = NameGenerator.GetName();
			                    }
			                    else
			                    {
			                        G.Speak("Now enter the character's family name.");
			                        frm.Textbox.Text = "";
			                        frm.ShowDialog();
			                        if (frm.Result == TextBoxResult.Cancelled)
			                        {
			                            G.InputDisabled = false;
			                            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			                            G.ActiveMenu.Changed = true;
			                            return;
			                        }
			                        actorHolding.LastName = frm.Textbox.Text.Trim();
			                    }
			                    G.Speak(new SpeakAttributes() { Text = "This character's name is |0|. Is this ok?", Item0 = actorHolding.Name });
			                    frm2.ShowDialog();
			                    G.InputDisabled = false;
			                } while (frm2.OneCharacterResult == OneCharResult.No || frm2.Result == TextBoxResult.Cancelled);
			                actorHolding.Named = true;
			                // previousName was captured before any change, so the message gives
			                // the old name and then the new one.
			                G.Speak(new SpeakAttributes() { Text = "|0| is now called |1|.", Item0 = previousName, Item1 = actorHolding.Name });
			                break;
			        }
			        break;
			    }

			    
			    
			    case MenuType.CharacterDetails:
			    {
			        // Stores the chosen actor in actorHolding, which the details, skill spending,
			        // second job and rename cases read later.
			        var fs = (Actor)G.ActiveMenu.GetSelectionObject();
			        actorHolding = fs;
			        CharacterDetailsMenu(fs);
			        break;
			    }
			    case MenuType.CharacterStatus:
			    {
			        var fs2 = (Actor)G.ActiveMenu.GetSelectionObject();
			        fs2.HealthStatus();
			        break;
			    }
			    case MenuType.ChooseMagicTarget:
			    {
			        var useSpell = activeSpell;
			        // The location starts as None and each held key overrides it, checked in the
			        // order head, torso, left, right, lower left, lower right; with several keys
			        // held the last match wins, so 3 beats 8. Number row and keypad digits act
			        // alike.
			        var chosenLocation = PartLocation.Random;
			        chosenLocation = PartLocation.None;
			        if (kbs.IsKeyDown(Keys.NumPad8) || kbs.IsKeyDown(Keys.D8)) { chosenLocation = PartLocation.Head; }
			        if (kbs.IsKeyDown(Keys.NumPad5) || kbs.IsKeyDown(Keys.D5)) { chosenLocation = PartLocation.Torso; }
			        if (kbs.IsKeyDown(Keys.NumPad4) || kbs.IsKeyDown(Keys.D4)) { chosenLocation = PartLocation.Left; }
			        if(kbs.IsKeyDown(Keys.NumPad6) || kbs.IsKeyDown(Keys.D6)) { chosenLocation = PartLocation.Right; }
			        if (kbs.IsKeyDown(Keys.NumPad1) || kbs.IsKeyDown(Keys.D1)) { chosenLocation = PartLocation.LowerLeft; }
			        if(kbs.IsKeyDown(Keys.NumPad3) || kbs.IsKeyDown(Keys.D3)) { chosenLocation = PartLocation.LowerRight; }

			        // Casts activeSpell on the chosen target with activeActor as caster. On
			        // failure the previous menu returns and the reason is spoken. On success a
			        // spell that needs more menus opens the menu for its current stage, handled by
			        // SpellMenuStage; otherwise its Effect, if any, is recorded in spellTracker,
			        // and outside an encounter the menu closes.
			        var result = useSpell.Cast(new CastAttributes() { Target = G.ActiveMenu.GetSelectionObject(), Encounter = encounter, Location = chosenLocation, SpellTracker = spellTracker, Caster = activeActor });
			        if (!result.SpellCast)
			        {
			            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			            G.Speak(result.FailReason);
			        }
			        else
			        {
			            if (useSpell.NeedsAdditionalMenus)
			            {

			                var nmenu = useSpell.GetMenuAtStage(useSpell.MenuCurrentStage);
			                nmenu.PreviousMenu = G.ActiveMenu;
			                activeSpell = useSpell;
			                G.ActiveMenu = nmenu;
			            }
			            else
			            {
			                if (useSpell.Effect != null)
			                {
			                    spellTracker.ActiveSpells.Add(useSpell.Effect, useSpell);
			                }
			                if(!encounter.Active) G.ActiveMenu.Active = false;
			            }
			        }
			        break;
			    }
			    case MenuType.MagicOutsideCombat:
			    {
			        // Remembers the spell in activeSpell for ChooseMagicTarget. A spell that needs
			        // no target does nothing more in this case.
			        var smenu = (MagicMold)G.ActiveMenu.GetSelectionObject();
			            activeSpell = smenu;
			            if (smenu.DoesntRequireTarget)
			            {
			                break;
			            }
			            // Actor spells may target any party member the spell accepts; item spells
			            // look at the player's inventory and then the items at the player's
			            // location. With no valid target the case returns and the spell menu stays
			            // active. The target menu has ReturnToPrevious off.
			            switch (smenu.WorksOn)
			            {
			                case MagicWorksOn.Actors:
			                    var targets = player.Hero.Where(m => smenu.IsValidTarget(m));
			                    if (targets.Count() == 0)
			                    {
			                        G.Speak("There is no current valid target for this spell.");
			                        return;
			                    }
			                    G.Speak("Choose a target.");
			                    Menu newmenu = new Menu(targets.ToList());

			                    newmenu.Active = true;
			                    newmenu.Changed = true;
			                    newmenu.Type = MenuType.ChooseMagicTarget;
			                    newmenu.PreviousMenu = G.ActiveMenu;
			                    newmenu.ReturnToPrevious = false;
			                    newmenu.CanCancel = true;
			                    G.ActiveMenu = newmenu;
			                    break;
			                case MagicWorksOn.Items:
			                    var iChoices = Inventory.PlayerInventory(player).Items.Where(i => smenu.IsValidTarget(i)).ToList();
			                    iChoices.AddRange(Player.GetPlayerLocationInventory().Items.Where(i => smenu.IsValidTarget(i)).ToList());
			                    if (iChoices.Count == 0)
			                    {
			                        G.Speak("There is no current valid target for this spell.");
			                        return;
			                    }
			                    G.Speak("Choose a target.");
			                    Menu iMenu = new Menu(iChoices.ToList());
			                    iMenu.Active = true;
			                    iMenu.Changed = true;
			                    iMenu.Type = MenuType.ChooseMagicTarget;
			                    iMenu.PreviousMenu = G.ActiveMenu;
			                    iMenu.ReturnToPrevious = false;
			                    iMenu.CanCancel = true;
			                    G.ActiveMenu = iMenu;
			                    break;
			            }
			            break;
			    }
			        
			    case MenuType.ChooseMagicSchool:
			    {
			            var school = (MagicSchoolType)G.ActiveMenu.GetSelectionObject();
			            // Collects the actor's non-combat spells from every job, pairing each with
			            // its job, and keeps those of the chosen school whose job's
			            // MeetsPrerequisites result is none of UnmetSkillPrerequisite,
			            // UnmetQuestPrerequisite and NoValidJob; any other result lets the spell
			            // through. MeetsPrerequisites can be called up to three times per pair.
			            var aSpells = activeActor.Job.SelectMany(j=>j.NonCombatSpells,(j,s)=>new {j,s}).Where(a => a.s.School == school && a.j.MeetsPrerequisites(activeActor, false) != JobAdvanceResult.UnmetSkillPrerequisite && a.j.MeetsPrerequisites(activeActor,false) != JobAdvanceResult.UnmetQuestPrerequisite && a.j.MeetsPrerequisites(activeActor,false) != JobAdvanceResult.NoValidJob).Select(a=>(MagicMold)a.s);
                        Menu smenu = new Menu();
            smenu.Active = true;
                        smenu.Changed = true;
                        smenu.Type = MenuType.MagicOutsideCombat;
                        smenu.PreviousMenu = G.ActiveMenu;
                        smenu.ReturnToPrevious = true;
                        smenu.CanCancel = true;
                        foreach(var s in aSpells)
                        {
                            // Every entry's ID is the school's number, so all IDs in this menu are
                            // equal; MagicOutsideCombat reads the selected object rather than the
                            // ID.
                            smenu.MenuItems.Add(new MenuItem(s.Name, (int)s.School, s));
                        }
                        G.Speak("Choose a spell.");
                        G.ActiveMenu = smenu;
                        break;
			    }

			    case MenuType.CharactersWithMagic:
			    {
                        // Sets activeActor, which ChooseMagicSchool reads for spells and
                        // ChooseMagicTarget passes as caster. Distinct removes schools repeated
                        // across jobs, and each entry carries the school both as ID and as object.
                        activeActor = (Actor)G.ActiveMenu.GetSelectionObject();
                        var schools = activeActor.Job.SelectMany(j=>j.NonCombatSpells,(j,s)=>s.School).Distinct();
                        Menu cmenu = new Menu();
                        cmenu.Active = true;
                        cmenu.Changed = true;
                        cmenu.Type = MenuType.ChooseMagicSchool;
                        cmenu.PreviousMenu = G.ActiveMenu;
                        cmenu.ReturnToPrevious = true;
                        cmenu.CanCancel = true;
                        foreach (var s in schools)
                        {
                            cmenu.MenuItems.Add(new MenuItem(s.ToString(), (int)s, s));
                        }
                        G.Speak("Choose a spell school.");
                        G.ActiveMenu = cmenu;
                        break;
			    }
			    case MenuType.AbilityMenuStage:
			    {
			        // When this menu's SpellMenuStage equals MenuStages, the choice finalizes the
			        // ability and the turn advances by its Delay; otherwise the choice is recorded
			        // for this stage and the next stage's menu opens, chained back. Example: with
			        // MenuStages 2, a pick on stage 1 opens stage 2, and a pick there finalizes.
			        if (G.ActiveMenu.SpellMenuStage == activeAbility.MenuStages)
			        {
			            activeAbility.Finalize(G.ActiveMenu.GetSelectionObject());
			            NextTurn((int)activeAbility.Delay,true);
			        }
			        else
			        {
			            activeAbility.UpdateStage(G.ActiveMenu.SpellMenuStage, G.ActiveMenu.GetSelectionObject());
			            var s=activeAbility.GetMenuAtStage(G.ActiveMenu.SpellMenuStage + 1);
			            s.PreviousMenu = G.ActiveMenu;
			            G.ActiveMenu = s;
			        }
			        break;
			    }
			    case MenuType.SpellMenuStage:
			    {
			        // Same staging as AbilityMenuStage, driven by activeSpell, which
			        // ChooseMagicTarget sets before opening the first stage.
			        if (G.ActiveMenu.SpellMenuStage == activeSpell.MenuStages)
			        {
			            activeSpell.Finalize(G.ActiveMenu.GetSelectionObject());
			            NextTurn(activeSpell.Delay,true);
			        }
			        else
			        {
			            activeSpell.UpdateStage(G.ActiveMenu.SpellMenuStage, G.ActiveMenu.GetSelectionObject());
			            var s = activeSpell.GetMenuAtStage(G.ActiveMenu.SpellMenuStage + 1);
			            s.PreviousMenu = G.ActiveMenu;
			            G.ActiveMenu = s;
			        }
			        break;
			    }
			    case MenuType.CharacterCreationChooseJob:
			    {
			        var chosenJob = (Jobs)G.ActiveMenu.GetSelectionObject();
			        // Fortune tellers get the JobFortuneTeller type; every other job gets a plain
			        // Job. The job's abilities load before the character becomes hero slot 0.
			        if (chosenJob == Jobs.FortuneTeller)
			        {
			            characterInCreation.Job[0] = new JobFortuneTeller { Type = (Jobs)G.ActiveMenu.GetSelectionObject(), Primary = true, Host = characterInCreation };
			        }
			        else
			        {
			            characterInCreation.Job[0] = new Job { Type = (Jobs)G.ActiveMenu.GetSelectionObject(), Primary = true, Host = characterInCreation };
			        }
			        characterInCreation.Job[0].LoadJobAbilities(characterInCreation);
			        // The created character replaces hero slot 0, is bound to the player, marked
			        // in use and player controlled, and has AI.TargetNPC set.
			        player.Hero[0] = characterInCreation;
			        player.Hero[0].ControlledBy = player;
			        player.Hero[0].InUse = true;
			        player.Hero[0].IsPlayerCharacter = true;
			        player.Hero[0].AI.TargetNPC = true;
			        G.soundBank.PlayCue("MainMenuSelect");
			        MediaPlayer.Stop();
			        G.Speak("Starting new game.");
			        // Rain starts at volume 80 before StartNewGame, and the two door cues are
			        // split by a 600 ms Thread.Sleep that blocks this thread; only then is rain
			        // set to RainAmbienceLevel1 and the introduction spoken.
			        G.Rain = G.soundBank.GetCue("Rain");
                    G.Rain.SetVariable("Volume", 80f);
			        G.Rain.Play();
			        StartNewGame();
			        G.soundBank.PlayCue("chaindoorclose");
			        Thread.Sleep(600);
			        G.soundBank.PlayCue("chaindooropen");
			        G.Rain.SetVariable("Volume", G.RainAmbienceLevel1);
			        SpeakIntroduction();
			        // The game is marked active and the creation menu closed before the dungeon
			        // background music starts.
			        gameActive = true;
                     G.ActiveMenu.Active = false;
                    gameMedia.Play(gameMedia.UpperDungeonBackground);
			        break;
			    }
			    case MenuType.SelectSecondJob:
			    {
			        var chosen2ndJob = (Jobs)G.ActiveMenu.GetSelectionObject();
			        var ahold = actorHolding;
			        // The placeholder makes index 1 exist so it can be replaced by the real second
			        // job below; the actor is expected to hold one job before this.
			        ahold.Job.Add(new Job());
			        switch (chosen2ndJob)
			        {
			            case Jobs.FortuneTeller:
			                ahold.Job[1] = new JobFortuneTeller { Type = Jobs.FortuneTeller, Host = ahold };
			                ahold.Job[1].LoadJobAbilities(ahold);
			                break;
			            default:
			                ahold.Job[1] = new Job { Type = chosen2ndJob, Host = ahold };
			                ahold.Job[1].LoadJobAbilities(ahold);
			                break;
			        }


                    // When at least two of actorHolding's jobs are Healer or Ranger, the key item
                    // whose Id is 4 is recorded as a Druid job unlock, unless unlockedList already
                    // holds one. The list is saved immediately, and a one-second Thread.Sleep
                    // follows the sound before the announcement.
                    var healerRangerMatch = actorHolding.Job.Where(a => a.Type == Jobs.Healer || a.Type == Jobs.Ranger);
                    if (healerRangerMatch.Count() >= 2)
                    {
                       var itemToUnlock=G.GameData.KeyItemUnlockables.Where(i => i.Id == 4).FirstOrDefault();
                       var uList = unlockedList.Where(u => u.Type == UnlockableTypes.Job && Convert.ToInt32(u.UnlockedObject) == (int)Jobs.Druid);
                       if (uList.Count() == 0)
                       {
                           unlockedList.Add(new Unlockable { ID = itemToUnlock.Id, Description = itemToUnlock.Description, Name=itemToUnlock.Name, Type = UnlockableTypes.Job, Unlocked = true, UnlockedObject = (int)Jobs.Druid });
                           unlockedList.Save();
                           G.soundBank.PlayCue("MysterySound");
                           Thread.Sleep(1000);
                           G.Speak("The ranger's affinity to nature and the healer's selflessness awakens a unique perspective.");
                           G.Speak("You've unlocked the Nature Card key item. The Druid job is now available.");
                       }
                    }
                    // The same rule for Thief with Wanderer: the key item whose Id is 3 is
                    // recorded once as an Adventurer job unlock.
                    var wandThiefMatch = actorHolding.Job.Where(a => a.Type == Jobs.Thief || a.Type == Jobs.Wanderer);
                    if (wandThiefMatch.Count() >= 2)
                    {
                        var itemToUnlock = G.GameData.KeyItemUnlockables.Where(i => i.Id == 3).FirstOrDefault();
                        var uList = unlockedList.Where(u => u.Type == UnlockableTypes.Job && Convert.ToInt32(u.UnlockedObject) == (int)Jobs.Adventurer);
                        if (uList.Count() == 0)
                        {
                            unlockedList.Add(new Unlockable { ID = itemToUnlock.Id, Description = itemToUnlock.Description, Name = itemToUnlock.Name, Type = UnlockableTypes.Job, Unlocked = true, UnlockedObject = (int)Jobs.Adventurer });
                            unlockedList.Save();
                            G.soundBank.PlayCue("MysterySound");
                            Thread.Sleep(1000);
                            G.Speak("The wanderer's free spirit and the thief's love of treasure awakens a unique perspective.");
                            G.Speak("You've unlocked the Sapphire Card key item. The Adventurer job is now available.");
                        }
                    }

			        // Name() is called on the whole job list here, and CanChooseSecondJob is
			        // cleared before the menu closes.
			        G.Speak(new SpeakAttributes() { Text="|0| is now a |1|.", Item0 = ahold.Name, Item1 = ahold.Job.Name() });
			        ahold.CanChooseSecondJob = false;
			        G.ActiveMenu.Active = false;
			        break;
			    }
			    
			    case MenuType.CharacterCreationChooseRace:
			    {
			        var chosen_race = (MonsterTemplate)G.ActiveMenu.GetSelectionObject();
			        // Builds the character from the chosen race template. Female sounds are used
			        // only when a female was chosen and the race's female Struck cue exists;
			        // otherwise, including a female pick for a race without female sounds, the
			        // character is set to Male with the race's default sounds.
			        characterInCreation.Create(chosen_race, true,true);
			        if (genderChosen == OneCharResult.Female && chosen_race.FemaleSounds.Struck.Cue != null)
			        {
			            characterInCreation.Gender = Sex.Female;
			            characterInCreation.Sounds = new EventSounds();
			            characterInCreation.Sounds = chosen_race.FemaleSounds;
			        }
			        else 
			        {
			            characterInCreation.Gender = Sex.Male;
			            characterInCreation.Sounds = new EventSounds();
			            characterInCreation.Sounds = chosen_race.Sounds;
			        }
			        G.SpeakAsync("Choose your job.");
			        // The jobs offered are those joined to this race through JobRaces. Without
			        // G.Full, jobs with Job_id above 13 are removed; jobs that must be unlocked
			        // are kept only when unlockedList contains them.
			        var racejobs = from r in G.GameData.JobRaces
	join j in G.GameData.JobMasters on r.Job_id equals j.Job_id 
	where r.RaceMaster.Race_name==characterInCreation.Race.Name
	select j;
	var jobslist = racejobs.ToList();
    if (!G.Full) { jobslist.RemoveAll(p => p.Job_id > 13); }
	
			        var nextmenu = new Menu();
			        nextmenu.Active = true;
			        nextmenu.Changed = true;
			        nextmenu.Type = MenuType.CharacterCreationChooseJob;
			        nextmenu.PreviousMenu = G.ActiveMenu;
			        nextmenu.ReturnToPrevious = true;
			        nextmenu.CanCancel = true;
			        G.ActiveMenu = nextmenu; 
			        // Entries get sequential IDs from count, skipping locked jobs, while the
			        // element is the Job_id that CharacterCreationChooseJob casts to Jobs.
			        // nextmenu is already G.ActiveMenu, so entries added after the assignment go
			        // into the active menu.
			        int count = 0;
			        foreach (var h in jobslist) 
			        {
                        if (h.Must_unlock == false || unlockedList.ContainsJob(h.Job_id))
                        {
			                nextmenu.MenuItems.Add(new MenuItem(h.Job_name,  count, h.Job_id));
			                count++;
			            }
			        }
			        break;
			    }
			    case MenuType.CharacterCreationMain:
			    {
			        characterInCreation = new Actor();
			        // With Type set to None, a repeat dispatch of this menu while the dialogs are
			        // open matches no case and does nothing.
			        G.ActiveMenu.Type = MenuType.None;
			        var frm = new form_Textbox();
			        // The names below are read from lastTextEntered after each close of this form,
			        // not from frm.Textbox, with nameEntry_FormClosing attached to the form's
			        // closing.
			        frm.FormClosing += new FormClosingEventHandler(nameEntry_FormClosing);
			        var frm2 = new form_OneCharTextbox() { OneCharType = OneCharType.YesNo };
			        characterInCreation.Named = true;
			        // The same prompt loop as renaming: cancelling either prompt returns to the
			        // previous menu, an empty given name is replaced by a generated one and skips
			        // the family name, and the loop repeats while the confirmation is No or
			        // cancelled. The family name is not trimmed, unlike the given name.
			        do
			        {
			            frm.Textbox.Text = "";
			            frm2.Result = TextBoxResult.None;
			            G.InputDisabled = true;
			            G.SpeakAsync("Please type the character's given name.");
			            frm.ShowDialog();
			            G.InputDisabled = true;
			            if (frm.Result == TextBoxResult.Cancelled)
			            {
			                G.InputDisabled = false;
			                ReturnToPreviousMenu();
			                return;
			            }
			            characterInCreation.FirstName = lastTextEntered.Trim();
			            if (characterInCreation.FirstName == "")
			            {
			                characterInCreation.FirstName = NameGenerator.GetName();
			            }
			            else
			            {
			                G.SpeakAsync("Now enter the character's family name.");
			                frm.Textbox.Text = "";
			                frm.ShowDialog();
			                if (frm.Result == TextBoxResult.Cancelled)
			                {
			                    G.InputDisabled = false;
			                    ReturnToPreviousMenu();
			                    return;
			                }
			                characterInCreation.LastName = lastTextEntered;
			            }
			            G.SpeakAsync("This character's name is " + characterInCreation.Name +". Is this ok?");
			            frm2.ShowDialog();
			            G.InputDisabled = false;
			        } while (frm2.OneCharacterResult == OneCharResult.No ||frm2.Result == TextBoxResult.Cancelled);
			        G.SpeakAsync("Choose your race.");
			        // All races are listed; without G.Full those with Race_id above 8 are dropped,
			        // and races that must be unlocked appear only when unlockedList contains them.
			        // Each becomes the MonsterTemplate for its monster type, which
			        // CharacterCreationChooseRace receives.
			        var racelist = from r in G.GameData.RaceMasters select r;
			        var races_list = racelist.ToList();
			        if (!G.Full) { races_list.RemoveAll(p => p.Race_id > 8); }
			        var racelist2 = new List<MonsterTemplate>();
			        foreach (var r in races_list) { 
			            if (r.Must_unlock==false||unlockedList.ContainsRace(r.Race_id))racelist2.Add(MonsterTemplate.Template((MonsterTypes)r.Race_monster_type)); }
			            var nextmenu = new Menu(racelist2);
			      nextmenu.Active = true;
			      nextmenu.Changed = true;
			      nextmenu.Type = MenuType.CharacterCreationChooseRace;
			      nextmenu.PreviousMenu = G.ActiveMenu;
			      nextmenu.ReturnToPrevious = true;
			      nextmenu.CanCancel = true;
			              G.ActiveMenu = nextmenu;  
			        break;
			    }
			    case MenuType.Tech:
			    {
			        // The chosen ability is cloned into HeroInAction.SelectedAbility, and the
			        // clone, not the listed ability, is what acts; useTech refers to the same
			        // clone.
			        var useTech = encounter.HeroInAction.SelectedAbility = (AbilityMold)((AbilityMold)G.ActiveMenu.GetSelectionObject()).Clone();
			        // The body part comes from held keys, with the same mapping and precedence as
			        // ChooseMagicTarget.
			        var chosenLocation = PartLocation.Random;
			        chosenLocation = PartLocation.None;
			        if (kbs.IsKeyDown(Keys.NumPad8) || kbs.IsKeyDown(Keys.D8)) { chosenLocation = PartLocation.Head; }
			        if (kbs.IsKeyDown(Keys.NumPad5) || kbs.IsKeyDown(Keys.D5)) { chosenLocation = PartLocation.Torso; }
			        if (kbs.IsKeyDown(Keys.NumPad4) || kbs.IsKeyDown(Keys.D4)) { chosenLocation = PartLocation.Left; }
			        if(kbs.IsKeyDown(Keys.NumPad6) || kbs.IsKeyDown(Keys.D6)) { chosenLocation = PartLocation.Right; }
			        if (kbs.IsKeyDown(Keys.NumPad1) || kbs.IsKeyDown(Keys.D1)) { chosenLocation = PartLocation.LowerLeft; }
			        if(kbs.IsKeyDown(Keys.NumPad3) || kbs.IsKeyDown(Keys.D3)) { chosenLocation = PartLocation.LowerRight; }
			        // An ability with no target acts at once. If it reports Aborted the technique
			        // menu stays and is refreshed; otherwise the turn ends with no added delay.
			        // The return skips the targeting steps below.
			        if (encounter.HeroInAction.SelectedAbility.DoesntRequireTarget)
			        {
			            encounter.HeroInAction.SelectedAbility.Act(new AbilityAttributes() { Encounter = encounter, Location = chosenLocation });
			            if (encounter.HeroInAction.SelectedAbility.Aborted)
			            {
			                G.ActiveMenu.Changed = true;
			            }
			            else
			            {
			                NextTurn(0,true);
			            }
			            return;
			        }
			        // Multi-stage abilities open their first stage menu with the encounter and set
			        // activeAbility for AbilityMenuStage. Others get a target menu, heroes for
			        // Beneficial abilities and enemies otherwise, which TechUse handles.
			        if (useTech.NeedsAdditionalMenus)
			        {

			            var nmenu = useTech.GetMenuAtStage(useTech.MenuCurrentStage, encounter);
			            nmenu.PreviousMenu = G.ActiveMenu;
			            activeAbility = useTech;
			            G.ActiveMenu = nmenu;
			        }
			        else
			        {
						  
			            Menu nextmenu;
			            if (encounter.HeroInAction.SelectedAbility.Disposition == Disposition.Beneficial)
			            {
			                nextmenu = new Menu(encounter.Heroes);
			            }
			            else
			            {
			                nextmenu = new Menu(encounter.EnemyMenu());
			            }
			            nextmenu.Active = true;
			            nextmenu.Changed = true;
			            nextmenu.Type = MenuType.TechUse;
			            nextmenu.CanCancel = true;
			            nextmenu.ReturnToPrevious = true;
			            nextmenu.PreviousMenu = G.ActiveMenu;
			            nextmenu.HasCategories = true;
			            G.ActiveMenu = nextmenu;
			        }
			        break;
			    }
			    case MenuType.TechUse:
			    {
			        // Ability points are only compared here, against a clone of the selected
			        // ability; with too few the technique list returns. Otherwise the ability acts
			        // on the chosen actor and the turn advances by its Delay.
			        var ability = (AbilityMold)encounter.HeroInAction.SelectedAbility.Clone();
			        if (encounter.HeroInAction.AbilityPoints < ability.AbilityPointCost)
			        {
			            G.SpeakAsync(encounter.HeroInAction.Name + " doesn't have enough Ability Points to use " + ability.Name + ".");
			            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			            G.ActiveMenu.Changed = true;
			        }
			        else
			        {
        var chosenLocation = PartLocation.Random;
        chosenLocation = PartLocation.None;
        if (kbs.IsKeyDown(Keys.NumPad8) || kbs.IsKeyDown(Keys.D8)) { chosenLocation = PartLocation.Head; }
        if (kbs.IsKeyDown(Keys.NumPad5) || kbs.IsKeyDown(Keys.D5)) { chosenLocation = PartLocation.Torso; }
        if (kbs.IsKeyDown(Keys.NumPad4) || kbs.IsKeyDown(Keys.D4)) { chosenLocation = PartLocation.Left; }
        if(kbs.IsKeyDown(Keys.NumPad6) || kbs.IsKeyDown(Keys.D6)) { chosenLocation = PartLocation.Right; }
        if (kbs.IsKeyDown(Keys.NumPad1) || kbs.IsKeyDown(Keys.D1)) { chosenLocation = PartLocation.LowerLeft; }
        if(kbs.IsKeyDown(Keys.NumPad3) || kbs.IsKeyDown(Keys.D3)) { chosenLocation = PartLocation.LowerRight; }
			            // The acting job is the hero's job that holds an ability of this kind (the
			            // selected one is a clone). If none matches, it is null.
			            encounter.HeroInAction.SelectedAbility.Act(new AbilityAttributes() { Encounter = encounter, Target = (Actor)G.ActiveMenu.GetSelectionObject(), Location = chosenLocation, ActingJob = encounter.HeroInAction.Job.SelectMany(j=>j.Abilities,(j,a)=>new {j,a}).Where(a=>a.a.GetType()== encounter.HeroInAction.SelectedAbility.GetType()).Select(a=>a.j).FirstOrDefault() });
			            NextTurn((int)encounter.HeroInAction.SelectedAbility.Delay,true);
			        }
			        break;
			    }

			    case MenuType.KeyItems:
			    {
			        // -1 is the "Return to main menu." entry added by the main menu. Other IDs are
			        // key item Ids, and the description of each match is spoken.
			        if(G.ActiveMenu.GetSelectionID()==-1)
			        {
			            G.ActiveMenu=G.ActiveMenu.PreviousMenu;
			            G.ActiveMenu.Changed=true;
			            return;
			        }
			        var matches=from m in G.GameData.KeyItemUnlockables where m.Id==G.ActiveMenu.GetSelectionID() select m;
foreach(var m in matches) { 
 G.SpeakAsync(m.Description);
G.ActiveMenu.Changed=true;
}
			        break;
			    }
			    case MenuType.BrowseHighScores:
			    {
			        // The details are both spoken and copied to the clipboard; a clipboard
			        // exception is caught and reported by speech only.
			        var chighscore  =(HighScore)G.ActiveMenu.GetSelectionObject();
	       G.SpeakAsync(chighscore.ScoreDetails);
	       try {
	       Clipboard.SetText(chighscore.ScoreDetails);
	       }
	       catch
	       {
	           G.SpeakAsync("I tried to copy this score to the clipboard, but Windows said it didn't work. It might have anyway. Try pasting it.");
	       }
	       break;
			    }
			    case MenuType.Main:
			    {
			        // Main menu IDs: 0 new character, 1 load, 2 exit, 3 key items, 4 local scores,
			        // 5 preferences, 6 registration, 7 online scores, 8 news, 9 account.
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            case 0:
			                // Holding either Shift while choosing a new game sets hard mode;
			                // otherwise hard mode is cleared.
			                if (kbs.IsKeyDown(Keys.LeftShift) || kbs.IsKeyDown(Keys.RightShift))
			                {
			                    player.HardMode = true;
			                    G.SpeakAsync("Hard mode selected. Good luck, Mortal!");
			                }
			                else player.HardMode = false;
			                CreateNewCharacter();
			                break;
			            case 1:
			                MediaPlayer.Stop();
			                LoadGame();
			                break;
			            case 2:
			                Exit();
			                break;
			            case 3:
			                // Only unlocked key items are listed, each with its Id as ID, followed
			                // by the -1 return entry that KeyItems handles. With none unlocked the
			                // main menu stays active.
			                var items = from k in G.GameData.KeyItemUnlockables select k;
			                var newmenu = new Menu();
			                foreach(var k in items)
			                {
			                    if(unlockedList.IsUnlocked(k.Id)) newmenu.MenuItems.Add(new MenuItem( k.Name, k.Id));
			                }
			                if (newmenu.MenuItems.Count == 0)
			                {
			                    G.SpeakAsync("No key items unlocked. Find rare objects and uncover secrets to unlock key items.");
			                    G.ActiveMenu.Changed=true;
			                    break;
			                }
			                newmenu.MenuItems.Add(new MenuItem("Return to main menu.", -1));
			                newmenu.PreviousMenu = G.ActiveMenu;
			                newmenu.CanCancel = true;
			                newmenu.Changed = true;
			                newmenu.Type = MenuType.KeyItems;
			                newmenu.Active = true;
			                newmenu.ReturnToPrevious = true;
			                G.ActiveMenu = newmenu;
			                break;
			            case 4:
			                if (highScoreList.Count ==0)
			                {
			                    G.SpeakAsync("There have been no scored adventures yet.");
			                    break;
			                }
			                // Scores are sorted from highest down. Labels start with the one-based
			                // position followed by SH.strd(pos) and the leader, while IDs are
			                // zero-based: pos 1 gets ID 0.
			                var sortedScores = highScoreList.OrderByDescending(h => h.Score);
			                var menu = new Menu();
			                var pos = 1;
			                foreach(var s in sortedScores)
			                {
			                    menu.MenuItems.Add(new MenuItem(pos + SH.strd(pos) + ": " + s.Leader, pos-1,s));
			                    pos++;
			                }
			                menu.PreviousMenu = G.ActiveMenu;
			                menu.CanCancel = true;
			                menu.Changed = true;
			                menu.Type = MenuType.BrowseHighScores;
			                menu.Active = true;
			                menu.ReturnToPrevious = true;
			                G.ActiveMenu = menu;
			                break;
			            case 5:
			                if (G.InputDisabled)  return;
			                DoPreferences();
			                break;
			            case 6:
			                // RegistrationActive keeps a second dialog from opening while one is
			                // up. After it closes, the player list and player are reset and the
			                // main menu is rebuilt.
			                if (!G.RegistrationActive)
			                {
			                    G.RegistrationActive = true;
			                    var dlg = new formLogInOrCreate();
			                    G.InputDisabled = true;
			                    dlg.ShowDialog();
			                    // A party made before the full version was enabled counts too few floors.
			                    Player.players.Clear();
			                    player = new Player();
			                    G.InputDisabled = false;
			                    G.RegistrationActive = false;
			                    MainMenu();
			                }
			                break;
			            case 7:
			                // Posts type=getscores to G.Communicator and decodes the reply as
			                // ASCII. The exact reply "scores=failure" means there are no scores.
			                G.SpeakAsync("One moment please. Getting an updated score list.");
			                try
			                {
			                    var client = new WebClient();
			                    var data = new System.Collections.Specialized.NameValueCollection();
			                    data.Add("type", "getscores");
			                    string reply = System.Text.Encoding.ASCII.GetString(client.UploadValues(G.Communicator, data));
			                    if (reply != "scores=failure")
			                    {
			                        // The reply splits on '|' into records, and the bare "scores="
			                        // part is skipped. Each record splits on '!': field 0 is
			                        // unused, 1 and 2 join into the leader as "x's y", 3 is the
			                        // score and 4 the details. Example: "a!b!c!42!d" gives leader
			                        // "b's c", score 42, details "d". A short or non-numeric
			                        // record throws and lands in the catch below.
			                        var scoreStrings = reply.Split('|');
			                        var onlineScoreList = new List<HighScore>();
			                        foreach (var f in scoreStrings)
			                        {
			                            if (f == "scores=") continue;
			                            var oneScoreString = f.Split('!');
			                            var newHighScore = new HighScore { Leader = oneScoreString[1] + "'s " + oneScoreString[2], Score = long.Parse(oneScoreString[3]), ScoreDetails = oneScoreString[4] };
			                            onlineScoreList.Add(newHighScore);
			                        }
			                        // Unlike the local list, online scores are shown in the order
			                        // received. menu is the variable declared in case 4, reused
			                        // here.
			                        menu = new Menu();
			                        var pos2 = 1;
			                        foreach (var s in onlineScoreList)
			                    {
			                     menu.MenuItems.Add(new MenuItem( pos2 + SH.strd(pos2) + ": " + s.Leader, pos2-1,s));
			                        pos2++;
			                    
			                    }
			                    menu.PreviousMenu = G.ActiveMenu;
			                    menu.CanCancel=true;
			                    menu.Changed = true;
			                    menu.Type = MenuType.BrowseHighScores;
			                    menu.Active = true;
			                    menu.ReturnToPrevious = true;
			                    G.ActiveMenu = menu;
			                }
			                else
			                {
			                    G.SpeakAsync("There are no scores currently! Grab first place!");
			                }
			                }
			                catch
			                {
			                    // Any network or parsing failure ends in this message, and no menu
			                    // is opened.
			                    G.SpeakAsync("Unable to retrieve scores from the server. Please try again later.");
			                }
			                break;
			            case 8:

			                // Speaks the first entry of LastestNews.
			                var news = G.GameData.LastestNews.FirstOrDefault();
			                G.SpeakAsync(news.Text);
			            break;

			case 9:
			    // The player is reset before the account menu opens, the same reset done after
			    // registration.
			    Player.players.Clear();
			player=new Player();
				
  menu = new Menu();
  menu.Active = true;
  menu.Changed = true;
  menu.Type = MenuType.MyAccountMain;
  menu.PreviousMenu = G.ActiveMenu;
  menu.ReturnToPrevious = true;
  menu.CanCancel = true;
  menu.MenuItems.Add(new MenuItem("I forgot my password.", 0));
  menu.MenuItems.Add(new MenuItem("Change my password.", 1));
  G.ActiveMenu = menu;
  break;
			        }
			        break;
			    }
			    case MenuType.MyAccountMain:
			    {
			        // InLoadMenu blocks a repeat dispatch while this case's dialogs are open.
			        if (G.InLoadMenu)return;
			        switch (G.ActiveMenu.GetSelectionID())
			        {
				case 0:
					try
	                {
				        // Exceptions from the synchronous prompt are ignored, so the email dialog
				        // still opens.
				        G.SpeakNoAsync(
				            "Please enter the email address associated with this account. ");
				    }
				    catch { }
				    G.InLoadMenu = true;
				    var frm = new form_Textbox();
				    frm.ShowDialog();
				    G.InLoadMenu = false;
				    // A cancelled or blank entry sends nothing. Otherwise type=resetpassword and
				    // the trimmed email are posted; any result other than "success" is reported as
				    // an unknown address, and exceptions are ignored without a message.
				    if (frm.Result != TextBoxResult.Cancelled && frm.Textbox.Text.Trim() != "")
				    {
				        try
				        {
				            var client = new WebClient();
				            var data = new System.Collections.Specialized.NameValueCollection();
				            data.Add("type", "resetpassword");
				            data.Add("email", frm.Textbox.Text.Trim());
				            var results = client.UploadValues(G.Communicator, data).GetResponseDictionary();
				            if (results["result"] != "success")
				            {
				                G.SpeakAsync("I couldn't find an account matching that email address.");
				            }
				            else
				            {
				                G.SpeakAsync("Your password has been reset and emailed to your account's email address. Thank you!");
				            }
				        }
				        catch { }
				    }
			           
				    break;
				case 1:
				   var frm2 = new formPasswordChange();
				    G.InLoadMenu=true;
				      frm2.ShowDialog(); 
				      G.InLoadMenu=false;
				    break;
			        }
			        break;
			    }
			    case MenuType.BattleEquipItem:
			    {
			        // application records whether the action counts as done: a failed equip skips
			        // the delay penalty at the end, while removals and successful equips pay it.
			        bool application = true;
			        // Non-negative IDs are inventory items listed by BattleEquip; -1 and -2 are
			        // its Remove entries for the worn and the wielded item.
			        if (G.ActiveMenu.GetSelectionID() > -1)
			        {
			            var chosen_equipment = (Item)G.ActiveMenu.GetSelectionObject();
			            var eresult = encounter.HeroInAction.Equip(chosen_equipment, encounter.HeroInAction.SelectedPart);
			            if (eresult.Equipped)
			            {
			                chosen_equipment.InUse = true;

			                foreach (var citem in eresult.RemovedItems)
			                {
			                    G.SpeakAsync("Removed " + citem);
			                }
			                // Special items are converted when equipped. A SpecialHead becomes
			                // Clothing with " skull cap" appended; a SpecialLimb becomes a Weapon
			                // named "crude <name> club". The final message uses the new name.
			                switch (chosen_equipment.Type)
			                {
			                    case ItemType.SpecialHead:
			                        G.SpeakAsync("You fashion a crude skull cap out of the " + chosen_equipment.Name);
			                        chosen_equipment.Type = ItemType.Clothing;
			                        chosen_equipment.Name += " skull cap";

			                        G.SpeakAsync("You've equipped " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name);
			                        break;
			                    case ItemType.SpecialLimb:
			                        G.SpeakAsync("You wield the " + chosen_equipment.Name + " like a club.");
			                        chosen_equipment.Name = "crude " + chosen_equipment.Name + " club";
			                        chosen_equipment.Type = ItemType.Weapon;
			                        G.SpeakAsync("You've equipped " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name + ".");
			                        break;
			                    default:
			                        G.SpeakAsync("You've equipped " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name);
			                        break;
			                }
			            }
			            else
			            {
			                application = false;
			                G.SpeakAsync(eresult.Reason);
			            }
			        }
			        else
			        {
			            // The item to take off comes from the part that BattleEquip recorded in
			            // SelectedPart: Worn for -1, Equipped for -2.
			            var chosen_equipment = new Item();
			            if (G.ActiveMenu.GetSelectionID() == -1) chosen_equipment = encounter.HeroInAction.SelectedPart.Worn;
			            if (G.ActiveMenu.GetSelectionID() == -2) chosen_equipment = encounter.HeroInAction.SelectedPart.Equipped;
			                chosen_equipment.InUse = false;
			                G.SpeakAsync("You've removed " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name );
			                encounter.HeroInAction.Remove(chosen_equipment);
			        }
			        // A fresh one-entry Battle menu replaces the equipment menus, with WaitOne set
			        // and Wait set when the battle queue is empty. The current combatant's Delay
			        // then grows by ComputeDelay of its speed with the inventory penalty, and the
			        // hero is marked not ready.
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
			        if (application) encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Inventory_Delay_Penalty);
			        encounter.HeroInAction.Ready = false;
			        break;
			    }
			    case MenuType.BattleEquip:
			    {
			        // Lists inventory items that fit the chosen part's WearType and whose
			        // RequiredSkill is None or held by the acting hero. SelectedPart is stored so
			        // that BattleEquipItem knows which part to use.
			        var chosen_part = (Part)G.ActiveMenu.GetSelectionObject();
			        G.SpeakAsync(chosen_part.Describe());
			        var ematches = Inventory.PlayerInventory(player).SearchToMenu(chosen_part.WearType);
			       ematches = ematches.Where(u => ((Item)u.Element).RequiredSkill == SkillTypes.None || encounter.HeroInAction.HasSkill(((Item)u.Element).RequiredSkill)).ToList();
			       if (ematches.Count > 0)
			       {			       
			            G.SpeakAsync( encounter.HeroInAction.FirstName + " can put the following items here:");
			            encounter.HeroInAction.SelectedPart = chosen_part;
			            var newmenu = new Menu(ematches);
			            newmenu.Type = MenuType.BattleEquipItem;
			            newmenu.Active = true;
			            newmenu.Changed = true;
			            newmenu.PreviousMenu = G.ActiveMenu;
			            newmenu.ReturnToPrevious = true;
			            // The Remove entries use ID -1 for the worn item and -2 for the wielded
			            // one, appended after the matches.
			            if (encounter.HeroInAction.SelectedPart.Wearing) {
			            newmenu.AddSelection(new MenuItem("Remove " + encounter.HeroInAction.SelectedPart.Worn.Name, -1));
			        }
			            if (encounter.HeroInAction.SelectedPart.Wielding) {
			            newmenu.AddSelection(new MenuItem("Remove " + encounter.HeroInAction.SelectedPart.Equipped.Name, -2));
			        }
			        G.ActiveMenu = newmenu;
			   }
			    else
			    {
			        // With nothing to fit, a menu of only Remove entries opens if the part holds
			        // something; otherwise the part list is reactivated with Spoken cleared.
			        G.SpeakAsync("There is nothing that " + encounter.HeroInAction.FirstName + " can put here.");
			        	encounter.HeroInAction.SelectedPart = chosen_part;
			    if (encounter.HeroInAction.SelectedPart.Wearing||encounter.HeroInAction.SelectedPart.Wielding) {
			        var newmenu = new Menu();
			            newmenu.Type = MenuType.BattleEquipItem;
			            newmenu.Active = true;
			            newmenu.Changed = true;
			            newmenu.PreviousMenu = G.ActiveMenu;
			            if (encounter.HeroInAction.SelectedPart.Wearing) newmenu.AddSelection(new MenuItem("Remove " + encounter.HeroInAction.SelectedPart.Worn.Name, -1));
			            if (encounter.HeroInAction.SelectedPart.Wielding) newmenu.AddSelection(new MenuItem("Remove " + encounter.HeroInAction.SelectedPart.Equipped.Name, -2));
			       G.ActiveMenu = newmenu;
			       }
			       else
			       {
			            G.ActiveMenu.Active = true;
			            G.ActiveMenu.Spoken = false;
			            G.ActiveMenu.Changed = true;
			       }
			    }
			        break;
			    }
			    
			    case MenuType.BattlePickUp:
			    {
			        // The item is added to the inventory and removed from the ground cell at the
			        // player's position as the same Item object. The waiting Battle menu is then
			        // rebuilt as in BattleEquipItem and charged with the pick-up/drop penalty.
			        var chosen_pickup = (Item)G.ActiveMenu.GetSelectionObject();
			        Inventory.PlayerItemAdd(player, chosen_pickup);
			        G.Dungeon[player.Floor].Ground[player.Position.X, player.Position.Y].Items.Remove(chosen_pickup);
			        G.SpeakAsync(encounter.HeroInAction.FirstName  +" picks up "+SH.AAn(chosen_pickup.Name) +chosen_pickup.Name);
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
			        encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_PickUpDrop_Delay_Penalty);
			        encounter.HeroInAction.Ready = false;
			        break;
			    }
			    case MenuType.ThrowTarget:
			    {
			        // encounter.Target derives the aim location from kbs. The selection ID indexes
			        // encounter.Foes directly, so EnemyMenu entries must carry foe indices as IDs.
			        // If enemies remain, the waiting Battle menu is rebuilt with the throw
			        // penalty; otherwise the menu closes.
			        var throwLocation = encounter.Target(kbs);
			        encounter.Throw(encounter.HeroInAction, encounter.Foes[G.ActiveMenu.GetSelectionID()], throwLocation, player, G.Dungeon[player.Floor]);
			        if (encounter.EnemiesPresent())
			        {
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
			            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Throw_Delay_Penalty);
			            encounter.HeroInAction.Ready = false;
			             }
			            else
			            {
			                G.ActiveMenu.Active=false;
			            }
			        
			        break;
			    }
			    
			    case MenuType.Throw:
			    {
			      // Stores the chosen item as ItemToThrow, sets its EquippedBy to the hero's first
			      // equipable part and opens the enemy menu for ThrowTarget. The hero needs at
			      // least one equipable part for index 0.
			      var nmenu = new Menu(encounter.EnemyMenu());
			     nmenu.Active = true;
			      nmenu.Changed = true;
			      nmenu.Type = MenuType.ThrowTarget;
			      nmenu.CanCancel = true;
			      nmenu.ReturnToPrevious = true;
			              nmenu.PreviousMenu = G.ActiveMenu;
			              encounter.HeroInAction.ItemToThrow = (Item)G.ActiveMenu.GetSelectionObject();
			              encounter.HeroInAction.ItemToThrow.EquippedBy = encounter.HeroInAction.GetEquipableParts()[0];
			              G.ActiveMenu = nmenu;
			        break;
			    }
			    case MenuType.Drop:
			    {
			        // The element is fetched with the selection ID as a list index, so Drop menu
			        // IDs must equal entry positions. The item goes onto the ground at the
			        // player's cell, leaves the inventory and leaves the menu.
			        var chosen_drop = (Item)G.ActiveMenu.MenuItems[G.ActiveMenu.GetSelectionID()].Element;
			        G.Dungeon[player.Floor].Ground[player.Position.X, player.Position.Y].Items.Add(chosen_drop);
			        Inventory.PlayerItemRemove(chosen_drop);
			        G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
			        G.SpeakAsync("You've dropped " + SH.AAn(chosen_drop.Name) + chosen_drop.Name + ".");
			        break;
			    }
			        case MenuType.ContextMenu:
			    {
			        // The menu is deactivated before the delegate runs, so the delegate starts
			        // with no active context menu and may install its own.
			        var m=(DoMenu)G.ActiveMenu.GetSelectionObject();
			        G.ActiveMenu.Active = false;
			        m();
			        break;
			    }
			    case MenuType.PickUp:
			    {
			        var chosen_item = (Item)G.ActiveMenu.GetSelectionObject();
			        // Openable items are never picked up. With LockDifficulty below 1 the chest
			        // opens at once; otherwise the first party member with PickLocks whose skill
			        // level reaches the difficulty opens it, and the lock is set to 0 so later
			        // attempts need no pick. Example: difficulty 3 with pickers at levels 2 and 4:
			        // the second picks it.
			        if (chosen_item.Openable)
			        {
			            var cchest=chosen_item;
			            if(cchest.LockDifficulty<1f){ OpenChest(cchest, G.ActiveMenu); }
			            else
			            {
			            	var who = player.Hero.Where(l => l.HasSkill(SkillTypes.PickLocks));
			            	  if (who.Count() == 0) { G.SpeakAsync("There is no one in your party who can pick this lock."); break; }
			                bool found = false;
			                var foundactor = new Actor();
			                foreach(var f  in who) {
					if (cchest.LockDifficulty <= Extensions.Skills(f.Job)[SkillTypes.PickLocks].Level) { found = true; foundactor = f; break; }
			       }
			       if (found) { G.SpeakAsync(foundactor.Name + " picks the lock."); cchest.LockDifficulty = 0; OpenChest(cchest, G.ActiveMenu); }
			       else {
			    G.SpeakAsync("No one in your party is skilled enough to pick this lock.");
			}
			        }
			        break;
			        }
			        // Stationary items can't be lifted and stay in the menu.
			        if (chosen_item.Stationary)
			        {
			            G.SpeakAsync("The "+ chosen_item.Name +" can't be lifted.");
			            break;
			        }
			        Inventory.PlayerItemAdd(player, chosen_item);
			        // After the item is added to the inventory, it is removed from where it lay:
			        // the location inventory if any item there has the same ID, otherwise the
			        // first ground cell in the player's room holding an item with that ID.
			        var ary = false;
			        foreach (var i in Player.GetPlayerLocationInventory().Items)
			        {
			            var cchest = i;
			            if (cchest.ID == chosen_item.ID)
			            {
			                ary = true;
			            }
			        }
			        if (ary)
			        {
			            Player.GetPlayerLocationInventory().Items.Remove(chosen_item);
			        }
			        else
			        {
			            // Rooms are in grid units and the ground grid is doubled; x runs from
			            // X*2+1 up to but not including X*2+Width*2, and y likewise. Example: X 3
			            // and Width 2 scan x 7 to 9. The break on ary leaves only the y loop;
			            // later x columns hit it again at their first y.
			            var ar = G.Dungeon[player.Floor].Rooms[G.Dungeon[player.Floor].InflatedGrid[player.Position.X, player.Position.Y].RoomID];
			            for (int x = ar.X * 2 + 1; x < ((ar.X * 2) + (ar.Width * 2)); x++)
			            {
			                for (int y = ar.Y * 2 + 1; y < ((ar.Y * 2) + (ar.Height * 2)); y++)
			                {
			                    if (ary) break;
			                    foreach (var i in G.Dungeon[player.Floor].Ground[x, y].Items)
			                    {
			                        var cchest = i;
			                        if (cchest.ID == chosen_item.ID)
			                        {
			                            ary = true;
			                        }
			                    }
			                    if (ary)
			                    {
			                        G.Dungeon[player.Floor].Ground[x, y].Items.Remove(chosen_item);
			                    }
			                }
			            }
			        }
			        // Items that activate on pick-up do so after the message.
			        G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
			        G.SpeakAsync("You've picked up " + SH.AAn(chosen_item.Name) + chosen_item.Name);
			        if (chosen_item.ActivatesOnPickUp)
			        {
			            chosen_item.Activate();
			        }
			        break;
			    }
			    case MenuType.AmmoSelectOneShot:
			    {
			        var ammo=(Item)G.ActiveMenu.GetSelectionObject();
			        // OneShotAmmo is set on the encounter; AmmoSelect below sets a hero's default
			        // instead.
			        encounter.OneShotAmmo = ammo;
			        G.SpeakAsync("Selected " + ammo.Name + ".");
			        break;
			    }
			    case MenuType.AmmoSelect:
			    {
			        var ammo2=(Item)G.ActiveMenu.GetSelectionObject();
			        // actorHolding is the hero the Inventory case found wearing or wielding the
			        // weapon. In battle the turn advances with no delay and false as NextTurn's
			        // second argument; outside battle the menu closes.
			        actorHolding.ChosenAmmo = ammo2;
			        G.SpeakAsync("Selected "+ ammo2.Name+ ".");
			        if (encounter.Active)
			        {
			            
			            NextTurn(0, false);
			        }
			        else
			        {
			            G.ActiveMenu.Active = false;
			        }
			        break;
			    }
			    
			    case MenuType.Examine:
			        // Examine describes the foe at the selection ID's index in encounter.Foes and
			        // returns to the battle menu.
			        if(G.ActiveMenu.Wait) break;
			        G.SpeakAsync(encounter.Foes[G.ActiveMenu.GetSelectionID()].Describe());
			        G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			        G.ActiveMenu.Active = true;
			        break;
			    case MenuType.BattleEnemy:
			    {
			        // Wait returns without attacking. The key mapping matches ChooseMagicTarget,
			        // and the attack delay is G.Base_Attack_Delay_Penalty plus
			        // encounter.TurnAttributes.TotalDelay, read after Fight returns.
			        if (G.ActiveMenu.Wait) return;
			        var chosenLocation = PartLocation.Random;
			        chosenLocation = PartLocation.None;
			        if (kbs.IsKeyDown(Keys.NumPad8) || kbs.IsKeyDown(Keys.D8)) { chosenLocation = PartLocation.Head; }
			        if (kbs.IsKeyDown(Keys.NumPad5) || kbs.IsKeyDown(Keys.D5)) { chosenLocation = PartLocation.Torso; }
			        if (kbs.IsKeyDown(Keys.NumPad4) || kbs.IsKeyDown(Keys.D4)) { chosenLocation = PartLocation.Left; }
			        if(kbs.IsKeyDown(Keys.NumPad6) || kbs.IsKeyDown(Keys.D6)) { chosenLocation = PartLocation.Right; }
			        if (kbs.IsKeyDown(Keys.NumPad1) || kbs.IsKeyDown(Keys.D1)) { chosenLocation = PartLocation.LowerLeft; }
			        if(kbs.IsKeyDown(Keys.NumPad3) || kbs.IsKeyDown(Keys.D3)) { chosenLocation = PartLocation.LowerRight; }
			        encounter.Fight(new AttackAttributes() { Attacker = encounter.HeroInAction, Defender = encounter.Foes[G.ActiveMenu.GetSelectionID()], Location = chosenLocation, Encounter = encounter});			       
			        NextTurn(G.Base_Attack_Delay_Penalty + encounter.TurnAttributes.TotalDelay, true);
			        break;
			    }

			    case MenuType.Battle:
			    {
			        if(G.ActiveMenu.Wait){break;}
			        // Battle command IDs run 0 to 12, and Wait blocks all of them. Equipment (6)
			        // is refused while a Stasis effect is active on the acting hero.
			        switch(G.ActiveMenu.GetSelectionID())
			        {
			            case 0:
			                DoBattleFight(kbs);
			                break;
			            case 1:
			                DoBattleDefend();
			                break;
			            case 2:
			                var newmenu = new Menu(encounter.EnemyMenu());
			                newmenu.Active = true;
			                newmenu.Changed = true;
			                newmenu.Type = MenuType.Examine;
			                newmenu.CanCancel = true;
			                newmenu.ReturnToPrevious = true;
			                newmenu.PreviousMenu = G.ActiveMenu;
			                G.ActiveMenu=newmenu;
			                break;
			            case 3:
			                DoBattleThrow();
			                break;
			            case 4:
			                DoBattleGet();
			                break;
			            case 5:
			                DoBattleRetreat();
			                break;
			            case 6:
			                if (encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Stasis,encounter.HeroInAction))
			                {
			                    G.SpeakAsync("A mysterious force is preventing you from changing your equipment!");
			                }else DoBattleEquip();
			                break;
			            case 7:
			                DoBattleStand();
			                break;
			            case 8:
			                DoBattleMagic();
			                break;
			            case 9:
			                DoBattleTechniques();
			                break;
			            case 10:
			                InventoryMenu();
			                break;
						  case 11:
  			                DoBattleTimeLine();
  			                break;
  			            case 12:
			                CharacterStatusMenu();
			                break;
			        }
			        break;
			    }
			    case MenuType.BattleMagic:
			    {
			            Menu newmenu;
			            // The selected spell is cloned into HeroInAction.SelectedSpell; BattleCast
			            // clones it again when casting. A spell needing no target is cast at once.
			            encounter.HeroInAction.SelectedSpell = (MagicMold)((MagicMold)G.ActiveMenu.GetSelectionObject()).Clone();
			            var spell = encounter.HeroInAction.SelectedSpell;
if (spell.DoesntRequireTarget) {
CastSpellInEncounter(kbs, spell);
break; }
			            // A first target list is picked by friendliness, then replaced according
			            // to WorksOn: actor spells repeat the same choice, and item spells use the
			            // player's and the location's valid items. Any other WorksOn keeps the
			            // first list. An empty list speaks a message and returns, leaving the
			            // spell menu active.
			            if (Encounter.IsFriendlySpell(encounter.HeroInAction.SelectedSpell))
			            {
			                newmenu = new Menu(encounter.Heroes);
			            }
			            else
			            {
			                newmenu = new Menu(encounter.EnemyMenu());
			            }
			            switch (spell.WorksOn)
			            {
			                case MagicWorksOn.Actors:
			                    if (Encounter.IsFriendlySpell(encounter.HeroInAction.SelectedSpell))
			            {
			                newmenu = new Menu(encounter.Heroes);
			            }
			            else
			            {
			                newmenu = new Menu(encounter.EnemyMenu());
			            }
			                    break;
			                case MagicWorksOn.Items:
			                    var iChoices = Inventory.PlayerInventory(player).Items.Where(i => spell.IsValidTarget(i)).ToList();
			                    iChoices.AddRange(Player.GetPlayerLocationInventory().Items.Where(i => spell.IsValidTarget(i)).ToList());
			                    newmenu = new Menu(iChoices.ToList());
			                    break;
			            }
			            if(newmenu.MenuItems.Count==0)
			            {
			                G.SpeakAsync("There is no current valid target for this spell.");
			                return;
			            }
			           
			            
			            newmenu.Active = true;
			            newmenu.Changed = true;
			            newmenu.Type = MenuType.BattleCast;
			            newmenu.CanCancel = true;
			            newmenu.ReturnToPrevious = true;
			            newmenu.PreviousMenu = G.ActiveMenu;
			            newmenu.HasCategories = true;
			            G.ActiveMenu = newmenu;
			        
			        
			        break;
			    }
			    case MenuType.BattleCast:
			    {
			        var gspell = (MagicMold)encounter.HeroInAction.SelectedSpell.Clone();
CastSpellInEncounter(kbs, gspell);
			        break;
			    }
			    case MenuType.ItemUse:
			    {
			        // usableItemSelected must be set before this menu opens. Identified and
			        // encounter.Active are recorded first, so changes made by the activation can
			        // be detected afterwards.
			        var useItem = usableItemSelected;
			        var isIdentified1 = useItem.Identified;
			        var  wasActive = encounter.Active;
			        var chosenLocation = PartLocation.Random;
			        chosenLocation = PartLocation.None;
			        if (kbs.IsKeyDown(Keys.NumPad8) || kbs.IsKeyDown(Keys.D8)) { chosenLocation = PartLocation.Head; }
			        if (kbs.IsKeyDown(Keys.NumPad5) || kbs.IsKeyDown(Keys.D5)) { chosenLocation = PartLocation.Torso; }
			        if (kbs.IsKeyDown(Keys.NumPad4) || kbs.IsKeyDown(Keys.D4)) { chosenLocation = PartLocation.Left; }
			        if(kbs.IsKeyDown(Keys.NumPad6) || kbs.IsKeyDown(Keys.D6)) { chosenLocation = PartLocation.Right; }
			        if (kbs.IsKeyDown(Keys.NumPad1) || kbs.IsKeyDown(Keys.D1)) { chosenLocation = PartLocation.LowerLeft; }
			        if(kbs.IsKeyDown(Keys.NumPad3) || kbs.IsKeyDown(Keys.D3)) { chosenLocation = PartLocation.LowerRight; }
			        // The user is HeroInAction during an active encounter, otherwise the first
			        // living hero that isn't AIOnly. Location uses the same key mapping as
			        // ChooseMagicTarget.
			        useItem.Activate(new ItemActivationAttributes() { User = (encounter != null && encounter.Active) ? encounter.HeroInAction : player.Hero.Where(ph => ph.Dead == false && ph.AIOnly == false).FirstOrDefault(), SpellTracker = spellTracker, Encounter = encounter, Location = chosenLocation, Target = G.ActiveMenu.GetSelectionObject(), CurrentDungeon = G.Dungeon[player.Floor] });
			        var identified1 = false;
			        // When the use identified the item, it is announced, and for a stackable its
			        // StackType is added to the player's IdentifiedGroups.
			        if ((!isIdentified1) && useItem.Identified) {
			        identified1 = true;
			            G.SpeakAsync("It appears this item is " + SH.AAn( useItem.SingularName) + useItem.SingularName + ".");
			            if (useItem.Stackable) Player.GetPlayer().IdentifiedGroups.Add(useItem.StackType);
			        }
                    // Outside battle, a party felled by the item ends the adventure.
                    if (!wasActive && player.AllHeroesDefeated) EndGame();
                    if (gameEnded) return;
			        // Back on the item list, the selection ID is used as an index, so entries must
			        // sit at their ID's position. An expendable item's last use removes its entry
			        // and the item; otherwise one is taken from the stack and the label refreshed,
			        // so InStack 3 becomes 2.
			        G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			        if (useItem.Expendible)
			        {
			            if (useItem.InStack == 1)
			            {
			                G.ActiveMenu.RemoveSelection(G.ActiveMenu.GetSelectionID());
			                Inventory.PlayerItemRemove(Player.GetPlayer(), useItem);
			            }
			            else
			            {
			                useItem.InStack -= 1;
			                G.ActiveMenu.MenuItems[G.ActiveMenu.GetSelectionID()].Name = useItem.Name;
			            }
			        }
			        if (G.ActiveMenu.MenuItems.Count > 0)
			    {
				
				    // After an identification every entry's label is rebuilt from its item's Name;
				    // entries whose element isn't an Item throw and are skipped.
				    if (identified1)
				        {
				        foreach (MenuItem m in G.ActiveMenu.MenuItems)
				        {
				            try
				            {
				                var i = (Item)m.Element;
				                m.Name = i.Name;
				            }
				            catch { }
				        }
				    }
			        G.ActiveMenu.Active = true;
			        }
			        G.ActiveMenu.Spoken = true;
			        G.ActiveMenu.Changed = true; 
			        // Menus close when this item ended the encounter, or outside battle when the
			        // item has BreaksMenu. In battle the turn advances with the item use penalty.
			        if (wasActive && !encounter.Active) {
			if(G.ActiveMenu!=null)            G.ActiveMenu.Active=false;
			}
			        if ((!encounter.Active)&&useItem.BreaksMenu) {         			   if(G.ActiveMenu!=null)     G.ActiveMenu.Active=false; }
			        if (encounter.Active) NextTurn(G.Base_Item_Use_Delay_Penalty,true);
			        break;
			    }
			    
			    case MenuType.Inventory:
			    {
			        if(G.ActiveMenu.Wait){break;}
			        // Nothing happens while waiting or in drop mode.
			        if (menuState == MenuState.InDropMode){break;}
			        var fitem=(Item)G.ActiveMenu.GetSelectionObject();
			        // Activateable items with extra menus open ItemActivateMenu. An ammo-using
			        // item currently in use opens default ammo selection for the hero whose body
			        // part wears or wields it; FirstOrDefault gives null if none does.
			        if(fitem.Activateable)
			        {
			            if (fitem.HasAdditionalMenus)  ItemActivateMenu(fitem);
 			     }
			        if (fitem.UsesAmmo == true && fitem.InUse == true)
			        {
			            actorHolding=player.Hero.SelectMany(a=>a.Body,(a,i)=>new {a,i}).Where(i=>i.i.Worn == fitem || i.i.Equipped == fitem).Select(a=>a.a).FirstOrDefault();
G.SpeakAsync("Choose the default ammunition for the " + fitem.Name + ".");
			             ChooseAmmoMenu(fitem, false);
			            break;
			        }
			        break;
			    }
			    
			    case MenuType.Options:
			    {
			        switch (G.ActiveMenu.GetSelectionID())
			        {
			            case 0:
			            // HardMode is read before DoSave. Only when it was false does the menu
			            // close afterwards, handing back to the town form when in town; in hard
			            // mode this case leaves the options menu as it is.
			            var hardmode=player.HardMode;
			                DoSave();
			            if (!hardmode)
			                {
			                if(G.InTown)
			                {
			                    G.InputDisabled=true;
			                    G.MainTownForm.Enabled=true;
			                }
			                G.ActiveMenu.Active = false;
			            }
			                break;
			            case 1:
			                // Loading from town first leaves town mode and closes the town form.
			                if (G.InTown)
			                {
			                    G.InTown = false;
			                    G.InputDisabled = false;
			                    G.MainTownForm.Close();
			                }
			                LoadGame();
			                break;
			            case 2:
			                Exit();
			                break;
			            case 3:
			                // QuitGame is marked before EndGame runs.
			                player.QuitGame = true;
			                EndGame();
			                break;
			            case 4:
			                // Preferences are skipped while input is disabled; afterwards ambience
			                // is paused.
			                if (G.InputDisabled) return;
			                DoPreferences();
			                PauseAmbience();
			                break;
			        }
			        break;
			    }
			    case MenuType.EquipmentSelect:
			    {
			        // Same flow as BattleEquipItem, but for player.ActiveHeroes[CategoryID], the
			        // hero carried in CategoryID from the Equipment menu, and outside battle:
			        // there is no delay, and the previous menu returns with Spoken cleared when
			        // there is one.
			        if (G.ActiveMenu.GetSelectionID() > -1)
			        {
			            var chosen_equipment = (Item)G.ActiveMenu.GetSelectionObject();
			            var eresult = player.ActiveHeroes[G.ActiveMenu.CategoryID].Equip(chosen_equipment, player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart);
			            if (eresult.Equipped)
			            {
			                foreach (var citem in eresult.RemovedItems)
			                {
			                    G.SpeakAsync("Removed " + citem);
			                }
			                chosen_equipment.InUse = true;
			                switch (chosen_equipment.Type)
			                {
			                    case ItemType.SpecialHead:
			                        G.SpeakAsync("You fashion a crude skull cap out of the " + chosen_equipment.Name);
			                        chosen_equipment.Type = ItemType.Clothing;
			                        chosen_equipment.Name += " skull cap";

			                        G.SpeakAsync("You've equipped " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name);
			                        break;
			                    case ItemType.SpecialLimb:
			                        G.SpeakAsync("You wield the " + chosen_equipment.Name + " like a club.");
			                        chosen_equipment.Name = "crude " + chosen_equipment.Name + " club";
			                        chosen_equipment.Type = ItemType.Weapon;
			                        G.SpeakAsync("You've equipped " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name + ".");
			                        break;
			                    default:
			                        G.SpeakAsync("You've equipped " + SH.AAn(chosen_equipment.Name) + chosen_equipment.Name);
			                        break;
			                }
			            }
			            else
			            {
			                G.Speak(eresult.Reason);
			            }
			        }
			        else
			        {
			            var chosen_equipment = new Item();
			            if (G.ActiveMenu.GetSelectionID() == -1) chosen_equipment = player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Worn;
			            if (G.ActiveMenu.GetSelectionID() == -2) chosen_equipment = player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Equipped;
			                chosen_equipment.InUse = false;
			                G.Speak(new SpeakAttributes() { Text = "You've removed |0|.", Item0 = SH.AAn( chosen_equipment.Name) + chosen_equipment.Name });
			                player.ActiveHeroes[G.ActiveMenu.CategoryID].Remove(chosen_equipment);
			        }
			        if (G.ActiveMenu.PreviousMenu!=null)
			        {
			            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
			            G.ActiveMenu.Active = true;
			            G.ActiveMenu.Spoken = false;
			            G.ActiveMenu.Changed = true;
			        }
			        break;
			    }
			    case MenuType.Equipment:
			    {
			        // As in BattleEquip, but for the hero at player.ActiveHeroes[CategoryID]. Each
			        // new menu copies CategoryID so that EquipmentSelect acts on the same hero.
			        var chosen_part = (Part)G.ActiveMenu.GetSelectionObject();
			        G.Speak(chosen_part.Describe());
			        var matches = Inventory.PlayerInventory(player).SearchToMenu(chosen_part.WearType);
			       matches = matches.Where(u=>((Item)u.Element).RequiredSkill==SkillTypes.None || player.ActiveHeroes[G.ActiveMenu.CategoryID].HasSkill(((Item)u.Element).RequiredSkill)).ToList();
			       if (matches.Count > 0)
			       {			       
			            G.Speak(new SpeakAttributes() { Text = "|0| can put the following items here: ", Item0 = player.ActiveHeroes[G.ActiveMenu.CategoryID].FirstName });
			            player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart = chosen_part;
			            var newmenu = new Menu(matches);
			            newmenu.Type = MenuType.EquipmentSelect;
			            newmenu.Active = true;
			            newmenu.Changed = true;
			            newmenu.PreviousMenu = G.ActiveMenu;
			            newmenu.ReturnToPrevious = true;
			            newmenu.CategoryID = G.ActiveMenu.CategoryID;
			            if (player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Wearing) {
			            newmenu.AddSelection(new MenuItem("Remove " + player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Worn.Name, -1));
			        }
			            if (player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Wielding) {
			            newmenu.AddSelection(new MenuItem("Remove " + player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Equipped.Name, -2));
			        }
			        G.ActiveMenu = newmenu;
			   }
			    else
			    {
			        // With nothing to fit, a menu of Remove entries opens if the part holds
			        // something; otherwise the part list is reactivated with Spoken cleared.
			        G.Speak(new SpeakAttributes(){ Text="There is nothing that |0| can put here.", Item0 = player.ActiveHeroes[G.ActiveMenu.CategoryID].FirstName });
			    	player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart = chosen_part;
			    if (player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Wearing||player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Wielding) {
			        var newmenu = new Menu();
			            newmenu.Type = MenuType.EquipmentSelect;
			            newmenu.Active = true;
			            newmenu.Changed = true;
			            newmenu.CategoryID = G.ActiveMenu.CategoryID;
			            newmenu.PreviousMenu = G.ActiveMenu;
			            if (player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Wearing) newmenu.AddSelection(new MenuItem("Remove " + player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Worn.Name, -1));
			            if (player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Wielding) newmenu.AddSelection(new MenuItem("Remove " + player.ActiveHeroes[G.ActiveMenu.CategoryID].SelectedPart.Equipped.Name, -2));
			       G.ActiveMenu = newmenu;
			       }
			       else
			       {
			            G.ActiveMenu.Active = true;
			            G.ActiveMenu.Spoken = false;
			            G.ActiveMenu.Changed = true;
			       }
			    }
			        break;
			    }
			            
            }
        }
    }
}

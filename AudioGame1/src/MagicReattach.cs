/*
 * Replaces a severed body part of a target actor with a limb or head item from the ground at the
 * player's location or from the player's inventory. Cast checks the target, makes sure it has a
 * severed part and that a suitable item exists, and stores the target in the actor field. The menu
 * then asks GetMenuAtStage for stage 1, the severed part, which UpdateStage saves in
 * partBeingReattached. Stage 2 asks for the item. Finalize uses both stored fields, so Cast and
 * the stage 1 UpdateStage must come before it on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AudioGame1;

namespace AudioGame1
{
    [Serializable]
    public class MagicReattach : MagicMold
    {
        /// <summary>
        /// Target chosen in Cast, read by the stage 1 menu and by Finalize.
        /// </summary>
        private Actor actor;
        /// <summary>
        /// Severed part picked in menu stage 1. After Finalize it refers to the new part that took
        /// its place.
        /// </summary>
        private Part partBeingReattached;

        public MagicReattach()
            : base()
        {
            
            Name = "Re-Attach";
            school = MagicSchoolType.Rejuvination;
            this.Disposition = Disposition.Beneficial;
            magicType = Magics.Reattach;
            // Fraction of MaxHP per skill level given to the new part. Level 4 gives 0.05*4 = 20%
            // of MaxHP.
            baseAmount = 0.05f; 
            delay = 100;
            soundDelay = 300;
            soundCue = "MagicHeal";
            mpCost = 10f;
            UsableIn = AbilityUsableIn.All;
            NeedsAdditionalMenus = true;
            // The spell menu moves through stages 1 and 2 of GetMenuAtStage, starting at stage 1.
            MenuStages = 2;
            MenuCurrentStage = 1;
            Family = AbilityFamily.Reattach;
            WorksOn = MagicWorksOn.Actors;
            CantBeScroll = true;


        }
        public MagicReattach(Actor Caster)
            : this()
        {
            this.caster = Caster;
        }



        public override CastResult Cast(CastAttributes attr)
        {
            
            //individual skill
            if (!base.Cast(attr.Target).SpellCast)
                return base.Cast(attr.Target);
            Actor a;
            a = (Actor)attr.Target;
            

            // Counts severed parts. Zero means there is nothing to replace, and the cast fails.
            var myMissingParts = a.Body.Where(n => n.Severed).Count();
            if (myMissingParts == 0)
            {
                return new CastResult(false, a.Name + " isn't missing any body parts!");
            }
            // Candidate items come from both the ground at the player's location and the player's
            // own inventory. Cast only checks that at least one exists, and stage 2 builds the
            // same list again for the menu.
            var details = Player.GetPlayerLocationInventory().Items.Where(i=>i.Type == ItemType.SpecialLimb || i.Type == ItemType.SpecialHead).ToList();
            details.AddRange(Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i => i.Type == ItemType.SpecialLimb || i.Type == ItemType.SpecialHead).ToList());
                
            
            if (details.Count() == 0)
            {
                return new CastResult(false, "There is nothing suitable nearby to attach.");
            }
            else
            {
                // No MP is spent here. Finalize charges it once the part is actually attached.
                actor = a;
                return new CastResult(true, "");
            }
        }

        public override Menu GetMenuAtStage(int stage)
        {
            switch (stage)
            {
                case 1:
                    G.SpeakAsync("Select location to re-attach");
                        // Only severed parts are offered as places to attach.
                        var potentialParts = actor.Body.Where(p => p.Severed);
                        Menu m1 = new Menu(potentialParts.ToList<Part>());
                        m1.Active = true;
                        m1.Changed = true;
                        m1.Type = MenuType.SpellMenuStage;
                        m1.ReturnToPrevious = true;
                        m1.CanCancel = true;
                        m1.SpellMenuStage = 1;
                        return m1;
                case 2:
                    G.SpeakAsync("Select part to re-attach");
                    var things = Player.GetPlayerLocationInventory().Items.Where(i => i.Type == ItemType.SpecialLimb || i.Type == ItemType.SpecialHead).ToList();
                    things.AddRange(Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i => i.Type == ItemType.SpecialLimb || i.Type == ItemType.SpecialHead).ToList());
                    
                    Menu m2 = new Menu(things);
                    m2.Active = true;
                    m2.Changed = true;
                    m2.Type = MenuType.SpellMenuStage;
                    m2.ReturnToPrevious = true;
                    m2.CanCancel = true;
                    m2.SpellMenuStage = 2;
                    return m2;
                default:
                    // Any stage other than 1 or 2 yields no menu.
                    return null;
            }
        }


        public override void Finalize(object chosen)
        {
            Item choice = (Item)chosen;
            Part p = new Part();
            
            
            
            if(!CastFromScroll) caster.MP -= mpCost;
            // The new part is the item's own SourcePart object. The item is removed from its list
            // at the end, so the part object moves onto the actor.
            p = choice.SourcePart;
            // A part whose culture differs from the target race's monster type gets the culture's
            // name put in front of its own name. That makes a foreign part show up under a
            // different name.
            if (choice.Parameters.Culture != actor.Race.MonsterType)
            {
                p.Name = choice.Parameters.Culture.ToString() + p.Name;
            }


            // Takes the old part's Parent, so the new part hangs from the same place in the body.
            p.Parent = partBeingReattached.Parent;
            // The message changes when the name differs, whether from a different part type or
            // from the culture prefix.
            if (p.Name != partBeingReattached.Name)
                G.SpeakAsync(SH.AAn(p.Name) + p.Name + " has been attached where " + actor.Name.Trim() + "'s " + partBeingReattached.Name + " used to be.");
            else
                G.SpeakAsync(partBeingReattached.Name + " has been reattached.");

            // Remembers the severed part's index so the new part goes back into the same slot. If
            // the part isn't found, countTo stays 0 and the new part is inserted first.
            var countTo = 0;
            for (var i = 0; i < actor.Body.Count; i++)
            {
                if (actor.Body[i] == partBeingReattached)
                {
                    countTo = i;
                    actor.Body.RemoveAt(i);
                }
            }

            Skill s = new Skill();
            // Reads the caster's Reattach skill, whose level sets the new part's starting HP.
            s = caster.GetSkills().Where(p2 => p2.Value.Type == SkillTypes.Reattach).FirstOrDefault().Value;
            partBeingReattached = p;
            // Starting HP scales with skill. With MaxHP 50 at level 4, that is 50 * (0.05*4) = 10.
            partBeingReattached.HP = partBeingReattached.MaxHP * (baseAmount * s.Level);
            partBeingReattached.Severed = false;
            partBeingReattached.Useless = false;
            actor.Body.Insert(countTo, partBeingReattached);

            //Unsubtract this from loot.
            if (Player.GetPlayerLocationInventory().Items.Contains(choice)) Player.GetPlayerLocationInventory().Items.Remove(choice);
            else Inventory.PlayerItemRemove(Player.GetPlayer(), choice);
            // Mass is worked out again because the body's part list has changed.
            actor.CalculateMass();
            


            

        }

        public override void UpdateStage(int menuStage, object thing)
        {
            // Only the stage 1 choice is stored here. The stage 2 item reaches Finalize directly
            // as its argument.
            if (menuStage == 1) partBeingReattached = (Part)thing;
        }
    }
}

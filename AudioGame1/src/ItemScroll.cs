/*
 * Builds a stackable, expendible scroll item that casts a spell when activated. The constructor
 * sets scroll defaults, a single papyrus body piece and an unidentified name. Assigning Spell then
 * writes the scroll's Level onto the spell, derives the identified name, worth and targeting from
 * it, and picks a StackType for each spell kind. Level must therefore be set before Spell, which
 * GetRandomScroll ensures through the order of its object initializer. Activate casts the stored
 * spell with the user as caster, registers any lasting effect with the spell tracker and marks the
 * scroll identified only when the cast succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace AudioGame1
{
    [Serializable]
    public class ItemScroll : Item
    {
        public ItemScroll()
            : base()
        {
            stackable = true;
            activateable = true;
            expendible = true;
            HasAdditionalMenus = true;
            // Until Spell is assigned, every scroll uses the identify stack type; the Spell setter
            // replaces it for most spell kinds.
            this.stackType = StackType.ScrollIdentify;
            InStack = 1;


            // name holds the unidentified label, and IdentifiedName is overwritten once Spell is
            // set.
            name = "Unidentified Scroll";
            IdentifiedName = "Unknown Scroll";

            Piece p = new Piece() { M = new Material() {Name = "Papyrus" , Hardness = 1f }, Name = "Parchment" , Mass = 1f };
            body.Add(p);

            Type = ItemType.Expendible;
            CalculateParameters();
            WorksOn = MagicWorksOn.Actors;
            Initialize();
        }
        private MagicMold spell;

        public MagicMold Spell
        {
            get { return spell; }
            // The value must not be null, since the first statement dereferences it. The scroll's
            // current Level is written onto the spell first, so a spell from a level-5 template
            // placed on a level-2 scroll is given level 2. For example, Level 3 and a spell named
            // Heal give IdentifiedName "Level 3 Heal Scroll" and BaseWorth 15.
            set
            {
                spell = value;
                spell.Level = Level;
                IdentifiedName = "Level " + Level + " " + spell.Name + " Scroll";
                this.Disposition = spell.Disposition;
                Level = spell.Level;
                WorksOn = spell.WorksOn;
                DoesntRequireTarget = spell.DoesntRequireTarget;
                Parameters.Craftsmanship = 1f;
                BaseWorth = Level * 5f;
                // Spell kinds without a case keep the previous StackType, which after the
                // constructor is ScrollIdentify.
                switch (spell.MagicType)
                {
                    case Magics.Grow:
                        StackType = StackType.ScrollGrow;
                        break;

                    case Magics.Harm:
                        StackType = StackType.ScrollHarm;
                        break;
                    case Magics.Heal:
                        StackType = StackType.ScrollHeal;
                        break;
                    case Magics.Lightning:
                        StackType = StackType.ScrollLightning;
                        break;
                    case Magics.Reattach:
                        StackType = StackType.ScrollReattach;
                        break;
                    case Magics.Shrink:
                        StackType = StackType.ScrollShrink;
                        break;
                    case Magics.Identify:
                        StackType = StackType.ScrollIdentify;
                        break;
                    case Magics.LocateSecret:
                        StackType = StackType.ScrollLocateSecret;
                        // LocateSecret is the only kind here that also sets BreaksMenu.
                        BreaksMenu = true;
                        break;
                    case Magics.Regeneration:
                        StackType = StackType.ScrollRegeneration;
                        break;
                    case Magics.Reincarnate:
                        StackType = StackType.ScrollReincarnate;
                        break;
                    case Magics.SummonAnimal:
                        StackType = StackType.ScrollSummonAnimal;
                        break;
                    case Magics.SummonSkeleton:
                        StackType = StackType.ScrollSummonSkeleton;
                        break;
                    case Magics.Polymorph:
                        StackType = StackType.ScrollPolymorph;
                        break;
                    case Magics.IceBlast:
                        StackType = StackType.ScrollIceBlast;
                        break;
                    case Magics.FireBolt:
                        StackType = StackType.ScrollFireBolt;
                        break;
                    case Magics.BanishUndead:
                        StackType = StackType.ScrollBanishUndead;
                        break;
                    case Magics.Charm:
                        StackType = StackType.ScrollCharm;
                        break;
                    case Magics.Berzerk:
                        StackType = StackType.ScrollBerzerk;
                        break;




                    case Magics.Blizzard:
                        StackType = StackType.ScrollBlizzard;
                        break;
                    case Magics.Confusion:
                        StackType = StackType.ScrollConfusion;
                        break;
                    case Magics.Curse:
                        StackType = StackType.ScrollCurse;
                        break;
                    case Magics.Distract:
                        StackType = StackType.ScrollDistract;
                        break;
                    case Magics.Empower:
                        StackType = StackType.ScrollEmpower;
                        break;
                    case Magics.Enfeeble:
                        StackType = StackType.ScrollEnfeeble;
                        break;
                    case Magics.Enlighten:
                        StackType = StackType.ScrollEnlighten;
                        break;
                    case Magics.Focus:
                        StackType = StackType.ScrollFocus;
                        break;
                    case Magics.Haste:
                        StackType = StackType.ScrollHaste;
                        break;
                    case Magics.Mystify:
                        StackType = StackType.ScrollMystify;
                        break;
                    case Magics.Paralyze:
                        StackType = StackType.ScrollParalyze;
                        break;
                    case Magics.Petrify:
                        StackType = StackType.ScrollPetrify;
                        break;
                    case Magics.RayOfDestruction:
                        StackType = StackType.ScrollRayOfDestruction;
                        break;
                    case Magics.RockFall:
                        StackType = StackType.ScrollRockFall;
                        break;
                    case Magics.Silence:
                        StackType = StackType.ScrollSilence;
                        break;
                    case Magics.Sleep:
                        StackType = StackType.ScrollSleep;
                        break;
                    case Magics.Slow:
                        StackType = StackType.ScrollSlow;
                        break;
                    case Magics.Surge:
                        StackType = StackType.ScrollSurge;
                        break;
                    case Magics.UnholyLight:
                        StackType = StackType.ScrollUnholyLight;
                        break;
                    case Magics.Web:
                        StackType = StackType.ScrollWeb;
                        break;







                }

            }
        }
        /// <summary>
        /// For an Identify scroll, only Item objects that are not yet identified pass. An object
        /// that is not an Item fails the cast, and a null throws when Identified is read; both land
        /// in the catch and return false. Every other spell kind accepts any object.
        /// </summary>
        public override bool Filter(object o)
        {
            switch (spell.MagicType)
            {
                case Magics.Identify:
                    Item i = new Item();
                    try
                    {
                        i = (Item)o;
                        return !i.Identified;
                    }
                    catch { return false; }
            }
            return true;
        }
        /// <summary>
        /// spell and Spell refer to the same field, so the caster set here is the one Cast uses;
        /// CastFromScroll is set both on the spell and in the attributes.
        /// </summary>
        public override void Activate(ItemActivationAttributes ia)
        {
            

            spell.Caster = ia.User;
            spell.CastFromScroll = true;
            var cr = Spell.Cast(new CastAttributes() { CastFromScroll = true , Target = ia.Target , Location = ia.Location , Encounter = ia.Encounter , Thrown = false ,
            SpellTracker = ia.SpellTracker , CurrentDungeon = ia.CurrentDungeon, Caster = spell.Caster });

            // On a failed cast, the reason and the expended message are spoken and the method
            // returns before Identified is set, so the scroll stays unidentified.
            if (!cr.SpellCast) { 
            
                G.SpeakAsync(cr.FailReason);
                G.SpeakAsync("The scroll has been expended.");
                return;
            }

            if (Spell.Effect != null)
            {
                // The key check stops a repeat cast of the same effect from adding it again; the
                // existing entry is kept.
                if (!ia.SpellTracker.ActiveSpells.Keys.Contains(Spell.Effect))
                {
                    ia.SpellTracker.ActiveSpells.Add(Spell.Effect, spell);
                }
            }
            Identified = true;
        }
        /// <summary>
        /// Draws a threshold between 0 and 1 and keeps only spells whose ScrollRarity is at least
        /// that value and that may be scrolls. A spell with ScrollRarity 0.9 survives any draw up
        /// to 0.9, while one with 0.1 survives only low draws. If the filtered list is empty,
        /// indexing into it throws.
        /// </summary>
        public static Item GetRandomScroll(IntRange levelRange)
        {
            float rarity = MyMath.RandomNumber(0d, 1.0d);
            int level = MyMath.RandomInt(levelRange.Lower, levelRange.Upper);

            List<MagicMold> spells = G.Magic().Where(p => p.ScrollRarity >= rarity && p.CantBeScroll == false).ToList();

            // Object initializers assign in the order written, so Level is set before the Spell
            // setter reads it; swapping them would give the spell whatever level the base
            // constructor left.
            ItemScroll i = new ItemScroll()
            {
                Level = level,
                Spell = (MagicMold)spells[MyMath.RandomInt(0, spells.Count)].Clone()


            };
            // The stack size is rolled from the spell's ScrollsMade range after Spell is set,
            // replacing the InStack of 1 from the constructor.
            i.InStack = MyMath.RandomInt(i.Spell.ScrollsMade.Lower, i.Spell.ScrollsMade.Upper);

            return i;
        }
        
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// The body and battle half of Actor: its parts and what they wear and wield, taking damage,
    /// dying and coming back, the state kept during a battle, the battle menu and the AI.
    /// </summary>
    public partial class Actor
    {
        #region Body

        private List<Part> body = new List<Part>();
        public List<Part> Body
        {
            get { return body; }
            set { body = value ?? new List<Part>(); }
        }

        /// <summary>
        /// The natural weapons (claws, bites, fists) of the body's parts, one per part.
        /// </summary>
        private List<Item> bodyWeapons = new List<Item>();
        public List<Item> BodyWeapons
        {
            get { return bodyWeapons; }
            set { bodyWeapons = value; }
        }

        private bool canFly;
        public bool CanFly
        {
            get { return canFly; }
            set { canFly = value; }
        }

        /// <summary>
        /// Whether the actor can get up (or back into the air) after being knocked down: a flyer
        /// or a body that stands on no parts always can, a body on legs while it keeps more of
        /// its balance than BalanceTreshold.
        /// </summary>
        public bool CanStand
        {
            get
            {
                if (canFly || !body.Any(p => p.UsedForBalance)) return true;
                return Balance > balanceMax * balanceTreshold;
            }
        }

        public bool Flying
        {
            get { return bodyPosition == BodyPositions.Flying; }
        }

        private float balanceMax = 10f;
        /// <summary>
        /// The balance of the whole body: the Balance of every part used for it, or 10 for a body
        /// that stands on no parts at all (a slime, an elemental).
        /// </summary>
        public float BalanceMax
        {
            get { return balanceMax; }
            set { balanceMax = value; }
        }

        /// <summary>
        /// The balance left: that of the balance parts still usable.
        /// </summary>
        public float Balance
        {
            get
            {
                if (!body.Any(p => p.UsedForBalance)) return balanceMax;
                return body.Where(p => p.UsedForBalance && !p.Useless && !p.Severed).Sum(p => p.Balance);
            }
        }

        private float balanceTreshold = 0.5f;
        /// <summary>
        /// The share of Balance at or under which a blow knocks the actor over.
        /// </summary>
        public float BalanceTreshold
        {
            get { return balanceTreshold; }
            set { balanceTreshold = value; }
        }

        private float maxCoord = 1f;
        /// <summary>
        /// The coordination of the parts used for it (arms and hands) when whole.
        /// </summary>
        public float MaxCoord
        {
            get { return maxCoord; }
            set { maxCoord = value; }
        }

        private float coord = 1f;
        /// <summary>
        /// The coordination of those parts that is left; Coordination counts in proportion.
        /// </summary>
        public float Coord
        {
            get { return coord; }
            set { coord = value; }
        }

        /// <summary>
        /// Works out BalanceMax and MaxCoord again from the body, and the current coordination
        /// from the parts still usable. Run after the body is built or changed.
        /// </summary>
        public void UpdateMaxBalanceAndCoordination()
        {
            List<Part> balanceParts = body.Where(p => p.UsedForBalance).ToList();
            balanceMax = balanceParts.Count > 0 ? balanceParts.Sum(p => p.Balance) : 10f;
            if (balanceMax <= 0) balanceMax = 10f;
            List<Part> coordParts = body.Where(p => p.UsedForCoordination).ToList();
            if (coordParts.Count > 0 && coordParts.Sum(p => p.Coordination) > 0)
            {
                maxCoord = coordParts.Sum(p => p.Coordination);
                coord = coordParts.Where(p => !p.Useless && !p.Severed).Sum(p => p.Coordination);
            }
            else
            {
                maxCoord = 1f;
                coord = 1f;
            }
        }

        /// <summary>
        /// The actor's mass is that of the parts it still has.
        /// </summary>
        public void CalculateMass()
        {
            float m = body.Where(p => !p.Severed).Sum(p => p.Mass);
            if (m > 0) mass = m;
            UpdateMaxBalanceAndCoordination();
        }

        /// <summary>
        /// Whether the actor keeps its footing once the given part is lost: more of its balance
        /// than BalanceTreshold must be left.
        /// </summary>
        public bool HasBalance(Part lost)
        {
            if (!body.Any(p => p.UsedForBalance)) return true;
            float left = body.Where(p => p.UsedForBalance && p != lost && !p.Useless && !p.Severed).Sum(p => p.Balance);
            return left > balanceMax * balanceTreshold;
        }

        /// <summary>
        /// The mass at the height of the given location (upper, middle or lower body), with what
        /// is worn there: what a blow there has to move.
        /// </summary>
        public float GetTotalMassByLocation(PartLocation location)
        {
            PartLocation rows = location & (PartLocation.Upper | PartLocation.Mid | PartLocation.Lower);
            IEnumerable<Part> parts;
            if (rows != 0)
                parts = body.Where(p => !p.Severed && (p.Location & rows) != 0);
            else
                parts = body.Where(p => !p.Severed && (p.Location & location) != 0);
            float m = 0;
            foreach (Part p in parts)
            {
                m += p.Mass;
                if (p.Wearing && p.Worn != null) m += p.Worn.Mass;
            }
            if (m <= 0) m = mass;
            return m;
        }

        /// <summary>
        /// The part at a location. Random picks any part still attached, bigger parts more often;
        /// None gives the default target (the torso); a location gives a part there, or the
        /// default target when nothing is left there.
        /// </summary>
        public Part GetPartFromLocation(PartLocation location)
        {
            List<Part> attached = body.Where(p => !p.Severed).ToList();
            if (attached.Count == 0) attached = body.ToList();
            if (attached.Count == 0) return null;
            if (location == PartLocation.Random)
                return PickByMass(attached);
            if (location != PartLocation.None)
            {
                List<Part> there = attached.Where(p => p.CheckFlag(location)).ToList();
                if (there.Count > 0) return PickByMass(there);
            }
            Part target = attached.Where(p => p.DefaultTarget).FirstOrDefault();
            if (target != null) return target;
            target = attached.Where(p => p.Fatal).FirstOrDefault();
            return target ?? PickByMass(attached);
        }

        static Part PickByMass(List<Part> parts)
        {
            float total = parts.Sum(p => Math.Max(p.MassRatio, 0f));
            if (total <= 0) return parts[MyMath.RandomInt(0, parts.Count)];
            float roll = MyMath.RandomNumber(0d, total);
            foreach (Part p in parts)
            {
                roll -= Math.Max(p.MassRatio, 0f);
                if (roll <= 0) return p;
            }
            return parts[parts.Count - 1];
        }

        /// <summary>
        /// Gives each part that has a natural weapon its weapon, a copy of the matching body
        /// weapon of the actor's kind fitted to the part (or a plain one of the part's type when
        /// the kind lists none), and lists them in BodyWeapons.
        /// </summary>
        public void BuildBodyWeapons()
        {
            bodyWeapons = new List<Item>();
            List<BodyWeapon> kinds = new List<BodyWeapon>();
            try
            {
                kinds = MonsterTemplate.Template(race.MonsterType).BodyWeapons;
            }
            catch
            {
                kinds = new List<BodyWeapon>();
            }
            foreach (Part p in body)
            {
                if (p.BodyWeaponTypes == null || p.BodyWeaponTypes.Count == 0) continue;
                BodyWeaponTypes type = p.BodyWeaponTypes[0];
                BodyWeapon kind = kinds.Where(k => k != null && k.WeaponType == type).FirstOrDefault();
                BodyWeapon weapon;
                if (kind != null)
                {
                    weapon = (BodyWeapon)kind.Clone();
                    weapon.FitTo(p, size);
                }
                else
                    weapon = new BodyWeapon(type, p, size);
                weapon.BodyItem = true;
                weapon.InUse = true;
                weapon.EquippedBy = p;
                p.BodyItem = weapon;
                bodyWeapons.Add(weapon);
            }
        }

        #endregion

        #region Equipment

        /// <summary>
        /// Parts that can hold something: whole parts that can wield, hands first.
        /// </summary>
        public List<Part> GetEquipableParts()
        {
            return body.Where(p => p.CanWield && !p.Useless && !p.Severed)
                .OrderBy(p => p.WearType == WearType.Hands ? 0 : 1)
                .ToList();
        }

        /// <summary>
        /// What the actor attacks with: the items it wields, and (unless NoBody) the natural
        /// weapons of whole parts that hold nothing. Best and Worst order them by IsBetter.
        /// </summary>
        public List<Item> GetWieldedWeapons(QualityTypes quality)
        {
            List<Item> weapons = body.Where(p => p.Wielding && p.Equipped != null && !p.Equipped.BodyItem && !p.Useless && !p.Severed)
                .Select(p => p.Equipped).Distinct().ToList();
            if (quality != QualityTypes.NoBody)
            {
                foreach (Part p in body)
                {
                    if (p.HasBodyWeapon && p.BodyItem != null && !p.Useless && !p.Severed && !p.Wielding && !weapons.Contains(p.BodyItem))
                        weapons.Add(p.BodyItem);
                }
            }
            if (quality == QualityTypes.Best)
                weapons.Sort((a, b) => b.IsBetter(a).CompareTo(a.IsBetter(b)));
            else if (quality == QualityTypes.Worst)
                weapons.Sort((a, b) => a.IsBetter(b).CompareTo(b.IsBetter(a)));
            return weapons;
        }

        static bool IsHeld(Item item)
        {
            switch (item.Type)
            {
                case ItemType.Weapon:
                case ItemType.ThrowingWeapon:
                case ItemType.Shield:
                case ItemType.Ammunition:
                case ItemType.SpecialLimb:
                    return true;
                case ItemType.Armor:
                case ItemType.Clothing:
                case ItemType.SpecialHead:
                    return false;
                default:
                    return item.WearType == WearType.None;
            }
        }

        /// <summary>
        /// Puts the item on the part: a weapon or shield is held (with as many more free hands as
        /// it needs), anything else is worn where it fits. What the parts held or wore before is
        /// taken off and listed in the result.
        /// </summary>
        public EquipResult Equip(Item item, Part part)
        {
            EquipResult result = new EquipResult();
            if (item == null)
            {
                result.Reason = "There is nothing to equip.";
                return result;
            }
            if (part == null || part.Useless || part.Severed)
            {
                result.Reason = Name.Trim() + " can't use that part.";
                return result;
            }
            if (item.RequiredSkill != SkillTypes.None && !HasSkill(item.RequiredSkill))
            {
                result.Reason = Name.Trim() + " doesn't have the skill to use " + SH.AAn(item.Name) + item.Name + ".";
                return result;
            }
            if (IsHeld(item))
            {
                if (!part.CanWield)
                {
                    result.Reason = Name.Trim() + " can't hold anything with " + SH.HisHer(this) + part.Name.ToLower() + ".";
                    return result;
                }
                List<Part> extra = new List<Part>();
                if (item.AdditionalHandsUsedWhenHeld > 0)
                {
                    extra = GetEquipableParts().Where(p => p != part)
                        .OrderBy(p => p.WearType == part.WearType ? 0 : 1)
                        .ThenBy(p => p.Wielding && p.Equipped != null && !p.Equipped.BodyItem ? 1 : 0)
                        .Take(item.AdditionalHandsUsedWhenHeld).ToList();
                    if (extra.Count < item.AdditionalHandsUsedWhenHeld)
                    {
                        result.Reason = SH.AAn(item.Name) + item.Name + " needs " + (item.AdditionalHandsUsedWhenHeld + 1) + " hands.";
                        return result;
                    }
                }
                foreach (Part p in new List<Part> { part }.Concat(extra))
                {
                    if (p.Wielding && p.Equipped != null && p.Equipped != item && !p.Equipped.BodyItem)
                    {
                        Item old = p.Equipped;
                        Remove(old);
                        if (!result.RemovedItems.Contains(old)) result.RemovedItems.Add(old);
                    }
                    p.Equipped = item;
                    p.Wielding = true;
                }
            }
            else
            {
                if (!part.CanWear || part.WearType != item.WearType)
                {
                    result.Reason = SH.AAn(item.Name) + item.Name + " can't be worn on " + SH.HisHer(this) + part.Name.ToLower() + ".";
                    return result;
                }
                if (part.Wearing && part.Worn != null && part.Worn != item)
                {
                    Item old = part.Worn;
                    Remove(old);
                    result.RemovedItems.Add(old);
                }
                part.Worn = item;
                part.Wearing = true;
            }
            item.EquippedBy = part;
            item.InUse = true;
            result.Equipped = true;
            return result;
        }

        /// <summary>
        /// Puts the item where it fits best: a free hand for what is held, a free slot of its
        /// wear type for what is worn, or else the first such part. Gives what was taken off to
        /// make room (an empty list if nothing), or null when the actor can't use the item.
        /// </summary>
        public List<Item> Equip(Item item)
        {
            if (item == null) return null;
            Part part;
            if (IsHeld(item))
            {
                part = GetEquipableParts()
                    .OrderBy(p => p.Wielding && p.Equipped != null && !p.Equipped.BodyItem ? 1 : 0)
                    .FirstOrDefault();
            }
            else
            {
                part = body.Where(p => p.CanWear && p.WearType == item.WearType && !p.Useless && !p.Severed)
                    .OrderBy(p => p.Wearing ? 1 : 0)
                    .FirstOrDefault();
            }
            if (part == null) return null;
            EquipResult result = Equip(item, part);
            if (!result.Equipped) return null;
            return result.RemovedItems;
        }

        /// <summary>
        /// Takes the item off every part that wears or holds it. It stays in the inventory.
        /// </summary>
        public void Remove(Item item)
        {
            if (item == null) return;
            foreach (Part p in body)
            {
                if (p.Worn == item)
                {
                    p.Worn = null;
                    p.Wearing = false;
                }
                if (p.Equipped == item)
                {
                    p.Equipped = null;
                    p.Wielding = false;
                }
            }
            if (!item.BodyItem)
            {
                item.EquippedBy = null;
                item.InUse = false;
            }
            if (item == chosenAmmo && item.InStack <= 0) chosenAmmo = null;
        }

        /// <summary>
        /// The elemental protection of what the actor wears and holds: 0.1 for each level of an
        /// item of that element, up to 0.9.
        /// </summary>
        public Dictionary<MagicElements, float> GetMyItemElements()
        {
            Dictionary<MagicElements, float> elements = new Dictionary<MagicElements, float>();
            foreach (Item i in EquippedItems())
            {
                if (i.Element == MagicElements.None) continue;
                float had;
                elements.TryGetValue(i.Element, out had);
                elements[i.Element] = Math.Min(0.9f, had + 0.1f * Math.Max(1, i.Level));
            }
            return elements;
        }

        /// <summary>
        /// The items worn and held, each once, natural weapons left out.
        /// </summary>
        public List<Item> EquippedItems()
        {
            List<Item> items = new List<Item>();
            foreach (Part p in body)
            {
                if (p.Wearing && p.Worn != null && !items.Contains(p.Worn)) items.Add(p.Worn);
                if (p.Wielding && p.Equipped != null && !p.Equipped.BodyItem && !items.Contains(p.Equipped)) items.Add(p.Equipped);
            }
            return items;
        }

        /// <summary>
        /// The summed bonus of the perks of one stat on everything worn and held.
        /// </summary>
        public float GetPerkBonus(PerkStat stat)
        {
            float bonus = 0;
            foreach (Item i in EquippedItems())
            {
                bonus += PerkBonus(i.Body, stat);
            }
            return bonus;
        }

        static float PerkBonus(List<Piece> pieces, PerkStat stat)
        {
            float bonus = 0;
            if (pieces == null) return 0;
            foreach (Piece p in pieces)
            {
                if (p == null) continue;
                if (p.Perks != null)
                    bonus += p.Perks.Where(k => k.PerkStat == stat).Sum(k => k.Bonus);
                bonus += PerkBonus(p.Contains, stat);
            }
            return bonus;
        }

        /// <summary>
        /// The items of the pool this actor would rather use than what it has: for each slot the
        /// best item it can use that is better than what is there, and a weapon for a free or
        /// worse-armed hand.
        /// </summary>
        public List<Item> GetBestFrom(List<Item> pool)
        {
            List<Item> wanted = new List<Item>();
            List<Item> usable = pool.Where(i => i != null && (i.RequiredSkill == SkillTypes.None || HasSkill(i.RequiredSkill))).ToList();
            foreach (WearType slot in body.Where(p => p.CanWear && !p.Useless && !p.Severed).Select(p => p.WearType).Distinct())
            {
                Part part = body.Where(p => p.CanWear && p.WearType == slot && !p.Useless && !p.Severed).OrderBy(p => p.Wearing ? 1 : 0).First();
                Item best = usable.Where(i => !IsHeld(i) && i.WearType == slot && !wanted.Contains(i))
                    .OrderByDescending(i => i.IsBetter(part.Worn)).FirstOrDefault();
                if (best != null && (part.Worn == null || best.IsBetter(part.Worn) > 1f)) wanted.Add(best);
            }
            foreach (Part hand in GetEquipableParts())
            {
                Item now = hand.Wielding && hand.Equipped != null && !hand.Equipped.BodyItem ? hand.Equipped : null;
                Item best = usable.Where(i => i.Type == ItemType.Weapon && !wanted.Contains(i) && i.AdditionalHandsUsedWhenHeld == 0)
                    .OrderByDescending(i => i.IsBetter(now)).FirstOrDefault();
                if (best != null && (now == null || best.IsBetter(now) > 1f)) wanted.Add(best);
            }
            return wanted;
        }

        /// <summary>
        /// Whether the weapon needs ammunition that is not chosen yet, or not enough of it for
        /// the given number of shots.
        /// </summary>
        public bool NeedsToChooseAmmo(Item weapon, int shots)
        {
            if (weapon == null || !weapon.UsesAmmo) return false;
            return chosenAmmo == null || chosenAmmo.StackType != weapon.AmmoType || chosenAmmo.InStack < Math.Max(1, shots);
        }

        #endregion

        #region Damage and death

        private bool dead;
        public bool Dead
        {
            get { return dead; }
            set { dead = value; }
        }

        private bool corpseLeft;

        /// <summary>
        /// HP over MaxHP, 0 to 1.
        /// </summary>
        public float HealthRatio
        {
            get { return MaxHP > 0 ? hp / MaxHP : 0; }
        }

        /// <summary>
        /// A sentence on how hurt the actor looks.
        /// </summary>
        public string HealthCondition
        {
            get
            {
                string who = Capitalized(SH.The(this) + Name.Trim());
                if (dead) return who + " is dead.";
                float r = HealthRatio;
                if (r >= 1f) return who + " is unhurt.";
                if (r > 0.9f) return who + " has a few scratches.";
                if (r > 0.7f) return who + " is lightly wounded.";
                if (r > 0.5f) return who + " is wounded.";
                if (r > 0.3f) return who + " is badly wounded.";
                return who + " is near death.";
            }
        }

        /// <summary>
        /// Speaks the actor's health: its hit and magic points, and each part that is hurt,
        /// useless, broken or gone.
        /// </summary>
        public void HealthStatus()
        {
            G.Speak(new SpeakAttributes()
            {
                Text = "|0|: |1| of |2| hit points, |3| of |4| magic points.",
                Item0 = Name.Trim(),
                Item1 = Math.Round(Math.Max(hp, 0), 0).ToString(),
                Item2 = Math.Round(MaxHP, 0).ToString(),
                Item3 = Math.Round(Math.Max(mp, 0), 0).ToString(),
                Item4 = Math.Round(MaxMP, 0).ToString()
            });
            if (dead)
            {
                G.Speak(Name.Trim() + " is dead.");
                return;
            }
            List<string> hurt = new List<string>();
            foreach (Part p in body)
            {
                if (p.Severed) hurt.Add(p.Name + " is gone");
                else if (p.Broken) hurt.Add(p.Name + " is broken");
                else if (p.Useless) hurt.Add(p.Name + " is useless");
                else if (p.HP < p.MaxHP) hurt.Add(p.Name + " " + Math.Round(Math.Max(p.HP, 0), 0) + " of " + Math.Round(p.MaxHP, 0));
            }
            if (hurt.Count == 0)
                G.Speak("No injuries.");
            else
                G.Speak(string.Join(", ", hurt.ToArray()) + ".");
            if (bodyPosition == BodyPositions.Sitting)
                G.Speak(Name.Trim() + " is on the ground.");
        }

        /// <summary>
        /// Scales the HP maximum to a new value, and the maximum and hit points of every part
        /// with it, so each part keeps its share. HP keeps its ratio too.
        /// </summary>
        public void SetNewHpMaximum(float newMaximum)
        {
            float old = MaxHP;
            race.MaxHP = newMaximum;
            if (old > 0)
            {
                float ratio = newMaximum / old;
                foreach (Part p in body)
                {
                    p.MaxHP *= ratio;
                    p.HP *= ratio;
                }
                hp *= ratio;
            }
            else
            {
                foreach (Part p in body)
                {
                    p.MaxHP = p.HP = newMaximum * p.MassRatio;
                }
                hp = newMaximum;
            }
        }

        /// <summary>
        /// Hurts one part: the given part, or one at the given location (a random one when
        /// RandomPart is set). The damage is the given amount, or a roll in the spell's damage
        /// range scaled by resistance to its element, or the item's damage. As in battle the
        /// actor loses at most what the part has left, a part at 0 HP is lost (severed at -MaxHP
        /// when it can be), and the actor dies at its threshold or with a fatal part gone.
        /// Gives the damage dealt.
        /// </summary>
        public float TakeDamage(DamageAttributes d)
        {
            if (d == null || dead) return 0;
            Part part = d.PartDamaged ?? GetPartFromLocation(d.RandomPart ? PartLocation.Random : d.Location);
            if (part == null) return 0;
            float damage = d.Damage;
            if (damage <= 0 && d.Spell != null && d.Spell.DamageRange != null)
            {
                damage = MyMath.RandomNumber(d.Spell.DamageRange.Lower, d.Spell.DamageRange.Upper);
                try
                {
                    damage *= resistances.GetResistance(d.Spell.Element);
                }
                catch
                {
                }
            }
            if (damage <= 0 && d.Item != null && d.Item.Parameters != null)
                damage = d.Item.Parameters.Damage;
            if (damage <= 0) return 0;

            hp -= damage > part.HP ? Math.Max(part.HP, 0) : damage;
            part.HP -= damage;
            G.SpeakAsync(Capitalized(SH.The(this) + Name.Trim()) + "'s " + part.Name.ToLower() + " takes " + Encounter.GetDamage(damage) + " damage.");
            if (part.HP <= 0 && !part.Useless)
                RemoveFromDamage(part, part.Severable && part.HP <= -part.MaxHP);
            if (hp <= MaxHP * threshold || body.Any(p => p.Fatal && p.Useless))
                dead = true;
            if (dead)
            {
                deathDetails.KilledBy = d.Attacker;
                deathDetails.DateDied = Calendar.Today;
                deathDetails.FatalPart = part;
                if (d.Spell != null)
                {
                    deathDetails.DeathBy = WaysToDie.Spell;
                    deathDetails.FatalSpell = d.Spell;
                }
                else
                {
                    deathDetails.DeathBy = WaysToDie.Battle;
                    deathDetails.WeaponUsed = d.Item;
                }
                G.SpeakAsync(Capitalized(SH.The(this) + Name.Trim()) + " has been defeated.");
                Kill();
            }
            return damage;
        }

        /// <summary>
        /// A part destroyed by damage: it becomes useless (and falls off when severed), drops
        /// what it held, and the parts hanging from it go with it, their hit points taken off the
        /// actor. Losing a fatal part kills; losing balance knocks the actor down. A severed part
        /// lands on the floor as an item.
        /// </summary>
        public void RemoveFromDamage(Part part, bool severed)
        {
            if (part == null) return;
            part.Useless = true;
            if (part.Wielding && part.Equipped != null && !part.Equipped.BodyItem)
                Remove(part.Equipped);
            if (severed && !part.Severed)
            {
                part.Severed = true;
                if (part.Wearing && part.Worn != null) Remove(part.Worn);
                DropSeveredPart(part);
            }
            // The parts that hang from this one are lost with it.
            List<Part> hanging = body.Where(p => p != part && (p.Parent == part || (part.ConnectedTo != null && part.ConnectedTo.Contains(p)))).ToList();
            foreach (Part p in hanging)
            {
                if (p.HP > 0)
                {
                    hp -= p.HP;
                    p.HP = 0;
                }
                if (!p.Useless || (severed && !p.Severed))
                {
                    p.Useless = true;
                    if (p.Wielding && p.Equipped != null && !p.Equipped.BodyItem) Remove(p.Equipped);
                    if (severed)
                    {
                        p.Severed = true;
                        if (p.Wearing && p.Worn != null) Remove(p.Worn);
                    }
                }
            }
            coord = body.Any(p => p.UsedForCoordination) && maxCoord > 0
                ? Math.Max(body.Where(p => p.UsedForCoordination && !p.Useless && !p.Severed).Sum(p => p.Coordination), maxCoord * 0.1f)
                : coord;
            if (part.Fatal || hanging.Any(p => p.Fatal) || hp <= MaxHP * threshold)
                dead = true;
            if (!dead && part.UsedForBalance && bodyPosition == BodyPositions.Standing && Balance <= balanceMax * balanceTreshold)
            {
                bodyPosition = BodyPositions.Sitting;
                G.SpeakAsync(Capitalized(SH.The(this) + Name.Trim()) + " falls to the ground!");
            }
        }

        void DropSeveredPart(Part part)
        {
            if (isPhantom || isClone) return;
            try
            {
                ItemType type = part.Type == PartType.Head ? ItemType.SpecialHead : (part.Type == PartType.Limb ? ItemType.SpecialLimb : ItemType.BodyPart);
                Piece piece = new Piece(part.Name);
                piece.Mass = part.Mass;
                piece.M = part.M != null ? part.M.Copy() : new Material();
                piece.Culture = race.MonsterType;
                Item item = new Item()
                {
                    Name = (named ? Name.Trim() + "'s " : race.Name.Trim() + " ") + part.Name.ToLower(),
                    Type = type,
                    SourcePart = part,
                    Mass = part.Mass,
                    Size = Math.Max(size * part.MassRatio, 0.1f),
                    Identified = true,
                    Body = new List<Piece>() { piece }
                };
                item.CalculateParameters();
                Player.GetPlayerLocationInventory().Items.Add(item);
            }
            catch
            {
                // No dungeon floor to drop it on (a simulated battle).
            }
        }

        /// <summary>
        /// Ends the actor's life: it is dead, does nothing more, and leaves a corpse on the floor
        /// where the party stands (not an illusion or a double, and only once).
        /// </summary>
        public void Kill()
        {
            dead = true;
            ready = false;
            stance = StanceType.None;
            if (isPhantom || isClone || corpseLeft) return;
            corpseLeft = true;
            try
            {
                Piece piece = new Piece("Body");
                piece.Mass = mass;
                Part torso = body.Where(p => p.M != null).FirstOrDefault();
                piece.M = torso != null ? torso.M.Copy() : new Material();
                piece.Culture = race.MonsterType;
                Item corpse = new Item()
                {
                    Name = (named ? Name.Trim() + "'s corpse" : race.Name.Trim() + " corpse"),
                    Type = ItemType.Corpse,
                    CorpseOwner = this,
                    Mass = mass,
                    Size = size,
                    Identified = true,
                    Body = new List<Piece>() { piece }
                };
                corpse.CalculateParameters();
                Player.GetPlayerLocationInventory().Items.Add(corpse);
            }
            catch
            {
                // No dungeon floor to leave it on (a simulated battle).
            }
        }

        /// <summary>
        /// Makes the actor whole: every part back and at full health, full HP, MP and ability
        /// points, alive and on its feet (or wings).
        /// </summary>
        public void CompleteRestore()
        {
            foreach (Part p in body)
            {
                p.HP = p.MaxHP;
                p.Useless = false;
                p.Severed = false;
                p.Broken = false;
            }
            hp = MaxHP;
            mp = MaxMP;
            dead = false;
            corpseLeft = false;
            abilityPoints = MaxAbilityPoints;
            UpdateMaxBalanceAndCoordination();
            bodyPosition = canFly ? BodyPositions.Flying : BodyPositions.Standing;
        }

        /// <summary>
        /// Raises the actor's remains as undead. A skeleton needs bones; either kind needs a body
        /// still holding together: a fatal part not cut off and no more than half its parts gone.
        /// With testOnly set nothing changes, it only answers whether it could be done. A raised
        /// actor is alive again with the parts it has left, fearless of poison and sleep.
        /// </summary>
        public bool TurnIntoUndead(UndeadTypes type, bool testOnly)
        {
            if (type == UndeadTypes.None) return false;
            if (type == UndeadTypes.Skeleton && !hasBones) return false;
            if (body.Count == 0) return false;
            if (!body.Any(p => p.Fatal && !p.Severed)) return false;
            if (body.Count(p => p.Severed) * 2 > body.Count) return false;
            if (testOnly) return true;

            undead = type;
            dead = false;
            corpseLeft = false;
            foreach (Part p in body)
            {
                if (p.Severed) continue;
                p.Useless = false;
                p.Broken = false;
                if (type == UndeadTypes.Skeleton || p.HP <= 0) p.HP = p.MaxHP;
            }
            hp = Math.Min(body.Where(p => !p.Severed).Sum(p => p.HP), MaxHP);
            if (hp <= MaxHP * threshold) hp = MaxHP;
            resistances.AddResistance(SpellEffects.Poison, 1f);
            resistances.AddResistance(SpellEffects.Sleep, 1f);
            UpdateMaxBalanceAndCoordination();
            bodyPosition = CanStand ? (canFly ? BodyPositions.Flying : BodyPositions.Standing) : BodyPositions.Sitting;
            ready = false;
            return true;
        }

        /// <summary>
        /// Leaves the special treasures the actor's kind carries beside its body: a Goblin Card
        /// from a goblin while that key item is still locked.
        /// </summary>
        public void CheckForSpecialDrops(UnlockedList unlockedList)
        {
            if (isPlayerCharacter || isPhantom || isClone) return;
            MonsterTemplate t;
            try
            {
                t = MonsterTemplate.Template(race.MonsterType);
            }
            catch
            {
                return;
            }
            foreach (SpecialTreasureType treasure in t.SpecialTreasureDrops)
            {
                switch (treasure)
                {
                    case SpecialTreasureType.GoblinCard:
                        if (unlockedList == null || unlockedList.IsUnlocked(1)) break;
                        try
                        {
                            Inventory floor = Player.GetPlayerLocationInventory();
                            if (floor.Items.Any(i => i is ItemSpecialGoblinCard)) break;
                            floor.Items.Add(new ItemSpecialGoblinCard(unlockedList));
                            G.SpeakAsync(Capitalized(SH.The(this) + Name.Trim()) + " drops a card.");
                        }
                        catch
                        {
                        }
                        break;
                }
            }
        }

        #endregion

        #region Battle

        private bool ready;
        /// <summary>
        /// It is this actor's turn and it has not acted yet.
        /// </summary>
        public bool Ready
        {
            get { return ready; }
            set { ready = value; }
        }

        private StanceType stance = StanceType.None;
        public StanceType Stance
        {
            get { return stance; }
            set { stance = value; }
        }

        private BodyPositions bodyPosition = BodyPositions.Standing;
        public BodyPositions BodyPosition
        {
            get { return bodyPosition; }
            set { bodyPosition = value; }
        }

        [NonSerialized]
        private AbilityMold selectedAbility;
        public AbilityMold SelectedAbility
        {
            get { return selectedAbility; }
            set { selectedAbility = value; }
        }

        [NonSerialized]
        private MagicMold selectedSpell;
        public MagicMold SelectedSpell
        {
            get { return selectedSpell; }
            set { selectedSpell = value; }
        }

        private Part selectedPart;
        /// <summary>
        /// The part picked in the equipment menu.
        /// </summary>
        public Part SelectedPart
        {
            get { return selectedPart; }
            set { selectedPart = value; }
        }

        private Item itemToThrow;
        public Item ItemToThrow
        {
            get { return itemToThrow; }
            set { itemToThrow = value; }
        }

        private Item chosenAmmo;
        public Item ChosenAmmo
        {
            get { return chosenAmmo; }
            set { chosenAmmo = value; }
        }

        private float turnCount;
        /// <summary>
        /// Seconds waited for the next turn in a real-time battle.
        /// </summary>
        public float TurnCount
        {
            get { return turnCount; }
            set { turnCount = value; }
        }

        private float turnTarget = 10f;
        /// <summary>
        /// Seconds between turns in a real-time battle: faster actors wait less.
        /// </summary>
        public float TurnTarget
        {
            get { return turnTarget; }
            set { turnTarget = value; }
        }

        private int abilityTurns;

        private ActorAI ai = new ActorAI();
        public ActorAI AI
        {
            get { return ai; }
            set { ai = value; }
        }

        /// <summary>
        /// Clears what a battle left behind: the turn, the stance, the choices, a turn to the
        /// other side, and gives back the ability points.
        /// </summary>
        public void ResetBattle()
        {
            ready = false;
            stance = StanceType.None;
            turnCount = 0;
            abilityTurns = 0;
            selectedAbility = null;
            selectedSpell = null;
            itemToThrow = null;
            combatName = null;
            if (turned)
            {
                turned = false;
                ai.TargetNPC = !ai.TargetNPC;
            }
            abilityPoints = MaxAbilityPoints;
        }

        /// <summary>
        /// At the start of the actor's turn its abilities are no longer marked as interrupted.
        /// </summary>
        public void ResetActiveAbilities()
        {
            foreach (AbilityMold a in GetAllAbilities())
            {
                a.Aborted = false;
            }
        }

        /// <summary>
        /// Counts a turn towards getting an ability point back: one every
        /// G.Base_Ability_Point_Restore_Time turns, up to MaxAbilityPoints.
        /// </summary>
        public void AdvanceTurnForAbilityPoints()
        {
            if (dead) return;
            if (abilityPoints >= MaxAbilityPoints)
            {
                abilityTurns = 0;
                return;
            }
            abilityTurns++;
            if (abilityTurns >= G.Base_Ability_Point_Restore_Time)
            {
                abilityTurns = 0;
                abilityPoints++;
            }
        }

        /// <summary>
        /// The battle menu for this hero's turn. The entry IDs are what the Battle case of the
        /// menu handler switches on: 0 fight, 1 defend, 2 examine, 3 throw, 4 get, 5 retreat, 6
        /// equip, 7 stand (only when down and able to get up), 8 magic and 9 techniques (only
        /// when the actor has some), 10 items, 11 time line and 12 status.
        /// </summary>
        public Menu GetBattleMenu()
        {
            Menu m = new Menu();
            m.Type = MenuType.Battle;
            m.Name = Name;
            m.Active = true;
            m.Changed = true;
            m.CanCancel = false;
            m.ReturnToPrevious = false;
            List<AbilityMold> abilities = GetAllAbilities().Where(a => a.Type != AbilityTypes.Passive).ToList();
            m.AddSelection(new MenuItem("Fight", 0));
            m.AddSelection(new MenuItem("Defend", 1));
            m.AddSelection(new MenuItem("Examine", 2));
            m.AddSelection(new MenuItem("Throw", 3));
            m.AddSelection(new MenuItem("Get", 4));
            m.AddSelection(new MenuItem("Retreat", 5));
            m.AddSelection(new MenuItem("Equip", 6));
            if (bodyPosition == BodyPositions.Sitting && CanStand)
                m.AddSelection(new MenuItem(canFly ? "Fly" : "Stand", 7));
            if (abilities.Any(a => a is MagicMold && a.UsableIn != AbilityUsableIn.OutsideCombatOnly))
                m.AddSelection(new MenuItem("Magic", 8));
            if (abilities.Any(a => !(a is MagicMold) && a.UsableIn != AbilityUsableIn.OutsideCombatOnly))
                m.AddSelection(new MenuItem("Techniques", 9));
            m.AddSelection(new MenuItem("Items", 10));
            m.AddSelection(new MenuItem("Time line", 11));
            m.AddSelection(new MenuItem("Status", 12));
            // The encounter hands the menu on through G.ActiveMenu, which takes the keys.
            G.ActiveMenu = m;
            return m;
        }

        #endregion

        /// <summary>
        /// The outcome of Equip on a part: whether it was equipped, why not, and what was taken
        /// off to make room.
        /// </summary>
        [Serializable]
        public class EquipResult
        {
            private bool equipped;
            public bool Equipped
            {
                get { return equipped; }
                set { equipped = value; }
            }

            private string reason = "";
            public string Reason
            {
                get { return reason; }
                set { reason = value; }
            }

            private List<Item> removedItems = new List<Item>();
            public List<Item> RemovedItems
            {
                get { return removedItems; }
                set { removedItems = value; }
            }
        }

        /// <summary>
        /// How an actor fights on its own: which side it takes, what it does on its turn, whom it
        /// attacks and where.
        /// </summary>
        [Serializable]
        public class ActorAI
        {
            private bool targetNPC;
            /// <summary>
            /// True when the actor fights on the heroes' side, against the monsters.
            /// </summary>
            public bool TargetNPC
            {
                get { return targetNPC; }
                set { targetNPC = value; }
            }

            /// <summary>
            /// Picks what the actor does this turn. Down and able, it gets up. Otherwise, now and
            /// then (G.AI_Use_Ability_Percentage) it uses an ability that can be used: a helpful
            /// one on a badly hurt or dead friend, a harmful one on a foe. Near death it may go for
            /// a fatal part; with nothing to fight with it defends; else it attacks. A simulated
            /// battle only knows attacks and standing up.
            /// </summary>
            public Action ChooseAction(List<Actor> enemies, List<Actor> allies, Player p, Actor me, Dungeon d, bool simulated, SpellTracker tracker, Encounter e)
            {
                if (me.BodyPosition == BodyPositions.Sitting && me.CanStand)
                    return new Action(ActionType.Stand) { Performer = me, Description = me.Name.Trim() + " gets up." };

                if (!simulated && e != null && MyMath.RandomNumber(0d, 1d) < G.AI_Use_Ability_Percentage)
                {
                    Action a = ChooseAbility(enemies, allies, me, e);
                    if (a != null) return a;
                }

                if (enemies == null || !enemies.Any(a => !a.Dead) || me.GetWieldedWeapons(QualityTypes.Any).Count == 0)
                    return new Action(ActionType.Defend) { Performer = me, Description = me.Name.Trim() + " braces for attack." };

                Actor target = GetTarget(enemies);
                if (me.HealthRatio < 0.3f && MyMath.RandomNumber(0d, 1d) < 0.5)
                    return new Action(ActionType.DesperateAttack) { Performer = me, Target = target, TargetPart = FindBestFatalPart(target) };
                return new Action(ActionType.Attack) { Performer = me, Target = target };
            }

            Action ChooseAbility(List<Actor> enemies, List<Actor> allies, Actor me, Encounter e)
            {
    List<AbilityMold> abilities = me.GetAllAbilities()
                    .Where(a => a.Type != AbilityTypes.Passive && a.UsableIn != AbilityUsableIn.OutsideCombatOnly)
                    .OrderBy(a => MyMath.RandomNumber(0d, 1d)).ToList();
                foreach (AbilityMold ability in abilities)
                {
                    bool blocked;
                    try
                    {
                        blocked = ability.ShouldNotBeUsed(e);
                    }
                    catch
                    {
                        blocked = true;
                    }
                    if (blocked || MyMath.RandomNumber(0d, 1d) >= ability.UseChance) continue;

                    Actor target = null;
                    if (ability.Disposition == Disposition.Beneficial)
                    {
                        List<Actor> friends = allies ?? new List<Actor>();
                        Actor fallen = friends.Where(a => a.Dead && a != me).FirstOrDefault();
                        Actor hurt = friends.Where(a => !a.Dead && a.HealthRatio < 0.5f).OrderBy(a => a.HealthRatio).FirstOrDefault();
                        if (ability.IncludeDeadTargets && fallen != null && MyMath.RandomNumber(0d, 1d) < G.AI_Use_Rez_Percentage)
                            target = fallen;
                        else if (hurt != null && MyMath.RandomNumber(0d, 1d) < G.AI_Use_Heal_Percentage)
                            target = hurt;
                        else if (ability.DoesntRequireTarget && MyMath.RandomNumber(0d, 1d) < G.AI_Use_Attack_Ability_Percentage)
                            target = me;
                        else
                            continue;
                    }
                    else
                    {
                        if (MyMath.RandomNumber(0d, 1d) >= G.AI_Use_Attack_Ability_Percentage) continue;
                        target = ability.PreferredTarget as Actor ?? GetTarget(enemies);
                        if (target == null && !ability.DoesntRequireTarget) continue;
                    }

                    MagicMold spell = ability as MagicMold;
                    if (spell != null)
                        return new Action(ActionType.Cast) { Performer = me, Target = target, SpellToCast = spell, Description = me.Name.Trim() + " casts " + spell.Name + "." };
                    return new Action(ActionType.Tech) { Performer = me, Target = target, TechToUse = ability, Description = me.Name.Trim() + " uses " + ability.Name + "." };
                }
                return null;
            }

            /// <summary>
            /// Whom to attack among the living: half the time the most hurt, otherwise anyone.
            /// </summary>
            public Actor GetTarget(List<Actor> possible)
            {
                if (possible == null || possible.Count == 0) return null;
                List<Actor> living = possible.Where(a => !a.Dead).ToList();
                if (living.Count == 0) return possible[0];
                if (MyMath.RandomNumber(0d, 1d) < 0.5)
                    return living.OrderBy(a => a.HealthRatio).First();
                return living[MyMath.RandomInt(0, living.Count)];
            }

            /// <summary>
            /// The defender's weakest fatal part still there, or its default target.
            /// </summary>
            public Part FindBestFatalPart(Actor defender)
            {
                if (defender == null) return null;
                Part best = defender.Body.Where(p => p.Fatal && !p.Useless && !p.Severed).OrderBy(p => p.HP).FirstOrDefault();
                return best ?? defender.GetPartFromLocation(PartLocation.None);
            }

            /// <summary>
            /// The chance, 0 to 1, that the actor is killed this round: what the living foes could
            /// deal with their weapons against what it can still lose.
            /// </summary>
            public float AssessSituation(List<Actor> enemies, Actor me)
            {
                if (enemies == null || me == null) return 0;
                float threat = 0;
                foreach (Actor foe in enemies.Where(a => !a.Dead))
                {
                    foreach (Item w in foe.GetWieldedWeapons(QualityTypes.Any))
                    {
                        if (w.Parameters != null) threat += w.Parameters.Damage * foe.CurrentStrength;
                    }
                }
                float canLose = me.HP - me.MaxHP * me.Threshold;
                if (canLose <= 0) return 1f;
                float chance = threat / canLose;
                if (chance > 1f) chance = 1f;
                if (chance < 0f) chance = 0f;
                return chance;
            }
        }
    }
}

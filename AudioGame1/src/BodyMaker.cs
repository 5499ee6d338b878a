/*
 * Builds creature bodies as lists of Part objects, one builder per body plan, from a race name, a
 * total mass and a total maxHP. Each builder creates named parts and gives each part a fixed share
 * of the mass and HP. It sets flags for severing, fatality, wielding, wearing, rigidity, balance
 * and coordination, tags each part with location flags and marks one default target. It then adds
 * the parts to a list in a fixed order and, as its last step, hands every part one Material
 * through SetBaseMaterial. Animal_FourLegs_Claws and Flightless_Avian call another builder and
 * edit the returned parts by index, so they depend on that builder's Add order.
 */
namespace AudioGame1
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds only static builders. Each call creates new Part and Material objects, so two bodies
    /// built by the same method share no parts, and a caller can change one body without touching
    /// another.
    /// </summary>
    public class BodyMaker
    {
        /// <summary>
        /// There are no fields to set up. Every builder is static and is reached through the class
        /// name, as the builders themselves do with BodyMaker.SetBaseMaterial and BodyMaker.Avian.
        /// </summary>
        public BodyMaker()
        {
        }

        /// <summary>
        /// A single-part body. The one part carries the whole mass and HP, is fatal, and is the
        /// default target, so any hit on it lands on the whole creature.
        /// </summary>
        public static List<Part> Elemental(string race, float mass, float maxHP)
        {
            // A new list is made on every call and handed back to the caller, who owns it from
            // then on.
            List<Part> lp = new List<Part>();

            // The part name is fixed. The race only appears in the material name set further down.
            Part b1 = new Part("Body");

            // With one part the ratio is 1, so Mass equals the mass argument. For example, 50
            // gives 50.
            b1.Mass = 1f * mass;
            b1.MassRatio = 1f;
            // The chained assignment stores 1f * maxHP into MaxHP and then the same value into HP,
            // so the body starts unhurt. For example, a maxHP of 30 gives both fields 30.
            b1.HP = b1.MaxHP = 1f * maxHP;
            // Fatal and DefaultTarget both go on this single part, since no other part can carry
            // them.
            b1.Fatal = true;
            b1.Type = PartType.Torso;
            // Punch is the only natural attack. CanWield on the same part lets this one part both
            // strike and hold items.
            b1.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            b1.CanWield = true;
            // Location combines flags: Torso for the region and Mid for the height band. This is
            // the same pair the torso-typed parts use in the other builders.
            b1.Location = PartLocation.Torso | PartLocation.Mid;
            b1.DefaultTarget = true;
            lp.Add(b1);

            // A new Material is made on each call with Hardness 1. Its name is the race plus a
            // suffix, so a race of "Fire" gives "Fire energy".
            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            m1.Name = race + " energy";
            // Runs after the part is added so the part receives the material.
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// A cap and stalk with six wielding tentacles. The shares are 0.25 + 0.45 + 6 × 0.05,
        /// which sum to 1.0 of both mass and HP.
        /// </summary>
        public static List<Part> MushroomWithArms(string race, float mass, float maxHP)
        {
            // Eight parts go into this list, with no Parent or ConnectedTo links between them.
            List<Part> lp = new List<Part>();

            // The cap and stalk stand in for head and torso. Three tentacles on each side are
            // named upper, middle and lower.
            Part head = new Part("Cap");
            Part stalk = new Part("Stalk");
            Part ULT = new Part("Left Upper Tentacle");
            Part LMT = new Part("Left Middle Tentacle");
            Part LLT = new Part("Left Lower Tentacle");
            Part URT = new Part("Right Upper Tentacle");
            Part RMT = new Part("Right Middle Tentacle");
            Part RLT = new Part("Right Lower Tentacle");

            // Each part's Mass is its share times the total. For a mass of 20, the cap is 5, the
            // stalk is 9, and each tentacle is 1.
            head.Mass = 0.25f * mass;
            stalk.Mass = 0.45f * mass;
            ULT.Mass = 0.05f * mass;
            LMT.Mass = 0.05f * mass;
            LLT.Mass = 0.05f * mass;
            URT.Mass = 0.05f * mass;
            RMT.Mass = 0.05f * mass;
            RLT.Mass = 0.05f * mass;

            // MassRatio repeats the share used for Mass just above. Change both together.
            head.MassRatio = 0.25f;
            stalk.MassRatio = 0.45f;
            ULT.MassRatio = 0.05f;
            LMT.MassRatio = 0.05f;
            LLT.MassRatio = 0.05f;
            URT.MassRatio = 0.05f;
            RMT.MassRatio = 0.05f;
            RLT.MassRatio = 0.05f;

            // HP uses the same shares as mass. For a maxHP of 100, the cap has 25 and each
            // tentacle has 5.
            head.MaxHP = head.HP = 0.25f * maxHP;
            stalk.MaxHP = stalk.HP = 0.45f * maxHP;
            ULT.MaxHP = ULT.HP = 0.05f * maxHP;
            LMT.MaxHP = LMT.HP = 0.05f * maxHP;
            LLT.MaxHP = LLT.HP = 0.05f * maxHP;
            URT.MaxHP = URT.HP = 0.05f * maxHP;
            RMT.MaxHP = RMT.HP = 0.05f * maxHP;
            RLT.MaxHP = RLT.HP = 0.05f * maxHP;

            // Seven of the eight parts are severable: the cap and all six tentacles.
            head.Severable = true;
            ULT.Severable = true;
            LMT.Severable = true;
            LLT.Severable = true;
            URT.Severable = true;
            RMT.Severable = true;
            RLT.Severable = true;

            // Both the cap and the stalk are fatal. The stalk is not severable, so it is lost only
            // by being destroyed.
            head.Fatal = true;
            stalk.Fatal = true;

            // The tentacles are typed Limb, like arms and legs in the other builders. The cap
            // counts as the Head and the stalk as the Torso.
            head.Type = PartType.Head;
            stalk.Type = PartType.Torso;
            ULT.Type = PartType.Limb;
            LMT.Type = PartType.Limb;
            LLT.Type = PartType.Limb;
            URT.Type = PartType.Limb;
            RMT.Type = PartType.Limb;
            RLT.Type = PartType.Limb;

            // All six tentacles can wield, so this body has six wielding parts, while the cap and
            // stalk hold nothing.
            ULT.CanWield = true;
            LMT.CanWield = true;
            LLT.CanWield = true;
            URT.CanWield = true;
            RMT.CanWield = true;
            RLT.CanWield = true;

            // Each tentacle punches. The cap gets no Bite here, unlike the heads in the humanoid
            // and animal builders.
            ULT.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            LMT.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            LLT.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            URT.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            RMT.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            RLT.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);

            // The cap uses Head | Upper, the same tag every head in this class receives.
            head.Location = PartLocation.Head | PartLocation.Upper;
            stalk.Location = PartLocation.Torso | PartLocation.Mid;
            ULT.Location = PartLocation.Left | PartLocation.Mid;
            LMT.Location = PartLocation.Left | PartLocation.Mid;
            // The lower tentacles sit in the lower band, while the upper and middle ones share the
            // mid band.
            LLT.Location = PartLocation.LowerLeft | PartLocation.Lower;
            URT.Location = PartLocation.Right | PartLocation.Mid;
            RMT.Location = PartLocation.Right | PartLocation.Mid;
            RLT.Location = PartLocation.LowerRight | PartLocation.Lower;

            // The stalk, not the cap, is the default target, matching the torso-typed part chosen
            // in the other builders. No Rigid, Balance, Coordination or wear value is set in this
            // builder, so those keep whatever defaults Part gives them.
            stalk.DefaultTarget = true;

            // The Add order is cap, stalk, then the left tentacles and then the right ones, each
            // side from top to bottom. No other method indexes into this list.
            lp.Add(head);
            lp.Add(stalk);
            lp.Add(ULT);
            lp.Add(LMT);
            lp.Add(LLT);
            lp.Add(URT);
            lp.Add(RMT);
            lp.Add(RLT);

            // As in Mushroom, the material is named "<race> fungus" with Hardness 1.
            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            m1.Name = race + " fungus";
            BodyMaker.SetBaseMaterial(m1, lp);

            // The list holds eight parts. Their mass shares sum to 1.0, so the part masses add
            // back up to the mass argument.
            return lp;
        }

        /// <summary>
        /// The simplest fungus body: a 0.4 cap and a 0.6 stalk. It has no wielding parts and no
        /// natural attacks.
        /// </summary>
        public static List<Part> Mushroom(string race, float mass, float maxHP)
        {
            List<Part> lp = new List<Part>();

            Part head = new Part("Cap");
            Part stalk = new Part("Stalk");

            // For a mass of 10, the cap gets 4 and the stalk 6.
            head.Mass = 0.4f * mass;
            stalk.Mass = 0.6f * mass;

            // The ratios 0.4 and 0.6 repeat the factors just used for Mass and the ones used for
            // HP below. A share change must be made in all three places.
            head.MassRatio = 0.4f;
            stalk.MassRatio = 0.6f;

            // A maxHP of 50 splits into 20 for the cap and 30 for the stalk.
            head.MaxHP = head.HP = 0.4f * maxHP;
            stalk.MaxHP = stalk.HP = 0.6f * maxHP;

            // Only the cap can be cut off. The stalk stays attached.
            head.Severable = true;

            // Both parts are marked fatal. Unlike the armed variant, this body has no non-fatal
            // part at all.
            head.Fatal = true;
            stalk.Fatal = true;

            // Only Head and Torso types appear. There is no Limb in this body.
            head.Type = PartType.Head;
            stalk.Type = PartType.Torso;

            // The same location pair as the cap and stalk in MushroomWithArms: Head | Upper and
            // Torso | Mid.
            head.Location = PartLocation.Head | PartLocation.Upper;
            stalk.Location = PartLocation.Torso | PartLocation.Mid;

            // The stalk is the default target, as in the armed mushroom.
            stalk.DefaultTarget = true;

            // The cap is at index 0 and the stalk at index 1.
            lp.Add(head);
            lp.Add(stalk);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is built the same way as for the armed mushroom, so both fungus bodies
            // get a Hardness of 1.
            m1.Name = race + " fungus";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// A humanoid with wings and a tail. The shares sum to 1.0: 0.1 + 0.2 + 0.07 + 0.03 + four
        /// 0.05 limbs + two 0.1 legs + two 0.05 hands + two 0.05 feet.
        /// </summary>
        public static List<Part> Humanoid_Flying(string race, float mass, float maxHP)
        {
            // Fourteen parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The parts are a head, torso, waist and tail, plus two each of wings, arms, hands,
            // legs and feet.
            Part head = new Part("Head");
            Part torso = new Part("Torso");
            Part lwing = new Part("Left Wing");
            Part larm = new Part("Left Arm");
            Part rwing = new Part("Right Wing");
            Part rarm = new Part("Right Arm");
            Part lhand = new Part("Left Hand");
            Part rhand = new Part("Right Hand");
            Part waist = new Part("Waist");
            Part tail = new Part("Tail");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");

            // For a mass of 100, the torso is 20, the waist 7 and the tail 3. Each wing, arm, hand
            // and foot is 5, and each leg is 10. The arms take 0.05 here against 0.1 in Humanoid,
            // which leaves room for the wings.
            head.Mass = 0.1f * mass;
            torso.Mass = 0.2f * mass;
            waist.Mass = 0.07f * mass;
            tail.Mass = 0.03f * mass;
            lwing.Mass = 0.05f * mass;
            larm.Mass = 0.05f * mass;
            rarm.Mass = 0.05f * mass;
            rwing.Mass = 0.05f * mass;
            lhand.Mass = 0.05f * mass;
            rhand.Mass = 0.05f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            // These ratios repeat the Mass factors one block up, in a different order. Changing a
            // share means editing this block, the Mass block and the HP block together.
            head.MassRatio = 0.1f;
            torso.MassRatio = 0.2f;
            waist.MassRatio = 0.07f;
            tail.MassRatio = 0.03f;
            lwing.MassRatio = 0.05f;
            lhand.MassRatio = 0.05f;
            larm.MassRatio = 0.05f;
            rwing.MassRatio = 0.05f;
            rhand.MassRatio = 0.05f;
            rarm.MassRatio = 0.05f;
            lleg.MassRatio = 0.1f;
            rleg.MassRatio = 0.1f;
            lfoot.MassRatio = 0.05f;
            rfoot.MassRatio = 0.05f;

            // Parent links run from hand to arm to torso and from foot to leg to waist. The wings,
            // tail and head have no parent set.
            rhand.Parent = rarm;
            lhand.Parent = larm;
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            larm.Parent = torso;
            rarm.Parent = torso;
            lleg.Parent = waist;
            rleg.Parent = waist;

            // Only the arms and legs are marked WearsParent.
            larm.WearsParent = true;
            rarm.WearsParent = true;
            lleg.WearsParent = true;
            rleg.WearsParent = true;

            // Each hand punches and the head bites. The wings, tail, legs and feet carry no
            // natural attack.
            lhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            rhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // HP uses the same shares as mass. For a maxHP of 200, the torso has 40, the waist 14
            // and the tail 6.
            head.MaxHP = head.HP = 0.1f * maxHP;
            torso.MaxHP = torso.HP = 0.2f * maxHP;
            // The wings, arms, hands and feet each get 0.05 of maxHP, which is 10 for a maxHP of
            // 200.
            lwing.MaxHP = lwing.HP = 0.05f * maxHP;
            larm.MaxHP = larm.HP = 0.05f * maxHP;
            rarm.MaxHP = rarm.HP = 0.05f * maxHP;
            rwing.MaxHP = rwing.HP = 0.05f * maxHP;
            lhand.MaxHP = lhand.HP = 0.05f * maxHP;
            rhand.MaxHP = rhand.HP = 0.05f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            waist.MaxHP = waist.HP = 0.07f * maxHP;
            tail.MaxHP = tail.HP = 0.03f * maxHP;

            // Every part except the torso and waist is severable, including both wings and the
            // tail.
            head.Severable = true;
            larm.Severable = true;
            rarm.Severable = true;
            lhand.Severable = true;
            rhand.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            // The torso and waist are set false explicitly, which marks them as the two parts that
            // cannot be cut away.
            torso.Severable = false;
            waist.Severable = false;
            lwing.Severable = true;
            rwing.Severable = true;
            tail.Severable = true;

            // Here the wings, not the legs, carry balance.
            lwing.Balance = 10f;
            rwing.Balance = 10f;
            // Balance totals 20, from the two wings alone. In this builder the legs and feet get
            // no Balance value and no UsedForBalance flag.
            lwing.UsedForBalance = true;
            rwing.UsedForBalance = true;

            // ConnectedTo runs the other way from Parent: the arm or leg lists the hand or foot
            // below it, while that hand or foot names the arm or leg as its Parent. Both
            // directions are recorded.
            larm.ConnectedTo.Add(lhand);
            rarm.ConnectedTo.Add(rhand);
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);

            // Only the arms and hands are flagged for coordination. The wings are not, even though
            // they share the arms' Mid band on each side.
            larm.UsedForCoordination = true;
            rarm.UsedForCoordination = true;
            lhand.UsedForCoordination = true;
            rhand.UsedForCoordination = true;
            // The arms give 10 coordination and the hands 5 each, so the total across all four is
            // 30.
            larm.Coordination = 10f;
            rarm.Coordination = 10f;
            rhand.Coordination = 5f;
            lhand.Coordination = 5f;

            // Only the head and torso are fatal. The waist cannot be severed, but it is not marked
            // fatal either.
            head.Fatal = true;
            torso.Fatal = true;

            // Only the hands can wield. They punch, while the head bites.
            lhand.CanWield = true;
            // The left hand's Type is set in this block, while the right hand's Type is set with
            // the other limbs further down. Both end up as Limb.
            lhand.Type = PartType.Limb;
            lhand.WearType = WearType.Hands;
            lhand.CanWear = true;

            rhand.CanWield = true;
            rhand.WearType = WearType.Hands;
            rhand.CanWear = true;

            // The wings and tail are typed Limb as well, so every part other than the head, torso
            // and waist is a Limb. The waist gets no Type in this builder.
            larm.Type = PartType.Limb;
            rarm.Type = PartType.Limb;
            rhand.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;
            lwing.Type = PartType.Limb;
            rwing.Type = PartType.Limb;
            tail.Type = PartType.Limb;

            // Wear slots go on the head, torso, waist, both hands and both feet. The arms, legs,
            // wings and tail get no WearType or CanWear here.
            head.CanWear = true;
            head.WearType = WearType.Head;
            head.Type = PartType.Head;

            torso.CanWear = true;
            torso.WearType = WearType.Torso;
            torso.Type = PartType.Torso;

            waist.CanWear = true;
            waist.WearType = WearType.Waist;

            lfoot.CanWear = true;
            lfoot.WearType = WearType.Feet;

            rfoot.CanWear = true;
            rfoot.WearType = WearType.Feet;

            // The torso and waist are the only parts marked non-rigid.
            head.Rigid = true;
            larm.Rigid = true;
            rarm.Rigid = true;
            lhand.Rigid = true;
            rhand.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;
            waist.Rigid = false;
            lwing.Rigid = true;
            rwing.Rigid = true;
            tail.Rigid = true;

            // Each wing takes the same Left | Mid or Right | Mid tag as the arm and hand on its
            // side.
            head.Location = PartLocation.Head | PartLocation.Upper;
            lwing.Location = PartLocation.Left | PartLocation.Mid;
            rwing.Location = PartLocation.Right | PartLocation.Mid;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            waist.Location = PartLocation.Torso | PartLocation.Lower;
            larm.Location = PartLocation.Left | PartLocation.Mid;
            lhand.Location = PartLocation.Left | PartLocation.Mid;
            rarm.Location = PartLocation.Right | PartLocation.Mid;
            rhand.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;
            // The tail is tagged Mid | Lower rather than Torso, unlike the tail in
            // Humanoid_With_Tail.
            tail.Location = PartLocation.Mid | PartLocation.Lower;

            // The torso is the default target.
            torso.DefaultTarget = true;

            // Add order: head, torso, left wing, left arm, right wing, right arm, both hands,
            // waist, tail, both legs and both feet. No other builder in this class indexes into
            // this list.
            lp.Add(head);
            lp.Add(torso);
            lp.Add(lwing);
            lp.Add(larm);
            lp.Add(rwing);
            lp.Add(rarm);
            lp.Add(lhand);
            lp.Add(rhand);
            lp.Add(waist);
            lp.Add(tail);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1, like the other humanoid bodies.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// A one-part body whose natural attack is Spit rather than Punch.
        /// </summary>
        public static List<Part> Slime(string race, float mass, float maxHP)
        {
            // This list ends up holding a single part.
            List<Part> lp = new List<Part>();

            // Same single-part layout and location as Elemental, but with Spit in place of Punch.
            Part b1 = new Part("Body");

            b1.Mass = 1f * mass;
            b1.MassRatio = 1f;
            b1.HP = b1.MaxHP = 1f * maxHP;
            b1.Fatal = true;
            b1.Type = PartType.Torso;
            // CanWield is set even though the natural attack is Spit, so this one part can still
            // hold an item.
            b1.CanWield = true;
            b1.DefaultTarget = true;
            b1.Location = PartLocation.Torso | PartLocation.Mid;

            // Spit is the only natural attack, and Punch is not added.
            b1.BodyWeaponTypes.Add(BodyWeaponTypes.Spit);
           
            // For example, a race of "Green" gives "Green goo". Only the suffix differs from
            // Elemental's "energy".
            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            m1.Name = race + " goo";
            // Added before SetBaseMaterial so the part receives the goo material.
            lp.Add(b1);
            
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// Every share, flag and location not changed below comes straight from
        /// Animal_FourLegs_Paws, including the Bite on the head and the head's CanWield.
        /// </summary>
        public static List<Part> Animal_FourLegs_Claws(string race, float mass, float maxHP)
        {
            // Builds on the paw body and then changes parts by list position. Index 4 is "Front
            // Left Paw" and index 5 is "Front Right Paw", following the order of the Add calls in
            // Animal_FourLegs_Paws. Reordering those Add calls would move the claws to other
            // parts.
            List<Part> lp = Animal_FourLegs_Paws(race, mass, maxHP);

            // Claw is added alongside any weapon types the paws already carry.
            lp[4].BodyWeaponTypes.Add(BodyWeaponTypes.Claw);
            lp[5].BodyWeaponTypes.Add(BodyWeaponTypes.Claw);

            // Lets the two front paws wield, which the paw body does not allow.
            lp[4].CanWield = true;
            lp[5].CanWield = true;

            // The list Animal_FourLegs_Paws built is returned. It now holds three wielding parts:
            // the head and the two front paws.
            return lp;
        }

        /// <summary>
        /// Front legs and paws are parented to the torso through the legs. The hind legs are
        /// parented directly to the torso.
        /// </summary>
        public static List<Part> Animal_FourLegs_Paws(string race, float mass, float maxHP)
        {
            // Eleven parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The parts are a head, torso and tail, plus four legs and four paws. The front legs
            // and paws keep the short variable names lleg, rleg, lfoot and rfoot.
            Part head = new Part("Head");
            Part torso = new Part("Torso");
            Part lleg = new Part("Front Left Leg");
            Part rleg = new Part("Front Right Leg");
            Part hindLeftLeg = new Part("Left Hind Leg");
            Part hindRightLeg = new Part("Right Hind Leg");
            Part lfoot = new Part("Front Left Paw");
            Part rfoot = new Part("Front Right Paw");
            Part hindLeftPaw = new Part("Back Left Paw");
            Part hindRightPaw = new Part("Back Right Paw");
            Part tail = new Part("Tail");

            // The shares sum to 1.0: 0.1 head, 0.2 torso, 0.1 tail, four 0.1 legs and four 0.05
            // paws.
            head.Mass = 0.1f * mass;
            torso.Mass = 0.2f * mass;

            // For a mass of 60, the head, the tail and each leg are 6, the torso is 12 and each
            // paw is 3.
            tail.Mass = 0.1f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            hindLeftLeg.Mass = 0.1f * mass;
            hindRightLeg.Mass = 0.1f * mass;
            hindLeftPaw.Mass = 0.05f * mass;
            hindRightPaw.Mass = 0.05f * mass;

            // These ratios mirror the Mass factors above. A share change must be made here, in the
            // Mass block and in the HP block.
            head.MassRatio = 0.1f;
            torso.MassRatio = 0.2f;

            tail.MassRatio = 0.1f;
            lfoot.MassRatio = 0.05f;
            lleg.MassRatio = 0.1f;
            rfoot.MassRatio = 0.05f;
            rleg.MassRatio = 0.1f;

            hindRightLeg.MassRatio = 0.1f;
            hindLeftPaw.MassRatio = 0.05f;
            hindLeftLeg.MassRatio = 0.1f;
            hindRightPaw.MassRatio = 0.05f;

            // Each paw's Parent is its leg, and each of the four legs has the torso as Parent. The
            // head and tail have no Parent set.
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            hindRightPaw.Parent = hindRightLeg;
            hindLeftPaw.Parent = hindLeftLeg;
            lleg.Parent = torso;
            rleg.Parent = torso;
            hindLeftLeg.Parent = torso;
            hindRightLeg.Parent = torso;

            // HP shares match the mass shares. For a maxHP of 80, the torso has 16, each leg 8 and
            // each paw 4.
            head.MaxHP = head.HP = 0.1f * maxHP;
            torso.MaxHP = torso.HP = 0.2f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            hindLeftLeg.MaxHP = hindLeftLeg.HP = 0.1f * maxHP;
            hindRightLeg.MaxHP = hindRightLeg.HP = 0.1f * maxHP;
            hindLeftPaw.MaxHP = hindLeftPaw.HP = 0.05f * maxHP;
            hindRightPaw.MaxHP = hindRightPaw.HP = 0.05f * maxHP;
            tail.MaxHP = tail.HP = 0.1f * maxHP;

            // Every part except the torso is severable, and the torso is set false explicitly.
            head.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            hindLeftLeg.Severable = true;
            hindRightLeg.Severable = true;
            hindLeftPaw.Severable = true;
            hindRightPaw.Severable = true;
            torso.Severable = false;
            tail.Severable = true;

            // All eight legs and paws give balance, at 10 each, for a total of 80.
            lfoot.Balance = 10f;
            rfoot.Balance = 10f;
            lleg.Balance = 10f;
            rleg.Balance = 10f;
            hindRightLeg.Balance = 10f;
            hindLeftPaw.Balance = 10f;
            hindLeftLeg.Balance = 10f;
            hindRightPaw.Balance = 10f;

            lfoot.UsedForBalance = true;
            rfoot.UsedForBalance = true;
            lleg.UsedForBalance = true;
            rleg.UsedForBalance = true;
            hindRightLeg.UsedForBalance = true;
            hindLeftPaw.UsedForBalance = true;
            hindLeftLeg.UsedForBalance = true;
            hindRightPaw.UsedForBalance = true;

            // Each leg lists its paw in ConnectedTo, mirroring the paw's Parent link.
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);
            hindLeftLeg.ConnectedTo.Add(hindLeftPaw);
            hindRightLeg.ConnectedTo.Add(hindRightPaw);

            // Only the head and torso are fatal. Losing a leg, a paw or the tail is not marked
            // fatal.
            head.Fatal = true;
            torso.Fatal = true;

            // Bite on the head is the only natural attack in this body.
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // The tail is typed Limb like the legs and paws. No part in this body gets a WearType,
            // CanWear or Coordination value.
            lleg.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            hindLeftLeg.Type = PartType.Limb;
            hindLeftPaw.Type = PartType.Limb;
            hindRightLeg.Type = PartType.Limb;
            hindRightPaw.Type = PartType.Limb;
            tail.Type = PartType.Limb;

            head.Type = PartType.Head;
            torso.Type = PartType.Torso;

            // The head is the only wielding part, so the creature holds things in its mouth.
            // Animal_FourLegs_Claws adds the front paws.
            head.CanWield = true;

            // Every part except the torso is rigid, and the tail counts as rigid here.
            head.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            hindLeftLeg.Rigid = true;
            hindRightLeg.Rigid = true;
            hindLeftPaw.Rigid = true;
            hindRightPaw.Rigid = true;
            torso.Rigid = false;
            tail.Rigid = true;

            // The front legs and paws use Left | Lower and Right | Lower, while the hind ones use
            // LowerLeft | Lower and LowerRight | Lower, so front and back limbs carry different
            // side flags. The tail's Torso | Lower tag is shared with no other part in this body.
            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            tail.Location = PartLocation.Torso | PartLocation.Lower;
            lleg.Location = PartLocation.Left | PartLocation.Lower;
            lfoot.Location = PartLocation.Left | PartLocation.Lower;
            rleg.Location = PartLocation.Right | PartLocation.Lower;
            rfoot.Location = PartLocation.Right | PartLocation.Lower;
            hindLeftLeg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            hindLeftPaw.Location = PartLocation.LowerLeft | PartLocation.Lower;
            hindRightLeg.Location = PartLocation.LowerRight | PartLocation.Lower;
            hindRightPaw.Location = PartLocation.LowerRight | PartLocation.Lower;

            // The torso is the default target, as in the other animal and humanoid bodies.
            torso.DefaultTarget = true;

            // The Add order is relied on by index in Animal_FourLegs_Claws: head 0, torso 1, legs
            // 2 and 3, paws 4 and 5.
            lp.Add(head);
            lp.Add(torso);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);
            lp.Add(tail);
            lp.Add(hindLeftLeg);
            lp.Add(hindRightLeg);
            lp.Add(hindLeftPaw);
            lp.Add(hindRightPaw);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// Head 0.3, two fangs at 0.05 each, and body 0.6, summing to 1.0. The fangs come first in
        /// the list.
        /// </summary>
        public static List<Part> Serpent(string race, float mass, float maxHP)
        {
            // Four parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The long body is named "Body" but is held in the variable torso and typed Torso
            // below.
            Part head = new Part("Head");
            Part lfang = new Part("Left Fang");
            Part rfang = new Part("Right Fang");
            Part torso = new Part("Body");

            // For a mass of 20, the head is 6, each fang is 1 and the body is 12.
            head.Mass = 0.3f * mass;
            lfang.Mass = 0.05f * mass;
            rfang.Mass = 0.05f * mass;
            torso.Mass = 0.6f * mass;

            head.MassRatio = 0.3f;
            lfang.MassRatio = 0.05f;
            rfang.MassRatio = 0.05f;
            torso.MassRatio = 0.6f;

            // The fang attack sits on the head, not on the fang parts.
            head.BodyWeaponTypes.Add(BodyWeaponTypes.ReptileFangs);

            // HP uses the same shares. For a maxHP of 100, the head has 30, each fang 5 and the
            // body 60.
            head.MaxHP = head.HP = 0.3f * maxHP;
            lfang.MaxHP = lfang.HP = 0.05f * maxHP;
            rfang.MaxHP = rfang.HP = 0.05f * maxHP;
            torso.MaxHP = torso.HP = 0.6f * maxHP;

            // The head and both fangs are severable. The body gets no Severable value in this
            // builder.
            head.Severable = true;
            lfang.Severable = true;
            rfang.Severable = true;

            // The head is the only wielding part, so this body holds items with its head.
            head.CanWield = true;

            // The head and body are the fatal parts. The fangs are not fatal.
            head.Fatal = true;
            torso.Fatal = true;

            // The fangs are typed Limb. No part here gets balance, coordination, wear or Parent
            // values.
            lfang.Type = PartType.Limb;
            rfang.Type = PartType.Limb;

            head.Type = PartType.Head;
            torso.Type = PartType.Torso;

            // The head and fangs are rigid, and the body gets no Rigid value.
            head.Rigid = true;
            lfang.Rigid = true;
            rfang.Rigid = true;

            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            // The fangs combine the side and lower-side flags with Lower.
            lfang.Location = PartLocation.Left | PartLocation.LowerLeft | PartLocation.Lower;
            rfang.Location = PartLocation.Right | PartLocation.LowerRight | PartLocation.Lower;

            // The body is the default target.
            torso.DefaultTarget = true;

            // The fangs are added first, so the head sits at index 2 and the body at index 3.
            lp.Add(lfang);
            lp.Add(rfang);
            lp.Add(head);
            lp.Add(torso);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> scales" with Hardness 1.
            m1.Name = race + " scales";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// The shares sum to 1.0: fangs 0.1, cephalothorax 0.3, abdomen 0.4, and eight legs at
        /// 0.025 each.
        /// </summary>
        public static List<Part> Arachnid(string race, float mass, float maxHP)
        {
            // Twelve parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The parts are two fangs, a cephalothorax held in head, an abdomen held in torso, and
            // four legs on each side named from upper to lower.
            Part lfang = new Part("Left Fang");
            Part rfang = new Part("Right Fang");
            Part head = new Part("Cephalothorax");
            Part torso = new Part("Abdomen");
            Part l1 = new Part("Left Upper Leg");
            Part l2 = new Part("Left Middle-Upper Leg");
            Part l3 = new Part("Left Middle-Lower Leg");
            Part l4 = new Part("Left Lower Leg");
            Part r1 = new Part("Right Upper Leg");
            Part r2 = new Part("Right Middle-Upper Leg");
            Part r3 = new Part("Right Middle-Lower Leg");
            Part r4 = new Part("Right Lower Leg");

            // For a mass of 40, each fang is 2 and the cephalothorax is 12.
            lfang.Mass = 0.05f * mass;
            rfang.Mass = 0.05f * mass;
            head.Mass = 0.3f * mass;
            torso.Mass = 0.4f * mass;
            // For a mass of 40, each leg is 1 and the abdomen is 16.
            l1.Mass = 0.025f * mass;
            l2.Mass = 0.025f * mass;
            l3.Mass = 0.025f * mass;
            l4.Mass = 0.025f * mass;
            r1.Mass = 0.025f * mass;
            r2.Mass = 0.025f * mass;
            r3.Mass = 0.025f * mass;
            r4.Mass = 0.025f * mass;

            // These ratios repeat the Mass factors above. A share change must be made here, in the
            // Mass block and in the HP block.
            lfang.MassRatio = 0.05f;
            rfang.MassRatio = 0.05f;
            head.MassRatio = 0.3f;
            torso.MassRatio = 0.4f;
            l1.MassRatio = 0.025f;
            l2.MassRatio = 0.025f;
            l3.MassRatio = 0.025f;
            l4.MassRatio = 0.025f;
            r1.MassRatio = 0.025f;
            r2.MassRatio = 0.025f;
            r3.MassRatio = 0.025f;
            r4.MassRatio = 0.025f;

            // The single attack, InsectFangs, sits on the cephalothorax part, not on the fang
            // parts.
            head.BodyWeaponTypes.Add(BodyWeaponTypes.InsectFangs);

            // HP shares repeat the mass shares. For a maxHP of 200, each leg has 5, each fang 10
            // and the abdomen 80.
            lfang.MaxHP = lfang.HP = 0.05f * maxHP;
            rfang.MaxHP = rfang.HP = 0.05f * maxHP;
            head.MaxHP = head.HP = 0.3f * maxHP;
            torso.MaxHP = torso.HP = 0.4f * maxHP;
            l1.MaxHP = l1.HP = 0.025f * maxHP;
            l2.MaxHP = l2.HP = 0.025f * maxHP;
            l3.MaxHP = l3.HP = 0.025f * maxHP;
            l4.MaxHP = l4.HP = 0.025f * maxHP;
            r1.MaxHP = r1.HP = 0.025f * maxHP;
            r2.MaxHP = r2.HP = 0.025f * maxHP;
            r3.MaxHP = r3.HP = 0.025f * maxHP;
            r4.MaxHP = r4.HP = 0.025f * maxHP;

            lfang.Severable = true;
            rfang.Severable = true;
            head.Severable = true;
            // Unlike the other bodies, the torso here is severable, so every part of this body can
            // be cut off.
            torso.Severable = true;
            l1.Severable = true;
            l2.Severable = true;
            l3.Severable = true;
            l4.Severable = true;
            r1.Severable = true;
            r2.Severable = true;
            r3.Severable = true;
            r4.Severable = true;

            // The cephalothorax is the only wielding part.
            head.CanWield = true;

            // The cephalothorax and abdomen are fatal. The fangs and legs are not.
            head.Fatal = true;
            torso.Fatal = true;

            // The fangs and all eight legs are typed Limb.
            rfang.Type = PartType.Limb;
            lfang.Type = PartType.Limb;
            l1.Type = PartType.Limb;
            l2.Type = PartType.Limb;
            l3.Type = PartType.Limb;
            l4.Type = PartType.Limb;
            r1.Type = PartType.Limb;
            r2.Type = PartType.Limb;
            r3.Type = PartType.Limb;
            r4.Type = PartType.Limb;

            head.Type = PartType.Head;
            torso.Type = PartType.Torso;

            // All eight legs are used for balance, so at 10 each the total is 80.
            l1.UsedForBalance = true;
            l2.UsedForBalance = true;
            l3.UsedForBalance = true;
            l4.UsedForBalance = true;
            r1.UsedForBalance = true;
            r2.UsedForBalance = true;
            r3.UsedForBalance = true;
            r4.UsedForBalance = true;

            // A single chained assignment gives all eight legs a balance of 10.
            l4.Balance = r4.Balance = l3.Balance = r3.Balance = l2.Balance = r2.Balance = l1.Balance = r1.Balance = 10f;

            head.Rigid = true;
            // Every part of this body is rigid, including the abdomen.
            torso.Rigid = true;
            lfang.Rigid = true;
            rfang.Rigid = true;
            l1.Rigid = true;
            l2.Rigid = true;
            l3.Rigid = true;
            l4.Rigid = true;
            r1.Rigid = true;
            r2.Rigid = true;
            r3.Rigid = true;
            r4.Rigid = true;

            // The top pair of legs, l1 and r1, share Left | Mid and Right | Mid with the fangs.
            // The other six legs sit in the LowerLeft or LowerRight Lower band.
            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            lfang.Location = PartLocation.Left | PartLocation.Mid;
            rfang.Location = PartLocation.Right | PartLocation.Mid;
            l1.Location = PartLocation.Left | PartLocation.Mid;
            l2.Location = PartLocation.LowerLeft | PartLocation.Lower;
            l3.Location = PartLocation.LowerLeft | PartLocation.Lower;
            l4.Location = PartLocation.LowerLeft | PartLocation.Lower;
            r1.Location = PartLocation.Right | PartLocation.Mid;
            r2.Location = PartLocation.LowerRight | PartLocation.Lower;
            r3.Location = PartLocation.LowerRight | PartLocation.Lower;
            r4.Location = PartLocation.LowerRight | PartLocation.Lower;

            // The abdomen is the default target.
            torso.DefaultTarget = true;

            // Add order: fangs at 0 and 1, cephalothorax at 2, abdomen at 3, left legs at 4 to 7
            // and right legs at 8 to 11.
            lp.Add(lfang);
            lp.Add(rfang);
            lp.Add(head);
            lp.Add(torso);
            lp.Add(l1);
            lp.Add(l2);
            lp.Add(l3);
            lp.Add(l4);
            lp.Add(r1);
            lp.Add(r2);
            lp.Add(r3);
            lp.Add(r4);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> chitin" with Hardness 1.
            m1.Name = race + " chitin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// Returns the Avian body with the same parts, shares and material. Only the balance
        /// settings of the wings and legs differ.
        /// </summary>
        public static List<Part> Flightless_Avian(string race, float mass, float maxHP)
        {
            // Reuses the winged body and changes parts by list position. Indexes 2 and 3 are the
            // wings, and 4 and 5 are the legs, following the Add order in Avian. Changing that
            // order changes which parts lose or gain balance.
            List<Part> lp = BodyMaker.Avian(race, mass, maxHP);

            // Balance moves from the wings to the legs. The feet keep the defaults they got in
            // Avian.
            lp[2].UsedForBalance = false;
            lp[3].UsedForBalance = false;
            lp[4].UsedForBalance = true;
            lp[5].UsedForBalance = true;

            // Sets the wings' Balance to zero so they add no balance even if counted elsewhere.
            lp[2].Balance = 0f;
            lp[3].Balance = 0f;
            lp[4].Balance = 10f;
            lp[5].Balance = 10f;

            // As a result the two legs give 20 balance and the wings give none.
            return lp;
        }

        /// <summary>
        /// The winged body that Flightless_Avian reuses. The wings carry 0.4 of the mass and the
        /// legs and feet 0.2 together.
        /// </summary>
        public static List<Part> Avian(string race, float mass, float maxHP)
        {
            // Eight parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The parts are a head, torso, two wings, two legs and two feet, with no arms or
            // hands.
            Part head = new Part("Head");
            Part torso = new Part("Torso");
            Part lwing = new Part("Left Wing");
            Part rwing = new Part("Right Wing");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");

            // For a mass of 10, the torso is 3, each wing 2 and the head 1, while each leg and
            // foot is 0.5.
            head.Mass = 0.1f * mass;
            torso.Mass = 0.3f * mass;
            lwing.Mass = 0.2f * mass;
            rwing.Mass = 0.2f * mass;
            lleg.Mass = 0.05f * mass;
            rleg.Mass = 0.05f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            head.MassRatio = 0.1f;
            torso.MassRatio = 0.3f;
            lwing.MassRatio = 0.2f;
            rwing.MassRatio = 0.2f;
            lleg.MassRatio = 0.05f;
            rleg.MassRatio = 0.05f;
            lfoot.MassRatio = 0.05f;
            rfoot.MassRatio = 0.05f;

            // The wings hang from the torso and the feet from the legs. The legs and head have no
            // Parent set here.
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            lwing.Parent = torso;
            rwing.Parent = torso;

            // The head's Bite is the only natural attack.
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // HP shares match the mass shares. For a maxHP of 100, each wing has 20 and each foot
            // 5.
            head.MaxHP = head.HP = 0.1f * maxHP;
            torso.MaxHP = torso.HP = 0.3f * maxHP;
            lwing.MaxHP = lwing.HP = 0.2f * maxHP;
            rwing.MaxHP = rwing.HP = 0.2f * maxHP;
            lleg.MaxHP = lleg.HP = 0.05f * maxHP;
            rleg.MaxHP = rleg.HP = 0.05f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;

            // Every part except the torso is severable.
            head.Severable = true;
            lwing.Severable = true;
            rwing.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            torso.Severable = false;

            // The wings are the only balance parts, 20 in total. Flightless_Avian moves this
            // balance to the legs by index.
            lwing.Balance = 10f;
            rwing.Balance = 10f;
            lwing.UsedForBalance = true;
            rwing.UsedForBalance = true;

            // Each leg lists its foot, matching the foot's Parent link. The wings are parented to
            // the torso but are not listed in its ConnectedTo.
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);
            
            // The head is the only wielding part.
            head.CanWield = true;

            head.Fatal = true;
            torso.Fatal = true;

            // The wings, legs and feet are typed Limb.
            lwing.Type = PartType.Limb;
            rwing.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;

            head.Type = PartType.Head;
            torso.Type = PartType.Torso;

            // Every part except the torso is rigid.
            head.Rigid = true;
            lwing.Rigid = true;
            rwing.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;

            // The legs and feet use the LowerLeft and LowerRight Lower tags, and the wings use the
            // side Mid tags.
            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            lwing.Location = PartLocation.Left | PartLocation.Mid;
            rwing.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;

            torso.DefaultTarget = true;

            // Keep this Add order: Flightless_Avian indexes the wings at 2 and 3 and the legs at 4
            // and 5.
            lp.Add(head);
            lp.Add(torso);
            lp.Add(lwing);
            lp.Add(rwing);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// Two heads at 0.05 each replace the single 0.1 head, and both are fatal, so losing either
        /// one is fatal.
        /// </summary>
        public static List<Part> Humanoid_2_Heads(string race, float mass, float maxHP)
        {
            // Twelve parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // Two heads take the place of one, followed by the same torso, arms, hands, waist,
            // legs and feet as Humanoid.
            Part lhead = new Part("Left Head");
            Part rhead = new Part("Right Head");
            Part torso = new Part("Torso");
            Part larm = new Part("Left Arm");
            Part rarm = new Part("Right Arm");
            Part lhand = new Part("Left Hand");
            Part rhand = new Part("Right Hand");
            Part waist = new Part("Waist");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");

            // For a mass of 80, each head is 4 and the torso 16, while each arm, each leg and the
            // waist are 8.
            lhead.Mass = 0.05f * mass;
            rhead.Mass = 0.05f * mass;
            torso.Mass = 0.2f * mass;
            waist.Mass = 0.1f * mass;
            larm.Mass = 0.1f * mass;
            rarm.Mass = 0.1f * mass;
            lhand.Mass = 0.05f * mass;
            rhand.Mass = 0.05f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            // These ratios repeat the Mass factors above. A share change must be made here, in the
            // Mass block and in the HP block.
            lhead.MassRatio=0.05f;
            rhead.MassRatio=0.05f;
            torso.MassRatio=0.2f;
            waist.MassRatio=0.1f;
            larm.MassRatio=0.1f;
            rarm.MassRatio=0.1f;
            lhand.MassRatio=0.05f;
            rhand.MassRatio=0.05f;
            lleg.MassRatio=0.1f;
            rleg.MassRatio=0.1f;
            lfoot.MassRatio=0.05f;
            rfoot.MassRatio=0.05f;

            // Hands hang from arms and arms from the torso. Feet hang from legs and legs from the
            // waist. Neither head has a Parent.
            rhand.Parent = rarm;
            lhand.Parent = larm;
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            larm.Parent = torso;
            rarm.Parent = torso;
            lleg.Parent = waist;
            rleg.Parent = waist;

            // Only the arms and legs are marked WearsParent.
            larm.WearsParent = true;
            rarm.WearsParent = true;
            lleg.WearsParent = true;
            rleg.WearsParent = true;

            // Both hands punch. Unlike Humanoid, the feet get no Kick here.
            lhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            rhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            // Each head bites on its own.
            lhead.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);
            rhead.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // For a maxHP of 100, each head has 5, the torso 20, and each arm, each leg and the
            // waist 10.
            lhead.MaxHP = lhead.HP = 0.05f * maxHP;
            rhead.MaxHP = rhead.HP = 0.05f * maxHP;
            torso.MaxHP = torso.HP = 0.2f * maxHP;
            larm.MaxHP = larm.HP = 0.1f * maxHP;
            rarm.MaxHP = rarm.HP = 0.1f * maxHP;
            lhand.MaxHP = lhand.HP = 0.05f * maxHP;
            rhand.MaxHP = rhand.HP = 0.05f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            waist.MaxHP = waist.HP = 0.1f * maxHP;

            // Both heads and every limb are severable. The torso and waist are not.
            lhead.Severable = true;
            rhead.Severable = true;
            larm.Severable = true;
            rarm.Severable = true;
            lhand.Severable = true;
            rhand.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            torso.Severable = false;
            waist.Severable = false;

            // Balance comes from the legs and feet, 10 each, for 40 in total.
            lleg.Balance = 10f;
            lfoot.Balance = 10f;
            rleg.Balance = 10f;
            rfoot.Balance = 10f;
            lleg.UsedForBalance = true;
            lfoot.UsedForBalance = true;
            rleg.UsedForBalance = true;
            rfoot.UsedForBalance = true;

            // Each arm lists its hand and each leg its foot, mirroring the Parent links.
            larm.ConnectedTo.Add(lhand);
            rarm.ConnectedTo.Add(rhand);
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);

            // Coordination totals 30: 10 from each arm and 5 from each hand.
            larm.UsedForCoordination = true;
            rarm.UsedForCoordination = true;
            lhand.UsedForCoordination = true;
            rhand.UsedForCoordination = true;

            larm.Coordination = 10f;
            rarm.Coordination = 10f;
            rhand.Coordination = 5f;
            lhand.Coordination = 5f;

            // Three parts are fatal: both heads and the torso.
            lhead.Fatal = true;
            rhead.Fatal = true;
            torso.Fatal = true;

            // Only the two hands can wield.
            lhand.CanWield = true;
            lhand.Type = PartType.Limb;
            lhand.WearType = WearType.Hands;
            lhand.CanWear = true;

            rhand.CanWield = true;
            rhand.WearType = WearType.Hands;
            rhand.CanWear = true;

            larm.Type = PartType.Limb;
            rarm.Type = PartType.Limb;
            rhand.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;

            // Both heads can wear Head items, so this body has two head slots.
            lhead.CanWear = true;
            rhead.CanWear = true;
            lhead.WearType = WearType.Head;
            rhead.WearType = WearType.Head;
            lhead.Type = PartType.Head;
            rhead.Type = PartType.Head;

            // The torso, waist, hands and feet also get wear slots. The arms and legs do not.
            torso.CanWear = true;
            torso.WearType = WearType.Torso;
            torso.Type = PartType.Torso;

            waist.CanWear = true;
            waist.WearType = WearType.Waist;

            lfoot.CanWear = true;
            lfoot.WearType = WearType.Feet;

            rfoot.CanWear = true;
            rfoot.WearType = WearType.Feet;

            // Every part except the torso and waist is rigid.
            lhead.Rigid = true;
            rhead.Rigid = true;
            larm.Rigid = true;
            rarm.Rigid = true;
            lhand.Rigid = true;
            rhand.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;
            waist.Rigid = false;

            // Both heads share Head | Upper.
            lhead.Location = PartLocation.Head | PartLocation.Upper;
            rhead.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            waist.Location = PartLocation.Torso | PartLocation.Lower;
            larm.Location = PartLocation.Left | PartLocation.Mid;
            lhand.Location = PartLocation.Left | PartLocation.Mid;
            rarm.Location = PartLocation.Right | PartLocation.Mid;
            rhand.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;

            torso.DefaultTarget = true;

            // Add order: left head 0, right head 1, torso 2, then arms, hands, waist, legs and
            // feet.
            lp.Add(lhead);
            lp.Add(rhead);
            lp.Add(torso);
            lp.Add(larm);
            lp.Add(rarm);
            lp.Add(lhand);
            lp.Add(rhand);
            lp.Add(waist);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// The horns take 0.02 of the mass from the head share, so the head is 0.08 and the total
        /// stays 1.0.
        /// </summary>
        public static List<Part> Humanoid_With_Horns(string race, float mass, float maxHP)
        {
            // Thirteen parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // These are the eleven parts of Humanoid plus two horns.
            Part head = new Part("Head");
            Part lhorn = new Part("Left Horn");
            Part rhorn = new Part("Right Horn");
            Part torso = new Part("Torso");
            Part larm = new Part("Left Arm");
            Part rarm = new Part("Right Arm");
            Part lhand = new Part("Left Hand");
            Part rhand = new Part("Right Hand");
            Part waist = new Part("Waist");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");

            // For a mass of 100, the head is 8 and each horn is 1.
            head.Mass = 0.08f * mass;
            lhorn.Mass = 0.01f * mass;
            rhorn.Mass = 0.01f * mass;
            torso.Mass = 0.2f * mass;
            waist.Mass = 0.1f * mass;
            larm.Mass = 0.1f * mass;
            rarm.Mass = 0.1f * mass;
            lhand.Mass = 0.05f * mass;
            rhand.Mass = 0.05f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            // These ratios repeat the Mass factors above, including the reduced 0.08 head.
            head.MassRatio = 0.08f;
            lhorn.MassRatio = 0.01f;
            rhorn.MassRatio = 0.01f;
            torso.MassRatio = 0.2f;
            waist.MassRatio = 0.1f;
            larm.MassRatio = 0.1f;
            rarm.MassRatio = 0.1f;
            lhand.MassRatio = 0.05f;
            rhand.MassRatio = 0.05f;
            lleg.MassRatio = 0.1f;
            rleg.MassRatio = 0.1f;
            lfoot.MassRatio = 0.05f;
            rfoot.MassRatio = 0.05f;

            // The horns have no Parent and are not in any ConnectedTo list.
            rhand.Parent = rarm;
            lhand.Parent = larm;
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            larm.Parent = torso;
            rarm.Parent = torso;
            lleg.Parent = waist;
            rleg.Parent = waist;
            
            larm.WearsParent = true;
            rarm.WearsParent = true;
            lleg.WearsParent = true;
            rleg.WearsParent = true;

            // The horns carry no attack. The head bites and the hands punch.
            lhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            rhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // For a maxHP of 100, the head has 8 and each horn 1.
            head.MaxHP = head.HP = 0.08f * maxHP;
            lhorn.MaxHP = lhorn.HP = 0.01f * maxHP;
            rhorn.MaxHP = rhorn.HP = 0.01f * maxHP;
            torso.MaxHP = torso.HP = 0.2f * maxHP;
            larm.MaxHP = larm.HP = 0.1f * maxHP;
            rarm.MaxHP = rarm.HP = 0.1f * maxHP;
            lhand.MaxHP = lhand.HP = 0.05f * maxHP;
            rhand.MaxHP = rhand.HP = 0.05f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            waist.MaxHP = waist.HP = 0.1f * maxHP;

            // Both horns are severable, along with the head and every limb.
            head.Severable = true;
            lhorn.Severable = true;
            rhorn.Severable = true;
            larm.Severable = true;
            rarm.Severable = true;
            lhand.Severable = true;
            rhand.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            torso.Severable = false;
            waist.Severable = false;

            // Balance comes from the legs and feet, 40 in total.
            lleg.Balance = 10f;
            lfoot.Balance = 10f;
            rleg.Balance = 10f;
            rfoot.Balance = 10f;
            lleg.UsedForBalance = true;
            lfoot.UsedForBalance = true;
            rleg.UsedForBalance = true;
            rfoot.UsedForBalance = true;

            larm.ConnectedTo.Add(lhand);
            rarm.ConnectedTo.Add(rhand);
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);

            // Coordination totals 30: 10 from each arm and 5 from each hand.
            larm.UsedForCoordination = true;
            rarm.UsedForCoordination = true;
            lhand.UsedForCoordination = true;
            rhand.UsedForCoordination = true;
            larm.Coordination = 10f;
            rarm.Coordination = 10f;
            rhand.Coordination = 5f;
            lhand.Coordination = 5f;

            // Only the head and torso are fatal. The horns are not.
            head.Fatal = true;
            torso.Fatal = true;

            // Only the two hands can wield.
            lhand.CanWield = true;
            lhand.Type = PartType.Limb;
            lhand.WearType = WearType.Hands;
            lhand.CanWear = true;

            rhand.CanWield = true;
            rhand.WearType = WearType.Hands;
            rhand.CanWear = true;

            larm.Type = PartType.Limb;
            rarm.Type = PartType.Limb;
            rhand.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;

            // The head can wear Head items. The horns get no wear slot.
            head.CanWear = true;
            head.WearType = WearType.Head;
            head.Type = PartType.Head;

            torso.CanWear = true;
            torso.WearType = WearType.Torso;
            torso.Type = PartType.Torso;

            waist.CanWear = true;
            waist.WearType = WearType.Waist;

            lfoot.CanWear = true;
            lfoot.WearType = WearType.Feet;

            rfoot.CanWear = true;
            rfoot.WearType = WearType.Feet;

            // Both horns are rigid.
            head.Rigid = true;
            lhorn.Rigid = true;
            rhorn.Rigid = true;
            larm.Rigid = true;
            rarm.Rigid = true;
            lhand.Rigid = true;
            rhand.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;
            waist.Rigid = false;

            // The horns share the head's location, so they compete with it for hits aimed high.
            lhorn.Location = PartLocation.Head | PartLocation.Upper;
            rhorn.Location = PartLocation.Head | PartLocation.Upper;
            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            waist.Location = PartLocation.Torso | PartLocation.Lower;
            larm.Location = PartLocation.Left | PartLocation.Mid;
            lhand.Location = PartLocation.Left | PartLocation.Mid;
            rarm.Location = PartLocation.Right | PartLocation.Mid;
            rhand.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;

            torso.DefaultTarget = true;

            // The horns come before the head in the list order.
            lp.Add(lhorn);
            lp.Add(rhorn);
            // With the horns added first, the head sits at index 2 and the torso at index 3.
            lp.Add(head);
            lp.Add(torso);
            lp.Add(larm);
            lp.Add(rarm);
            lp.Add(lhand);
            lp.Add(rhand);
            lp.Add(waist);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// The waist gives up 0.05 to the tail, so the waist and tail are 0.05 each and the total
        /// stays 1.0.
        /// </summary>
        public static List<Part> Humanoid_With_Tail(string race, float mass, float maxHP)
        {
            // Twelve parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // These are the eleven parts of Humanoid plus a tail.
            Part head = new Part("Head");
            Part torso = new Part("Torso");
            Part larm = new Part("Left Arm");
            Part rarm = new Part("Right Arm");
            Part lhand = new Part("Left Hand");
            Part rhand = new Part("Right Hand");
            Part waist = new Part("Waist");
            Part tail = new Part("Tail");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");

            // For a mass of 100, the waist and the tail are 5 each.
            head.Mass = 0.1f * mass;
            torso.Mass = 0.2f * mass;
            waist.Mass = 0.05f * mass;
            tail.Mass = 0.05f * mass;
            larm.Mass = 0.1f * mass;
            rarm.Mass = 0.1f * mass;
            lhand.Mass = 0.05f * mass;
            rhand.Mass = 0.05f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            head.MassRatio = 0.1f;
            torso.MassRatio = 0.2f;
            waist.MassRatio = 0.05f;
            tail.MassRatio = 0.05f;
            larm.MassRatio = 0.1f;
            rarm.MassRatio = 0.1f;
            lhand.MassRatio = 0.05f;
            rhand.MassRatio = 0.05f;
            lleg.MassRatio = 0.1f;
            rleg.MassRatio = 0.1f;
            lfoot.MassRatio = 0.05f;
            rfoot.MassRatio = 0.05f;

            // The tail has no Parent set and is not listed in any ConnectedTo.
            rhand.Parent = rarm;
            lhand.Parent = larm;
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            larm.Parent = torso;
            rarm.Parent = torso;
            lleg.Parent = waist;
            rleg.Parent = waist;

            larm.WearsParent = true;
            rarm.WearsParent = true;
            lleg.WearsParent = true;
            rleg.WearsParent = true;

            // The tail carries no attack here, unlike the Dragon tail with its TailWhip.
            lhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            rhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // HP follows the mass shares. For a maxHP of 100, the waist and the tail have 5 each.
            head.MaxHP = head.HP = 0.1f * maxHP;
            torso.MaxHP = torso.HP = 0.2f * maxHP;
            larm.MaxHP = larm.HP = 0.1f * maxHP;
            rarm.MaxHP = rarm.HP = 0.1f * maxHP;
            lhand.MaxHP = lhand.HP = 0.05f * maxHP;
            rhand.MaxHP = rhand.HP = 0.05f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            waist.MaxHP = waist.HP = 0.05f * maxHP;
            tail.MaxHP = tail.HP = 0.05f * maxHP;

            // The tail is severable. The torso and waist are not.
            head.Severable = true;
            larm.Severable = true;
            rarm.Severable = true;
            lhand.Severable = true;
            rhand.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            torso.Severable = false;
            waist.Severable = false;
            tail.Severable = true;

            // Balance comes from the legs and feet, 40 in total. The tail gives none.
            lleg.Balance = 10f;
            lfoot.Balance = 10f;
            rleg.Balance = 10f;
            rfoot.Balance = 10f;
            lleg.UsedForBalance = true;
            lfoot.UsedForBalance = true;
            rleg.UsedForBalance = true;
            rfoot.UsedForBalance = true;

            larm.ConnectedTo.Add(lhand);
            rarm.ConnectedTo.Add(rhand);
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);

            // Coordination totals 30: 10 from each arm and 5 from each hand.
            larm.UsedForCoordination = true;
            rarm.UsedForCoordination = true;
            lhand.UsedForCoordination = true;
            rhand.UsedForCoordination = true;
            larm.Coordination = 10f;
            rarm.Coordination = 10f;
            rhand.Coordination = 5f;
            lhand.Coordination = 5f;

            // Only the head and torso are fatal.
            head.Fatal = true;
            torso.Fatal = true;

            lhand.CanWield = true;
            lhand.Type = PartType.Limb;
            lhand.WearType = WearType.Hands;
            lhand.CanWear = true;

            rhand.CanWield = true;
            rhand.WearType = WearType.Hands;
            rhand.CanWear = true;

            larm.Type = PartType.Limb;
            rarm.Type = PartType.Limb;
            rhand.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;
            // The tail is typed Limb.
            tail.Type = PartType.Limb;

            head.CanWear = true;
            head.WearType = WearType.Head;
            head.Type = PartType.Head;

            torso.CanWear = true;
            torso.WearType = WearType.Torso;
            torso.Type = PartType.Torso;

            waist.CanWear = true;
            waist.WearType = WearType.Waist;

            lfoot.CanWear = true;
            lfoot.WearType = WearType.Feet;

            rfoot.CanWear = true;
            rfoot.WearType = WearType.Feet;

            head.Rigid = true;
            larm.Rigid = true;
            rarm.Rigid = true;
            lhand.Rigid = true;
            rhand.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;
            waist.Rigid = false;
            // The tail is rigid, as in every body here except Dragon.
            tail.Rigid = true;

            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            waist.Location = PartLocation.Torso | PartLocation.Lower;
            // The tail shares Torso | Lower with the waist.
            tail.Location = PartLocation.Torso | PartLocation.Lower;
            larm.Location = PartLocation.Left | PartLocation.Mid;
            lhand.Location = PartLocation.Left | PartLocation.Mid;
            rarm.Location = PartLocation.Right | PartLocation.Mid;
            rhand.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;

            torso.DefaultTarget = true;

            lp.Add(head);
            lp.Add(torso);
            lp.Add(larm);
            lp.Add(rarm);
            lp.Add(lhand);
            lp.Add(rhand);
            lp.Add(waist);
            // The tail is added right after the waist, at index 7.
            lp.Add(tail);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// The base two-legged body. The shares are 0.1 head, 0.2 torso, 0.1 waist, 0.1 for each
        /// arm and leg, and 0.05 for each hand and foot, summing to 1.0. For a mass of 80, the
        /// torso is 16 and each hand is 4.
        /// </summary>
        public static List<Part> Humanoid(string race, float mass, float maxHP)
        {
            // Eleven parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The variant humanoid builders in this class start from this same set of parts.
            Part head = new Part("Head");
            Part torso = new Part("Torso");
            Part larm = new Part("Left Arm");
            Part rarm = new Part("Right Arm");
            Part lhand = new Part("Left Hand");
            Part rhand = new Part("Right Hand");
            Part waist = new Part("Waist");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");

            head.Mass = 0.1f * mass;
            torso.Mass = 0.2f * mass;
            waist.Mass = 0.1f * mass;
            larm.Mass = 0.1f * mass;
            rarm.Mass = 0.1f * mass;
            lhand.Mass = 0.05f * mass;
            rhand.Mass = 0.05f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;

            // These ratios repeat the Mass factors above. A share change must be made here, in the
            // Mass block and in the HP block.
            head.MassRatio = 0.1f;
            torso.MassRatio = 0.2f;
            waist.MassRatio = 0.1f;
            larm.MassRatio = 0.1f;
            rarm.MassRatio = 0.1f;
            lhand.MassRatio = 0.05f;
            rhand.MassRatio = 0.05f;
            lleg.MassRatio = 0.1f;
            rleg.MassRatio = 0.1f;
            lfoot.MassRatio = 0.05f;
            rfoot.MassRatio = 0.05f;

            // Hands hang from arms and arms from the torso. Feet hang from legs and legs from the
            // waist. The head has no Parent.
            rhand.Parent = rarm;
            lhand.Parent = larm;
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            larm.Parent = torso;
            rarm.Parent = torso;
            lleg.Parent = waist;
            rleg.Parent = waist;

            // Only the arms and legs are marked WearsParent.
            larm.WearsParent = true;
            rarm.WearsParent = true;
            lleg.WearsParent = true;
            rleg.WearsParent = true;

            lhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            rhand.BodyWeaponTypes.Add(BodyWeaponTypes.Punch);
            // Only this humanoid gives the feet a kick attack and lets them wield.
            lfoot.BodyWeaponTypes.Add(BodyWeaponTypes.Kick);
            rfoot.BodyWeaponTypes.Add(BodyWeaponTypes.Kick);
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);

            // For a maxHP of 100, the torso has 20, each arm and leg 10, and each hand and foot 5.
            head.MaxHP = head.HP = 0.1f * maxHP;
            torso.MaxHP = torso.HP = 0.2f * maxHP;
            larm.MaxHP = larm.HP = 0.1f * maxHP;
            rarm.MaxHP = rarm.HP = 0.1f * maxHP;
            lhand.MaxHP = lhand.HP = 0.05f * maxHP;
            rhand.MaxHP = rhand.HP = 0.05f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            waist.MaxHP = waist.HP = 0.1f * maxHP;

            // The head and every limb are severable. The torso and waist are not.
            head.Severable = true;
            larm.Severable = true;
            rarm.Severable = true;
            lhand.Severable = true;
            rhand.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            torso.Severable = false;
            waist.Severable = false;

            // Balance comes from the legs and feet, 10 each, for 40 in total.
            lleg.Balance = 10f;
            lfoot.Balance = 10f;
            rleg.Balance = 10f;
            rfoot.Balance = 10f;
            lleg.UsedForBalance = true;
            lfoot.UsedForBalance = true;
            rleg.UsedForBalance = true;
            rfoot.UsedForBalance = true;

            // Each arm lists its hand and each leg its foot, mirroring the Parent links.
            larm.ConnectedTo.Add(lhand);
            rarm.ConnectedTo.Add(rhand);
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);

            // Coordination totals 30: 10 from each arm and 5 from each hand.
            larm.UsedForCoordination = true;
            rarm.UsedForCoordination = true;
            lhand.UsedForCoordination = true;
            rhand.UsedForCoordination = true;
            larm.Coordination = 10f;
            rarm.Coordination = 10f;
            rhand.Coordination = 5f;
            lhand.Coordination = 5f;

            // Only the head and torso are fatal.
            head.Fatal = true;
            torso.Fatal = true;

            // Both hands can wield.
            lhand.CanWield = true;
            lhand.Type = PartType.Limb;
            lhand.WearType = WearType.Hands;
            lhand.CanWear = true;

            rhand.CanWield = true;
            rhand.WearType = WearType.Hands;
            rhand.CanWear = true;

            // Together with the hands, this makes four wielding parts.
            lfoot.CanWield = true;
            rfoot.CanWield = true;

            // Only this humanoid gives the arms and legs their own wear slots.
            larm.WearType = WearType.Arms;
            rarm.WearType = WearType.Arms;
            larm.CanWear = true;
            rarm.CanWear = true;
            lleg.WearType = WearType.Legs;
            rleg.WearType = WearType.Legs;
            lleg.CanWear = true;
            rleg.CanWear = true;

            // Every arm, hand, leg and foot is typed Limb. The waist gets no Type.
            larm.Type = PartType.Limb;
            rarm.Type = PartType.Limb;
            rhand.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;

            // Counting the arm and leg slots above, this body has the most wear slots of any
            // builder here: head, torso, waist, arms, legs, hands and feet.
            head.CanWear = true;
            head.WearType = WearType.Head;
            head.Type = PartType.Head;

            torso.CanWear = true;
            torso.WearType = WearType.Torso;
            torso.Type = PartType.Torso;

            waist.CanWear = true;
            waist.WearType = WearType.Waist;

            lfoot.CanWear = true;
            lfoot.WearType = WearType.Feet;

            rfoot.CanWear = true;
            rfoot.WearType = WearType.Feet;

            // Every part except the torso and waist is rigid.
            head.Rigid = true;
            larm.Rigid = true;
            rarm.Rigid = true;
            lhand.Rigid = true;
            rhand.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;
            waist.Rigid = false;

            // These location tags match the other humanoid builders part for part.
            head.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            waist.Location = PartLocation.Torso | PartLocation.Lower;
            larm.Location = PartLocation.Left | PartLocation.Mid;
            lhand.Location = PartLocation.Left | PartLocation.Mid;
            rarm.Location = PartLocation.Right | PartLocation.Mid;
            rhand.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;

            // The torso is the default target.
            torso.DefaultTarget = true;

            // Add order: head 0, torso 1, arms 2 and 3, hands 4 and 5, waist 6, legs 7 and 8, feet
            // 9 and 10.
            lp.Add(head);
            lp.Add(torso);
            lp.Add(larm);
            lp.Add(rarm);
            lp.Add(lhand);
            lp.Add(rhand);
            lp.Add(waist);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);

            Material m1;
            m1 = new Material();
            m1.Hardness = 1f;
            // The material is named "<race> skin" with Hardness 1.
            m1.Name = race + " skin";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// The mass shares sum to 1.0. The HP shares for the neck (0.05) and torso (0.15) are
        /// smaller than their mass shares (0.1 and 0.2), so the HP shares sum to 0.9 of maxHP. For
        /// a maxHP of 100, the parts hold 90 in total.
        /// </summary>
        public static List<Part> Dragon(string race, float mass, float maxHP)
        {
            // Fourteen parts are built and added to this list.
            List<Part> lp = new List<Part>();

            // The claws are held in lhand and rhand, and the abdomen in torso.
            Part head = new Part("Head");
            Part neck = new Part("Neck");
            Part torso = new Part("Abdomen");
            Part larm = new Part("Left Arm");
            Part rarm = new Part("Right Arm");
            Part lhand = new Part("Left Claw");
            Part rhand = new Part("Right Claw");
            Part lleg = new Part("Left Leg");
            Part rleg = new Part("Right Leg");
            Part lfoot = new Part("Left Foot");
            Part rfoot = new Part("Right Foot");
            Part tail = new Part("Tail");
            Part lwing = new Part("Left Wing");
            Part rwing = new Part("Right Wing");

            // For a mass of 200, the head, neck, tail and each leg are 20 and the abdomen is 40.
            // Each arm and foot is 10, and each claw and wing is 5.
            head.Mass = 0.1f * mass;
            neck.Mass = 0.1f * mass;
            torso.Mass = 0.2f * mass;
            larm.Mass = 0.05f * mass;
            rarm.Mass = 0.05f * mass;
            lhand.Mass = 0.025f * mass;
            rhand.Mass = 0.025f * mass;
            lleg.Mass = 0.1f * mass;
            rleg.Mass = 0.1f * mass;
            lfoot.Mass = 0.05f * mass;
            rfoot.Mass = 0.05f * mass;
            tail.Mass = 0.1f * mass;
            lwing.Mass = 0.025f * mass;
            rwing.Mass = 0.025f * mass;

            // These ratios match the mass factors. The HP block below uses smaller shares for the
            // neck and abdomen.
            head.MassRatio = 0.1f;
            neck.MassRatio = 0.1f;
            torso.MassRatio = 0.2f;
            larm.MassRatio = 0.05f;
            rarm.MassRatio = 0.05f;
            lhand.MassRatio = 0.025f;
            rhand.MassRatio = 0.025f;
            lleg.MassRatio = 0.1f;
            rleg.MassRatio = 0.1f;
            lfoot.MassRatio = 0.05f;
            rfoot.MassRatio = 0.05f;
            tail.MassRatio = 0.1f;
            lwing.MassRatio = 0.025f;
            rwing.MassRatio = 0.025f;


            // The head is parented to the neck, and the neck lists the head in ConnectedTo.
            head.Parent = neck;
            rhand.Parent = rarm;
            lhand.Parent = larm;
            rfoot.Parent = rleg;
            lfoot.Parent = lleg;
            larm.Parent = torso;
            rarm.Parent = torso;
            // The legs hang from the abdomen directly, since this body has no waist part.
            lleg.Parent = torso;
            rleg.Parent = torso;

            // Only the arms and legs are marked WearsParent.
            larm.WearsParent = true;
            rarm.WearsParent = true;
            lleg.WearsParent = true;
            rleg.WearsParent = true;

            // For a maxHP of 100, the head has 10, the neck 5 and the abdomen 15. Each leg and the
            // tail have 10, each arm and foot 5, and each claw and wing 2.5.
            head.MaxHP = head.HP = 0.1f * maxHP;
            neck.MaxHP = neck.HP = 0.05f * maxHP;
            torso.MaxHP = torso.HP = 0.15f * maxHP;
            larm.MaxHP = larm.HP = 0.05f * maxHP;
            rarm.MaxHP = rarm.HP = 0.05f * maxHP;
            lhand.MaxHP = lhand.HP = 0.025f * maxHP;
            rhand.MaxHP = rhand.HP = 0.025f * maxHP;
            lleg.MaxHP = lleg.HP = 0.1f * maxHP;
            rleg.MaxHP = rleg.HP = 0.1f * maxHP;
            lfoot.MaxHP = lfoot.HP = 0.05f * maxHP;
            rfoot.MaxHP = rfoot.HP = 0.05f * maxHP;
            tail.MaxHP = tail.HP = 0.1f * maxHP;
            rwing.MaxHP = rwing.HP = 0.025f * maxHP;
            lwing.MaxHP = lwing.HP = 0.025f * maxHP;

            // The head, limbs, wings and tail are severable. The abdomen and neck are not.
            head.Severable = true;
            larm.Severable = true;
            rarm.Severable = true;
            lhand.Severable = true;
            rhand.Severable = true;
            lleg.Severable = true;
            rleg.Severable = true;
            lfoot.Severable = true;
            rfoot.Severable = true;
            torso.Severable = false;
            // The neck is fatal but cannot be severed.
            neck.Severable = false;
            lwing.Severable = true;
            rwing.Severable = true;
            tail.Severable = true;

            // The wings are not balance parts here. The legs and feet give 40 in total.
            lleg.Balance = 10f;
            lfoot.Balance = 10f;
            rleg.Balance = 10f;
            rfoot.Balance = 10f;
            lleg.UsedForBalance = true;
            lfoot.UsedForBalance = true;
            rleg.UsedForBalance = true;
            rfoot.UsedForBalance = true;

            // Each arm lists its claw and each leg its foot.
            larm.ConnectedTo.Add(lhand);
            rarm.ConnectedTo.Add(rhand);
            lleg.ConnectedTo.Add(lfoot);
            rleg.ConnectedTo.Add(rfoot);

            neck.ConnectedTo.Add(head);

            // The head is the only wielding part. The claws attack but cannot wield.
            head.CanWield = true;

            // Three parts are fatal: the head, the abdomen and the neck.
            head.Fatal = true;
            torso.Fatal = true;
            neck.Fatal = true;

            // There are four natural attacks: Bite, TailWhip and a Claw on each claw part.
            head.BodyWeaponTypes.Add(BodyWeaponTypes.Bite);
            tail.BodyWeaponTypes.Add(BodyWeaponTypes.TailWhip);
            lhand.BodyWeaponTypes.Add(BodyWeaponTypes.Claw);
            rhand.BodyWeaponTypes.Add(BodyWeaponTypes.Claw);

            // Every part except the head, neck and abdomen is typed Limb here, and the neck is
            // added just below.
            larm.Type = PartType.Limb;
            lhand.Type = PartType.Limb;
            rarm.Type = PartType.Limb;
            rhand.Type = PartType.Limb;
            lleg.Type = PartType.Limb;
            lfoot.Type = PartType.Limb;
            rleg.Type = PartType.Limb;
            rfoot.Type = PartType.Limb;
            tail.Type = PartType.Limb;
            lwing.Type = PartType.Limb;
            rwing.Type = PartType.Limb;
            // The neck is typed as a Limb, not a Head, even though it is located with the head.
            neck.Type = PartType.Limb;

            // The head and torso get wear types but not CanWear.
            head.WearType = WearType.Head;
            head.Type = PartType.Head;

            torso.WearType = WearType.Torso;
            torso.Type = PartType.Torso;

            // Every part except the abdomen and tail is rigid.
            head.Rigid = true;
            larm.Rigid = true;
            rarm.Rigid = true;
            lhand.Rigid = true;
            rhand.Rigid = true;
            lleg.Rigid = true;
            rleg.Rigid = true;
            lfoot.Rigid = true;
            rfoot.Rigid = true;
            torso.Rigid = false;
            // Unlike the other tails, this tail is non-rigid.
            tail.Rigid = false;
            lwing.Rigid = true;
            rwing.Rigid = true;
            neck.Rigid = true;

            // The neck shares Head | Upper with the head. The tail uses Mid | Lower, as in
            // Humanoid_Flying.
            head.Location = PartLocation.Head | PartLocation.Upper;
            neck.Location = PartLocation.Head | PartLocation.Upper;
            torso.Location = PartLocation.Torso | PartLocation.Mid;
            larm.Location = PartLocation.Left | PartLocation.Mid;
            lhand.Location = PartLocation.Left | PartLocation.Mid;
            rarm.Location = PartLocation.Right | PartLocation.Mid;
            rhand.Location = PartLocation.Right | PartLocation.Mid;
            lleg.Location = PartLocation.LowerLeft | PartLocation.Lower;
            lfoot.Location = PartLocation.LowerLeft | PartLocation.Lower;
            rleg.Location = PartLocation.LowerRight | PartLocation.Lower;
            rfoot.Location = PartLocation.LowerRight | PartLocation.Lower;
            lwing.Location = PartLocation.Left | PartLocation.Mid;
            rwing.Location = PartLocation.Right | PartLocation.Mid;
            tail.Location = PartLocation.Mid | PartLocation.Lower;

            // The abdomen is the default target.
            torso.DefaultTarget = true;

            // Add order: head, neck, abdomen, arms, claws, wings, legs, feet, then the tail last
            // at index 13.
            lp.Add(head);
            lp.Add(neck);
            lp.Add(torso);
            lp.Add(larm);
            lp.Add(rarm);
            lp.Add(lhand);
            lp.Add(rhand);
            lp.Add(lwing);
            lp.Add(rwing);
            lp.Add(lleg);
            lp.Add(rleg);
            lp.Add(lfoot);
            lp.Add(rfoot);
            lp.Add(tail);

            Material m1;
            m1 = new Material();
            // The Dragon's scale has a Hardness of 4, while every other body uses 1.
            m1.Hardness = 4f;
            // The material is named "<race> scale".
            m1.Name = race + " scale";
            BodyMaker.SetBaseMaterial(m1, lp);

            return lp;
        }

        /// <summary>
        /// Gives every part in the body the same Material object m, so the whole body shares one
        /// base material. Parts added to the list after this call do not receive it. That is why
        /// every builder calls this as its last step before returning.
        /// </summary>
        public static void SetBaseMaterial(Material m, List<Part> body)
        {
            // An empty list is left unchanged.
            foreach (Part partFor in body)
            {
                // Any material the part already had is replaced, so a second call with another
                // material overwrites every part. A part listed twice simply receives m twice.
                partFor.M = m;
            }
        }
    }
}

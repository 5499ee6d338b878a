/*
 * Holds the context handed to an ability's Act call: the encounter, the acting job and actor, the
 * target actor with a part location and part, and the dungeon. Every property is a plain get/set
 * over a private field with no validation, so any value left unset stays at its default. The
 * abilities shown read Encounter, and Bash also reads Target.
 */
namespace AudioGame1
{
    [System.Serializable]
    public class AbilityAttributes
    {
        public AbilityAttributes()
        {

        }

        Encounter encounter;
        Job actingJob;
        Actor actingActor;
        Actor target;
        PartLocation location;
        Part targetPart;
        Dungeon dungeon;

        public Encounter Encounter
        {
            get { return encounter; }
            set { encounter = value; }
        }

        public Job ActingJob
        {
            get { return actingJob; }
            set { actingJob = value; }
        }

        /// <summary>
        /// The fighter using the ability, when it is not the ability's Host.
        /// </summary>
        public Actor ActingActor
        {
            get { return actingActor; }
            set { actingActor = value; }
        }

        public Actor Target
        {
            get { return target; }
            set { target = value; }
        }

        public PartLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public Part TargetPart
        {
            get { return targetPart; }
            set { targetPart = value; }
        }

        public Dungeon Dungeon
        {
            get { return dungeon; }
            set { dungeon = value; }
        }
    }
}

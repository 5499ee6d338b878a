using System;

namespace AudioGame1
{
    /// <summary>
    /// What CombatEngine.Attack worked out: the result, the damage that got through, the part
    /// actually struck and whether the defender was knocked down.
    /// </summary>
    public class AttackData
    {
        AttackResult result;
        float damage;
        Part targetedPart;
        OpponentPosition opponent;

        public AttackData()
        {
        }

        public AttackResult Result
        {
            get { return result; }
            set { result = value; }
        }

        public float Damage
        {
            get { return damage; }
            set { damage = value; }
        }

        /// <summary>
        /// Set on a hit; an unaimed blow may land on another part than the one aimed at.
        /// </summary>
        public Part TargetedPart
        {
            get { return targetedPart; }
            set { targetedPart = value; }
        }

        public OpponentPosition Opponent
        {
            get { return opponent; }
            set { opponent = value; }
        }
    }
}

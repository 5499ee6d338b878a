/*
 * Groups the two actors in a killing with what the attacker used, a weapon item or a magic spell,
 * as plain properties. Unlike the damage records, it is not marked serializable.
 */
namespace AudioGame1
{
	public class DeathAttributes
	{
		public DeathAttributes()
		{
		}

        Actor _attacker;
        Actor _defender;
        Item _attackingWeapon;
        MagicMold _attackingMagic;

        public Actor Attacker { get { return _attacker; } set { _attacker = value; } }
        public Actor Defender { get { return _defender; } set { _defender = value; } }
        public Item AttackingWeapon { get { return _attackingWeapon; } set { _attackingWeapon = value; } }
        public MagicMold AttackingMagic { get { return _attackingMagic; } set { _attackingMagic = value; } }
	}
}

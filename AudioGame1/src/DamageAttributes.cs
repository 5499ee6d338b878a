/*
 * Carries the details of one damage event as settable properties: amount, cause, attacker, item,
 * spell, the part hit, the attacking part and the location. The class is marked for runtime
 * serialization.
 */
using System;

namespace AudioGame1
{
	[Serializable]
	public class DamageAttributes
	{
		public DamageAttributes()
		{
		}

		/// <summary>
		/// Every field starts at its default of zero, null or false, and the class applies no
		/// checks. Readers must handle references that were never set.
		/// </summary>
		float _damage;
		MagicMold _theSpell;
		Actor _attacker;
		Item _item;
		DamageCauses _cause;
		Part _partDamaged;
		bool _randomPart;
		Part _attackingPart;
		PartLocation _location;

		public float Damage { get { return _damage; } set { _damage = value; } }
		public MagicMold Spell { get { return _theSpell; } set { _theSpell = value; } }
		public Actor Attacker { get { return _attacker; } set { _attacker = value; } }
		public Item Item { get { return _item; } set { _item = value; } }
		public DamageCauses Cause { get { return _cause; } set { _cause = value; } }
		public Part PartDamaged { get { return _partDamaged; } set { _partDamaged = value; } }
		public bool RandomPart { get { return _randomPart; } set { _randomPart = value; } }
		public Part AttackingPart { get { return _attackingPart; } set { _attackingPart = value; } }
		public PartLocation Location { get { return _location; } set { _location = value; } }
	}
}

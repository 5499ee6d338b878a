/*
 * Keeps running combat tallies split into melee and magic, dealt and taken. Each pairs a long
 * damage total with an int hit count, and the class is marked for serialization.
 */
using System;

namespace AudioGame1
{
	[Serializable]
	public class DamageContainer
	{
		
		public DamageContainer()
		{ }

		long _meleeDamageDealt;
		int _meleeHitsDealt;
		long _spellDamageDealt;
		int _spellHitsDealt;
		long _damageTaken;
		int _hitsTaken;
		long _magicDamageTaken;
		int _magicHitsTaken;

		public long MeleeDamageDealt { get { return _meleeDamageDealt; } set { _meleeDamageDealt = value; } }
		public int MeleeHitsDealt { get { return _meleeHitsDealt; } set { _meleeHitsDealt = value; } }
		/// <summary>
		/// The magic-dealt properties read and write the _spell fields. The melee-taken pair reads
		/// and writes the unprefixed _damageTaken and _hitsTaken.
		/// </summary>
		public long MagicDamageDealt { get { return _spellDamageDealt; } set { _spellDamageDealt = value; } }
		public int MagicHitsDealt { get { return _spellHitsDealt; } set { _spellHitsDealt = value; } }
		public long MeleeDamageTaken { get { return _damageTaken; } set { _damageTaken = value; } }
		public int MeleeHitsTaken { get { return _hitsTaken; } set { _hitsTaken = value; } }
		public long MagicDamageTaken { get { return _magicDamageTaken; } set { _magicDamageTaken = value; } }
		public int MagicHitsTaken { get { return _magicHitsTaken; } set { _magicHitsTaken = value; } }
	}
}

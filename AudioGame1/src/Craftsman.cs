using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
	/// <summary>
	/// The type is never created here; the static methods return CraftsmanLite instead.
	/// </summary>
	[Serializable]
	public class Craftsman
	{
		public Craftsman() { }
		
		/// <summary>
		/// Return a craftsman with a random monster.
		/// </summary>
		public static CraftsmanLite GetCraftsman()
		{
			// These are only the monster types whose template can make things, so any random pick
			// is a valid maker.
			List<MonsterTemplate> types = ((MonsterTypes[])(Enum.GetValues(typeof(MonsterTypes))))
				.Where(t => MonsterTemplate.Template(t).MakesThings).Select(t => MonsterTemplate.Template(t)).ToList();
			// The upper bound is types.Count, so the index is assumed to stay below it.
			MonsterTemplate toUse = types[MyMath.RandomInt(0, types.Count)];

			return Craftsman.GetCraftsman(toUse);
		}

		/// <summary>
		/// Returns a craftsman based on a specific starting monster.
		/// </summary>
		public static CraftsmanLite GetCraftsman(MonsterTemplate template)
		{
			// The quality bands below read the passed template's danger level, even when a
			// different maker type is chosen.
			CraftsmanLite craftsmanLite = new CraftsmanLite();

			// If the template can't make squat, return one that can
			if (template.MakesThings)
			{
				craftsmanLite.MonsterType = template.Type;
			}
			else
			{
				List<MonsterTypes> types = ((MonsterTypes[])(Enum.GetValues(typeof(MonsterTypes)))).Where(t => MonsterTemplate.Template(t).MakesThings).ToList();
				craftsmanLite.MonsterType = types[MyMath.RandomInt(0, types.Count)];
			}

			// A danger level above 20 keeps this default band of 0.1 to 1.
			var qualityLow = 0.1f;
			var qualityHigh = 1f;

			if (template.BaseDangerLevel <= 5)
			{
				qualityLow = 0.2f;
				qualityHigh = 0.8f;
			}

			else if (template.BaseDangerLevel <= 10)
			{
				qualityLow = 0.7f;
			}
			else if (template.BaseDangerLevel <= 15)
			{
				qualityLow = 0.9f;
				qualityHigh = 1.1f;
			}
			else if (template.BaseDangerLevel <= 20)
			{
				qualityLow = 1.1f;
				qualityHigh = 1.4f;
			}

			// Random roll for exceptional talent
			var percentile = MyMath.RandomNumber(0.0, 1.0);
			// The talent roll raises the upper bound rather than adding to it. A danger 3 fluke
			// gives 0.2 to 2, while a danger 18 great talent keeps 1.1 to 1.4.
			if (percentile >= 0.985) // 1.5% Flukes
			{
				qualityHigh = 2f;
			}
			else if (percentile >= 0.90) // 8.5% Great talent
			{
				qualityHigh = Math.Max(qualityHigh, 1.2f);
			}

			craftsmanLite.Quality = MyMath.RandomNumber(qualityLow, qualityHigh);

			return craftsmanLite;
		}
    }

	/// <summary>
	/// This is the small result that is stored on items: who made the item and how well.
	/// </summary>
	public class CraftsmanLite
	{
		MonsterTypes _monsterType;
		float _quality;

		public CraftsmanLite() { }
		/// <summary>
		/// The type of monster that made this item
		/// </summary>
		public MonsterTypes MonsterType { get { return _monsterType; } set { _monsterType = value; } }

		/// <summary>
		/// How well this monster made the item
		/// </summary>
		public float Quality { get { return _quality; } set { _quality = value; } }
    }
}

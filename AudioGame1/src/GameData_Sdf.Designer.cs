#pragma warning disable 1591

namespace AudioGame1
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="GameData.sdf")]
	public class GameData_Sdf : System.Data.Linq.DataContext
	{

		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        public GameData_Sdf(string connection) : 
				base(connection, mappingSource)
		{}
		public GameData_Sdf(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{}
		public GameData_Sdf(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{}
		public GameData_Sdf(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{}

		public System.Data.Linq.Table<AbilityDistro> AbilityDistros
		{
			get
			{
				return this.GetTable<AbilityDistro>();
			}
		}

		public System.Data.Linq.Table<AbilityMaster> AbilityMasters
		{
			get
			{
				return this.GetTable<AbilityMaster>();
			}
		}

		public System.Data.Linq.Table<EntombedStatus> EntombedStatus
		{
			get
			{
				return this.GetTable<EntombedStatus>();
			}
		}

		public System.Data.Linq.Table<ExperienceTable> ExperienceTables
		{
			get
			{
				return this.GetTable<ExperienceTable>();
			}
		}

		public System.Data.Linq.Table<Fabric> Fabrics
		{
			get
			{
				return this.GetTable<Fabric>();
			}
		}

		public System.Data.Linq.Table<ItemRarity> ItemRarities
		{
			get
			{
				return this.GetTable<ItemRarity>();
			}
		}

		public System.Data.Linq.Table<JobCrime> JobCrimes
		{
			get
			{
				return this.GetTable<JobCrime>();
			}
		}

		public System.Data.Linq.Table<JobMaster> JobMasters
		{
			get
			{
				return this.GetTable<JobMaster>();
			}
		}

		public System.Data.Linq.Table<JobRace> JobRaces
		{
			get
			{
				return this.GetTable<JobRace>();
			}
		}

		public System.Data.Linq.Table<JobRestrictedArmor> JobRestrictedArmors
		{
			get
			{
				return this.GetTable<JobRestrictedArmor>();
			}
		}

        public System.Data.Linq.Table<KeyItemDistro> KeyItemDistros
		{
			get
			{
				return this.GetTable<KeyItemDistro>();
			}
		}

		public System.Data.Linq.Table<KeyItemUnlockable> KeyItemUnlockables
		{
			get
			{
				return this.GetTable<KeyItemUnlockable>();
			}
		}

		public System.Data.Linq.Table<Label> Labels
		{
			get
			{
				return this.GetTable<Label>();
			}
		}

		public System.Data.Linq.Table<LastestNew> LastestNews
		{
			get
			{
				return this.GetTable<LastestNew>();
			}
		}

		public System.Data.Linq.Table<LeatherAndHide> LeatherAndHides
		{
			get
			{
				return this.GetTable<LeatherAndHide>();
			}
		}

		public System.Data.Linq.Table<LocalUser> LocalUsers
		{
			get
			{
				return this.GetTable<LocalUser>();
			}
		}

		public System.Data.Linq.Table<MaterialMaster> MaterialMasters
		{
			get
			{
				return this.GetTable<MaterialMaster>();
			}
		}

		public System.Data.Linq.Table<MonsterGrowth> MonsterGrowths
		{
			get
			{
				return this.GetTable<MonsterGrowth>();
			}
		}

        public System.Data.Linq.Table<RaceAbilityDistro> RaceAbilityDistros
		{
			get
			{
				return this.GetTable<RaceAbilityDistro>();
			}
		}

		public System.Data.Linq.Table<RaceMaster> RaceMasters
		{
			get
			{
				return this.GetTable<RaceMaster>();
			}
		}

        public System.Data.Linq.Table<RaceSkillDistro> RaceSkillDistros
		{
			get
			{
				return this.GetTable<RaceSkillDistro>();
			}
		}

        public System.Data.Linq.Table<SkillDistro> SkillDistros
		{
			get
			{
				return this.GetTable<SkillDistro>();
			}
		}

		public System.Data.Linq.Table<SkillMaster> SkillMasters
		{
			get
			{
				return this.GetTable<SkillMaster>();
			}
		}
	}
}
#pragma warning restore 1591

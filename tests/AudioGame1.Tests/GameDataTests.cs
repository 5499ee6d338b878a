using System;
using System.Linq;
using AudioGame1;
using Xunit;

namespace AudioGame1.Tests
{
    // Character creation offers the races of RaceMasters and, for the chosen race, the jobs that
    // JobRaces joins to it; the game reads them through LINQ to SQL from Data\GameData.sdf.
    public class GameDataTests
    {
        static GameData_Sdf Open()
        {
            return new GameData_Sdf("Data Source=" + Environment.CurrentDirectory + "\\Data\\GameData.sdf; Password=YOUR_DB_PASSWORD");
        }

        [Fact]
        public void CharacterCreationFindsRacesAndTheirJobs()
        {
            var data = Open();
            var races = (from r in data.RaceMasters select r).ToList();
            Assert.Contains(races, r => r.Race_name == MonsterTypes.Human.ToString() && r.Race_monster_type == (int)MonsterTypes.Human);
            var jobs = (from r in data.JobRaces
                        join j in data.JobMasters on r.Job_id equals j.Job_id
                        where r.RaceMaster.Race_name == "Human"
                        select j).ToList();
            Assert.Contains(jobs, j => j.Job_id == (int)Jobs.Fighter);
        }
    }
}

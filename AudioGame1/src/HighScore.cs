using System;

namespace AudioGame1
{
    /// <summary>
    /// One scored adventure: who led it, the score, and the spoken account of it from
    /// Player.GetScoreDetails. HighScoreList saves these with the binary formatter.
    /// </summary>
    [Serializable]
    public class HighScore
    {
        string leader;
        long score;
        string scoreDetails;

        public HighScore()
        {
        }

        public string Leader
        {
            get { return leader; }
            set { leader = value; }
        }

        public long Score
        {
            get { return score; }
            set { score = value; }
        }

        public string ScoreDetails
        {
            get { return scoreDetails; }
            set { scoreDetails = value; }
        }
    }
}

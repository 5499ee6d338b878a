/*
 * Holds the settings for one spoken message: its text, two flags named CancelAll and NoAsync, and
 * ten optional string slots. Every member is a plain get/set property with no checks.
 */
using GWrap = gw.GWrap;
using System.Windows.Forms;
using System.Speech.Synthesis;
using Microsoft.Xna.Framework.Audio;

namespace AudioGame1 
{
    public class SpeakAttributes
    {
        private string text;
        /// <summary>
        /// Starts false, as noAsync does, because the constructor sets nothing.
        /// </summary>
        private bool cancelAll;
        private bool noAsync;
        /// <summary>
        /// Ten item slots, numbered Item1 to Item9 and then Item0. Each starts null and stays null
        /// unless it is set.
        /// </summary>
        private string item1;
        private string item2;
        private string item3;
        private string item4;
        private string item5;
        private string item6;
        private string item7;
        private string item8;
        private string item9;
        private string item0;

        #region constructors

        /// <summary>
        /// Leaves every field at its default, so callers must set the properties they need after
        /// construction.
        /// </summary>
        public SpeakAttributes()  {}
        #endregion

        #region properties
        /// <summary>
        /// Stored exactly as given, with no null or empty check.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public bool CancelAll
        {
            get { return cancelAll; }
            set { cancelAll = value; }
        }

        public bool NoAsync
        {
            get { return noAsync; }
            set { noAsync = value; }
        }

        /// <summary>
        /// Each Item property reads and writes its own field, so setting one slot never changes
        /// another.
        /// </summary>
        public string Item1
        {
            get { return item1; }
            set { item1 = value; }
        }

        public string Item2
        {
            get { return item2; }
            set { item2 = value; }
        }

        public string Item3
        {
            get { return item3; }
            set { item3 = value; }
        }

        public string Item4
        {
            get { return item4; }
            set { item4 = value; }
        }

        public string Item5
        {
            get { return item5; }
            set { item5 = value; }
        }

        public string Item6
        {
            get { return item6; }
            set { item6 = value; }
        }

        public string Item7
        {
            get { return item7; }
            set { item7 = value; }
        }

        public string Item8
        {
            get { return item8; }
            set { item8 = value; }
        }

        public string Item9
        {
            get { return item9; }
            set { item9 = value; }
        }

        public string Item0
        {
            get { return item0; }
            set { item0 = value; }
        }
        #endregion




    }
}

/*
 * Bundles an Encounter with the Actor an effect is removed from. Both start null until set.
 */
namespace AudioGame1
{
    public class SpellRemoveAttributes
    {
        #region fields
        private Encounter encounter;
        private Actor removeFrom;
        #endregion

        #region constructors
        public SpellRemoveAttributes() {}
        #endregion

        #region properties
        /// <summary>
        /// The property name is spelled Encouter, so callers must use that spelling.
        /// </summary>
        public Encounter Encouter
        {
            get { return encounter; }
            set { encounter = value; }
        }

        public Actor RemoveFrom
        {
            get { return removeFrom; }
            set { removeFrom = value; }
        }
        #endregion
    }
}

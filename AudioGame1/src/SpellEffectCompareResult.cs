/*
 * Holds the result of comparing spell effects: whether one is better, whether it should replace
 * another, and which effect to remove. Only IsBetter can change after construction.
 */
namespace AudioGame1
{
    public class SpellEffectCompareResult
    {
        SpellEffect effect;
        bool replace;
        bool isBetter;

        public SpellEffectCompareResult(bool isbetter, bool Replace, SpellEffect toRemove)
        {
            isBetter = isbetter;
            replace = Replace;
            effect = toRemove;
        }

        /// <summary>
        /// Leaves Replace false and Effect null.
        /// </summary>
        public SpellEffectCompareResult()
        {
            isBetter = false;
        }

        /// <summary>
        /// Replace and Effect keep their defaults here.
        /// </summary>
        public SpellEffectCompareResult(bool isbetter)
        {
            isBetter = isbetter;
        }

        public bool Replace
        {
            get { return replace; }
        }

        public SpellEffect Effect
        {
            get { return effect; }
        }

        public bool IsBetter
        {
            get { return isBetter; }
            set { isBetter = value; }
        }
    }
}

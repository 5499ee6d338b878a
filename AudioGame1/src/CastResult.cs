/*
 * Pairs a success flag with a reason string for one spell cast; the one-argument constructor
 * chains to the two-argument one, so its FailReason starts as an empty string.
 */
namespace AudioGame1 {
    public class CastResult {
        private bool spellCast;
        private string failReason;

        public CastResult(bool successful, string result) {
            spellCast = successful;
            failReason = result;
        }

        public CastResult(bool successful) : this(successful, "") {
        }

        public bool SpellCast {
            get { return spellCast; }
            set { spellCast = value; }
        }

        public string FailReason {
            get { return failReason; }
            set { failReason = value; }
        }
    }
}

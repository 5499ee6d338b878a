/*
 * Holds one chosen action as mutable data: its type and subtype, the performer, and whichever
 * target actor, target body part, item, spell or technique it involves. Each property is a bare
 * get and set over its field, with no checks.
 */
namespace AudioGame1 {
    /// <summary>
    /// Inside AudioGame1, the plain name Action means this class even in files that import System,
    /// because types of the enclosing namespace take precedence over using directives.
    /// </summary>
    public class Action {
        private Actor performer;
        private Actor target;
        private Item prop;
        private ActionType type;
        private string description;
        private Part targetPart;
        private MagicMold spellToCast;
        private AbilityMold techToUse;
        private ActionSubType subType;

        /// <summary>
        /// All references start as null and both enums at their default value until the properties
        /// are set.
        /// </summary>
        public Action() {
        }

        /// <summary>
        /// Only the action type is set here; performer, target and the rest must be assigned
        /// through the properties.
        /// </summary>
        public Action(ActionType at) {
            type = at;
        }

        public Part TargetPart {
            get {
                return targetPart;
            }
            set {
                targetPart = value;
            }
        }

        public string Description {
            get {
                return description;
            }
            set {
                description = value;
            }
        }

        public ActionType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }

        public Actor Performer {
            get {
                return performer;
            }
            set {
                performer = value;
            }
        }

        public Actor Target {
            get {
                return target;
            }
            set {
                target = value;
            }
        }

        public Item Prop {
            get {
                return prop;
            }
            set {
                prop = value;
            }
        }

        public MagicMold SpellToCast {
            get {
                return spellToCast;
            }
            set {
                spellToCast = value;
            }
        }

        public AbilityMold TechToUse {
            get {
                return techToUse;
            }
            set {
                techToUse = value;
            }
        }

        public ActionSubType SubType {
            get {
                return subType;
            }
            set {
                subType = value;
            }
        }
    }
}

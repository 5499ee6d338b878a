using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// String helper for the spoken sentences: articles, pronouns, plurals and ordinals. Every
    /// article and pronoun comes back with a trailing space so callers can put the word straight
    /// after it, as in SH.AAn(item.Name) + item.Name.
    /// </summary>
    public static class SH
    {
        /// <summary>
        /// Nouns whose plural is not made by the usual endings.
        /// </summary>
        static Dictionary<string, string> irregularPlurals = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "man", "men" },
            { "woman", "women" },
            { "mouse", "mice" },
            { "louse", "lice" },
            { "goose", "geese" },
            { "tooth", "teeth" },
            { "foot", "feet" },
            { "child", "children" },
            { "person", "people" },
            { "ox", "oxen" },
            { "cactus", "cacti" },
            { "fungus", "fungi" },
        };

        /// <summary>
        /// Nouns that are the same in the plural.
        /// </summary>
        static HashSet<string> unchangedPlurals = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "sheep", "deer", "fish", "moose", "bison", "undead", "elk",
        };

        /// <summary>
        /// "a " or "an " for the word, chosen by its first letter: "an " before a vowel, "a "
        /// otherwise. An empty word gets no article.
        /// </summary>
        public static string AAn(string word)
        {
            if (string.IsNullOrEmpty(word)) return "";
            string w = word.Trim();
            if (w.Length == 0) return "";
            return "aeiouAEIOU".IndexOf(w[0]) >= 0 ? "an " : "a ";
        }

        /// <summary>
        /// The article for an actor: none for a named actor ("Ogmok"), otherwise "a " or "an "
        /// by its name ("an Orc Fighter").
        /// </summary>
        public static string AAn(Actor actor)
        {
            if (actor == null || actor.Named) return "";
            return AAn(actor.Name);
        }

        /// <summary>
        /// The article for someone known only by name and whether they are named: nothing for a
        /// named one, "a " or "an " for any other.
        /// </summary>
        public static string AAnThe(bool named, string name)
        {
            if (named) return "";
            return AAn(name);
        }

        /// <summary>
        /// "the " before an unnamed actor ("the Goblin"), nothing before a named one.
        /// </summary>
        public static string The(Actor actor)
        {
            if (actor == null || actor.Named) return "";
            return "the ";
        }

        /// <summary>
        /// "his ", "her " or "its " by the actor's gender.
        /// </summary>
        public static string HisHer(Actor actor)
        {
            if (actor == null) return "its ";
            switch (actor.Gender)
            {
                case Sex.Male: return "his ";
                case Sex.Female: return "her ";
                default: return "its ";
            }
        }

        /// <summary>
        /// "him ", "her " or "it " by the actor's gender.
        /// </summary>
        public static string HimHer(Actor actor)
        {
            if (actor == null) return "it ";
            switch (actor.Gender)
            {
                case Sex.Male: return "him ";
                case Sex.Female: return "her ";
                default: return "it ";
            }
        }

        /// <summary>
        /// The plural ending for a count: "" for exactly one, "s" for any other number.
        /// </summary>
        public static string S(int count)
        {
            return count == 1 ? "" : "s";
        }

        /// <summary>
        /// The plural of a noun or a name, by its last word: "Goblin" gives "Goblins", "Wolf"
        /// "Wolves", "Harpy" "Harpies", "Lizard Man" "Lizard Men". An empty string stays empty.
        /// </summary>
        public static string pluralize(string word)
        {
            if (string.IsNullOrEmpty(word)) return word;
            string w = word.TrimEnd();
            if (w.Length == 0) return word;

            int space = w.LastIndexOf(' ');
            string head = space >= 0 ? w.Substring(0, space + 1) : "";
            string last = space >= 0 ? w.Substring(space + 1) : w;
            if (last.Length == 0) return w;

            return head + PluralOf(last);
        }

        static string PluralOf(string word)
        {
            string lower = word.ToLowerInvariant();

            if (unchangedPlurals.Contains(lower)) return word;

            string irregular;
            if (irregularPlurals.TryGetValue(lower, out irregular))
                return MatchCase(word, irregular);

            // Compounds such as "Werewoman" or "Fisherman" follow their last part.
            foreach (KeyValuePair<string, string> pair in irregularPlurals)
            {
                if (lower.EndsWith(pair.Key) && lower.Length > pair.Key.Length && (pair.Key == "man" || pair.Key == "woman"))
                    return word.Substring(0, word.Length - pair.Key.Length) + pair.Value;
            }

            if (lower.EndsWith("s") || lower.EndsWith("x") || lower.EndsWith("z") || lower.EndsWith("ch") || lower.EndsWith("sh"))
                return word + "es";

            if (lower.EndsWith("y") && lower.Length > 1 && "aeiou".IndexOf(lower[lower.Length - 2]) < 0)
                return word.Substring(0, word.Length - 1) + "ies";

            if (lower.EndsWith("fe"))
                return word.Substring(0, word.Length - 2) + "ves";

            if (lower.EndsWith("lf") || lower.EndsWith("rf") || lower.EndsWith("af"))
                return word.Substring(0, word.Length - 1) + "ves";

            return word + "s";
        }

        /// <summary>
        /// Gives the replacement the capital first letter of the word it replaces.
        /// </summary>
        static string MatchCase(string original, string replacement)
        {
            if (original.Length > 0 && char.IsUpper(original[0]))
                return char.ToUpperInvariant(replacement[0]) + replacement.Substring(1);
            return replacement;
        }

        /// <summary>
        /// The ordinal ending for a number: "st" for 1, 21 and 31, "nd" for 2 and 22, "rd" for 3
        /// and 23, "th" for the rest, 11 to 13 included. So 1 + strd(1) reads "1st".
        /// </summary>
        public static string strd(int number)
        {
            int n = Math.Abs(number);
            if (n % 100 >= 11 && n % 100 <= 13) return "th";
            switch (n % 10)
            {
                case 1: return "st";
                case 2: return "nd";
                case 3: return "rd";
                default: return "th";
            }
        }
    }
}

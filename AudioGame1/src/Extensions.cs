using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Xna.Framework.Audio;

namespace AudioGame1
{
    /// <summary>
    /// Extension methods the game calls on framework types and on its own lists: reading the
    /// account server's replies, hex for the bazaar, spoken lists and ordinals, and the skills,
    /// names and abilities of an actor's list of jobs.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Reads a reply of the account server: text of key=value pairs separated by '&amp;'
        /// (a line break or a '*' also ends a pair), such as "result=success&amp;userid=12".
        /// Keys and values are trimmed; a pair without '=' is skipped, and a key given twice keeps
        /// its last value. This is why passwords and keys have '=', '&amp;' and '*' replaced
        /// before they are sent.
        /// </summary>
        public static Dictionary<string, string> GetResponseDictionary(this byte[] response)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if (response == null || response.Length == 0) return dict;

            string text = Encoding.UTF8.GetString(response);
            string[] pairs = text.Split(new char[] { '&', '*', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string pair in pairs)
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) continue;
                string key = pair.Substring(0, eq).Trim();
                if (key.Length == 0) continue;
                dict[key] = pair.Substring(eq + 1).Trim();
            }
            return dict;
        }

        /// <summary>
        /// The bytes as upper-case hex, two digits each: { 0x0F, 0xA0 } gives "0FA0".
        /// </summary>
        public static string ToHexString(this byte[] bytes)
        {
            if (bytes == null) return "";
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The reverse of ToHexString: "0FA0" gives { 0x0F, 0xA0 }. Either case is read. A string
        /// of odd length or with a character that is not a hex digit throws FormatException.
        /// </summary>
        public static byte[] HexToByteArray(this string hex)
        {
            if (string.IsNullOrEmpty(hex)) return new byte[0];
            string h = hex.Trim();
            if (h.Length % 2 != 0) throw new FormatException("A hex string needs two digits for each byte.");
            byte[] bytes = new byte[h.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(h.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// The ordinal ending of the number, as SH.strd: 2.strd() is "nd".
        /// </summary>
        public static string strd(this int number)
        {
            return SH.strd(number);
        }

        /// <summary>
        /// "a " or "an " for the word, as SH.AAn.
        /// </summary>
        public static string AAn(this string word)
        {
            return SH.AAn(word);
        }

        /// <summary>
        /// "the " unless named, for use as actor.Named.The() + actor.Name.
        /// </summary>
        public static string The(this bool named)
        {
            return named ? "" : "the ";
        }

        /// <summary>
        /// The items as one spoken phrase: "a long sword", "a shield and 3 arrows", "a dagger,
        /// a buckler and an iron helm". A stack of more than one gives its count and its plural
        /// name. An empty list gives "nothing".
        /// </summary>
        public static string GetSAPIList(this List<Item> items)
        {
            if (items == null) return "nothing";
            List<string> names = new List<string>();
            foreach (Item i in items)
            {
                if (i == null) continue;
                if (i.Stackable && i.InStack > 1)
                {
                    string single = string.IsNullOrEmpty(i.SingularName) ? i.Name : i.SingularName;
                    names.Add(i.InStack + " " + SH.pluralize(single.Trim()));
                }
                else
                {
                    string n = (i.Name ?? "").Trim();
                    names.Add(SH.AAn(n) + n);
                }
            }
            if (names.Count == 0) return "nothing";
            if (names.Count == 1) return names[0];
            return string.Join(", ", names.Take(names.Count - 1).ToArray()) + " and " + names[names.Count - 1];
        }

        /// <summary>
        /// Every skill of the jobs by type. When two jobs have the same skill, the one with the
        /// higher level is kept. The dictionary holds the jobs' own Skill objects, so raising a
        /// level through it raises the job's skill.
        /// </summary>
        public static Dictionary<SkillTypes, Skill> Skills(this List<Job> jobs)
        {
            Dictionary<SkillTypes, Skill> all = new Dictionary<SkillTypes, Skill>();
            if (jobs == null) return all;
            foreach (Job j in jobs)
            {
                if (j == null || j.Skills == null) continue;
                foreach (KeyValuePair<SkillTypes, Skill> s in j.Skills)
                {
                    if (s.Value == null) continue;
                    Skill had;
                    if (!all.TryGetValue(s.Key, out had) || had.Level < s.Value.Level)
                        all[s.Key] = s.Value;
                }
            }
            return all;
        }

        /// <summary>
        /// The names of the jobs that are not None, primary first, joined by spaces: "Fighter
        /// Thief". A list with no real job gives "".
        /// </summary>
        public static string Name(this List<Job> jobs)
        {
            if (jobs == null) return "";
            List<string> names = new List<string>();
            foreach (Job j in jobs.Where(j => j != null && j.Type != Jobs.None).OrderBy(j => j.Primary ? 0 : 1))
            {
                string n = (j.Name ?? "").Trim();
                if (n.Length > 0 && !names.Contains(n)) names.Add(n);
            }
            return string.Join(" ", names.ToArray());
        }

        /// <summary>
        /// Every ability of every job in the list, in job order.
        /// </summary>
        public static List<AbilityMold> AllAbilities(this List<Job> jobs)
        {
            List<AbilityMold> all = new List<AbilityMold>();
            if (jobs == null) return all;
            foreach (Job j in jobs)
            {
                if (j != null && j.Abilities != null) all.AddRange(j.Abilities.Where(a => a != null));
            }
            return all;
        }

        /// <summary>
        /// The AbilityID of each ability, once each.
        /// </summary>
        public static List<AbilityID> AllAbilityIDs(this IEnumerable<AbilityMold> abilities)
        {
            if (abilities == null) return new List<AbilityID>();
            return abilities.Where(a => a != null).Select(a => a.AbilityID).Distinct().ToList();
        }

        /// <summary>
        /// Plays the cue from the bank and then waits the delay in milliseconds, so that what is
        /// spoken next comes after the sound has started. A null or empty cue plays nothing and
        /// does not wait.
        /// </summary>
        public static void PlayCue(this SoundBank bank, string cue, int delay)
        {
            if (bank == null || string.IsNullOrEmpty(cue)) return;
            bank.PlayCue(cue);
            if (delay > 0) Thread.Sleep(delay);
        }
    }
}

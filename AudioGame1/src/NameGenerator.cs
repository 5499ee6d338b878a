/*
 * Generates random first, last and weapon names. First names come from a syllable grammar built
 * once in the static constructor, where each consonant and vowel becomes a one-letter rule and a
 * set of endings becomes Ending rules. NameGrammar.GetName fills the C, V, C, Ending template with
 * one random rule per slot, so b, a, r, ton gives Barton. Last names join a random adjective and a
 * random noun with no space, such as RedRock, taken from default lists or from per-type lists
 * chosen by NameTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    static class NameGenerator
    {
        /// <summary>
        /// Each of these 21 letters becomes its own C rule, so every consonant is equally likely in
        /// a C slot.
        /// </summary>
        static string C = "bcdfghjklmnpqrstvwxyz";
        static string V = "aeiou";

        static List<string> goodAdjectives = new List<string>();
        static List<string> evilAdjectives = new List<string>();

        static List<string> goodNouns = new List<string>();
        static List<string> evilNouns = new List<string>();
        static NameGrammar goodGrammar;
        /// <summary>
        /// Built by a static initializer, which runs before the static constructor body; one list
        /// is shared by all first-name and weapon-name calls.
        /// </summary>
        static List<GrammarRuleTypes> normalTemplate = NormalTemplate();

        static NameGenerator()
        {
            // Default last-name parts: ten adjectives and seven nouns, giving 70 combinations such
            // as CragSword.
            goodAdjectives.Add("Strong");
            goodAdjectives.Add("Red");
            goodAdjectives.Add("Crag");
            goodAdjectives.Add("Lift");
            goodAdjectives.Add("Break");
            goodAdjectives.Add("Crush");
            goodAdjectives.Add("Stomp");
            goodAdjectives.Add("Black");
            goodAdjectives.Add("Blood");
            goodAdjectives.Add("Trench");

            goodNouns.Add("Mountain");
            goodNouns.Add("Blade");
            goodNouns.Add("Sword");
            goodNouns.Add("Rock");
            goodNouns.Add("Stone");
            goodNouns.Add("Steel");
            goodNouns.Add("Wound");

            // Filled once per process; GetName needs at least one rule here for every type the
            // template uses.
            goodGrammar = new NameGrammar(GrammarFamilyTypes.Good);

            for (int i = 0; i < C.Length; i++)
            {
                goodGrammar.Rules.Add(new GrammarRule(C[i].ToString(), GrammarRuleTypes.C));
            }

            for (int i = 0; i < V.Length; i++)
            {
                goodGrammar.Rules.Add(new GrammarRule(V[i].ToString(), GrammarRuleTypes.V));
            }

            // Nineteen endings follow, so the final slot picks one of them uniformly.
            goodGrammar.Rules.Add(new GrammarRule("ton", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("man", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("la", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("elle", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("er", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("sh", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("at", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("ar", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("ch", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("th", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("na", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("or", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("ter", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("ron", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("mon", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("og", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("on", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("ag", GrammarRuleTypes.Ending));
            goodGrammar.Rules.Add(new GrammarRule("el", GrammarRuleTypes.Ending));
        }

        public static string GetName()
        {
            return goodGrammar.GetName(normalTemplate);
        }

        /// <summary>
        /// Joins a grammar first name and a default last name with one space, as in Barton
        /// StrongBlade.
        /// </summary>
        public static string GetFullName()
        {
            return goodGrammar.GetName(normalTemplate) + " " + GetLastName();
        }

        public static string GetFullName(NameTypes type)
        {
            return goodGrammar.GetName(normalTemplate) + " " + GetLastName(type);
        }

        /// <summary>
        /// Sets fields on the actor instead of returning a name; the last-name style comes from the
        /// monster template of the actor's race, and Named is then set to true.
        /// </summary>
        public static void GetName(Actor actor)
        {
            actor.FirstName = goodGrammar.GetName(normalTemplate);
            actor.LastName = GetLastName(MonsterTemplate.Template(actor.Race.MonsterType).NameType);
            actor.Named = true;
        }

        public static string GetLastName()
        {
            string name = "";
            int rand = MyMath.RandomInt(0, goodAdjectives.Count);
            name += goodAdjectives[rand];
            name += goodNouns[MyMath.RandomInt(0, goodNouns.Count)];

            return name;
        }

        /// <summary>
        /// Same adjective-plus-noun scheme over caller-supplied lists; each list must hold at least
        /// one entry, since RandomInt(0, 0) returns 0 and there is no element 0 to read.
        /// </summary>
        static string GetLastName(List<string> adjectives, List<string> nouns)
        {
            string name = "";
            int rand = MyMath.RandomInt(0, adjectives.Count);
            name += adjectives[rand];
            name += nouns[MyMath.RandomInt(0, nouns.Count)];

            return name;
        }

        /// <summary>
        /// Uses the same grammar and template as first names.
        /// </summary>
        public static string GetWeaponName()
        {
            return goodGrammar.GetName(normalTemplate);

        }

        /// <summary>
        /// The word lists are rebuilt on every call; any NameTypes value without a case falls back
        /// to the default lists.
        /// </summary>
        public static string GetLastName(NameTypes type)
        {
            switch (type)
            {
                case NameTypes.HumanGood:
                    List<string> adjectives = new List<string>();
                    List<string> nouns = new List<string>();
                    adjectives.Add("Bright");
                    adjectives.Add("Silver");
                    adjectives.Add("White");
                    adjectives.Add("Just");
                    adjectives.Add("Brave");
                    adjectives.Add("Kind");
                    adjectives.Add("Gold");
                    adjectives.Add("Shiny");

                    nouns.Add("Knight");
                    nouns.Add("Champion");
                    nouns.Add("Hero");
                    nouns.Add("Justice");
                    nouns.Add("Defender");
                    nouns.Add("Protector");
                    nouns.Add("Helper");
                    nouns.Add("Friend");
                    
                    return GetLastName(adjectives, nouns);
                case NameTypes.AnimalK9:
                    // Variables declared in the HumanGood section share the switch block's scope,
                    // so they are reassigned here, not redeclared.
                    adjectives = new List<string>();
                    nouns = new List<string>();
                    adjectives.Add("Black");
                    adjectives.Add("Silver");
                    adjectives.Add("Fury");
                    adjectives.Add("Sharp");
                    adjectives.Add("Wolf");
                    adjectives.Add("Prowl");
                    adjectives.Add("Grey");
                    adjectives.Add("Red");

                    nouns.Add("Paw");
                    nouns.Add("Tail");
                    nouns.Add("Snarl");
                    nouns.Add("Growl");
                    nouns.Add("Teeth");
                    nouns.Add("Tooth");
                    nouns.Add("Paws");
                    nouns.Add("Bark");
                    nouns.Add("Howl");
                    return GetLastName(adjectives, nouns);

            }

            return GetLastName();
        }

        /// <summary>
        /// Returns a new list per call; d, o, g, er would give Doger.
        /// </summary>
        public static List<GrammarRuleTypes> NormalTemplate()
        {
            return new List<GrammarRuleTypes>() { GrammarRuleTypes.C, GrammarRuleTypes.V, GrammarRuleTypes.C, GrammarRuleTypes.Ending };
        }
    }
    /// <summary>
    /// Draws one rule body per template slot; Family is stored but GetName does not read it.
    /// </summary>
    public class NameGrammar
    {
        private GrammarFamilyTypes family;
        private List<GrammarRule> rules = new List<GrammarRule>();

        public NameGrammar() { }

        public NameGrammar(GrammarFamilyTypes f)
        {
            family = f;
        }

        public GrammarFamilyTypes Family
        {
            get { return family; }
            set { family = value; }
        }

        public List<GrammarRule> Rules
        {
            get { return rules; }
            set { rules = value; }
        }

    /// <summary>
    /// Upper-cases only the first character, so the template must yield at least one character for
    /// Substring(0, 1).
    /// </summary>
    public string GetName(List<GrammarRuleTypes> grammar)
    {
        string name = "";
        foreach (GrammarRuleTypes grt in grammar)
        {
            name += GetPart(grt);
        }

        name = name.Substring(0, 1).ToUpper() + name.Substring(1);

        return name;
    }

    /// <summary>
    /// Scans every rule on each call, keeps those of the requested type and picks one; RandomInt's
    /// exclusive upper bound keeps the index between 0 and Count - 1.
    /// </summary>
    private string GetPart(GrammarRuleTypes rt)
    {
        List<GrammarRule> rulesSub = new List<GrammarRule>();
        foreach (GrammarRule gr in rules)
        {
            if (gr.Type == rt)
            {
                rulesSub.Add(gr);
            }
        }
        int rand = MyMath.RandomInt(0, rulesSub.Count);
        return rulesSub[rand].Body;
    }
    }
}

/*
 * Fortune Teller technique that, once per escapable encounter, speaks a randomly assembled omen
 * and resets the encounter's default damage multipliers for heroes and foes.
 * Encounter.MultipliersChanged marks that it has been used, and both ShouldNotBeUsed and Act
 * refuse any further use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityReadFortune : AbilityMold
    {
        public AbilityReadFortune()
            : base()
        {
            this.Name = "Read Fortune";
            this.UsedBy.Add(Jobs.FortuneTeller, 1);
            this.Disposition = Disposition.Neutral;

            this.Type = AbilityTypes.Active;
            this.Class = AbilityClass.Technique;
            this.Family = AbilityFamily.Buff;
            this.DoesntRequireTarget = true;
            this.AbilityPointCost = 0;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter en = (Encounter)thingToAssess;
            if (en.MultipliersChanged) return true;
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            Encounter en = aa.Encounter;

            // Don't use if in a boss battle.
            if (!en.Escapable || en.MultipliersChanged)
            {
                G.SpeakAsync("The images are cloudy and impossible to predict.");
                return;
            }

            base.Act(aa);
            en.MultipliersChanged = true;

            // Generate random sentence.
            string sentence = "An image forms of a |&animal| |&animalverb| a |&thing|.";
            // Splitting on '|' isolates the tags, and those starting with '&' name a label type.
            // Tags are replaced in sentence order. That order matters because '&animal' is a
            // prefix of '&animalverb', and IndexOf finds the earlier, standalone '&animal' first.
            string[] words = sentence.Split(new char[] { '|' });
            List<string> tags = words.Where(p => p.StartsWith("&")).ToList();
            sentence = sentence.Replace("|", "");
            foreach (var tag in tags)
            {
                // A random label whose Lable_type equals the tag without its '&' replaces the
                // tag's first occurrence in the sentence.
                List<Label> temp = G.GameData.Labels.Where(r => r.Lable_type == tag.Remove(0, 1)).ToList();
                string word = temp[MyMath.RandomInt(0, temp.Count)].Name;
                int index = sentence.IndexOf(tag);
                sentence = sentence.Remove(index, tag.Length);
                sentence = sentence.Insert(index, word);
            }
            G.SpeakAsync(sentence);

            float damageMultiplier = MyMath.RandomNumber(.5, 1.5);
            // Heroes get a random multiplier between .5 and 1.5 and foes get its complement, so
            // the two always sum to 2: 1.3 for heroes leaves 0.7 for foes.
            en.HeroDefaultDamageMultiplier = damageMultiplier;
            en.FoeDefaultDamageMultiplier = 2 - damageMultiplier;
            if (damageMultiplier > 1)
            {
                G.SpeakAsync("This is fortunate.");
            }
            else
            {
                G.SpeakAsync("This doesn't bode well.");
            }

            en.CurrentCombatant.Delay += en.ComputeDelay(en.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }
    }
}

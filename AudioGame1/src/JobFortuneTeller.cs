/*
 * Builds a fortune teller job's tarot deck when the job is constructed and draws cards from it at
 * random. The deck holds one card for each major arcana value other than None. It also holds one
 * card for each pairing of a suit and a minor card value, again leaving out None on both enums.
 * Drawing does not remove the card, so the same card can come up more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class JobFortuneTeller : Job
    {
        List<JobFortuneTellerCard> deck = new List<JobFortuneTellerCard>();

        public JobFortuneTeller()
            : base()
        {
            GetInitialDeck();
        }

        


        /// <summary>
        /// Appends to the existing list; calling this again after construction adds a second full
        /// set of cards.
        /// </summary>
        public void GetInitialDeck()
        {
            foreach (FortuneTellerMajorArcana fmac in Enum.GetValues(typeof(FortuneTellerMajorArcana)))
            {
                if (fmac == FortuneTellerMajorArcana.None)
                    continue;

                deck.Add(new JobFortuneTellerCard() { MajorArcana = fmac, IsMajorArcana = true });

            }
            foreach (FortuneTellerSuits fts in Enum.GetValues(typeof(FortuneTellerSuits)))
            {
                if (fts == FortuneTellerSuits.None)
                    continue;


                foreach (FortuneTellerCards fmic in Enum.GetValues(typeof(FortuneTellerCards)))
                {
                    if (fmic == FortuneTellerCards.None)
                        continue;

                    deck.Add(new JobFortuneTellerCard() { IsMajorArcana = false, MinorArcana = fmic, Suit = fts });
                }
            }

        }
        public JobFortuneTellerCard GetRandomCard()
        {
            // The range passed to MyMath.RandomInt is 0 to deck.Count; the chosen card stays in
            // the deck.
            return deck[MyMath.RandomInt(0, deck.Count)];
        }
    }
    [Serializable]
    public class JobFortuneTellerCard
    {
        bool isMajorArcana;
        bool reversed;
        bool sideways;
        FortuneTellerMajorArcana majorArcana;
        FortuneTellerCards minorArcana;
        FortuneTellerSuits suit;
        public JobFortuneTellerCard()
        { }
        public string Name
        {
            get
            {
                if (IsMajorArcana)
                    return MajorArcana.ToString() + " card";
                else
                    return SH.AAn(MinorArcana.ToString()) + MinorArcana.ToString() + " of " + Suit.ToString();
            }
        }
        public bool IsMajorArcana { get { return isMajorArcana; } set { isMajorArcana = value; } }
        public bool Reversed { get { return reversed; } set { reversed = value; } }
        public bool Sideways { get { return sideways; } set { sideways = value; } }
        public FortuneTellerMajorArcana MajorArcana { get { return majorArcana; } set { this.majorArcana = value; } }
        public FortuneTellerCards MinorArcana { get { return minorArcana; } set { minorArcana = value; } }
        public FortuneTellerSuits Suit { get { return suit; } set { suit = value; } }

        /// <summary>
        /// Maps only the four suits to elements: Coins to Earth, Cups to Water, Swords to Sky and
        /// Wands to Fire. Any other Suit value gives None, and major arcana cards carry whatever
        /// Suit they were given.
        /// </summary>
        public static MagicElements CardElement(JobFortuneTellerCard card)
        {


            switch (card.Suit)
            {
                case FortuneTellerSuits.Coins: return MagicElements.Earth;
                case FortuneTellerSuits.Cups: return MagicElements.Water;
                case FortuneTellerSuits.Swords: return MagicElements.Sky;
                case FortuneTellerSuits.Wands: return MagicElements.Fire;
            }

            return MagicElements.None;
        }
    }
}

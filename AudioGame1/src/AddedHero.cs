/*
 * Serializable holder pairing an actor with an AddedHeroType value; both fields keep their default
 * values until set through the properties.
 */
using System;

namespace AudioGame1
{
    [Serializable]
    public class AddedHero
    {
        private Actor hero;

        public Actor Hero
        {
            get { return hero; }
            set { hero = value; }
        }
        private AddedHeroType type;

        public AddedHeroType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}

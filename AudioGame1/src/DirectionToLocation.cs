/*
 * Holds one Direction value and four integers, one per compass point, each kept in a private field
 * behind a plain get/set property with no checks or logic between them.
 */
namespace AudioGame1
{
    public class DirectionToLocation
    {
        Direction direction;

        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        // location directions
        int east;

        /// <summary>
        /// The setters accept any int, including zero and negatives, and each of the four values
        /// reads 0 until it is set.
        /// </summary>
        public int East
        {
            get { return east; }
            set { east = value; }
        }

        int west;

        public int West
        {
            get { return west; }
            set { west = value; }
        }
        int south;

        public int South
        {
            get { return south; }
            set { south = value; }
        }

        int north;

        public int North
        {
            get { return north; }
            set { north = value; }
        }

    }

}

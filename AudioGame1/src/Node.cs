/*
 * Stores a search record: integer H, G and F values, the node's grid position and its parent's
 * position as a Point.
 */
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    public class Node
    {
        int h = 0;
        int f = 0;
        int g = 0;
        Point position = Point.Zero;
        Point parent = Point.Zero;
        bool isOpen = true;
        bool isClosed = false;

        public Node() { }

        public Node(int iH, int iG, Point iPosition, Point iParent)
        {
            h = iH;
            g = iG;
            // F is derived only here; later changes to H or G leave F as it was unless F is set
            // too.
            f = iH + iG;

            position = iPosition;
            parent = iParent;
        }

        public int H
        {
            get { return h; }
            set { h = value; }
        }

        public int F
        {
            get { return f; }
            set { f = value; }
        }

        public int G
        {
            get { return g; }
            set { g = value; }
        }

        public Point Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Parent is a coordinate, not a reference, so walking back means looking up nodes by
        /// position.
        /// </summary>
        public Point Parent
        {
            get { return parent; }
            set { parent = value; }
        }
    }
}

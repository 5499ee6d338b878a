using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    /// <summary>
    /// A* search over a floor's WalkMap, moving one cell north, south, east or west at a time as
    /// the player does. Node holds each searched cell.
    /// </summary>
    public class PathFinder
    {
        WalkMap walkMap;

        public PathFinder(WalkMap map)
        {
            walkMap = map;
        }

        public WalkMap WalkMap
        {
            get { return walkMap; }
            set { walkMap = value; }
        }

        /// <summary>
        /// The cells from start to goal, start excluded and goal included; empty when the goal is
        /// the start or cannot be reached. Its Count is the number of steps.
        /// </summary>
        public List<Point> FindPath(Point start, Point goal)
        {
            List<Point> path = new List<Point>();
            if (start == goal || !walkMap.IsWalkable(goal.X, goal.Y))
                return path;

            Dictionary<Point, Node> nodes = new Dictionary<Point, Node>();
            List<Node> open = new List<Node>();
            HashSet<Point> closed = new HashSet<Point>();

            Node first = new Node(Estimate(start, goal), 0, start, start);
            nodes[start] = first;
            open.Add(first);

            while (open.Count > 0)
            {
                // The open node with the lowest F, the lower H breaking ties.
                Node current = open[0];
                foreach (Node n in open)
                {
                    if (n.F < current.F || (n.F == current.F && n.H < current.H))
                        current = n;
                }

                if (current.Position == goal)
                {
                    Point p = goal;
                    while (p != start)
                    {
                        path.Add(p);
                        p = nodes[p].Parent;
                    }
                    path.Reverse();
                    return path;
                }

                open.Remove(current);
                closed.Add(current.Position);

                foreach (Point next in Neighbours(current.Position))
                {
                    if (closed.Contains(next) || !walkMap.IsWalkable(next.X, next.Y))
                        continue;

                    int g = current.G + 1;
                    Node known;
                    if (nodes.TryGetValue(next, out known))
                    {
                        if (g >= known.G)
                            continue;
                        known.G = g;
                        known.F = g + known.H;
                        known.Parent = current.Position;
                    }
                    else
                    {
                        Node n = new Node(Estimate(next, goal), g, next, current.Position);
                        nodes[next] = n;
                        open.Add(n);
                    }
                }
            }
            return path;
        }

        static int Estimate(Point from, Point to)
        {
            return Math.Abs(from.X - to.X) + Math.Abs(from.Y - to.Y);
        }

        static IEnumerable<Point> Neighbours(Point p)
        {
            yield return new Point(p.X, p.Y - 1);
            yield return new Point(p.X, p.Y + 1);
            yield return new Point(p.X + 1, p.Y);
            yield return new Point(p.X - 1, p.Y);
        }
    }
}

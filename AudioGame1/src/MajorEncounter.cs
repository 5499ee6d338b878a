using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;


namespace AudioGame1
{
    /// <summary>
    /// A group of actors bound to a lair cell, optionally with one actor that broadcasts its
    /// position when it notices someone.
    /// </summary>
    [Serializable]
    public class MajorEncounter
    {
        List<Actor> actors;
        Point lair;
        bool broadcast;
        bool active;
        Actor broadcastActor;

        /// <summary>
        /// Leaves actors null; set Actors before calling SetActive.
        /// </summary>
        public MajorEncounter() { }

        /// <summary>
        /// Constructor using multiple actors.  This is the all-purpose constructor.
        /// Use it to create an encounter using multiple actors.
        /// </summary>
        /// <param name="actors">The list of actors to use</param>
        /// <param name="position">The Lair - the position where this Major Encounter resides</param>
        /// <param name="broadCast">If true, the Actor starts to Broadcast it's position when noticing someone. Specify the Actor below.</param>
        /// <param name="actorToBroadcast">The Actor to broadcast from.</param>
        public MajorEncounter(List<Actor> actors, Cell position, bool broadCast, Actor actorToBroadcast)
        {
            // The list is copied, so later changes to the caller's list do not affect this
            // encounter.
            this.actors = new List<Actor>();
            this.actors.AddRange(actors);
            lair.X = position.X; lair.Y = position.Y;
            // When broadCast is false, broadcastActor stays null.
            if (broadCast)
            {
                broadcast = true;
                broadcastActor = actorToBroadcast;
            }
            active = true;
            // Each actor is marked in use and linked back so it can find its encounter.
            foreach (Actor actor in actors)
            {
                actor.InUse = true;
                actor.Major_Encounter = this;
            }
        }

        /// <summary>
        /// A more convenient constructor to use when using a single Actor
        /// </summary>
        /// <param name="actor">The Actor to use</param>
        /// <param name="position">The lair - the position where the Major Encounter resides</param>
        /// <param name="broadCast">If true, the Actor will Broadcast when noticing someone</param>
        public MajorEncounter(Actor actor, Cell position, bool broadCast)
        {
            actors = new List<Actor>();
            actors.Add(actor);
            lair.X = position.X; lair.Y = position.Y;
            broadcast = broadCast;
            // The single actor is the broadcast actor even when broadCast is false.
            broadcastActor = actor;
            active = true;
            actor.InUse = true;
            actor.Major_Encounter = this;
        }

        public List<Actor> Actors
        {
            get { return actors; }
            set { actors = value; }
        }

        public Actor BroadcastActor
        {
            get { return broadcastActor; }
            set { broadcastActor = value; }
        }

        public Point Lair
        {
            get { return lair; }
            set { lair = value; }
        }

        public bool Broadcast
        {
            get { return broadcast; }
            set { broadcast = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// The encounter becomes inactive when every actor is dead or the list is empty.
        /// Broadcasting stops once the broadcast actor dies and is never turned back on here.
        /// </summary>
        public void SetActive()
        {
            //check whether we are still active - true if any of the encampment's actors are still alive
            active = false;
            foreach (Actor actor in actors)
            {
                if (!actor.Dead) active = true;
                //if our broadcastactor is dead, set broadcast to false
                if (actor.Dead && actor == broadcastActor) broadcast = false;
            }
        }
    }
}

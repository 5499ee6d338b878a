/*
 * Event data for condition events, carrying the affected actor in Host; Host stays null until a
 * caller sets it.
 */
namespace AudioGame1
{
    using System;

    public class ConditionEventArgs : EventArgs
    {
        #region Private Fields (1) 

        private Actor acn;

        #endregion Private Fields 

        #region Constructors (1) 

        public ConditionEventArgs()
        {
        }

        #endregion Constructors 

        #region Properties (1) 

        public Actor Host
        {
            get { return acn; }
            set { acn = value; }
        }


        #endregion Properties 
    }
}

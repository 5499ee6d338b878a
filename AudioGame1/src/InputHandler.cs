/*
 * Reports key presses as edges: after Update runs once per frame, KeyPress is true only when a key
 * is down now but was up at the previous snapshot.
 */
using Microsoft.Xna.Framework.Input;

namespace AudioGame1
{
    public class InputHandler
    {
        private KeyboardState kbs;
        private KeyboardState lastkbs;

        public InputHandler()
        {
            this.kbs = Keyboard.GetState();
        }

        public void Update() 
        {
            this.lastkbs = this.kbs;
            this.kbs = Keyboard.GetState();
        }

        public bool KeyPress(Keys key)
        {
            return this.kbs.IsKeyDown(key) && this.lastkbs.IsKeyUp(key);
        }
    }
}

// Stand-in for XNA's Keys, Keyboard and KeyboardState, written for this game. The keys come from
// the KeyDown and KeyUp events of the window that Game.Run opens.
using System.Collections.Generic;
using WinKeys = System.Windows.Forms.Keys;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>XNA's key values are the Windows virtual key codes.</summary>
    public enum Keys
    {
        None = 0, Back = 8, Tab = 9, Enter = 13, Escape = 27, Space = 32,
        Left = 37, Up = 38, Right = 39, Down = 40,
        D0 = 48, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A = 65, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        NumPad0 = 96, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        LeftShift = 160, RightShift = 161, LeftControl = 162, RightControl = 163, LeftAlt = 164, RightAlt = 165,
        OemComma = 188, OemMinus = 189, OemPeriod = 190, OemOpenBrackets = 219,
    }

    public struct KeyboardState
    {
        readonly Keys[] keys;
        public KeyboardState(params Keys[] keys) { this.keys = keys ?? new Keys[0]; }
        public bool IsKeyDown(Keys key) { return keys != null && System.Array.IndexOf(keys, key) >= 0; }
        public bool IsKeyUp(Keys key) { return !IsKeyDown(key); }
        public Keys[] GetPressedKeys() { return keys == null ? new Keys[0] : (Keys[])keys.Clone(); }
    }

    public static class Keyboard
    {
        static readonly object gate = new object();
        // Key changes from the window, in order, not yet shown in a snapshot.
        static readonly List<KeyValuePair<Keys, bool>> events = new List<KeyValuePair<Keys, bool>>();
        static readonly HashSet<Keys> physical = new HashSet<Keys>();
        static HashSet<Keys> shown = new HashSet<Keys>();
        static KeyboardState current = new KeyboardState();
        internal static bool FrameDriven;

        /// <summary>While a game runs this is the snapshot taken at the start of the current tick.</summary>
        public static KeyboardState GetState()
        {
            if (!FrameDriven) NextFrame();
            return current;
        }

        /// <summary>Takes the next snapshot. Each key changes at most once per snapshot, so a press
        /// and release that both came between two ticks (as xdotool sends them) shows as down in one
        /// snapshot and up in the next.</summary>
        internal static void NextFrame()
        {
            lock (gate)
            {
                HashSet<Keys> next = new HashSet<Keys>(shown);
                HashSet<Keys> changed = new HashSet<Keys>();
                for (int i = 0; i < events.Count; )
                {
                    Keys k = events[i].Key;
                    bool down = events[i].Value;
                    if (changed.Contains(k)) { i++; continue; }
                    if (next.Contains(k) == down) { events.RemoveAt(i); continue; }
                    if (down) next.Add(k); else next.Remove(k);
                    changed.Add(k);
                    events.RemoveAt(i);
                }
                shown = next;
                Keys[] a = new Keys[next.Count];
                next.CopyTo(a);
                current = new KeyboardState(a);
            }
        }

        static Keys Map(WinKeys code)
        {
            // Windows Forms reports one code for either shift, control or alt key.
            switch (code)
            {
                case WinKeys.ShiftKey: return Keys.LeftShift;
                case WinKeys.ControlKey: return Keys.LeftControl;
                case WinKeys.Menu: return Keys.LeftAlt;
                default: return (Keys)(int)code;
            }
        }

        static void Add(Keys k, bool down)
        {
            // A key seen down again was let go while another window (a dialog) had the
            // keyboard, so its release never came here: it counts as a new press.
            if (down && physical.Contains(k) && events.Count < 256) events.Add(new KeyValuePair<Keys, bool>(k, false));
            else if (down ? !physical.Add(k) : !physical.Remove(k)) return;
            if (events.Count < 256) events.Add(new KeyValuePair<Keys, bool>(k, down));
        }

        internal static void Press(WinKeys code)
        {
            lock (gate) Add(Map(code), true);
        }

        internal static void Release(WinKeys code)
        {
            lock (gate) Add(Map(code), false);
        }

        /// <summary>The window lost focus: every key is up from now on.</summary>
        internal static void ReleaseAll()
        {
            lock (gate)
                foreach (Keys k in new List<Keys>(physical)) Add(k, false);
        }
    }
}

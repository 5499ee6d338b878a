/*
 * Supplies a static assertion helper that throws a generic Exception when a condition is false.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using System.Management;
using System.Speech.Synthesis;

namespace AudioGame1
{
    public class A
    {
        public A()
        {
        }

        public static void Assert(bool isTrue, string message)
        {
            if (!isTrue)
            {
                // The message is prefixed, so callers pass only the detail.
                throw new Exception("Assertion failure: " + message);
            }
        }
    }
}

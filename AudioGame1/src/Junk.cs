/*
 * Holds a single Item field with no behavior and no way to set or read it from outside.
 */
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GWSPEAKLib;
using System.Security.AccessControl;
using System.Xml.Serialization;

namespace AudioGame1
{
    public class Junk
    {
        Item item;

        public Junk()
        {
        }
    }
}

// Stand-in for XNA's GraphicsDevice, SpriteBatch and Texture2D, written for this game. They draw
// nothing; the game only draws when G.Testing is set.
namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice
    {
        internal GraphicsDevice() { }
    }

    public class Texture2D
    {
        internal Texture2D() { }
    }

    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice) { }
    }
}

// Stand-in for XNA's ContentManager, written for this game. Nothing is read from disk: Load makes
// an empty object of the asked type (a Song is named after the asset).
using System;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager : IDisposable
    {
        public ContentManager(IServiceProvider serviceProvider) : this(serviceProvider, "") { }
        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            ServiceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }
        public IServiceProvider ServiceProvider { get; private set; }
        public string RootDirectory { get; set; }

        public virtual T Load<T>(string assetName)
        {
            if (typeof(T) == typeof(Song)) return (T)(object)Song.FromUri(assetName, null);
            return (T)Activator.CreateInstance(typeof(T), true);
        }
        public virtual void Unload() { }
        public void Dispose() { }
    }
}

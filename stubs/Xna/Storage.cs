// Stand-in for XNA's Guide storage selector, StorageDevice and StorageContainer, written for this
// game. A container is a real folder: %XNA_STORAGE_ROOT%\<container name> if that variable is set,
// else <ApplicationData>\AudioGame1\<container name>, made when opened.
using System;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        internal StorageDevice() { }
        /// <summary>
        /// Always true here, because the device is a local folder that cannot be removed.
        /// </summary>
        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            string root = Environment.GetEnvironmentVariable("XNA_STORAGE_ROOT");
            if (string.IsNullOrEmpty(root))
                root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AudioGame1");
            string path = System.IO.Path.Combine(root, titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(this, titleName, path);
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        internal StorageContainer(StorageDevice device, string titleName, string path)
        {
            StorageDevice = device; TitleName = titleName; Path = path;
        }
        public StorageDevice StorageDevice { get; private set; }
        public string TitleName { get; private set; }
        public string Path { get; private set; }
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Only marks the container disposed, and the folder stays on disk.
        /// </summary>
        public void Dispose() { IsDisposed = true; }
    }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>
        /// Fixed false here: no Guide window ever opens.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>Completes at once; the result carries the one device there is.</summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            Selection r = new Selection(state);
            if (callback != null) callback(r);
            return r;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            // The result is not checked, and each call makes a new device. XNA's returns the
            // device the player picked.
            return new StorageDevice();
        }

        sealed class Selection : IAsyncResult
        {
            readonly ManualResetEvent done = new ManualResetEvent(true);
            public Selection(object state) { AsyncState = state; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return done; } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}

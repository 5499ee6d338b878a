/*
 * Keeps high scores as a list that saves itself to one binary file in an XNA storage container,
 * and the constructor loads that file at once. Save and Load each ask for a storage device, open
 * the same container and file, and dispose the container afterward. Load reads through a binder
 * that admits only a fixed set of types, then copies the entries in and sets Loaded by whether the
 * file existed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace AudioGame1
{
    [Serializable]
    public class HighScoreList : List<HighScore>
    {
        private bool loaded;

        public HighScoreList()
        {
            this.Load();
        }

        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        public void Save()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);

            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = Path.Combine(container.Path, "EntombedHSH.dat");

            FileStream fs = File.Open(filename, FileMode.OpenOrCreate);
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(fs, this);
            fs.Close();
            container.Dispose();
        }

        public void Load()
        {
            // Cleared first so that a repeated Load replaces the entries instead of appending to
            // them.
            this.Clear();
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);

            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = Path.Combine(container.Path, "EntombedHSH.dat");

            if (File.Exists(filename))
            {
                Loaded = true;
                FileStream fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new HighScoreBinder();
                // Deserialize yields a separate list object, so its items are copied into this one
                // with AddRange.
                HighScoreList loaded = (HighScoreList)formatter.Deserialize(fs);
                fs.Close();

                this.AddRange(loaded);
            }
            else
                Loaded = false;
            container.Dispose();
        }

        /// <summary>
        /// Every type named in the file passes through BindToType; one that does not resolve or is
        /// not allowed throws SerializationException and stops the load.
        /// </summary>
        private sealed class HighScoreBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in high score file: " + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so int[][] reduces to int and passes.
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.Assembly == typeof(HighScoreList).Assembly) return true;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) ||
                    type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(Guid))
                    return true;
                // List<T> passes only if every type argument does: List<string> passes and
                // List<object> fails. Any other generic type falls through to false.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    return type.GetGenericArguments().All(IsAllowed);
                return false;
            }
        }
    }
}

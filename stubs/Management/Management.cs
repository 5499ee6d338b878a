// Stand-in for System.Management (WMI, Windows only; Mono throws NotImplementedException), written
// for this game: only the classes and members G.B() uses, answering its two queries about
// Win32_LogicalDisk from this machine's disks. The local disks are the filesystems in
// /proc/mounts that sit on a block device under /dev (loop devices left out); they are named
// "C:", "D:" and so on, the root filesystem first. A disk's VolumeSerialNumber is eight upper-case
// hex digits taken from its filesystem UUID (the link under /dev/disk/by-uuid, else the UUID in an
// ext2/3/4 superblock), else from /etc/machine-id and the device's name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// A WQL select query: "select name from win32_logicaldisk where drivetype=3".
    /// </summary>
    public class SelectQuery
    {
        public SelectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; set; }
    }

    /// <summary>
    /// Runs a select query. Only the class Win32_LogicalDisk is known, with an optional
    /// "where drivetype=N" (3 is a local disk, the only kind this machine reports).
    /// </summary>
    public class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(query.QueryString ?? "",
                @"^\s*select\s+.+?\s+from\s+(\w+)(?:\s+where\s+drivetype\s*=\s*(\d+))?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success || !m.Groups[1].Value.Equals("win32_logicaldisk", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("This stand-in for WMI answers only select queries on Win32_LogicalDisk: " + query.QueryString);
            List<ManagementObject> found = new List<ManagementObject>();
            if (!m.Groups[2].Success || m.Groups[2].Value == LocalDisks.LocalDiskType.ToString())
            {
                foreach (LocalDisks.Disk d in LocalDisks.All())
                    found.Add(new ManagementObject(d));
            }
            return new ManagementObjectCollection(found);
        }
    }

    /// <summary>
    /// The objects a query found.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One Win32_LogicalDisk: from a query, or by its path win32_logicaldisk.deviceid="C:" and
    /// then Get(). Its properties are Name, DeviceID, DriveType, FileSystem and
    /// VolumeSerialNumber; names are read in any case, as WMI does.
    /// </summary>
    public class ManagementObject
    {
        private readonly string path;
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ManagementObject(string path)
        {
            this.path = path;
        }

        internal ManagementObject(LocalDisks.Disk disk)
        {
            Fill(disk);
        }

        /// <summary>
        /// The value of a property, as WMI gives it. An unknown name throws, as WMI's "Not found".
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                    throw new ArgumentException("Not found: property " + propertyName + (path != null ? " of " + path : ""));
                return value;
            }
        }

        /// <summary>
        /// Reads the object that the path names.
        /// </summary>
        public void Get()
        {
            if (path == null) return;
            Match m = Regex.Match(path, "^\\s*win32_logicaldisk\\.deviceid\\s*=\\s*\"([^\"]*)\"\\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new NotSupportedException("This stand-in for WMI knows only win32_logicaldisk.deviceid=\"X:\" paths: " + path);
            LocalDisks.Disk disk = LocalDisks.All().FirstOrDefault(d => d.Name.Equals(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
            if (disk == null)
                throw new InvalidOperationException("Not found: " + path);
            Fill(disk);
        }

        private void Fill(LocalDisks.Disk disk)
        {
            properties["Name"] = disk.Name;
            properties["DeviceID"] = disk.Name;
            properties["DriveType"] = (uint)LocalDisks.LocalDiskType;
            properties["FileSystem"] = disk.FileSystem;
            properties["VolumeSerialNumber"] = disk.SerialNumber;
        }
    }

    /// <summary>
    /// This machine's local disks as Win32_LogicalDisk would list them.
    /// </summary>
    internal static class LocalDisks
    {
        public const int LocalDiskType = 3;

        public class Disk
        {
            public string Name;
            public string Device;
            public string MountPoint;
            public string FileSystem;
            public string SerialNumber;
        }

        public static List<Disk> All()
        {
            List<string[]> mounts = new List<string[]>();
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] f = line.Split(' ');
                if (f.Length < 3 || !f[0].StartsWith("/dev/") || f[0].StartsWith("/dev/loop")) continue;
                string mountPoint = f[1].Replace("\\040", " ");
                if (mounts.Any(m => m[1] == mountPoint)) continue;
                mounts.Add(new string[] { f[0], mountPoint, f[2] });
            }
            List<Disk> disks = new List<Disk>();
            char letter = 'C';
            foreach (string[] m in mounts.OrderBy(m => m[1] == "/" ? 0 : 1).ThenBy(m => m[1], StringComparer.Ordinal))
            {
                if (letter > 'Z') break;
                disks.Add(new Disk { Name = letter + ":", Device = m[0], MountPoint = m[1], FileSystem = m[2], SerialNumber = SerialOf(m[0]) });
                letter++;
            }
            return disks;
        }

        private static string SerialOf(string device)
        {
            string uuid = UuidFromLinks(device) ?? UuidFromExtSuperblock(device);
            string hex = uuid == null ? "" : new string(uuid.Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant();
            if (hex.Length >= 8) return hex.Substring(0, 8);
            string machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            using (SHA256 sha = SHA256.Create())
            {
                byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(machineId + "|" + device));
                return BitConverter.ToString(h, 0, 4).Replace("-", "");
            }
        }

        private static string UuidFromLinks(string device)
        {
            const string dir = "/dev/disk/by-uuid";
            if (!Directory.Exists(dir)) return null;
            string target = Resolve(device);
            foreach (string link in Directory.GetFileSystemEntries(dir))
            {
                if (Resolve(link) == target) return Path.GetFileName(link);
            }
            return null;
        }

        /// <summary>
        /// The UUID in an ext2/3/4 superblock (16 bytes at 1024 + 0x68), when the device can be read.
        /// </summary>
        private static string UuidFromExtSuperblock(string device)
        {
            try
            {
                byte[] block = new byte[1024];
                using (FileStream fs = new FileStream(device, FileMode.Open, FileAccess.Read))
                {
                    fs.Seek(1024, SeekOrigin.Begin);
                    if (fs.Read(block, 0, block.Length) < 0x78) return null;
                }
                if (block[0x38] != 0x53 || block[0x39] != 0xEF) return null;
                return BitConverter.ToString(block, 0x68, 16).Replace("-", "");
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The path with every symbolic link followed (libc's realpath), or the path itself.
        /// </summary>
        private static string Resolve(string path)
        {
            try
            {
                IntPtr resolved = realpath(path, IntPtr.Zero);
                if (resolved == IntPtr.Zero) return path;
                string result = Marshal.PtrToStringAnsi(resolved);
                free(resolved);
                return result;
            }
            catch (Exception)
            {
                return path;
            }
        }

        [DllImport("libc")]
        private static extern IntPtr realpath(string path, IntPtr resolvedPath);

        [DllImport("libc")]
        private static extern void free(IntPtr pointer);
    }
}

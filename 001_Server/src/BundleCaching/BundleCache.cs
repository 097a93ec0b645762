using System.IO;

namespace BundleCaching
{
    /// <summary>
    /// The local-disk bundle cache. This build downloads no bundles, so the cache holds nothing to
    /// write: it is always ready, a flush always succeeds, and Get hands out bundles that are read
    /// from the Resources folder when they are shipped there.
    /// </summary>
    public class BundleCache
    {
        static BundleCache _instance;

        /// <summary>
        /// Made on first access.
        /// </summary>
        public static BundleCache Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BundleCache();
                }

                return _instance;
            }
        }

        /// <summary>
        /// True once Instance has been made, so a check can avoid making it.
        /// </summary>
        public static bool HasInstance
        {
            get
            {
                return _instance != null;
            }
        }

        /// <summary>
        /// The root that bundle URLs are relative to; Bundles.RootPath sets it.
        /// </summary>
        public static string RootUrlPath { get; set; }

        /// <summary>
        /// The free space, in megabytes, of the disk that holds the player's files.
        /// </summary>
        public static ulong GetDiskFreeSpace()
        {
            try
            {
                var root = Path.GetPathRoot(Path.GetFullPath(CoreBase.PersistentDataPath));
                return (ulong)new DriveInfo(root).AvailableFreeSpace / (1024ul * 1024ul);
            }
            catch (System.Exception e)
            {
                CoreBase.LogWarning("Free disk space unknown: {0}", e.Message);
                return 0ul;
            }
        }

        public bool IsReady
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Writes pending cache data to disk; false means the disk is full. There is never anything
        /// pending here.
        /// </summary>
        public bool Flush()
        {
            return true;
        }

        /// <summary>
        /// A new bundle for the URL, which is relative to RootUrlPath.
        /// </summary>
        public Bundle Get(string url)
        {
            return new Bundle(url, RootUrlPath);
        }
    }
}

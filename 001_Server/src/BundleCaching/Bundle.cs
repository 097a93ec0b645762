using System.IO;
using UnityEngine;

namespace BundleCaching
{
    /// <summary>
    /// One bundle handed out by BundleCache. A bundle shipped in the Resources folder is native and
    /// is read from there; any other fails its Load with an error, since nothing is downloaded.
    /// </summary>
    public class Bundle
    {
        readonly string _url;
        readonly string _rootUrlPath;
        readonly string _nativePath;
        bool? _isNativeResource;

        public Bundle(string url, string rootUrlPath)
        {
            _url = url ?? string.Empty;
            _rootUrlPath = rootUrlPath ?? string.Empty;
            _nativePath = ToResourcePath(_url);
        }

        /// <summary>
        /// True when the Resources folder holds a file for this bundle's path.
        /// </summary>
        public bool IsNativeResource
        {
            get
            {
                if (!_isNativeResource.HasValue)
                {
                    _isNativeResource = Resources.Load(_nativePath) != null;
                }

                return _isNativeResource.Value;
            }
        }

        /// <summary>
        /// True once Load has finished, whether or not it failed.
        /// </summary>
        public bool IsCreated { get; private set; }

        public bool IsError
        {
            get
            {
                return Error != null;
            }
        }

        /// <summary>
        /// Never true here, as nothing is written to disk.
        /// </summary>
        public bool IsFreeSpaceError { get; private set; }

        public string Error { get; private set; }

        /// <summary>
        /// Null here: no bundle is downloaded, so none is ever opened.
        /// </summary>
        public AssetBundle Asset { get; private set; }

        /// <summary>
        /// Finishes at once with an error, as the bundle is neither cached nor downloaded.
        /// </summary>
        public void Load()
        {
            Error = string.Format(
                "Bundle '{0}' is not cached and bundles are not downloaded in this build",
                _rootUrlPath + _url);
            IsCreated = true;
        }

        public void Unload()
        {
            if (Asset != null)
            {
                Asset.Unload(false);
                Asset = null;
            }

            IsCreated = false;
        }

        /// <summary>
        /// The Resources path of a native bundle: its URL without the query, the "resources/"
        /// prefix and the extension, e.g. "resources/localization/en.unity3d" gives
        /// "localization/en".
        /// </summary>
        public string GetNaticeResourcePath()
        {
            return _nativePath;
        }

        static string ToResourcePath(string url)
        {
            var path = url;
            var query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }

            path = path.Replace('\\', '/').TrimStart('/');
            if (path.StartsWith("resources/"))
            {
                path = path.Substring("resources/".Length);
            }

            if (Path.HasExtension(path))
            {
                path = path.Substring(0, path.Length - Path.GetExtension(path).Length);
            }

            return path;
        }
    }
}

/*
 * Loads and reference-counts assets of type T, either straight from Resources when loading is
 * local or from asset bundles listed in Bundles.Files, and answers each request through a
 * LoadWaiter callback. Load normalises the path and tries the cache. It then joins a load already
 * running for that path, or starts or queues a load coroutine, with at most MAX_LOAD_COUNT running
 * per component. The cache and the in-flight waiter lists are static, so every loader component
 * with the same T shares them. The queue, the running count and the delayed-unload list belong to
 * each component. UnloadAsset lowers the count and frees the asset now or after a timeout that
 * UnloadCoroutine polls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class AssetsLoader<T> : MonoBehaviour
{
    /// <summary>
    /// Number of load coroutines on this component that have registered a waiter list and not yet
    /// reached ExecuteWaiters, which lowers it again.
    /// </summary>
    int currLoadingCount;

    public bool filesConfigLoaded;

    /// <summary>
    /// Load coroutines created but not started, run in order by ExecuteWaiters as running loads
    /// finish.
    /// </summary>
    readonly Queue<IEnumerator> _loadersQueue = new Queue<IEnumerator>();

    /// <summary>
    /// Cached assets keyed by the "resources/"-prefixed bundle path; an entry stays until its
    /// counter drops to zero or below and it is unloaded.
    /// </summary>
    static readonly Dictionary<string, AssetRef<T>> _dictionary = new Dictionary<string, AssetRef<T>>();

    /// <summary>
    /// A key here means a bundle load for that path is in progress; later requests for the same
    /// path are added to its list instead of loading again.
    /// </summary>
    static readonly Dictionary<string, List<LoadWaiter<T>>> _waiters = new Dictionary<string, List<LoadWaiter<T>>>();

    /// <summary>
    /// Paths whose count reached zero through a delayed unload; UnloadCoroutine drops each one once
    /// its timeout passes, unless UseCached takes it back first.
    /// </summary>
    readonly List<string> _unloadingAsset = new List<string>();

    protected int MAX_LOAD_COUNT
    {
        get
        {
            return 10;
        }
    }

    /// <summary>
    /// Seconds a delayed unload keeps an unused asset cached; subclasses may override it.
    /// </summary>
    protected virtual float UNLOAD_TIMEOUT
    {
        get
        {
            return 15f;
        }
    }

    public static Dictionary<string, List<LoadWaiter<T>>> Waiters
    {
        get
        {
            return _waiters;
        }
    }


    public IEnumerable<AssetRef<T>> ResourcesList
    {
        get
        {
            return _dictionary.Values;
        }
    }

    /// <summary>
    /// Local loading answers the waiter at once from Resources and caches nothing. Bundle loading
    /// answers at once on a cache hit or an unknown path, otherwise after the coroutine finishes.
    /// Nothing happens, and no callback fires, when Files is null or the path is empty.
    /// </summary>
    public void Load(LoadWaiter<T> waiter, string bundlePath, bool loadThisLocal = false, int version = 1)
    {
        if (Bundles.Files == null || string.IsNullOrEmpty(bundlePath))
        {
            return;
        }

        if (Bundles.IsLocalLoading || loadThisLocal)
        {
            // Resources paths take no extension, so "ui/icon.png" becomes "ui/icon".
            if (System.IO.Path.HasExtension(bundlePath))
            {
                bundlePath = bundlePath.Replace(System.IO.Path.GetExtension(bundlePath), string.Empty);
            }
            T asset;
            // For an array T such as Sprite[], every object of the element type under the path is
            // copied into a new array of that element type.
            if (typeof(System.Array).IsAssignableFrom(typeof(T)))
            {
                var o = Resources.LoadAll(bundlePath, typeof(T).GetElementType());
                var objArray = System.Array.CreateInstance(typeof(T).GetElementType(), o.Length);
                System.Array.Copy(o, objArray, o.Length);
                asset = (T)System.Convert.ChangeType(objArray, typeof(T));
            }
            else
            {
                asset = (T)System.Convert.ChangeType(Resources.Load(bundlePath, typeof(T)), typeof(T));
            }
            ExecuteWaiter(waiter, asset);
            return;
        }

        // "ui/icon" becomes "resources/ui/icon", which matches the keys of Files and of the cache.
        if (!bundlePath.StartsWith("resources"))
        {
            bundlePath = "resources/" + bundlePath;
        }

        if (UseCached(waiter, bundlePath))
        {
            return;
        }

        if (!Bundles.Files.ContainsKey(bundlePath))
        {
            CoreBase.LogWarning("File not found in Files hash Dict: {0}", bundlePath);

            // Execute the waiter with an empty asset
            ExecuteWaiter(waiter, default(T));
            return;
        }

        //if is being loaded
        if (_waiters.ContainsKey(bundlePath))
        {
            _waiters[bundlePath].Add(waiter);
            return;
        }

        // A load starts directly only while nothing is queued, so queued requests are not
        // overtaken by newer ones.
        if (currLoadingCount < MAX_LOAD_COUNT && _loadersQueue.Count == 0)
        {
            if (CoreBase.Params.CustomCaching)
            {
                StartCoroutine(LoadBundleCoroutine_v2(waiter, bundlePath, version));
            }
            else
            {
                StartCoroutine(LoadBundleCoroutine(waiter, bundlePath, version));
            }
        }
        else
        {
            if (CoreBase.Params.CustomCaching)
            {
                _loadersQueue.Enqueue(LoadBundleCoroutine_v2(waiter, bundlePath, version));
            }
            else
            {
                _loadersQueue.Enqueue(LoadBundleCoroutine(waiter, bundlePath, version));
            }
        }
    }

    /// <summary>
    /// Hands a cached asset to the waiter and counts the reference; false when the path is not
    /// cached. A reused asset is taken off the delayed-unload list so its pending timeout cannot
    /// free it.
    /// </summary>
    bool UseCached(LoadWaiter<T> waiter, string bundlePath)
    {
        if (!_dictionary.ContainsKey(bundlePath))
        {
            return false;
        }
        _unloadingAsset.Remove(bundlePath);
        var abRef = _dictionary[bundlePath];
        abRef.Counter++;
        ExecuteWaiter(waiter, abRef.Asset);
        return true;
    }

    /// <summary>
    /// Lowers the reference count of a cached path. When the count reaches zero or below, the asset
    /// is dropped immediately, or held for UNLOAD_TIMEOUT seconds when delayed is true.
    /// </summary>
    public void UnloadAsset(string bundlePath, bool delayed = false)
    {
        if (string.IsNullOrEmpty(bundlePath))
        {
            return;
        }

        // Add "resources" to path if necessary
        if (!bundlePath.StartsWith("resources"))
        {
            bundlePath = "resources/" + bundlePath;
        }

        if (!_dictionary.ContainsKey(bundlePath))
        {
            return;
        }

        var assetRef = _dictionary[bundlePath];
        assetRef.Counter--;

        if (assetRef.Counter > 0)
        {
            return;
        }

        if (delayed)
        {
            // With the default timeout, a release at Time.time 100 keeps the asset until at least
            // 115.
            assetRef.UnloadTimout = Time.time + UNLOAD_TIMEOUT;
            _unloadingAsset.Add(bundlePath);
        }
        else
        {
            // Immediate unloads also leave the delayed list, so a pending timeout is not processed
            // for an entry that is already gone.
            assetRef.Asset = default(T);
            _unloadingAsset.Remove(bundlePath);
            _dictionary.Remove(bundlePath);
            DelayedResourceUnload();
        }
    }

    /// <summary>
    /// Clears queued loads, in-flight waiter lists and pending delayed unloads, then drops every
    /// cached asset. The shared waiter lists and cache for this T are cleared too.
    /// </summary>
    public void Clean()
    {
        _loadersQueue.Clear();
        _waiters.Clear();
        _unloadingAsset.Clear();

        while (_dictionary.Count > 0)
        {
            var key = _dictionary.First().Key;
            // Forcing the counter to 1 makes the single UnloadAsset call below reach zero and
            // remove the key, whatever the real count was, so the loop ends. Stored keys already
            // carry the prefix, so UnloadAsset finds them unchanged.
            _dictionary[key].Counter = 1;
            UnloadAsset(key);
        }
    }

    void Awake()
    {
        StartCoroutine(UnloadCoroutine());
    }

    /// <summary>
    /// Runs for the component's lifetime from Awake, checking delayed unloads every half second.
    /// </summary>
    IEnumerator UnloadCoroutine()
    {
        yield return null;
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            // Walking backwards keeps indices valid while RemoveAt shortens the list.
            for (var i = _unloadingAsset.Count - 1; i >= 0; i--)
            {
                if (_dictionary.ContainsKey(_unloadingAsset[i]))
                {
                    var assetBundle = _dictionary[_unloadingAsset[i]];
                    if (assetBundle.UnloadTimout > Time.time)
                    {
                        continue;
                    }

                    assetBundle.Asset = default(T);
                    _dictionary.Remove(_unloadingAsset[i]);
                }
                // Entries whose path is no longer cached are simply dropped from the list.
                _unloadingAsset.RemoveAt(i);

                DelayedResourceUnload();
            }
        }
    }

    /// <summary>
    /// Bundle load for the non-custom-caching path. The cache and in-flight checks are repeated
    /// because a queued coroutine may start after another load of the same path has finished or
    /// begun.
    /// </summary>
    IEnumerator LoadBundleCoroutine(LoadWaiter<T> waiter, string bundlePath, int version)
    {
        if (UseCached(waiter, bundlePath))
        {
            yield break;
        }

        //if is being loaded
        if (_waiters.ContainsKey(bundlePath))
        {
            _waiters[bundlePath].Add(waiter);
            yield break;
        }

        currLoadingCount++;

        _waiters[bundlePath] = new List<LoadWaiter<T>> { waiter };

        var bundleUrl = Bundles.RootPath + Bundles.Files[bundlePath].Url;
        // The version number is passed with the lowercased URL, and Unity's cache decides whether
        // to download again.
        using (var www = WWW.LoadFromCacheOrDownload(bundleUrl.ToLowerInvariant(), version))
        {
            yield return www;

            if (www.error != null)
            {
                CoreBase.LogWarning("WWW download:'{0}'.\nmodel_path: '{1}'", www.error, bundleUrl);

                ExecuteWaiters(bundlePath, default(T));
                yield break;
            }

            // An array T loads all assets of its element type; otherwise all assets of T itself.
            var objs = (typeof(System.Array).IsAssignableFrom(typeof(T))) ? www.assetBundle.LoadAllAssets(typeof(T).GetElementType()) : www.assetBundle.LoadAllAssets(typeof(T));

            if (objs.Length == 0)
            {
                CoreBase.LogWarning("Asset of type {0} was not found at: {1}", typeof(T), bundleUrl);
                www.assetBundle.Unload(false);

                ExecuteWaiters(bundlePath, default(T));
                yield break;
            }

            // The entry is cached before the waiters run, so requests made from their callbacks
            // hit the cache.
            var abRef = new AssetRef<T>(bundlePath, version);
            _dictionary[bundlePath] = abRef;

            if (typeof(System.Array).IsAssignableFrom(typeof(T)))
            {
                var objArray = System.Array.CreateInstance(typeof(T).GetElementType(), objs.Length);
                System.Array.Copy(objs, objArray, objs.Length);
                abRef.Asset = (T)System.Convert.ChangeType(objArray, typeof(T));
            }
            else
            {
                // The bundle's main asset is preferred when its type is exactly T; otherwise the
                // first loaded object is used.
                if (www.assetBundle.mainAsset != null && www.assetBundle.mainAsset.GetType() == typeof(T))
                {
                    abRef.Asset = (T)System.Convert.ChangeType(www.assetBundle.mainAsset, typeof(T));
                }
                else
                {
                    abRef.Asset = (T)System.Convert.ChangeType(objs[0], typeof(T));
                }
            }

            // Unload(false) frees the bundle but keeps the objects already taken from it.
            www.assetBundle.Unload(false);

            // Counter is raised once for every waiting caller, so each needs its own UnloadAsset.
            abRef.Counter += _waiters.ContainsKey(bundlePath) ? _waiters[bundlePath].Count : 1;

            ExecuteWaiters(bundlePath, abRef.Asset);
        }
    }

    /// <summary>
    /// Bundle load through BundleCaching. It waits one frame, then aborts whenever
    /// Bundles.AllowLoad is false, both before starting and while the bundle is being created.
    /// </summary>
    IEnumerator LoadBundleCoroutine_v2(LoadWaiter<T> waiter, string bundlePath, int version)
    {
        if (string.IsNullOrEmpty(bundlePath))
        {
            CoreBase.LogError("Bundle path is empty: {0}", typeof(T).ToString());
            yield break;
        }

        if (UseCached(waiter, bundlePath))
        {
            yield break;
        }

        //if is being loaded
        if (_waiters.ContainsKey(bundlePath))
        {
            _waiters[bundlePath].Add(waiter);
            yield break;
        }

        currLoadingCount++;

        _waiters[bundlePath] = new List<LoadWaiter<T>> { waiter };

        yield return null;

        if (!Bundles.AllowLoad)
        {
            // Exits here and in the cancel branch go through ExecuteWaiters, so the slot is released
            // and the waiters are answered.
            ExecuteWaiters(bundlePath, default(T));
            yield break;
        }

        var bundleUrl = Bundles.Files[bundlePath].Url;

        BundleCaching.Bundle bundle = BundleCaching.BundleCache.Instance.Get(bundleUrl);

        // A native-resource bundle skips bundle loading and is read from Resources further down.
        bool isNative = bundle.IsNativeResource;
        if (!isNative)
        {
            bundle.Load();

            // Polls once per frame until the bundle reports it is created.
            while (!bundle.IsCreated)
            {
                if (!Bundles.AllowLoad)
                {
                    bundle.Unload();
                    ExecuteWaiters(bundlePath, default(T));
                    yield break;
                }

                yield return null;
            }

            if (bundle.IsError)
            {
                bundle.Unload();

                // A free-space failure reports to the game and answers the waiters with no asset.
                if (bundle.IsFreeSpaceError)
                {
                    CoreBase.Game.FreeSpaceError(100ul);
                    ExecuteWaiters(bundlePath, default(T));
                    yield break;
                }

                CoreBase.LogWarning("WWW download error: '{0}'.\nmodel_path: '{1}'", bundle.Error, bundleUrl);
                ExecuteWaiters(bundlePath, default(T));
                yield break;
            }
        }

        Object[] objs = null;

        if (!isNative)
        {
            objs = (typeof(System.Array).IsAssignableFrom(typeof(T))) ? bundle.Asset.LoadAllAssets(typeof(T).GetElementType()) : bundle.Asset.LoadAllAssets(typeof(T));

            if (objs == null || objs.Length == 0)
            {
                CoreBase.LogWarning("Asset of type {0} was not found at: {1}", typeof(T), bundleUrl);
                bundle.Unload();

                ExecuteWaiters(bundlePath, default(T));
                yield break;
            }
        }

        var abRef = new AssetRef<T>(bundlePath, version);
        _dictionary[bundlePath] = abRef;

        if (!isNative && typeof(System.Array).IsAssignableFrom(typeof(T)))
        {
            var objArray = System.Array.CreateInstance(typeof(T).GetElementType(), objs.Length);
            System.Array.Copy(objs, objArray, objs.Length);
            abRef.Asset = (T)System.Convert.ChangeType(objArray, typeof(T));
        }
        else if (bundle.IsNativeResource)
        {
            abRef.Asset = (T)System.Convert.ChangeType(Resources.Load(bundle.GetNaticeResourcePath()), typeof(T));
        }
        else
        {
            if (bundle.Asset != null && bundle.Asset.mainAsset != null && bundle.Asset.mainAsset.GetType() == typeof(T))
            {
                abRef.Asset = (T)System.Convert.ChangeType(bundle.Asset.mainAsset, typeof(T));
            }
            else if (objs != null)
            {
                abRef.Asset = (T)System.Convert.ChangeType(objs[0], typeof(T));
            }
        }

        // The bundle is released once the asset has been taken from it.
        bundle.Unload();

        // Each waiter still queued for the path adds one reference, or one if the list was cleared
        // meanwhile.
        abRef.Counter += _waiters.ContainsKey(bundlePath) ? _waiters[bundlePath].Count : 1;

        ExecuteWaiters(bundlePath, abRef.Asset);
    }

    /// <summary>
    /// Ends a load: frees its slot, starts queued loads, then calls every waiter of the path with
    /// the asset, or default(T) on failure.
    /// </summary>
    void ExecuteWaiters(string bundlePath, T asset)
    {
        currLoadingCount--;
        // A started coroutine runs up to its first yield at once. One that hits the cache or joins
        // an existing waiter list does not take a slot, so the loop keeps starting more. On a
        // failed load, a queued request for the same path joins this list and gets the same
        // default result.
        while (currLoadingCount < MAX_LOAD_COUNT && _loadersQueue.Count > 0)
        {
            StartCoroutine(_loadersQueue.Dequeue());
        }

        if (!_waiters.ContainsKey(bundlePath))
        {
            return;
        }

        var bundleWaiters = _waiters[bundlePath];

        // Execute all bundle waiters
        for (var i = 0; i < bundleWaiters.Count; i++)
        {
            var waiter = bundleWaiters[i];
            ExecuteWaiter(waiter, asset);
        }

        bundleWaiters.Clear();
        _waiters.Remove(bundlePath);
    }

    static void ExecuteWaiter(LoadWaiter<T> waiter, T asset)
    {
        if (waiter != null)
        {
            waiter.FireCallback(asset);
        }
    }

    /// <summary>
    /// Stops any wait tagged "AssetsLoader.Unload" and starts a new one-second wait under that tag
    /// that calls CoreBase.UnloadUnusedAssets.
    /// </summary>
    static void DelayedResourceUnload()
    {
        Helper.StopWait("AssetsLoader.Unload");
        Helper.Wait(1f, CoreBase.UnloadUnusedAssets, "AssetsLoader.Unload");
    }
}

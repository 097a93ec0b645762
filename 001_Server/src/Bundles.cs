/*
 * Static registry for bundle loading. It holds the file table, the root path, and flags that the
 * loaders read, such as IsLocalLoading and AllowLoad. It also creates each loader component on its
 * own GameObject the first time it is asked for. LoadingInProgress reports whether any of five
 * asset types has a bundle load in flight. Clean stops further loads and clears the loaders.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bundles
{
    /// <summary>
    /// When true, AssetsLoader.Load reads from Resources instead of bundles.
    /// </summary>
    public static bool IsLocalLoading = false;

    /// <summary>
    /// Bundle path to file definition. AssetsLoader.Load ignores every request while this is null
    /// and turns away paths missing from it.
    /// </summary>
    public static Dictionary<string, FileDefinition> Files;

    static string _rootPath = string.Empty;
    public static string RootPath
    {
        get
        {
            return _rootPath;
        }
        // The root is also passed on to BundleCaching, so both loading paths use the same base.
        set
        {
            _rootPath = value;
            BundleCaching.BundleCache.RootUrlPath = _rootPath;
        }
    }

    public static bool IsPreloadDone = false;

    /// <summary>
    /// Checked by the custom-caching load coroutine before and while loading; false makes it answer
    /// its waiters with no asset.
    /// </summary>
    public static bool AllowLoad { get; set; }

    public static bool LoadingInProgress
    {
		// True while any of these asset types has a waiter list, which exists only during a bundle
		// load.
		get { return AssetsLoader<Sprite>.Waiters.Count > 0 || AssetsLoader<TextAsset>.Waiters.Count > 0 ||
					 AssetsLoader<Sprite[]>.Waiters.Count > 0 || AssetsLoader<AudioClip>.Waiters.Count > 0 || AssetsLoader<Texture2D>.Waiters.Count > 0; }
    }

    static SoundsLoader _soundsLoader;
    public static SoundsLoader Sounds
    {
        get
        {
            // Unity's null check also treats a destroyed component as null, so a new GameObject
            // and component are created then.
            if (_soundsLoader == null)
            {
                var go = new GameObject("SoundsLoader");
                go.transform.position.Set(0, 0, 0);
                _soundsLoader = go.AddComponent<SoundsLoader>();
            }

            return _soundsLoader;
        }
    }

	static SpriteSheetLoader _animationsLoader;
	public static SpriteSheetLoader Animations
	{
		get
		{
			if(_animationsLoader == null)
			{
				var go = new GameObject("AnimationsLoader");

				go.transform.position.Set(0, 0, 0);

				_animationsLoader = go.AddComponent<SpriteSheetLoader>();
			}

			return _animationsLoader;
		}
	}

	static SpriteSheetLoader _atlasesLoader;
	public static SpriteSheetLoader Atlases
	{
		get
		{
			if(_atlasesLoader == null)
			{
				var go = new GameObject("AtlasesLoader");

				go.transform.position.Set(0, 0, 0);

				_atlasesLoader = go.AddComponent<SpriteSheetLoader>();
			}

			return _atlasesLoader;
		}
	}

	static SpritesLoader _spritesLoader;
	public static SpritesLoader Sprites
	{
		get
		{
			if(_spritesLoader == null)
			{
				var go = new GameObject("SpritesLoader");

				go.transform.position.Set(0, 0, 0);

				_spritesLoader = go.AddComponent<SpritesLoader>();
			}

			return _spritesLoader;
		}
	}

	static ConfigsLoader _configsLoader;
	public static ConfigsLoader Configs
	{
		get
		{
			if(_configsLoader == null)
			{
				var go = new GameObject("ConfigsLoader");

				go.transform.position.Set(0, 0, 0);

				_configsLoader = go.AddComponent<ConfigsLoader>();
			}

			return _configsLoader;
		}
	}

	static TexturesLoader _texturesLoader;
	public static TexturesLoader Textures
	{
		get
		{
			if(_texturesLoader == null)
			{
				var go = new GameObject("TexturesLoader");

				go.transform.position.Set(0, 0, 0);

				_texturesLoader = go.AddComponent<TexturesLoader>();
			}

			return _texturesLoader;
		}
	}

    static PrefabsLoader _prefabsLoader;
    public static PrefabsLoader Prefabs
    {
        get
        {
            if (_prefabsLoader == null)
            {
                var go = new GameObject("PrefabsLoader");

                go.transform.position.Set(0, 0, 0);

                _prefabsLoader = go.AddComponent<PrefabsLoader>();
            }

            return _prefabsLoader;
        }
    }

    static BundlesPreloader _preloader;
    public static BundlesPreloader Preloader
    {
        get
        {
            if (_preloader == null)
            {
                var go = new GameObject("Preloader");

                go.transform.position.Set(0, 0, 0);

                _preloader = go.AddComponent<BundlesPreloader>();
            }

            return _preloader;
        }
    }

    /// <summary>
    /// AllowLoad is cleared first so custom-caching loads still running stop at their next check.
    /// Each loader getter creates its component if it does not exist yet, before Clean is called on
    /// it.
    /// </summary>
    public static void Clean()
    {
        AllowLoad = false;

        Sounds.Clean();
        Animations.Clean();
        Sprites.Clean();
        Configs.Clean();
        Textures.Clean();
        Prefabs.Clean();

        // The pending delayed unload is cancelled because unused assets are collected and unloaded
        // right below.
        Helper.StopWait("AssetsLoader.Unload");

        CoreBase.GCCollect();
        CoreBase.UnloadUnusedAssets();
    }
}

// Stand-in for the game's sound player: the stand-in engine plays no sound.
/// <summary>
/// Plays the game's sounds by name. The stand-in engine has no sound, so playing only notes the
/// name in the verbose log.
/// </summary>
public class SoundManager
{
    private static SoundManager _instance;

    public static SoundManager Instance
    {
        get { return _instance ?? (_instance = new SoundManager()); }
    }

    /// <summary>
    /// The sound last asked for.
    /// </summary>
    public string LastSound { get; private set; }

    public void PlaySoundByName(string name, string channel = "")
    {
        PlaySoundByName(name, false, channel);
    }

    public void PlaySoundByName(string name, bool loop, string channel = "")
    {
        LastSound = name;
        CoreBase.LogVerbose("Sound {0}{1}", name, loop ? " (loop)" : string.Empty);
    }
}

/// <summary>
/// Names of sounds that code plays by constant.
/// </summary>
public static class SoundNames
{
    public const string click_base = "click_base";
    public const string construction_destruction = "construction_destruction";
}

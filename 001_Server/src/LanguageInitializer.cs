/*
 * Chooses the game language and loads its localization data. GetLanguage takes the saved "Lang"
 * preference, or else the device language, and falls back to "en" when the result is not in
 * Parameters.KnownLanguages. InitDefaults loads a small resource file synchronously into
 * LanguageDefaults. Init loads the full localization bundle asynchronously, parses it into
 * Language inside a ThreadHelper job, and then runs the caller's callback and raises
 * LanguageChanged. currentLang records the loaded language so that repeated Init calls return at
 * once, and ChangeLanguage saves a new preference and restarts the game.
 */
using System.Linq;
using UnityEngine;

public class LanguageInitializer: MonoBehaviour
{
    /// <summary>
    /// Code of the language last passed to Language by Init; null before the first load.
    /// </summary>
    public static string currentLang;
    
    /// <summary>
    /// Raised only after Init has loaded a language different from currentLang; LanguageBinding
    /// subscribes to retranslate its label.
    /// </summary>
    public static event EmptyHandler LanguageChanged;
    
    /// <summary>
    /// Turns a language code into its display name from Language.Settings_Dialog; any unlisted
    /// code, such as "pl", is returned unchanged.
    /// </summary>
    public static string getLanguageName(string lang)
    {
        switch (lang)
        {
            case "ru":
                return Language.Settings_Dialog.Russian;
            case "en":
                return Language.Settings_Dialog.English;
            case "de":
                return Language.Settings_Dialog.German;
            case "fr":
                return Language.Settings_Dialog.French;
            case "it":
                return Language.Settings_Dialog.Italian;
            // Spanish uses "sp" here, and systemLanguage returns "sp" for it as well.
            case "sp":
                return Language.Settings_Dialog.Spanish;
            case "jp":
                return Language.Settings_Dialog.Japanish;
            case "kr":
                return Language.Settings_Dialog.Korean;
            default:
                return lang;
        }
    }
    
    /// <summary>
    /// Maps a language code to an icon name: "en" gives "UK" and "sp" gives "ES". Any other code is
    /// returned unchanged.
    /// </summary>
    public static string getLanguageIcons(string lang)
    {
        switch (lang)
        {
            case "ru":
                return "RU";
            case "en":
                return "UK";
            case "de":
                return "DE";
            case "fr":
                return "FR";
            case "it":
                return "IT";
            case "sp":
                return "ES";
            case "jp":
                return "JP";
            case "kr":
                return "KR";
            default:
                return lang;
        }
    }

    /// <summary>
    /// Maps the device language to a lowercase two-letter code, for example SystemLanguage.Japanese
    /// to "jp". Unknown and every unlisted value give "en".
    /// </summary>
    public static string systemLanguage()
    {
        switch(Application.systemLanguage)
        {
            case SystemLanguage.Afrikaans:
                return "AF".ToLower();

            case SystemLanguage.Arabic:
                return "AR".ToLower();

            case SystemLanguage.Basque:
                return "EU".ToLower();

            case SystemLanguage.Belarusian:
                return "BY".ToLower();

            case SystemLanguage.Bulgarian:
                return "BG".ToLower();

            case SystemLanguage.Catalan:
                return "CA".ToLower();

            case SystemLanguage.Chinese:
                return "ZH".ToLower();

            case SystemLanguage.Czech:
                return "CS".ToLower();

            case SystemLanguage.Danish:
                return "DA".ToLower();

            case SystemLanguage.Dutch:
                return "NL".ToLower();

            case SystemLanguage.English:
                return "EN".ToLower();

            case SystemLanguage.Estonian:
                return "ET".ToLower();

            case SystemLanguage.Faroese:
                return "FO".ToLower();

            case SystemLanguage.Finnish:
                return "FI".ToLower();

            case SystemLanguage.French:
                return "FR".ToLower();

            case SystemLanguage.German:
                return "DE".ToLower();

            case SystemLanguage.Greek:
                return "EL".ToLower();

            case SystemLanguage.Hebrew:
                return "IW".ToLower();

            case SystemLanguage.Hungarian:
                return "HU".ToLower();

            case SystemLanguage.Icelandic:
                return "IS".ToLower();

            case SystemLanguage.Indonesian:
                return "IN".ToLower();

            case SystemLanguage.Italian:
                return "IT".ToLower();

            case SystemLanguage.Japanese:
                return "JP".ToLower();

            case SystemLanguage.Korean:
                return "KR".ToLower();

            case SystemLanguage.Latvian:
                return "LV".ToLower();

            case SystemLanguage.Lithuanian:
                return "LT".ToLower();

            case SystemLanguage.Norwegian:
                return "NO".ToLower();

            case SystemLanguage.Polish:
                return "PL".ToLower();

            case SystemLanguage.Portuguese:
                return "PT".ToLower();

            case SystemLanguage.Romanian:
                return "RO".ToLower();

            case SystemLanguage.Russian:
                return "RU".ToLower();

            case SystemLanguage.SerboCroatian:
                return "SH".ToLower();

            case SystemLanguage.Slovak:
                return "SK".ToLower();

            case SystemLanguage.Slovenian:
                return "SL".ToLower();

            case SystemLanguage.Spanish:
                return "SP".ToLower();

            case SystemLanguage.Swedish:
                return "SV".ToLower();

            case SystemLanguage.Thai:
                return "TH".ToLower();

            case SystemLanguage.Turkish:
                return "TR".ToLower();

            case SystemLanguage.Ukrainian:
                return "UK".ToLower();

            case SystemLanguage.Unknown:
                return "EN".ToLower();

            case SystemLanguage.Vietnamese:
                return "VI".ToLower();

            default:
                return "EN".ToLower();
        }
    }
    
    private static string GetLanguage()
    {
        // An empty saved value means no language was ever stored, so the device language is used.
        string lang = PlayerPrefs.GetString("Lang", string.Empty);
        if(lang.Length <= 0)
            lang = systemLanguage();

        // Example: a Polish device gives "pl"; if "pl" is not a known language, the result becomes
        // "en".
        if(!Parameters.KnownLanguages.Contains(lang))
            lang = "en";
        return lang;
    }
    
    /// <summary>
    /// Loads synchronously from Resources instead of going through the bundle loader. When there is
    /// no resource for the chosen language, the English resource is used.
    /// </summary>
    public static void InitDefaults()
    {
        var lang = GetLanguage();
        var asset = Resources.Load<TextAsset>("localization/" + lang);
        if(!asset)
            asset = Resources.Load<TextAsset>("localization/en");
        LanguageDefaults.Init(asset.text);
        // The text has already been parsed by LanguageDefaults.Init, so the asset can be released.
        Resources.UnloadAsset(asset);
    }
    
    public static void Init(System.Action callback)
    {
        string lang = GetLanguage();
        // Same language as already loaded: there is no reload and no LanguageChanged event, only
        // the callback.
        if(currentLang == lang)
        {
            if(callback != null)
                callback();
            return;
        }
        
        LoadLanguage(lang, (langAsset) =>
        {
            // Set before parsing finishes, so an Init call for the same language made while the
            // job runs takes the early return above.
            currentLang = lang;
            
            // The text is taken into a string before the asset is unloaded on the next line.
            var data = langAsset.text;
            Resources.UnloadAsset(langAsset);

            ThreadHelper.WaitJob(()=>
            {
                Language.initialize(data);
                // Reads these Language members inside the job, right after parsing, so whatever
                // their getters compute is done as part of the job rather than at first use later.
                var o = Language.ReportsMoreDetailed_Dialogs.BonusesList;
                o = Language.Hero_Skills.Name;
                o = Language.Hero_Skills.Description;
                o = Language.Buildings.Name;
                o = Language.Buildings.Description_short;
                o = Language.Buildings.Description_full;
                o = Language.Vip_Bonuses_Screen.BonusList;
                o = Language.Tasks.Title;
                o = Language.Quests.QuestsName;
                o = Language.Quests.Quests_Description;
                o = Language.Units.Name;
                o = Language.Units.Description_short;
                o = Language.Units.Description_full;
                o = Language.Armors.Armors_Name;
                o = Language.Researches.Name;
                o = Language.Researches.Description_tech;
                o = Language.Items.Name;
                o = Language.Items.Description_art;
                o = Language.Items.Description_tech;
            }, ()=>
            {
                // Runs after the job: the caller's callback first, then the LanguageChanged
                // listeners.
                if(callback != null)
                    callback();
                if(LanguageChanged != null)
                    LanguageChanged();
            });
        });
    }
    
    /// <summary>
    /// Loads "localization/&lt;lang&gt;.unity3d" through Bundles.Configs and passes its TextAsset
    /// to action. The bundle asset is unloaded right after action returns, so action must take what
    /// it needs before then.
    /// </summary>
    public static void LoadLanguage(string lang, System.Action<TextAsset> action)
    {
        string languagePath = "localization/" + lang + ".unity3d";
        var loader = Bundles.Configs;
        loader.Load(new LoadWaiter<TextAsset>()
        {
            Preload = false,
            sender = CoreBase.Instance,
            Callback = (langAsset)=>
        {
            action(langAsset);
            Bundles.Configs.UnloadAsset(languagePath, false);
        }}, languagePath, false, 1);
    }
    
    /// <summary>
    /// Loads nothing itself: it saves the code under "Lang" and restarts through
    /// CoreBase.BeginGame, and the next Init or InitDefaults call reads the new value through
    /// GetLanguage.
    /// </summary>
    public static void ChangeLanguage(string lang)
    {
        PlayerPrefs.SetString("Lang", lang);
        CoreBase.Instance.BeginGame();
    }
}

/*
 * Holds a small built-in set of strings for maintenance, error, update and free-space screens,
 * read by key from one parsed JSON document. Each nested class exposes getters that look up _json
 * on every call, and the static properties hold one instance of each. Init must run before any
 * use, because the static properties stay null until then. Later Init calls replace _json, so the
 * existing instances return the new document's values without being recreated.
 */
using SimpleJson;
using UnityEngine;

public class LanguageDefaults
{
    /// <summary>
    /// Shared by all four nested classes and replaced by each Init call.
    /// </summary>
    private static JSONNode _json;

    public class XMaintenance
    {
        /// <summary>
        /// Values are not cached: each read indexes the current _json, so a reload through Init is
        /// seen here at once.
        /// </summary>
        public string Caption { get { return _json["id1"];}}
        public string TextOfTechnicalWorksPart1{ get { return _json["id101"];}}
        public string TextOfTechnicalWorksPart2{ get { return _json["id102"];}}
        public string TextOfTechnicalWorksPart3{ get { return _json["id103"];}}
        public string TextOfTechnicalWorksPart4{ get { return _json["id104"];}}
        public string TextOfTechnicalWorksPart5{ get { return _json["id105"];}}
        public string OutdateCaption { get { return _json["id4"];}}
        public string OutdateDescription { get { return _json["id5"];}}
        public string OutdateActionDescription { get { return _json["id6"];}}
        public string OutdateButton { get { return _json["id7"];}}
    }

    public static XMaintenance Maintenance
    {
        get;
        private set;
    }

    public class XCommon
    {
        public string GameError { get { return _json["id8"];}}
        public string DefaultGameErrorDescription { get { return _json["id11"];}}
        public string ConnectionError { get { return _json["id12"];}}
        public string DefaultConnectionErrorDescription1 { get { return _json["id13"];}}
        public string DefaultConnectionErrorDescription2 { get { return _json["id14"];}}
        public string ExceptionErrorCode { get { return _json["id15"];}}
        public string TutorialErrorCode { get { return _json["id20"];}}
        public string Close { get { return _json["id21"];}}
        public string TimerHour { get { return _json["id22"];}}
        public string TimerMinute { get { return _json["id23"];}}
        public string Restart { get { return _json["id24"];}}
        public string ContactSupport { get { return _json["id34"];}}
    }

    public static XCommon Common
    {
        get;
        private set;
    }

    public class XUpdate
    {
        public string Caption { get { return _json["id25"];}}
        public string CommonText { get { return _json["id26"];}}
        public string AdditionalTextWhenUpdateNotRequired { get { return _json["id27"];}}
        public string AdditionalTextWhenUpdateIsRequired { get { return _json["id28"];}}
        public string Yes { get { return _json["id29"];}}
        public string No { get { return _json["id30"];}}
        public string Update { get { return _json["id31"];}}
    }

    public static XUpdate Update
    {
        get;
        private set;
    }

    public class XFreeSpace
    {
        public string Attention { get { return _json["id32"];}}
        public string Description { get { return _json["id9"];}}
        public string DescriptionWithMb { get { return _json["id33"];}}
        public string Code { get { return _json["id10"];}}
    }

    public static XFreeSpace FreeSpace
    {
        get;
        private set;
    }

    /// <summary>
    /// Called by LanguageInitializer.InitDefaults with the text of a localization resource.
    /// </summary>
    public static void Init(string content)
    {
        _json = JSON.Parse(content);
        // The instances only read _json, so they are created once; a non-null Maintenance means an
        // earlier Init already made all four.
        if (Maintenance != null) {
            return;
        }
        
        Maintenance = new XMaintenance();
        Common = new XCommon();
        Update = new XUpdate();
        FreeSpace = new XFreeSpace();
    }
}

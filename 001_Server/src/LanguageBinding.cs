/*
 * Sets the text of a UILabel on the same object to a localized string found by reflection:
 * Category names a public static field of Language, and Word names a method or property of that
 * field's value. It translates in Start and again on every LanguageChanged event, and unsubscribes
 * in OnDestroy.
 */
using System.Reflection;
using UnityEngine;

public class LanguageBinding: MonoBehaviour
{
    public string Category = string.Empty;
    public string Word = string.Empty;
    
    void Start()
    {
        Translate();
        LanguageInitializer.LanguageChanged += LanguageChangedHandler;
    }
    
    void LanguageChangedHandler()
    {
        Translate();
    }
    
    private void Translate()
    {
        // Starts loading the stored language if it is not current yet; when that load ends
        // LanguageChanged fires and this method runs again, this time taking Init's early return.
        LanguageInitializer.Init(null);
        if(string.IsNullOrEmpty(Category) || string.IsNullOrEmpty(Word))
            return;
        var label = GetComponent<UILabel>();
        if(label == null)
            return;
        var type = typeof(Language);
        var field = type.GetField(Category);
        if(field == null || !field.IsStatic)
            return;
        var obj = field.GetValue(null);
        if(obj == null)
            return;
        var method = obj.GetType().GetMethod(Word) ?? obj.GetType().GetProperty(Word)?.GetGetMethod();
        if(method == null || method.ReturnType != typeof(string))
            return;
        var text = (string)method.Invoke(obj, null);
        label.text = text;
    }
    
    void OnDestroy()
    {
        LanguageInitializer.LanguageChanged -= LanguageChangedHandler;
    }
}

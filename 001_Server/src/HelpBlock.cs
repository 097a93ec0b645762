/// <summary>
/// The addresses of the in-game help (FAQ) pages: the settings' "faqUrl" with the language code.
/// </summary>
public static class HelpBlock
{
    public static string QuestionUrlRu
    {
        get { return string.Format(CoreBase.Params.FaqUrl, "ru"); }
    }

    public static string QuestionUrlEn
    {
        get { return string.Format(CoreBase.Params.FaqUrl, "en"); }
    }
}

/// <summary>
/// Message block on the shared text prefab, shown in the quest list when every quest is finished.
/// It stretches to fill both width and height, and its constructor sets the localized text through
/// the bound text property.
/// </summary>
public class QuestsFinishedMessageBlock : DynamicControl
{
    public EZData.Property<string> TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }

    public string Text
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    public QuestsFinishedMessageBlock() : base("Common/TextMessageBlock")
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
        Text = Language.Quests.TemporaryText_AllQuestsMade;
    }

    private EZData.Property<string> _privateTextProperty = new EZData.Property<string>();
}

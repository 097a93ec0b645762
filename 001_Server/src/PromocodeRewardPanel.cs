/// <summary>
/// Captioned window that holds the promo reward content.
/// </summary>
public class PromocodeRewardPanel : CaptionPanel
{
    public PromocodeRewardPanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.PromoCode.YouGotGiftsCaption;
        
        _content = new PromocodeRewardContent();
        AddChild(_content);
    }

    private PromocodeRewardContent _content;
}

/// <summary>
/// Captioned panel that sets the localized promo-code caption and places the promo-code content
/// inside a background control rather than directly on the panel.
/// </summary>
public class PromocodePanel : CaptionPanel
{
    public PromocodePanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.PromoCode.ActivationPromoCodeCaption;
        _bg = new BackgroundControl();
        AddChild(_bg);
        _content = new PromocodeContent();
        _bg.AddChild(_content);
    }

    private BackgroundControl _bg;
    private PromocodeContent _content;
}

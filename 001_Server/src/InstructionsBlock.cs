/// <summary>
/// Shows a fixed instructions block built from the "Promocode/InstructionsBlock" prefab. Its
/// constructor fills the bound title and body text once from the localized promo-code strings. The
/// CreateControls override only calls the base, so nothing is added beyond what the prefab holds.
/// </summary>
public class InstructionsBlock : DynamicControl
{
    public EZData.Property<string> TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }

    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> InstructionTextProperty
    {
        get
        {
            return _privateInstructionTextProperty;
        }
    }

    public string InstructionText
    {
        get
        {
            return InstructionTextProperty.GetValue();
        }
        set
        {
            InstructionTextProperty.SetValue(value);
        }
    }

    public InstructionsBlock() : base("Promocode/InstructionsBlock")
    {
        Title = Language.PromoCode.ActivationPromoCodeInstructions;
        InstructionText = Language.PromoCode.ActivationPromoCodeInstructions_Text;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
    }

    private EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private EZData.Property<string> _privateInstructionTextProperty = new EZData.Property<string>();
}

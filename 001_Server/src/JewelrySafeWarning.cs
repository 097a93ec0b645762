/// <summary>
/// What the jewellery's gem store shows while the player has no gems.
/// </summary>
public class JewelrySafeWarning : TextInfoContent
{
    public JewelrySafeWarning() : base(Language.Jewellery_Dialog.YouDontHaveAnyGems, "BuildingsPanel/Jewelry/NoJewelsWarning")
    {
    }
}

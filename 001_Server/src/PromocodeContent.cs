/*
 * Builds the promo-code window body with no prefab of its own (base gets null). It plays the
 * window sound, then stacks a 20-unit spacer, the instructions block, a 10-unit spacer and the
 * code entry block, in that order.
 */
using Braredex.Vikings.Server.API.Dictionary;
using Braredex.Vikings.Server.API;


public class PromocodeContent : DynamicControl
{
    public PromocodeContent() : base(null)
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        SoundManager.Instance.PlaySoundByName("promo_window", string.Empty);
        AddChild(new VBorderSpacingControl(20));
        
        _instructions = new InstructionsBlock();
        AddChild(_instructions);
        
        AddChild(new VBorderSpacingControl(10));
        
        _enterPromoBlock = new EnterPromocodeBlock();
        AddChild(_enterPromoBlock);
    }

    private InstructionsBlock _instructions;
    private EnterPromocodeBlock _enterPromoBlock;
}

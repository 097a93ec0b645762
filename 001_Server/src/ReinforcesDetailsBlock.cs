/*
 * A report block on a left-hand or right-hand background prefab that exposes bindable Victory and
 * ShowBack flags. ShowBack is set at construction. Victory is held in a field and only pushed into
 * its property in CreateControls, after base.CreateControls has run.
 */
using EZData;

public class ReinforcesDetailsBlock : DynamicControl
{
    private readonly bool _victory;

    public ReinforcesDetailsBlock(bool victory, bool left, bool showBack = true) : base(left ? "Mail/Report/Block/ReinforcesDetailsBlockBackgroundLeft" : "Mail/Report/Block/ReinforcesDetailsBlockBackgroundRight")
    {
      this._victory = victory;
      this.ShowBack = showBack;
    }

    public Property<bool> VictoryProperty { get; } = new Property<bool>();

    public bool Victory
    {
      get
      {
        return this.VictoryProperty.GetValue();
      }
      set
      {
        this.VictoryProperty.SetValue(value);
      }
    }

    public Property<bool> ShowBackProperty { get; } = new Property<bool>();

    public bool ShowBack
    {
      get
      {
        return this.ShowBackProperty.GetValue();
      }
      set
      {
        this.ShowBackProperty.SetValue(value);
      }
    }

    protected override void CreateControls()
    {
      base.CreateControls();
      this.Victory = this._victory;
    }
}

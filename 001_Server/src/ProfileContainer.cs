/*
 * Assembles the castle profile screen: after the top spacing, it adds the profile info block
 * (resolved through IoCSetup with the stored statistics), then the town, hero and alliance blocks,
 * in that fixed order. Each block is followed by a spacing hook that subclasses implement.
 */
using Data;

public abstract class ProfileContainer : DynamicControl
{
    /// <summary>
    /// Passed only to the profile info block.
    /// </summary>
    private readonly UserStatistic _userStatistic;

    protected abstract void TopSpacing();

    protected abstract void ProfileInfoBlockSpacing();

    protected abstract void TownInfoBlockSpacing();

    protected abstract void ProfileHeroBlockSpacing();

    protected abstract void ProfileAllianceBlockSpacing();

    protected ProfileContainer(UserStatistic userStatistic)
        : base("BuildingsPanel/Castle/ProfileContainer")
    {
        _userStatistic = userStatistic;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        TopSpacing();

        AddChild(IoCSetup.Resolve<ProfileInfoBlock>(_userStatistic));
        ProfileInfoBlockSpacing();

        AddChild(new TownInfoBlock());
        TownInfoBlockSpacing();

        AddChild(new ProfileHeroBlock());
        ProfileHeroBlockSpacing();

        AddChild(new ProfileAllianceBlock());
        ProfileAllianceBlockSpacing();
    }
}

/// <summary>
/// A screen that an item of the shop opens to say what the item lets the player change: its
/// caption and the tree's text for it. The client has no request for the change itself (no
/// rename, avatar or crest action in its server plugins), so these screens only inform.
/// </summary>
public abstract class ItemUsePanel : CaptionPanel
{
    protected abstract string CaptionText { get; }

    protected abstract string BodyText { get; }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = CaptionText;
        DynamicControl background = AddChild(new BackgroundControl());
        background.AddChild(new VBorderSpacingControl(11));
        background.AddChild(new MessageBlock(BodyText));
        background.AddChild(new VBottomBorderSpacingControl(12));
    }
}

public class ChangePlayerNamePanel : ItemUsePanel
{
    protected override string CaptionText
    {
        get { return Language.Stronghold_Dialog.Connected_Win_Name_ChangeName; }
    }

    protected override string BodyText
    {
        get { return Language.Stronghold_Dialog.WithHelpOfItemNYouAtAnyMomentCanChangeYourName + "\n" + Language.Stronghold_Dialog.EnterNewNameUpTo20Symbols; }
    }
}

public class ChangeTownNamePanel : ItemUsePanel
{
    protected override string CaptionText
    {
        get { return Language.Stronghold_Dialog.Connected_Win_Name_ChangeCityName; }
    }

    protected override string BodyText
    {
        get { return Language.Stronghold_Dialog.WithHelpOfItemNYouAtAnyTimeCanChangeNameOfYourCity + "\n" + Language.Stronghold_Dialog.EnterNewNameOfCityUpTo20Symbols; }
    }
}

public class ChangePlayerAvatarPanel : ItemUsePanel
{
    protected override string CaptionText
    {
        get { return Language.Stronghold_Dialog.Connected_Win_Name_ChangeIcon; }
    }

    protected override string BodyText
    {
        get { return Language.Stronghold_Dialog.WithHelpOfItemNYouAtAnyMomentCanChangeYourIcon; }
    }
}

/// <summary>
/// A dialog with the caption of the panel data's "caption" and a text, for the clan items.
/// </summary>
public abstract class ItemUseDialog : DynamicDialog
{
    protected ItemUseDialog() : base("EmptyDialogWithShading", new Point(570, 400))
    {
    }

    protected abstract string BodyText { get; }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new DialogCaptionControl(Data.Get<string>("caption")));
        DynamicControl background = AddChild(new ModalBackground());
        background.AddChild(new VBorderSpacingControl(11));
        background.AddChild(new MessageBlock(BodyText));
        background.AddChild(new VBottomBorderSpacingControl(12));
    }
}

public class AllianceChangeNameDialog : ItemUseDialog
{
    protected override string BodyText
    {
        get { return Language.Alliance_PlayerIn_ChangeName_Screen.WithHelpOfItemChangeClanNameYouCanChangeTagAndClanName; }
    }
}

/// <summary>
/// The clan crest item; the panel data also carries the clan's "gerb" and "saveGerb".
/// </summary>
public class AllianceCrestEditDialog : ItemUseDialog
{
    protected override string BodyText
    {
        get { return Language.Alliance_PlayerIn_Dialog.EditClanEmblem; }
    }
}

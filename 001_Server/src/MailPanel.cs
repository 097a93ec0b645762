using System.Collections.Generic;
using Data;

/// <summary>
/// The player's mailbox: the letters and reports held (MailManager), newest first, each with its
/// subject or report caption and its time; a report's button opens ReportMailPanel. While the
/// server holds more than it sent, "show more" at the end asks for the next part. The list is
/// filled again whenever mails come.
/// </summary>
public class MailPanel : CaptionPanel
{
    private Scroll _scroll;

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Mail_Dialog.Win_Name;
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        _scroll = new Scroll();
        _scroll.IsFlexibleHeight = true;
        background.AddChild(_scroll);
        AddChild(new VBottomBorderSpacingControl(7));
        FillList();
        CoreBase.Game.MailManager.Changed += FillList;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.MailManager.Changed -= FillList;
    }

    private void FillList()
    {
        var texts = Language.Mail_Dialog;
        _scroll.CleanChilds();
        List<MailData> mails = CoreBase.Game.MailManager.GetMails();
        foreach (MailData mail in mails)
        {
            string time = mail.Date.ToString("dd.MM.yyyy HH:mm");
            if (mail.Report == null)
            {
                _scroll.AddChild(new TextWithOrnament(mail.Subject + " " + time));
                continue;
            }
            PanelData data = new PanelData();
            data.Set("mail", mail.Report);
            var row = new TextWithOrnamentAndButton(ReportCaption(mail.Report) + " " + time, texts.ShowMoreDetailed);
            row.Clicked += () => PanelManager.Instance.OpenPanel(typeof(ReportMailPanel), data);
            _scroll.AddChild(row);
        }
        if (mails.Count == 0)
        {
            _scroll.AddChild(new TextInfoContent(texts.NoLetters));
        }
        if (mails.Count < CoreBase.Game.MailManager.TotalCount)
        {
            var more = new LoadMoreControl(texts.ShowFullList, texts.LoadingMessages);
            more.Clicked += () =>
            {
                more.IsWaiting = true;
                CoreBase.Server.Mail.GetMails(mails.Count);
            };
            _scroll.AddChild(more);
        }
    }

    /// <summary>
    /// A report's caption: the fight and whether the player won it (the report's result is the
    /// mail owner's, as the report blocks read it).
    /// </summary>
    private static string ReportCaption(ReportMailData report)
    {
        var texts = Language.Mail_Dialog;
        if (report.Battle == null)
        {
            return Language.InvadersReport_Dialog.HeroFigthWithInvaders;
        }
        bool won = report.Battle.ResultType == BattleResultType.Win;
        if (report.Type == MailType.Spy)
        {
            return report.IsAttackerMine ? (won ? texts.SuccessfulEspionage : texts.UnsuccessfulEspionage)
                : (won ? texts.YouExposedEspionage : texts.EnemySuccessfullyConductedEspionage);
        }
        return report.IsAttackerMine ? (won ? texts.SuccessfulAttack : texts.UnsuccessfulAttack)
            : (won ? texts.SuccessfulDefense : texts.UnsuccessfulDefense);
    }
}

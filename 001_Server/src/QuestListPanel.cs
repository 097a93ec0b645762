/*
 * Shows the player's quest list. A fixed frame comes from a resolved helper: borders, a
 * recommended-quest slot and its separator. It surrounds a scroll rebuilt from the user's quest
 * data. CreateControls builds the frame, fills it once, subscribes to quest manager changes, then
 * raises Created; Clean unsubscribes. Each change cancels any pending rebuild and schedules a new
 * one for the next frame under the same key, so several changes in one frame cause a single
 * rebuild.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;


public class QuestListPanel : CaptionPanel
{
    public event EmptyHandler Created;

    public QuestListPanel()
    {
    }

    protected override void CreateControls() 
    {
        base.CreateControls();

        _helper = IoCSetup.Resolve<IQuestListPanelHelper>();

        DontCleanPanel = true;
        Caption = Language.Quests_Dialog.Win_Name;

        PrepareControls();
        UpdateQuests();

        CoreBase.Game.QuestManager.Changed += QuestManagerOnChanged;

        if (Created != null)
        {
            Created();
        }

    }

    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.QuestManager.Changed -= QuestManagerOnChanged;
    }

    private void QuestManagerOnChanged(Data.QuestEventData questEventData, QuestChangedType type)
    {
        Helper.StopWait("QuestListPanel.QuestManagerOnChanged");
        Helper.Wait1Frame(UpdateQuests, "QuestListPanel.QuestManagerOnChanged");
    }

    private void PrepareControls()
    {
        _background = AddChild(new BackgroundControl());
        _helper.AddTopBorder(_background);
        
        _helper.AddRecommendedQuest(_background);
        _recommendedSeparator = _helper.AddRecommendedSeparator(_background);

        _message = _background.AddChild<QuestsFinishedMessageBlock>();
        _message.Visible = false;
        
        _scroll =_background.AddChild<Scroll>();
        
        _helper.AddBottomBorder(_background);
    }

    private void UpdateQuests()
    {
        // When every quest is done, the scroll is hidden and the message is shown instead, and the
        // list is not rebuilt; otherwise the list shows again.
        if (CoreBase.Game.User.Quests.IsAllQuestsFinished)
        {
            _scroll.Visible = false;
            _message.Visible = true;
            return;
        }
        
        if (CoreBase.Game == null ||
            CoreBase.Game.User == null)
        {
            return;
        }

        _scroll.Visible = true;
        _message.Visible = false;

        LockUpdate(true);
        
        var quests = CoreBase.Game.User.Quests;

        if (quests.Recommended != null)
        {
            // The recommended item is reused through SetContent once it exists. On the first fill
            // it is created and added to the background with the separator passed along.
            bool done = quests.GetQuestStatus(quests.Recommended.Id) == QuestStatus.Completed;

            if (_recommended != null)
            {
                _recommended.SetContent(quests.Recommended, done, false, string.Empty);
            }
            else
            {
                _recommended = _background.AddChild(new QuestListItem(quests.Recommended, done, false, string.Empty), _recommendedSeparator);
            }
        }

        // The scroll position is saved before the children are cleared and restored after the
        // rebuild, so the list stays where the user left it.
        _scroll.SavePosition(string.Empty);

        _scroll.CleanChilds();

        // The completed list is copied, so removing entries here leaves quests.Completed
        // unchanged.
        var finishedQuests = new List<DictionaryInfo.QuestBase>(quests.Completed);

        //CSharp4497: Do no show tutorial quest
        for (var i = finishedQuests.Count - 1; i >= 0; i--)
        {
            // The scan runs from the end and removes only the last tutorial entry found, then
            // stops.
            if (finishedQuests[i].Id == (int)QuestId.Tutorial)
            {
                finishedQuests.RemoveAt(i);
                break;
            }
        }

        if (finishedQuests.Count > 0)
        {
            _scroll.AddChild(new QuestListCategory(Language.Quests_Dialog.Done, _helper.completedIconName, true));
            _scroll.AddChild(new VBorderSpacingControl(_helper.spaceBetweenItems));

            // At most five completed quests are listed, in list order. The check below skips any
            // tutorial entry still left; a skipped quest does not count toward the five.
            int added = 0;

            foreach (var quest in finishedQuests)
            {
                if (added == 5) {break;}
                if (quest.Id == (int)QuestId.Tutorial) {continue;}
                
                _scroll.AddChild(new QuestListItem(quest, true, true, _helper.completedIconName));
                _scroll.AddChild(new VBorderSpacingControl(_helper.spaceBetweenItems));

                ++added;
            }
        }

        // One section is built per QuestCategory value, in enum order. A category gets a heading
        // only if at least one of its quests is not completed.
        var categories = Enum.GetValues(typeof (QuestCategory));

        for (var c = 0; c < categories.Length; ++c)
        {
            var category = (QuestCategory) categories.GetValue(c);
            var categoryQuests = quests[category];
            int count = 0;

            foreach (var quest in categoryQuests)
            {
                if (CoreBase.Game.User.Quests.GetQuestStatus(quest.Id) != QuestStatus.Completed)
                {
                    count++;
                }
            }
            
            if (count == 0) {continue;}

            //Add category title
            var icon = _helper.categoryIconNames.ContainsKey(category)
                ? _helper.categoryIconNames[category]
                : string.Empty;
            
            // The heading text is looked up by the category's integer value. The icon is empty
            // when the helper has no entry for the category.
            _scroll.AddChild(new QuestListCategory(Language.Quests_Dialog.QuestsCategory[(int) category], icon, false));
            _scroll.AddChild(new VBorderSpacingControl(_helper.spaceBetweenItems));

            foreach (var quest in categoryQuests)
            {
                if (CoreBase.Game.User.Quests.GetQuestStatus(quest.Id) == QuestStatus.Completed) { continue; }
                //CSharp4497: Do not show tutorial quest
                if (quest.Id == (int)QuestId.Tutorial) { continue; }

                // Open quests use their category's icon, while the completed ones listed above use
                // the helper's completed icon.
                _scroll.AddChild(new QuestListItem(quest, true, false, icon));
                _scroll.AddChild(new VBorderSpacingControl(_helper.spaceBetweenItems));
            }
        }
        
        LockUpdate(false);
        _scroll.RestorePosition(string.Empty);
    }

    private DynamicControl _background;
    private QuestListItem _recommended;
    private DynamicControl _recommendedSeparator;
    private DynamicControl _message;
    private Scroll _scroll;

    private IQuestListPanelHelper _helper;
}

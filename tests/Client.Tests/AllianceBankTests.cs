/*
 * Drives alliance, bank, promo code, kingdoms battle, profile, quest and task screens through
 * PanelManager and checks what they show and send. Each test feeds server messages with Push and
 * runs frames with EngineFixture. It then reads the open panel through Active and its parts
 * through Find and FindAll. Outgoing requests are checked as text in ServerLog, and billing
 * reports as the newest entry of BillingStatistics.Events. Many asserts depend on the order of
 * steps, since a panel shows only what was pushed before or while it is open.
 */
using System;
using System.Linq;
using SimpleJson;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The alliance screens and store, the bank, the promo code, the kingdoms battle, the profile and
    /// rating rows, the quests and the tasks, on the running program with the stand-in server's player.
    /// </summary>
    public class AllianceBankTests : GameTest
    {
        /// <summary>
        /// The newest billing report; LINQ's Last throws if no event was recorded, so read it only
        /// after an action that reports.
        /// </summary>
        private static JSONClass LastStatistics => BillingStatistics.Events.Last();

        /// <summary>
        /// Opens a panel and runs two frames so it is built before the test reads it, then returns
        /// whatever panel is on top, which may differ from the one asked for.
        /// </summary>
        private static DynamicPanel Open(Type panel, PanelData data)
        {
            PanelManager.Instance.OpenPanel(panel, data);
            EngineFixture.RunFrames(2);
            return Active;
        }

        /// <summary>
        /// Opens the alliance panel, fails the test unless that is what appeared, and then runs the
        /// given click, such as a tab, on it. Two more frames let the panel the click opens be
        /// built.
        /// </summary>
        private static DynamicPanel OpenAlliance(Action<AlliancePanel> click)
        {
            click(Assert.IsType<AlliancePanel>(Open(typeof(AlliancePanel), new PanelData())));
            EngineFixture.RunFrames(2);
            return Active;
        }

        /// <summary>
        /// Three offers shared by the bank tests. Ids 7 and 8 have tp 1 and id 9 has tp 3. Id 8
        /// carries am 150 and a tp 4 present worth 300, and id 9 carries ap 10.
        /// </summary>
        private const string Offers = "{\"e\":\"prp.add\",\"lst\":[{\"id\":7,\"pid\":\"gold_1\",\"tp\":1,\"m\":500,\"pr\":2,\"prs\":[]},"
            + "{\"id\":8,\"pid\":\"gold_2\",\"tp\":1,\"m\":1000,\"am\":150,\"pr\":5,\"prs\":[{\"tp\":4,\"v\":300,\"id\":2}]},"
            + "{\"id\":9,\"pid\":\"special\",\"tp\":3,\"m\":2000,\"ap\":10,\"pr\":1,\"prs\":[{\"tp\":2,\"v\":5}]}]}";

        [Fact]
        public void PromoCodeIsSentOnlyWhenTypedAndItsRewardSumsTheGold()
        {
            // With an empty clipboard the paste button must start off.
            KeyboardWrapper.Instance.Clipboard = null;
            var block = Find<EnterPromocodeBlock>(Open(typeof(PromocodePanel), new PanelData()));
            Assert.False(block.CanPaste);
            // Nothing is typed yet, so this Activate must not send anything. The later
            // Assert.Single allows exactly one act.prm line.
            block.Activate();
            KeyboardWrapper.Instance.Clipboard = "PASTED";
            // The clipboard is only seen as pasteable after the focus event and a frame have run.
            Engine.SendApplicationFocus(true);
            EngineFixture.RunFrames(1);
            Assert.True(block.CanPaste);
            block.PromoInput = "VIKING1";
            EngineFixture.RunFrames(1);
            KeyboardWrapper.Instance.Clipboard = null;
            Assert.False(block.CanPaste);
            Assert.True(block.CanSubmit);
            block.Activate();
            RunUntil(() => Active is PromocodeRewardPanel);
            // Only one outgoing act.prm line may exist, and it must carry the typed code as p.
            Assert.Contains("\"p\":\"VIKING1\"", Assert.Single(ServerLog.Split('\n'), line => line.Contains("<- [{\"e\":\"act.prm\"")));
            PanelManager.CloseAll();
            // The two tp 2 rewards add up to the money shown, 100 + 250 = 350. The tp 4 reward
            // becomes one bonus row, shown as "+500".
            Push("{\"e\":\"prm.suc\",\"prs\":[{\"tp\":2,\"v\":100},{\"tp\":2,\"v\":250},{\"tp\":4,\"v\":500,\"id\":1}]}");
            var reward = Find<PromocodeRewardContent>(Assert.IsType<PromocodeRewardPanel>(Active));
            Assert.True(reward.IsActive);
            Assert.Equal("350", reward.Money);
            Assert.Equal("+500", Assert.Single(FindAll<BankBonusItem>(reward)).Value);
        }

        [Fact]
        public void BankListsOffersByKindAndClosesAfterAPurchase()
        {
            Push(Offers);
            // The bank is opened with -1 after the offers are pushed, so it is built from them.
            PanelManager.OpenBank(-1);
            EngineFixture.RunFrames(2);
            var offers = FindAll<BankOffer>(Assert.IsType<BankPanel>(Active));
            // The rows come out as 9, 8, 7, the reverse of the order in the message. Offer 9, with
            // tp 3, leads.
            Assert.Equal(new[] { 9, 8, 7 }, offers.ConvertAll(o => o.ProposalId));
            Assert.Single(FindAll<BankRefreshOffersControl>(Active));
            // m 2000 is shown with a thousands separator and ap 10 as "+10%".
            Assert.Equal("2,000", offers[0].Money);
            Assert.Equal("+10%", offers[0].AdditionalPercentage);
            // The buy is done only after bot.pvd has been sent.
            RunUntil(() => ServerLog.Contains("\"e\":\"bot.pvd\""));
            // Buying offer 8 records a purchase report whose paid flag is false until the server
            // answers.
            offers[1].Buy();
            Assert.Equal("purchase", LastStatistics["e"].Value);
            Assert.False(LastStatistics["paid"].AsBool);
            // bnk.pur closes the bank and writes no other report type after the purchase.
            Push("{\"e\":\"bnk.pur\"}");
            Assert.False(Active is BankPanel);
            Assert.Equal("purchase", LastStatistics["e"].Value);
        }

        [Fact]
        public void BankWithoutRegularOffersClosesOnceTheGoldSufficesAndReportsTheClose()
        {
            Push(Offers);
            // Asked with 600 and true, the bank shows only the tp 3 offer, id 9.
            PanelManager.OpenBank(600, true);
            EngineFixture.RunFrames(2);
            Assert.Equal(9, Assert.Single(FindAll<BankOffer>(Active)).ProposalId);
            // 550 is below the 600 asked for, so the bank stays open. 600 is enough, so reaching
            // the amount exactly closes it and reports bank_close.
            Push("{\"e\":\"usr.upd\",\"m\":550}");
            Assert.IsType<BankPanel>(Active);
            Push("{\"e\":\"usr.upd\",\"m\":600}");
            Assert.False(Active is BankPanel);
            Assert.Equal("bank_close", LastStatistics["e"].Value);
            PanelManager.OpenBank();
            EngineFixture.RunFrames(2);
            // Going back from a bank opened with no arguments adds exactly one bank_close report,
            // which lists all three offers.
            int count = BillingStatistics.Events.Count;
            PanelManager.Back();
            Assert.Equal(count + 1, BillingStatistics.Events.Count);
            Assert.Equal("bank_close", LastStatistics["e"].Value);
            Assert.Equal(3, LastStatistics["offers"].Count);
        }

        [Fact]
        public void OfferDetailsShowTheExtraGoldAndEveryPresent()
        {
            Push(Offers);
            PanelData data = new PanelData();
            data.Set("caption", "Items");
            // The details dialog is given offer 8 itself, taken from the player's proposals filled
            // by the push above.
            data.Set("proposal", CoreBase.Game.User.Proposals.First(p => p.ProposalId == 8));
            var details = Find<BankOfferDetailInfoControl>(Open(typeof(BankFullPresentsListDialog), data));
            Assert.Equal("1,000", details.MoneyValue);
            Assert.NotNull(Find<BankAdditionalGoldBlock>(details));
            // Only the single tp 4 present of offer 8 appears, as "+300". The block for its am 150
            // is present too.
            Assert.Equal("+300", Assert.Single(FindAll<BankBonusItem>(details)).Value);
            PanelManager.Back();
            // Closing the details also reports bank_close, and the report names offer 8 first.
            Assert.Equal("bank_close", LastStatistics["e"].Value);
            Assert.Equal(8, LastStatistics["offers"][0]["id"].AsInt);
        }

        [Fact]
        public void AllianceWallListsNewestFirstAndLeadersModerate()
        {
            // The player's ar is set to 5 before the alliance, whose leader ld has id 1, is
            // pushed.
            Push("{\"e\":\"usr.upd\",\"ar\":5}");
            Push("{\"e\":\"aln.upd\",\"lst\":[{\"id\":7,\"tg\":\"VKG\",\"n\":\"Northmen\",\"gb\":\"1;1;0;0\",\"ld\":{\"id\":1,\"loc\":{\"x\":1,\"y\":1,\"z\":1}}}]}");
            var wall = Find<AllianceWallPanelContent>(OpenAlliance(p => p.WallClick()));
            // The wall's messages are pushed only after the wall has asked for them with act.awl.
            RunUntil(() => ServerLog.Contains("\"e\":\"act.awl\""));
            Push("{\"e\":\"awl.inf\",\"aid\":7,\"lst\":[{\"k\":\"a\",\"usr\":{\"id\":1,\"n\":\"Me\"},\"t\":1000,\"msg\":\"hello\"},"
                + "{\"k\":\"b\",\"usr\":{\"id\":2,\"n\":\"Bob\"},\"t\":2000,\"msg\":\"hi\"}]}");
            var rows = FindAll<AllianceWallMessageControl>(wall);
            var bar = Find<AllianceWallInteractiveBlockControl>(wall);
            // Newest first: "hi" at t 2000 comes before "hello" at t 1000.
            Assert.Equal(new[] { "hi", "hello" }, rows.ConvertAll(r => r.Message));
            // Bob's row (user 2) offers a checkbox but no remove button, while the row of user 1
            // offers remove.
            Assert.True(rows[0].CheckboxEnable && !rows[0].RemoveButtonEnable && rows[1].RemoveButtonEnable);
            rows[0].CheckboxClick();
            Assert.Equal(2, bar.BlockState);
            // The leading and trailing spaces are trimmed; the log must show "new text".
            wall.MessageText = "  new text ";
            wall.SendClick();
            RunUntil(() => ServerLog.Contains("\"msg\":\"new text\""));
            // Deleting key b leaves only "hello", and the action bar state goes from 2 back to 1.
            Push("{\"e\":\"awl.del\",\"aid\":7,\"lst\":[\"b\"]}");
            Assert.Equal("hello", Assert.Single(FindAll<AllianceWallMessageControl>(wall)).Message);
            Assert.Equal(1, bar.BlockState);
            PanelManager.CloseAll();
            // The same alliance now has leader id 2, and with that the player can no longer write
            // on a reopened wall.
            Push("{\"e\":\"aln.upd\",\"lst\":[{\"id\":7,\"tg\":\"VKG\",\"n\":\"Northmen\",\"gb\":\"1;1;0;0\",\"ld\":{\"id\":2,\"loc\":{\"x\":1,\"y\":1,\"z\":2}}}]}");
            wall = Find<AllianceWallPanelContent>(OpenAlliance(p => p.WallClick()));
            Assert.False(Find<AllianceWallInteractiveBlockControl>(wall).CanWriteMessage);
        }

        [Fact]
        public void AllianceStoreBuysWithinTheStockAndTheCatalogNeedsValour()
        {
            // The player gets 1000 lp and item 14 a stock of 5.
            Push("{\"e\":\"usr.upd\",\"lp\":1000}");
            Push("{\"e\":\"ami.upd\",\"lst\":[{\"id\":14,\"c\":5}]}");
            var store = Find<AllianceMarketContent>(OpenAlliance(p => p.StoreClick()));
            var cards = FindAll<AllianceMarketItem>(store);
            // Item 14 appears twice. Only the first card can be bought, and the second can be
            // neither bought nor ordered.
            Assert.Equal(new[] { 14, 14 }, cards.ConvertAll(c => c.Item.Id));
            Assert.Equal(5, cards[0].Count);
            Assert.Equal("loyalnost", cards[0].IconName);
            Assert.True(cards[0].BuyButtonVisible);
            Assert.False(cards[1].BuyButtonVisible || cards[1].OrderButtonVisible);
            cards[0].Buy();
            EngineFixture.RunFrames(2);
            var order = Find<AllianceMarketOrderBlock>(Assert.IsType<AllianceMarketOrderPanel>(Active));
            // Both direct entry and the plus button stop at the stock: 9 becomes 5, and 1 plus
            // eight clicks is still 5.
            order.SelectedItemsNumber = 9;
            Assert.Equal(5, order.SelectedItemsNumber);
            order.SelectedItemsNumber = 1;
            Enumerable.Range(0, 8).ToList().ForEach(i => order.PlusClick());
            Assert.Equal(5, order.SelectedItemsNumber);
            // The price text reads 500 against the player's 1,000, inside the markup the code
            // writes around it.
            Assert.Equal("[ffe49c]500/[febe72]1,000[-][-]", order.Price);
            order.Buy();
            RunUntil(() => ServerLog.Contains("\"e\":\"act.aib\""));
            // The buy sends act.aib with c 5 and leaves the store on top.
            Assert.Contains("\"c\":5", ServerLog);
            Assert.IsType<AllianceMarketPanel>(Active);
            cards[1].Order();
            EngineFixture.RunFrames(2);
            order = Find<AllianceMarketOrderBlock>(Active);
            // An order starts at 0 items. Ordering 0 shows an alert and sends no act.aio.
            Assert.Equal(0, order.SelectedItemsNumber);
            order.Order();
            Assert.IsType<AlertDialog>(Active);
            Assert.DoesNotContain("act.aio", ServerLog);
        }

        [Fact]
        public void AllianceApplicationsStatisticsAndMembersFollowTheServer()
        {
            Push("{\"e\":\"usr.upd\",\"ar\":5}");
            DynamicPanel panel = Open(typeof(AlliancePanel), new PanelData());
            var requests = Find<AllianceRequestsPanelContent>(panel);
            RunUntil(() => ServerLog.Contains("\"e\":\"act.arq\""));
            string list = "\"lst\":[{\"k\":\"r1\",\"tp\":4,\"t\":100,\"usr\":{\"id\":5,\"n\":\"Eve\"}},"
                + "{\"k\":\"r2\",\"tp\":4,\"t\":200,\"usr\":{\"id\":6,\"n\":\"Ulf\"}},{\"k\":\"r3\",\"tp\":1,\"t\":300}]";
            // The same list is pushed twice but makes one row per key. r3, with tp 1, gets no row,
            // and r2 (t 200) comes before r1 (t 100).
            Push("{\"e\":\"arq.inf\"," + list + "}");
            Push("{\"e\":\"arq.inf\"," + list + "}");
            Assert.Equal(new[] { "r2", "r1" }, FindAll<AllianceRequestsControl>(requests).ConvertAll(r => r.Request.Key));
            // Deleting the same keys empties the list and brings up the message block instead.
            Push("{\"e\":\"arq.del\"," + list + "}");
            Assert.Empty(FindAll<AllianceRequestsControl>(requests));
            Assert.NotNull(Find<MessageBlock>(requests));
            ((AlliancePanel)panel).StatisticsClick();
            EngineFixture.RunFrames(2);
            Push("{\"e\":\"aln.stt\",\"st\":[{\"id\":0,\"v\":900},{\"id\":1,\"v\":4},{\"id\":2,\"v\":1}]}");
            var stats = FindAll<AllianceStatisticItem>(Find<AllianceStatisticsPanelContent>(Active));
            // The third figure is 900 / 4 = 225, not the pushed 1. The rows alternate light lines.
            Assert.Equal(new[] { "900", "4", "225" }, stats.ConvertAll(s => s.CountText));
            Assert.Equal(new[] { false, true, false }, stats.ConvertAll(s => s.IsLightLine));
            PanelManager.CloseAll();
            string user = "{\"usr\":{\"id\":3,\"n\":\"Ulf\",\"al\":{\"id\":7},\"loc\":{\"x\":5,\"y\":5,\"z\":";
            // Two members, ids 3 and 4, differ only in z, which is 2 and 1.
            Push("{\"e\":\"aln.upd\",\"lst\":[{\"id\":7,\"tg\":\"VKG\",\"n\":\"Northmen\",\"mb\":[" + user + "2}}}," + user.Replace(":3,", ":4,") + "1}}}]}]}");
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings["mk"]);
            EngineFixture.RunFrames(2);
            var members = FindAll<AllianceMemberBlock>(Find<AllianceMembersHelpContent>(Active));
            AllianceMemberBlock far = members[0], near = members[1];
            // The member at z 2 is drawn faded at 0.6, and the one at z 1 at full alpha.
            Assert.Equal(0.6f, far.Instance.GetComponent<UIWidget>().alpha);
            Assert.Equal(1f, near.Instance.GetComponent<UIWidget>().alpha);
            // Tapping the faded member gives an alert. Tapping the other opens a panel assignable
            // to SendResourcesPanel.
            far.ControlClick();
            Assert.IsType<AlertDialog>(Active);
            PanelManager.Back();
            near.ControlClick();
            EngineFixture.RunFrames(2);
            Assert.IsAssignableFrom<SendResourcesPanel>(Active);
        }

        [Fact]
        public void KingdomBattleShowsTheRewardThePlayersSideFirstAndOtherWars()
        {
            // With no competition yet, the panel shows the block for not taking part.
            Assert.NotNull(Find<KingdomsCompetitionIsNotParticipateBlock>(Open(typeof(KingdomsCompetitionPanel), new PanelData())));
            PanelManager.CloseAll();
            Push("{\"e\":\"kng.add\",\"lst\":[{\"id\":1,\"n\":\"Home\",\"w\":1},{\"id\":2,\"n\":\"Foe\",\"w\":2},"
                + "{\"id\":3,\"n\":\"North\",\"w\":1},{\"id\":4,\"n\":\"South\",\"w\":1}]}");
            Push("{\"e\":\"cmp.add\",\"lst\":[{\"id\":5,\"tp\":6,\"ss\":3,\"prs\":[{\"tp\":3,\"v\":2,\"id\":1},{\"tp\":3,\"v\":3,\"id\":2}]}]}");
            // The shared pair puts kingdom 2 at 150 points and kingdom 1 at 50.
            string pair = "{\"k1\":2,\"k2\":1,\"p1\":150,\"p2\":50}";
            CoreBase.Game.User.CompetitionOpened = new Data.CompetitionData(JSON.Parse("{\"id\":5,\"ip\":" + pair + "}"));
            CoreBase.Game.User.CompetitionRating = new Data.CompetitionData(JSON.Parse(
                "{\"id\":5,\"okp\":[" + pair + "," + pair + "],\"otp\":[{\"k1\":3,\"k2\":4,\"p1\":0,\"p2\":0}]}"));
            DynamicPanel panel = Open(typeof(KingdomsCompetitionPanel), new PanelData());
            var reward = Find<KingdomsCompetitionBonusItemsBlock>(panel);
            var points = Find<KingdomsCompetitionPointsBlock>(panel);
            Assert.NotNull(reward.ItemIcon2);
            // The player's side, kingdom 1 "Home", is shown first with its 50 points. Its share is
            // 50 / (150 + 50) = 0.25.
            Assert.Equal("Home #1", points.KingdomName1);
            Assert.Equal("50", points.KingdomPoints1);
            Assert.Equal(0.25f, points.ScrollValueFirst);
            Assert.NotNull(Find<KingdomsCompetitionRatingInfoBlock>(panel));
            // The other war has 0 and 0 points and is drawn at 0.5.
            Assert.Equal(0.5f, Find<KingdomsCompetitionOtherWarsBlock>(panel).ScrollValueFirst);
            // Taking the reward sends act.kbp. The cmp.prs answer with rp true hides the reward
            // block.
            reward.TakeBtnClick();
            RunUntil(() => ServerLog.Contains("\"e\":\"act.kbp\""));
            Push("{\"e\":\"cmp.prs\",\"lst\":[{\"id\":5,\"tp\":6,\"ss\":3,\"rp\":true}]}");
            Assert.False(reward.Visible);
            PanelManager.CloseAll();
            PanelData data = new PanelData();
            data.Set("competition", CoreBase.Game.User.Competitions[5]);
            Open(typeof(DailyQuestBonusDialog), data);
            // Removing competition 6 leaves the dialog for 5 open, and removing 5 closes it.
            Push("{\"e\":\"cmp.del\",\"lst\":[{\"id\":6}]}");
            Assert.IsType<DailyQuestBonusDialog>(Active);
            Push("{\"e\":\"cmp.del\",\"lst\":[{\"id\":5}]}");
            Assert.False(Active is DailyQuestBonusDialog);
            // With a single reward left the block still builds, without a second item.
            PanelManager.CloseAll();
            Push("{\"e\":\"cmp.add\",\"lst\":[{\"id\":5,\"tp\":6,\"ss\":3,\"prs\":[{\"tp\":3,\"v\":2,\"id\":1}]}]}");
            panel = Open(typeof(KingdomsCompetitionPanel), new PanelData());
            Assert.Null(Find<KingdomsCompetitionBonusItemsBlock>(panel).ItemIcon2);
            // A tap on an opponent the client doesn't know opens nothing.
            PanelManager.CloseAll();
            // Kingdom 9 is in no kng.add list, so tapping it on either block must leave this panel
            // on top.
            CoreBase.Game.User.CompetitionOpened = new Data.CompetitionData(JSON.Parse("{\"id\":5,\"ip\":{\"k1\":9,\"k2\":1,\"p1\":1,\"p2\":1}}"));
            CoreBase.Game.User.CompetitionRating = new Data.CompetitionData(JSON.Parse("{\"id\":5,\"okp\":[{\"k1\":9,\"p1\":1},{\"k1\":1,\"p1\":1}]}"));
            panel = Open(typeof(KingdomsCompetitionPanel), new PanelData());
            Find<KingdomsCompetitionPointsBlock>(panel).KingdomClick2();
            Find<KingdomsCompetitionRatingInfoBlock>(panel).KingdomClick2();
            Assert.Same(panel, Active);
        }

        /// <summary>
        /// The tree has no rating list; a row of it as the lists would make one.
        /// </summary>
        private sealed class RatingRow : RatingListItem
        {
            /// <summary>
            /// The base class is given the name "RatingListItem".
            /// </summary>
            public RatingRow() : base("RatingListItem")
            {
            }
            /// <summary>
            /// Calls InitGerb and ShowAlliancePanel for one alliance, as a row in a list would.
            /// </summary>
            public void Show(Data.AllianceData alliance)
            {
                InitGerb(alliance);
                ShowAlliancePanel(alliance.Id);
            }
        }

        [Fact]
        public void CastleProfileFollowsTheAllianceAndARatingRowOpensAnAlliance()
        {
            // The profile of building b1 names the alliance as "[VKG] Northmen", built from its tg
            // and n.
            var building = CoreBase.Game.User.CurrentCity.Buildings["b1"];
            PanelManager.OpenBuildingPanel(building);
            EngineFixture.RunFrames(2);
            var alliance = Find<ProfileAllianceBlock>(Find<CastleProfileContainer>(Active));
            Assert.Equal("[VKG] Northmen", alliance.AllianceName);
            // Removing alliance 7 hides its info and puts the common alliances label in its place.
            Push("{\"e\":\"aln.del\",\"lst\":[{\"id\":7}]}");
            Assert.False(alliance.AllianceInfoVisible);
            Assert.Equal((string)Language.Common.Alliances, alliance.AllianceDetailsLabel);
            PanelManager.CloseAll();
            // The item shop panel serves only as a parent for the row.
            var row = Open(typeof(ItemShopPanel), new PanelData()).AddChild(new RatingRow());
            row.Show(new Data.AllianceData(JSON.Parse("{\"id\":9,\"tg\":\"RUS\",\"n\":\"Rus\",\"gb\":\"1;1;0;0\"}")));
            // InitGerb builds both textures from gb "1;1;0;0".
            Assert.NotNull(row.IconTexture);
            Assert.NotNull(row.FormTexture);
            // The alliance panel opens only after act.ain is sent and the server answers with
            // aln.inf for id 9.
            RunUntil(() => ServerLog.Contains("\"e\":\"act.ain\""));
            Push("{\"e\":\"aln.inf\",\"id\":9,\"tg\":\"RUS\",\"n\":\"Rus\",\"gb\":\"1;1;0;0\"}");
            Assert.Equal("[RUS] Rus", Assert.IsType<EnemyAlliancePanel>(Active).Caption);
        }

        [Fact]
        public void QuestListGroupsQuestsFollowsChangesAndOpensTheAward()
        {
            DynamicPanel panel = Open(typeof(QuestListPanel), new PanelData());
            var items = FindAll<QuestListItem>(panel);
            // Quest 2 appears twice in the list, once around quest 3.
            Assert.Equal(new[] { 2, 3, 2 }, items.ConvertAll(i => i.Quest.Id));
            Assert.False(items[1].Completed);
            // Setting s 2 on quest 3 marks its row completed and keeps the order.
            Push("{\"e\":\"qst.upd\",\"lst\":[{\"id\":3,\"s\":2}]}");
            items = FindAll<QuestListItem>(panel);
            Assert.Equal(new[] { 2, 3, 2 }, items.ConvertAll(i => i.Quest.Id));
            Assert.True(items[1].Completed);
            items[0].Click();
            EngineFixture.RunFrames(2);
            var award = FindAll<BankBonusItem>(Find<QuestAwardBlock>(Assert.IsType<QuestPanel>(Active)));
            // The award rows are shown with a sign and thousands separators.
            Assert.Equal(new[] { "+50", "+1,000" }, award.ConvertAll(a => a.Value));
            PanelManager.CloseAll();
            // With every quest at s 3 the finished message is shown. The list also opens with null
            // data.
            Push("{\"e\":\"qst.upd\",\"lst\":[{\"id\":1,\"s\":3},{\"id\":2,\"s\":3},{\"id\":3,\"s\":3}]}");
            panel = Open(typeof(QuestListPanel), null);
            Assert.True(Find<QuestsFinishedMessageBlock>(panel).Visible);
        }

        [Fact]
        public void TaskListShowsTheRunningTaskAndItsSpeedupUsesAnItem()
        {
            var kinds = FindAll<TaskKindBlock>(Open(typeof(TasksPanel), new PanelData()));
            Assert.True(kinds[0].IsRunning);
            // The first kind runs a task and shows the performed text, while the second is idle.
            Assert.Equal((string)Language.Tasks_Dialog.Performed, kinds[0].Message);
            Assert.False(kinds[1].IsRunning);
            kinds[0].SpeedupClick();
            EngineFixture.RunFrames(2);
            var items = FindAll<ResourceItem>(Assert.IsType<TaskSpeedupPanel>(Active));
            // The speedup items are sorted before comparing, as the rows may come in either order.
            Assert.Equal(new[] { 1, 2 }, items.ConvertAll(i => i.Item.Id).OrderBy(id => id));
            items.First(i => i.Item.Id == 1).Use();
            // Using item 1 sends act.tsp for task t1.
            RunUntil(() => ServerLog.Contains("\"e\":\"act.tsp\""));
            Assert.Contains("\"k\":\"t1\"", ServerLog);
        }
    }
}

/*
 * Opens world locations as the map does, then walks through their dialogs by pressing buttons
 * found by their text. It checks the shown values, the questions asked before acting and the
 * commands sent. Tap shows the location dialog for a point with z of 1, Click presses a button by
 * its label, and Attack combines the two to reach the send troops panel for the town at 110:100.
 * Each step runs frames or waits on a condition, so the next panel exists before it is read.
 */
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The world map's places as the map opens them, the march sent there, the bookmarks and a
    /// foreign march's bonuses, on the running program with the stand-in server's player (Halfdan's
    /// town at 110:100 with a title, a gold mine at 105:95, a peace treaty, Halfdan's march f1 with
    /// a wall defence of 10, two bookmarks).
    /// </summary>
    public class WorldTests : GameTest
    {
        private static void Click(string buttonText)
        {
            // Find returns null when no button has that text, so a missing label fails with a null
            // reference instead of a failed assertion.
            FindAll<TextWithOrnamentAndButton>(Active).Find(b => b.ButtonText == buttonText).ButtonClick();
            RunFrames(2);
        }

        /// <summary>
        /// What the world map does when the player taps the place.
        /// </summary>
        private static WorldLocationDialog Tap(int x, int y)
        {
            // The place is looked up in the player's WorldLocations by its point.
            PanelManager.ShowWorldLocationDialog(CoreBase.Game.User.WorldLocations[new Point(x, y, 1)]);
            RunFrames(2);
            return Assert.IsType<WorldLocationDialog>(Active);
        }

        private static WorldSendTroopsPanel Attack()
        {
            Tap(110, 100);
            Click(Language.Common.Attack);
            return Assert.IsType<WorldSendTroopsPanel>(Active);
        }

        [Fact]
        public void TappedPlaceShowsItsOwnerAndHisTitle()
        {
            var owner = Find<WorldUserInfoBlock>(Tap(110, 100));

            Assert.Equal("Halfdan", owner.Name);
            Assert.Contains("1,234", owner.Power);
            Assert.Contains("Danes", owner.Alliance);
            Assert.True(owner.DignityIconVisible);
            owner.DignityClick();
            RunFrames(2);
            Assert.IsType<WorldWonderPanel>(Active);
        }

        [Fact]
        public void TroopsAndTheHeroAreSentToThePlaceAndTheBarFollowsTheChoice()
        {
            WorldSendTroopsPanel panel = Attack();
            var bar = Find<ReinforcementUnitsContent>(panel);
            var units = FindAll<WorldSendUnitItem>(panel);

            Click(Language.Common.Send);
            // Sending with no warriors selected opens a message panel whose text is read from its
            // data, and Back returns to the troop panel.
            Assert.Equal(Language.Message.YouHaveToChooseAtLeast1Warrior, Active.Data.Get<string>("text"));
            PanelManager.Back();
            units[0].SelectUnits(10);
            units[1].SelectUnits(5);
            // Selecting 10 and 5 warriors gives 15 selected out of 500 in total, and 15 / 500 =
            // 0.03 is the value the scroll bar must show.
            Assert.Equal(new[] { "15 ", " 500" }, new[] { bar.SelectedUnitsText, bar.TotalUnitsText });
            Assert.Equal(0.03f, bar.SelectedScrollValue, 4);
            Assert.True(Find<WorldSendTroopsPanel.SendHeroBlock>(panel).SendHero);
            Click(Language.Common.Send);
            // Under the peace treaty the send asks first. Yes lets act.msd go out with the city,
            // the target point, the hero flag and both unit counts.
            Find<DeactivateDefenceElements>(Assert.IsType<DeactivateDefenceDialog>(Active)).YesClick();
            RunUntil(() => ServerLog.Contains("\"e\":\"act.msd\"") && !Server.BasePlugin.IsWaitCommand);
            Assert.Contains("\"cid\":1,\"tp\":1,\"x\":110,\"y\":100,\"z\":1,\"h\":1,\"un\":[{\"id\":1,\"c\":10},{\"id\":2,\"c\":5}]", ServerLog);
            // After sending, no panel is left open.
            Assert.Null(Active);
        }

        [Fact]
        public void GoldMineShowsItsInformation()
        {
            // The mine's LocationData is kept so that its current LeftTime can be compared with
            // the shown text.
            LocationData mine = Tap(105, 95).Data.WorldLocation.Data;
            Click(Language.Common.Info);
            var time = Find<WorldGoldMineTimeEllapsedControl>(Assert.IsType<InfoDialog>(Active));

            Assert.Equal(Language.Locations_Dialog.GoldMineDisappear, time.Caption);
            // LeftTime counts seconds, as the formatting below treats it.
            Assert.InRange(mine.LeftTime, 7000, 7200);
            // The shown time updates on its own, so the test waits until it equals the current
            // LeftTime formatted the same way.
            RunUntil(() => time.Time == Helper.SecondsToString(mine.LeftTime, " "));
            Assert.NotNull(Find<WorldGoldMineKvKInfoBlock>(Active));
        }

        [Fact]
        public void AttackUnderThePeaceTreatyAsksFirstAndNoSendsNothing()
        {
            WorldSendTroopsPanel panel = Attack();
            FindAll<WorldSendUnitItem>(panel)[0].SelectUnits(10);
            Click(Language.Common.Send);
            var ask = Find<DeactivateDefenceElements>(Assert.IsType<DeactivateDefenceDialog>(Active));

            Assert.Equal(Language.Message.IfYouWillSpyOrAttackEffectOfPeaceTreatyWillEndYouSureYouWantToContinue, ask.InformationText2);
            Assert.True(ask.NoButtonVisible);
            Assert.Equal(Language.Common.Noo, ask.NoButtonText);
            // No closes the question, leaves the troop panel active, and sends no act.msd.
            ask.NoClick();
            RunFrames(2);
            Assert.Same(panel, Active);
            Assert.DoesNotContain("act.msd", ServerLog);
        }

        [Fact]
        public void BookmarksFromTheServerAreListedAndOneIsPutOnAMail()
        {
            Find<WorldUserInfoBlock>(Tap(110, 100)).DetailBtnClick();
            RunUntil(() => Active is EnemyPlayerPanel);
            Find<TabControl>(Active).SetSelectedIndex(2, false);
            MailInputFieldControl mail = Find<MailInputFieldControl>(Active);
            mail.AddMarkClick();
            // The wait ends once the user holds two bookmarks by point, before the rows are read.
            RunUntil(() => CoreBase.Game.User.BookmarksByPoint.Count == 2);
            RunFrames(2);
            var rows = FindAll<TextWithOrnamentAndButton>(Assert.IsType<BookmarksPanel>(Active));

            // The rows come in this order, Bjorn first, each showing a name and its coordinate
            // text inside a color tag.
            Assert.Equal(new[] { "[dca563]Bjorn " + Helper.CoordToUIString(new Point(120, 90, 1), true) + "[-]",
                "[dca563]Halfdan " + Helper.CoordToUIString(new Point(110, 100, 1), true) + "[-]" }, rows.ConvertAll(r => r.Text));
            // Choosing a row returns to the player panel and writes the bookmark's coordinates
            // into the mail text.
            rows[0].ButtonClick();
            Assert.IsType<EnemyPlayerPanel>(Active);
            Assert.Equal("X:120 Y:90", mail.Text);
        }

        [Fact]
        public void ForeignMarchShowsItsArmyBonuses()
        {
            // Tab 3 of the command center holds the march reports that are read here.
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings["cc"], 3);
            RunFrames(2);
            var details = Find<ReportMailDetails>(Active);
            var bonuses = Find<ReportArmyDetailsInformation>(Active);

            Assert.False(bonuses.Visible);
            // Toggling shows the bonus block and switches the button to the hide caption. The
            // single bonus, the wall defence of 10, is shown as +10%.
            details.ToggleDetails();
            Assert.True(bonuses.Visible);
            Assert.Equal(Language.CommandCenter_MarchMoreDetailed_Screen.HideBonusesOfTroop, details.Text);
            Assert.Equal("+10%", Assert.Single(FindAll<ArmyBonusItem>(bonuses)).BonusValue);
        }
    }
}

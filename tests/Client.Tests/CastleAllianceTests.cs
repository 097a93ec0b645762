/*
 * Drives the castle, hero and alliance panels through the click handlers the interface calls.
 * After each click it runs engine frames, then checks which panel is active and which requests
 * reached the server log. Requests and the other alliance's panel are waited for with RunUntil,
 * since they depend on server traffic.
 */
using System;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The castle's statistics, the hero's energy bar and the alliance's store, wall and statistics,
    /// through the clicks the player makes, on the running program with the stand-in server's player.
    /// </summary>
    public class CastleAllianceTests : GameTest
    {
        /// <summary>
        /// Invokes the handler, lets two frames pass and asserts that Active is exactly T.
        /// Assert.IsType rejects a subclass, and the returned panel is used for the next click.
        /// </summary>
        private static T Click<T>(Action click) where T : DynamicPanel
        {
            click();
            EngineFixture.RunFrames(2);
            return Assert.IsType<T>(Active);
        }

        /// <summary>
        /// Waits for the request of the key for the alliance of that id.
        /// </summary>
        private void Sent(string key, int allianceId)
        {
            // The event key and alliance id must appear as adjacent JSON fields in that order: for
            // act.awl and 7 the log must hold "e":"act.awl","aid":7.
            RunUntil(() => ServerLog.Contains("\"e\":\"" + key + "\",\"aid\":" + allianceId));
        }

        private static void OpenCastle()
        {
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings["b1"]);
            EngineFixture.RunFrames(2);
        }

        [Fact]
        public void CastleStatisticsShowTheTownsFoodProduction()
        {
            OpenCastle();
            // Takes the first statistics tile and expects it to be food, so the check depends on
            // the order of the tiles.
            ResourceStatisticsTile food = FindAll<ResourceStatisticsTile>(Active)[0];
            Assert.Equal("Food", food.Label);
            var panel = Click<ResourceStatisticsPanel>(food.Click);
            var tiles = FindAll<DetailStatistics.Tile>(panel);
            // Tiles are found by their localised label; if none matches, Find returns null and the
            // test fails with a null reference rather than an equality message.
            Assert.Equal("300", tiles.Find(t => t.Label == Language.Stronghold_Statistics_AnyResourse_Screen.ProductionPerHour).Value);
            Assert.Equal("75", tiles.Find(t => t.Label == Language.Stronghold_Statistics_AnyResourse_Screen.ProductionPerHourIncludingConsumption).Value);
        }

        [Fact]
        public void EnergyItemsShowTheHerosEnergyBar()
        {
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings["pw"], 1);
            EngineFixture.RunFrames(2);
            var panel = Click<HeroSpellPowerItemsPanel>(FindAll<HeroEquipmentBlock>(Active)[0].PlusSpellPowerClick);
            HeroSpellPowerBarControl bar = Assert.Single(FindAll<HeroSpellPowerBarControl>(panel));
            // Both values sit in one array comparison, so a failure shows the text and the
            // fraction together; 0.4 is 40 out of 100.
            Assert.Equal(new object[] { "40/100", 0.4f }, new object[] { bar.ProgressValue, bar.ScrollValue });
        }

        /// <summary>
        /// The tree has no rating list; a row of it as the lists would make one.
        /// </summary>
        private sealed class RatingRow : RatingListItem
        {
            public RatingRow() : base("RatingListItem")
            {
            }

            public void Show(int allianceId)
            {
                ShowAlliancePanel(allianceId);
            }
        }

        [Fact]
        public void AllianceStoreWallAndStatisticsOpenForTheOwnAllianceAndAnother()
        {
            OpenCastle();
            var own = Click<AlliancePanel>(FindAll<ProfileAllianceBlock>(Active)[0].ClickAllianceDetails);
            Click<AllianceMarketPanel>(own.StoreClick);
            PanelManager.Back();
            Click<AllianceWallPanel>(own.WallClick);
            Sent("act.awl", 7);
            PanelManager.Back();
            Click<AllianceStatisticsPanel>(own.StatisticsClick);
            Sent("act.ast", 7);
            // Closes every panel so the next active panel is the one opened for alliance 9.
            PanelManager.CloseAll();
            new RatingRow().Show(9);
            // Waits with RunUntil instead of fixed frames, because this panel only becomes active
            // after more than a frame or two.
            RunUntil(() => Active is EnemyAlliancePanel);
            var other = (EnemyAlliancePanel)Active;
            Click<AllianceWallPanel>(other.WallClick);
            Sent("act.awl", 9);
            PanelManager.Back();
            Click<AllianceStatisticsPanel>(other.StatisticsClick);
            Sent("act.ast", 9);
        }
    }
}

/*
 * Drives the mailbox panel that opens from the HUD mail button. The constructor opens it for every
 * test, Rows reads the row texts of the active panel in order, and OpenReport presses a report
 * row's button so that a ReportMailPanel becomes active. The tests check list order and paging,
 * where the load-more control sends an act.mlg request and disappears once every letter is shown.
 * They also check the contents of battle and monster reports, and that a mal.add pushed by the
 * host while the game runs inserts a new report at the top.
 */
using System;
using System.Collections.Generic;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The mailbox opened by the HUD's mail button and the reports it opens, on the running program
    /// with the stand-in server's mail.
    /// </summary>
    public class MailTests : GameTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with the mailbox open
        /// and two frames already run.
        /// </summary>
        public MailTests()
        {
            Ngui.gui.Common.MailClick();
            RunFrames(2);
        }

        /// <summary>
        /// Report rows start with the "[dca563]" colour tag; plain letters start with their sender
        /// and text.
        /// </summary>
        private static List<string> Rows() => FindAll<TextWithOrnament>(Active).ConvertAll(row => row.Text);

        private static DynamicPanel OpenReport(int row)
        {
            ((TextWithOrnamentAndButton)FindAll<TextWithOrnament>(Active)[row]).ButtonClick();
            RunFrames(2);
            return Assert.IsType<ReportMailPanel>(Active);
        }

        [Fact]
        public void MailboxListsMailNewestFirstAndShowMoreFetchesTheNextPart()
        {
            Assert.Equal((string)Language.Mail_Dialog.Win_Name, Assert.IsType<MailPanel>(Active).Caption);
            List<string> rows = Rows();
            Assert.Equal(3, rows.Count);
            Assert.StartsWith("[dca563]" + Language.Mail_Dialog.SuccessfulDefense + " ", rows[0]);
            Assert.StartsWith("[dca563]" + Language.InvadersReport_Dialog.HeroFigthWithInvaders + " ", rows[1]);
            Assert.StartsWith("Bjorn: the alliance gathers at dawn ", rows[2]);

            // Three rows are shown at first. The request's o of 3 equals the number already
            // listed, and once the next two arrive the load-more control is removed.
            FindAll<LoadMoreControl>(Active)[0].Click();
            RunUntil(() => Rows().Count == 5);
            Assert.Contains("<- [{\"e\":\"act.mlg\",\"o\":3}]", ServerLog);
            Assert.StartsWith("[dca563]" + Language.Mail_Dialog.SuccessfulEspionage + " ", Rows()[3]);
            Assert.StartsWith("Ivar: welcome to the Northmen ", Rows()[4]);
            Assert.Empty(FindAll<LoadMoreControl>(Active));
        }

        [Fact]
        public void BattleReportShowsBothSidesTheReinforcementTheBonusesAndTheLosses()
        {
            DynamicPanel report = OpenReport(0);

            Assert.Equal(new[] { "Ragnar", "Sven" }, FindAll<ReportMailUserHero>(report).ConvertAll(hero => hero.HeroName));
            // Each side reads lost over total in red and green tags, here 17 of 120 and 35 of 50.
            Assert.Equal(new[] { "[FF0000]17/[-][81c422]120[-]", "[FF0000]35/[-][81c422]50[-]" },
                FindAll<ReportMailUserUnitsBattle>(report).ConvertAll(side => side.LostText));
            Assert.Equal(new[] { "+20%", "+5%" }, FindAll<ReportMailBonusItem>(report).ConvertAll(bonus => bonus.BonusValue));
            // Exactly one reinforcement block holding one party is expected, and the tuple also
            // checks that the block reports a victory.
            ReinforcesDetailsBlock reinforces = Assert.Single(FindAll<ReinforcesDetailsBlock>(report));
            UserReinforceDetails party = Assert.Single(FindAll<UserReinforceDetails>(reinforces));
            Assert.Equal(("Ivar", "Ulf", true), (party.Nickname, party.HeroName, reinforces.Victory));
            // Sorted by type, and the defence bonuses that cancel out get no row.
            Assert.Equal(new[] { (LanguageHelper.GetCommonBonusTranlation(DataHelper.CommonBonus.DamageOnDefense), "+4%"), (LanguageHelper.GetCommonBonusTranlation(DataHelper.CommonBonus.HealthAll), "+3%") },
                FindAll<ArmyBonusItem>(Assert.Single(FindAll<ArmyInformationBackground>(reinforces))).ConvertAll(bonus => (bonus.BonusLabel, bonus.BonusValue)));
        }

        [Fact]
        public void MonsterReportShowsItsBonuses()
        {
            // Row 1 is the monster report, and its second bonus is a plain count without a percent
            // sign.
            Assert.Equal(new[] { "+5%", "+2" }, FindAll<ReportMonsterBonusItem>(OpenReport(1)).ConvertAll(bonus => bonus.Value));
        }

        [Fact]
        public void ReportPushedWhileTheGameRunsAppearsAtTheTop()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // The pushed mal.add carries one report whose t is the current second, delivered while
            // the game keeps running.
            Host.Push("{\"e\":\"mal.add\",\"c\":6,\"lst\":[{\"k\":\"m6\",\"t\":" + now + ",\"rp\":{\"iam\":true,\"tp\":1,\"bt\":{\"tp\":1,\"rt\":2,"
                + "\"att\":{\"usr\":{\"id\":1,\"loc\":{\"tp\":2}},\"un\":[]},\"def\":{\"usr\":{\"id\":5,\"loc\":{\"tp\":2}},\"un\":[]}}}}]}");

            RunUntil(() => Rows().Count == 4);
            // The expected text is built from the same second, formatted in local time as
            // day.month.year hours:minutes and wrapped in the colour tag, so a minute boundary
            // cannot split the two values.
            string time = DateTimeOffset.FromUnixTimeSeconds(now).LocalDateTime.ToString("dd.MM.yyyy HH:mm");
            Assert.Equal("[dca563]" + Language.Mail_Dialog.UnsuccessfulAttack + " " + time + "[-]", Rows()[0]);
        }
    }
}

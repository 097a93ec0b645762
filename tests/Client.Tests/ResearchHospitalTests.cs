/*
 * Exercises research pages, the academy trees, hospital tabs and mail reports through their UI
 * components. Player state is changed by pushing server events, and outgoing requests are checked
 * in the server log. Open runs an action plus two frames and returns the active panel, and
 * OpenReport builds a ReportMailPanel straight from a report string. OpenHospital opens a city's
 * hospital on a tab, Sent waits for a request and returns its log line, and Kill reaches the
 * internal kill dialog by reflection. The Battle string is shared by the detailed battle report
 * test and the unit tap test.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using Xunit;
using BT = DictionaryInfo.BuildingType;
using CB = DataHelper.CommonBonus;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The research pages and trees, the battle, monster and march reports, and the hospital's
    /// recovery and resurrection tabs, on the running program with the stand-in server's player.
    /// </summary>
    public class ResearchHospitalTests : GameTest
    {
        /// <summary>
        /// The attacker's two units have c 50 and 20 with ls 10 and 0, so its side reads 10 lost of
        /// 70 and its first unit reads 10 of 50, a bar of 0.2. The defender's single unit reads 30
        /// of 30.
        /// </summary>
        private const string Battle = "{\"iam\":true,\"tp\":1,\"bt\":{\"tp\":1,\"rt\":1,"
            + "\"att\":{\"usr\":{\"id\":1,\"n\":\"Me\",\"pw\":1000,\"loc\":{\"tp\":2}},\"hr\":{\"n\":\"Ragnar\",\"l\":3,\"xp\":100,\"rxp\":20},"
            + "\"un\":[{\"id\":1,\"c\":50,\"ls\":10},{\"id\":2,\"c\":20,\"ls\":0}],\"bn\":[{\"id\":1,\"v\":5}]},"
            + "\"def\":{\"usr\":{\"id\":2,\"n\":\"Foe\",\"loc\":{\"tp\":2}},\"un\":[{\"id\":1,\"c\":30,\"ls\":30}],\"bn\":[],\"wd\":10}}}";

        /// <summary>
        /// Unix seconds at the moment of reading, which the tests shift forward or back to place
        /// queue and boost start and end times.
        /// </summary>
        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Waits until the server has received the request, and returns its line of the log.
        /// </summary>
        private string Sent(string action)
        {
            // The match includes the quote after the action name, so one action does not match a
            // longer action name that begins with it.
            string log = string.Empty, request = "<- [{\"e\":\"" + action + "\"";
            RunUntil(() =>
            {
                log = ServerLog;
                return log.Contains(request);
            });
            // Returns the first matching request in the log up to the next newline, which that
            // line must have. An earlier request with the same action in the same test would be
            // returned instead of a later one.
            int start = log.IndexOf(request);
            return log.Substring(start, log.IndexOf('\n', start) - start);
        }

        private static DynamicPanel Open(Action opener)
        {
            opener();
            // Whatever panel is active after the two frames is returned, whether or not the action
            // opened a new one.
            EngineFixture.RunFrames(2);
            return Active;
        }

        private static DynamicPanel OpenReport(string mail)
        {
            PanelData data = new PanelData();
            // The report string is parsed into ReportMailData and passed under the "mail" key, so
            // the mailbox is never opened.
            data.Set("mail", new Data.ReportMailData(SimpleJson.JSON.Parse(mail)));
            return Assert.IsType<ReportMailPanel>(Open(() => PanelManager.Instance.OpenPanel(typeof(ReportMailPanel), data)));
        }

        private static BuildingPanel OpenHospital(int tab, int cityId = 1)
        {
            return Assert.IsType<BuildingPanel>(Open(() => PanelManager.OpenBuildingPanel(DataHelper.GetBuildingByType(BT.Hospital, cityId), tab)));
        }

        /// <summary>
        /// HospitalKillControl is internal: its bound properties are read, set and clicked by name.
        /// </summary>
        private static object Kill(string member, object value = null)
        {
            // The control is found by type name among the active panel's controls; if none is
            // open, control is null and the next line throws.
            DynamicControl control = FindAll<DynamicControl>(Active).Find(c => c.GetType().Name == "HospitalKillControl");
            var property = control.GetType().GetProperty(member);
            // A member that is not a property is invoked as a method with no arguments and its
            // result returned. A null value only reads the property; any other value is set first
            // and then read back.
            if (property == null)
            {
                return control.GetType().GetMethod(member).Invoke(control, null);
            }
            if (value != null)
            {
                property.SetValue(control, value);
            }
            return property.GetValue(control);
        }

        [Fact]
        public void ResearchPageShowsCostsAndBonusesAndLearnsForGold()
        {
            ResearchesPanel panel = Assert.IsType<ResearchesPanel>(Open(() => PanelManager.OpenResearches(1, ResearchType.MeleeTraining1)));
            ResearchImproveBlock improve = Find<ResearchImproveBlock>(panel);
            ResearchBonusBlock bonus = Find<ResearchBonusBlock>(panel);
            List<ResearchBonusItem> rows = FindAll<ResearchBonusItem>(bonus);

            Assert.EndsWith("2/3", Find<ResearchDescriptionBlock>(panel).LevelText);
            Assert.True(improve.Visible);
            // Level 2 of 3 costs 450 food or 9 donate, yet CanImprove is false while queue entry
            // q1 exists. Deleting q1 at the end is enough to turn it true.
            Assert.Equal(("[FFE49C]450[-]", "9"), (improve.FoodPrice, improve.DonatePrice));
            Assert.False(improve.CanImprove);
            Assert.False(Find<ResearchProgressBlock>(panel).Visible || Find<ResearchRequirementBlock>(panel).Visible);
            Assert.Equal((string)Language.Researches_Dialog.RewardForImprove, bonus.Caption);
            Assert.Equal("[FFFFFF]10%[-][81c422] + 5%[-]", rows[0].CurrentBonusValue);
            // The bars are level over max level: 2 of 3 now and 3 of 3 for the next level.
            Assert.Equal((2f / 3f, 1f), (rows[0].CurrentBonusScrollValue, rows[0].NextBonusScrollValue));
            Assert.Equal(("[81c422]+30[-]", false), (rows[1].CurrentBonusValue, rows[1].IsScrollBar));

            // While q1 is busy, Improve opens a dialog whose first button leads to the FastMarch1
            // page. Back returns here before the donate path is tried.
            improve.ImproveClick();
            Open(Active.Data.Get<EmptyHandler>("button1Action").Invoke);
            Assert.Equal(ResearchType.FastMarch1, Assert.IsType<ResearchesPanel>(Active).Data.ResearchType);
            PanelManager.Back();

            improve.DonateImproveClick();
            // Donate improve goes out directly as act.rup carrying rt 1, with no dialog in
            // between.
            Assert.Contains("\"rt\":1", Sent("act.rup"));
            Push("{\"e\":\"rqu.del\",\"lst\":[{\"k\":\"q1\",\"id\":35,\"l\":2}]}");
            Assert.True(improve.CanImprove);
        }

        [Fact]
        public void QueuedResearchSpeedsUpFinishesFreeAndCancelsAfterAsking()
        {
            ResearchProgressBlock progress = Find<ResearchProgressBlock>(Open(() => PanelManager.OpenResearches(1, ResearchType.FastMarch1)));

            Assert.False(Find<ResearchImproveBlock>(Active).Visible);
            Assert.True(progress.Visible && !progress.FreeBoostEnabled);
            // q1 started earlier and is still running, so its bar sits between 0.1 and 0.3.
            Assert.InRange(progress.ScrollValue, 0.1f, 0.3f);

            ResearchSpeedupPanel speedup = Assert.IsType<ResearchSpeedupPanel>(Open(progress.BoostClick));
            // The speedup title starts with the name of research 35, the id held by q1.
            Assert.StartsWith((string)Language.Researches.Name[35], Find<ResearchSpeedupBlock>(speedup).Title);
            Find<ResourceItem>(speedup).Use();
            Assert.Contains("\"k\":\"q1\"", Sent("act.rsu"));
            PanelManager.Back();

            // Moving q1 so that only 20 of its 220 seconds remain turns the free finish on, and
            // using it sends act.rcm.
            Push("{\"e\":\"rqu.upd\",\"lst\":[{\"k\":\"q1\",\"id\":35,\"l\":2,\"st\":" + (Now - 200) + ",\"et\":" + (Now + 20) + "}]}");
            Assert.True(progress.FreeBoostEnabled);
            progress.FreeBoostClick();
            Sent("act.rcm");

            // Cancelling asks first, and only the dialog's first button sends act.rcl for q1.
            progress.CancelClick();
            Assert.IsType<AlertDialog>(Active).Data.Get<EmptyHandler>("button1Action")();
            Assert.Contains("\"k\":\"q1\"", Sent("act.rcl"));
        }

        [Fact]
        public void AcademyTabsHoldTheResearchTreesWhoseNodesOpenPages()
        {
            BuildingPanel academy = Assert.IsType<BuildingPanel>(Open(() => PanelManager.OpenBuildingPanel(DataHelper.GetBuildingByType(BT.Academy, 1))));
            ResearchTreeContent economy = Assert.IsAssignableFrom<ResearchTreeContent>(academy.GetTabByIndex(0));
            ResearchTreeContent forces = Assert.IsAssignableFrom<ResearchTreeContent>(academy.GetTabByIndex(1));

            // Tab 0 holds the economic tree and tab 1 the forces tree; switching to tab 1
            // deactivates the economy tree's items.
            Assert.Equal((ResearchClass.Economic, ResearchClass.Forces), (economy.ResearchClass, forces.ResearchClass));
            Open(() => academy.SetTab(1));
            Assert.False(Find<ResearchTreeItem>(economy).Instance.activeSelf);

            Open(() => Find<ResearchTreeItem>(forces).Click(ResearchType.MeleeTraining1));
            Assert.Equal(ResearchType.MeleeTraining1, Assert.IsType<ResearchesPanel>(Active).Data.ResearchType);
        }

        [Fact]
        public void ResearchPageBranchesOnBoostMaxLevelValuelessBonusAndUnmetRequirements()
        {
            // With boost 36 active, Improve opens no dialog: the page stays and act.rup is sent.
            Push("{\"e\":\"bst.add\",\"lst\":[{\"id\":36,\"v\":1,\"st\":" + (Now - 60) + ",\"et\":" + (Now + 3600) + "}]}");
            Find<ResearchImproveBlock>(Open(() => PanelManager.OpenResearches(1, ResearchType.MeleeTraining1))).ImproveClick();
            Assert.IsType<ResearchesPanel>(Active);
            Sent("act.rup");

            // After rsr.upd sets id 30 to level 2, the FoodProductionBonus page shows neither
            // improve nor requirement block, titles its list Bonuses instead of RewardForImprove
            // and has one row.
            Push("{\"e\":\"rsr.upd\",\"lst\":[{\"id\":30,\"l\":2}]}");
            DynamicPanel page = Open(() => PanelManager.OpenResearches(1, ResearchType.FoodProductionBonus));
            Assert.False(Find<ResearchImproveBlock>(page).Visible || Find<ResearchRequirementBlock>(page).Visible);
            Assert.Equal((string)Language.Researches_Dialog.Bonuses, Find<ResearchBonusBlock>(page).Caption);
            Assert.Equal("[FFFFFF]10%[-]", Assert.Single(FindAll<ResearchBonusItem>(page)).CurrentBonusValue);

            // Rune_Of_Valor's bonus has no value, so its row text is empty and it has no bar.
            ResearchBonusItem value = Find<ResearchBonusItem>(Open(() => PanelManager.OpenResearches(1, ResearchType.Rune_Of_Valor)));
            Assert.Equal((string.Empty, false), (value.CurrentBonusValue, value.IsScrollBar));

            // Deleting building b8 of city 1 leaves Spy with an unmet requirement, so the
            // requirement block replaces the improve block.
            Push("{\"e\":\"bld.del\",\"cid\":1,\"lst\":[{\"k\":\"b8\"}]}");
            page = Open(() => PanelManager.OpenResearches(1, ResearchType.Spy));
            Assert.True(Find<ResearchRequirementBlock>(page).Visible && !Find<ResearchImproveBlock>(page).Visible);
        }

        [Fact]
        public void HealTabPicksWoundedUnitsAndDismissesSomeAfterAsking()
        {
            BuildingPanel hospital = OpenHospital(0);
            HospitalHealContent heal = Assert.IsType<HospitalHealContent>(hospital.GetTabByIndex(0));
            List<HospitalUnitItem> rows = FindAll<HospitalUnitItem>(heal);
            int reported = -1;
            // The handler keeps the count the row reports, which must be 6 after the slider
            // change.
            rows[0].UnitsValueChanged += (unit, count) => reported = count;

            Assert.Equal(new[] { "12", "5" }, rows.ConvertAll(r => r.MaxUnitsNumber));
            Assert.Equal((string)Language.Units.Name[1], rows[0].Name);
            // Half of 12 wounded gives 6. A count of 20 is clamped to the 12 available and moves
            // the slider to 1.
            rows[0].SliderValue = 0.5f;
            Assert.Equal((6, "6", 6), (rows[0].SelectedUnitsNumber, rows[0].SelectedUnitsText, reported));
            rows[0].SelectedUnitsNumber = 20;
            Assert.Equal((12, 1f), (rows[0].SelectedUnitsNumber, rows[0].SliderValue));

            Open(rows[0].KillClick);
            // The kill dialog starts with all 12 selected, and its slider at 0.5 picks 6. When
            // rcv.upd lowers the wounded to 8, the selection follows the slider to 4, which is the
            // count act.rru sends.
            Assert.Equal(("12", 12), (Kill("TotalUnitText"), Kill("SelectedUnitsNumber")));
            Kill("SliderValue", 0.5f);
            Assert.Equal(6, Kill("SelectedUnitsNumber"));
            Push("{\"e\":\"rcv.upd\",\"cid\":1,\"lst\":[{\"id\":1,\"c\":8}]}");
            Assert.Equal(("8", 4), (Kill("TotalUnitText"), Kill("SelectedUnitsNumber")));
            Kill("KillClick");
            Assert.Contains("\"uid\":1,\"c\":4", Sent("act.rru"));
            // Sending the kill closes the dialog and leaves the hospital panel active.
            Assert.IsType<BuildingPanel>(Active);

            // A kill dialog still open when rcv.del removes every wounded unit is closed, and the
            // empty tab then shows a message block instead of rows.
            Open(FindAll<HospitalUnitItem>(hospital.GetTabByIndex(0))[1].KillClick);
            Push("{\"e\":\"rcv.del\",\"cid\":1,\"lst\":[{\"id\":1},{\"id\":2}]}");
            Assert.IsType<BuildingPanel>(Active);
            Assert.Empty(FindAll<HospitalUnitItem>(hospital.GetTabByIndex(0)));
            Assert.NotNull(Find<HospitalMessageBlock>(hospital.GetTabByIndex(0)));
        }

        [Fact]
        public void RecoverySpeedsUpWithItemsAndCancelsAfterAsking()
        {
            BuildingPanel hospital = OpenHospital(0);
            ProgressBlock progress = Find<ProgressBlock>(hospital.GetTabByIndex(0));

            // Recovery r1 holds 4 units, the number shown both in the block title and in the
            // speedup title.
            Assert.Contains("4", progress.Title);
            HospitalSpeedupPanel speedup = Assert.IsType<HospitalSpeedupPanel>(Open(progress.BoostClick));
            Assert.Equal(string.Format(Language.Lazaret_Dialog.RecoveringWarriors, "4"), Find<HospitalSpeedupBlock>(speedup).Title);
            Find<ResourceItem>(speedup).Use();
            Assert.Contains("\"k\":\"r1\"", Sent("act.rsp"));
            PanelManager.Back();

            // The first cancel is confirmed and sent as act.rcc. The second dialog is left open to
            // show that rqe.del of r1 closes it.
            progress.CancelClick();
            Assert.IsType<AlertDialog>(Active).Data.Get<EmptyHandler>("button1Action")();
            Assert.Contains("\"k\":\"r1\"", Sent("act.rcc"));

            progress.CancelClick();
            Assert.IsType<AlertDialog>(Active);
            Push("{\"e\":\"rqe.del\",\"cid\":1,\"lst\":[{\"k\":\"r1\",\"cid\":1}]}");
            Assert.IsType<BuildingPanel>(Active);
        }

        [Fact]
        public void ResurrectionTabSelectsDeadUnitsAndResurrectsThemForGold()
        {
            BuildingPanel hospital = OpenHospital(1);
            HospitalResurrectionContent content = Assert.IsType<HospitalResurrectionContent>(hospital.GetTabByIndex(1));
            HospitalResurrectBlock summary = Find<HospitalResurrectBlock>(content);
            // With no dead units, the summary is hidden and at least one message block is shown.
            Assert.False(summary.Visible || FindAll<HospitalMessageBlock>(content).Count == 0);

            Push("{\"e\":\"sun.add\",\"cid\":1,\"lst\":[{\"id\":1,\"c\":10},{\"id\":2,\"c\":4}]}");
            List<HospitalUnitResurrectionItem> rows = FindAll<HospitalUnitResurrectionItem>(content);
            // A sun.add of 10 and 4 units gives a total of 14 with none selected, and donating
            // with nothing selected only opens a dialog.
            Assert.Equal(("0 ", " 14", true), (summary.SelectedUnitsText, summary.TotalUnitsText, summary.IsSelectAllVisibility));
            summary.DonateImproveClick();
            Assert.IsType<AlertDialog>(Active);
            PanelManager.Back();

            // Select all picks 14 at a unit price of 1, so the price is 14 and the first row costs
            // 10. A second click clears the selection, and choosing 4 of the second unit prices 4.
            summary.SelectAllClick();
            Assert.Equal(("14 ", "14", false), (summary.SelectedUnitsText, summary.DonatePrice, summary.IsSelectAllVisibility));
            Assert.Equal((10, "1", "10"), (rows[0].SelectedUnitsNumber, rows[0].UnitPrice, rows[0].SelectedUnitsPrice));
            summary.SelectAllClick();
            rows[1].SelectedUnitsNumber = 4;
            Assert.Equal(("4 ", "4"), (summary.SelectedUnitsText, summary.DonatePrice));

            // With m at 3 the click opens a dialog and records RecoverUnits as the billing
            // trigger. With m at 500 it sends act.rsr listing only the selected unit.
            Push("{\"e\":\"usr.upd\",\"m\":3}");
            summary.DonateImproveClick();
            Assert.IsType<AlertDialog>(Active);
            Assert.Equal(DepositTriggerType.RecoverUnits, BillingStatistics.TriggerType);
            PanelManager.Back();
            Push("{\"e\":\"usr.upd\",\"m\":500}");
            summary.DonateImproveClick();
            Assert.Contains("\"u\":[{\"uid\":2,\"c\":4}]", Sent("act.rsr"));
        }

        [Fact]
        public void BattleReportDetailsOpenOnLossesAndBonusesOfBothSides()
        {
            DynamicPanel panel = OpenReport(Battle);
            ReportMailDetails details = Find<ReportMailDetails>(panel);
            ReportMailDetailsInformation information = Find<ReportMailDetailsInformation>(panel);
            Assert.Equal((string)Language.ReportsMoreDetailed_Dialogs.ShowMoreDetailedInformation, details.Text);
            // Details start collapsed at height 0, and eight frames run after each toggle before
            // the height is checked.
            Assert.Equal(0, information.UIWidget.height);

            details.ToggleDetails();
            EngineFixture.RunFrames(8);
            Assert.Equal((string)Language.ReportsMoreDetailed_Dialogs.HideMoreDetailedInformation, details.Text);
            Assert.True(information.Forward && information.UIWidget.height > 300);
            List<ReportMailUserUnitsBattle> sides = FindAll<ReportMailUserUnitsBattle>(information);
            // The attacker lost 10 of 50 + 20 and won, while the defender lost all 30.
            Assert.Equal(("[FF0000]10/[-][81c422]70[-]", true), (sides[0].LostText, sides[0].Victory));
            Assert.Equal(("[FF0000]30/[-][81c422]30[-]", false), (sides[1].LostText, sides[1].Victory));
            List<ReportMailUserUnitsItem> units = FindAll<ReportMailUserUnitsItem>(sides[0]);
            Assert.Equal(3, units.Count);
            Assert.Equal(("[ff1c04]10[-][81c422]/50[-]", 0.2f), (units[0].Value, units[0].ScrollValue));
            Assert.Equal("Ragnar", FindAll<ReportMailUserHero>(information)[0].HeroName);
            List<ReportMailBonusItem> bonuses = FindAll<ReportMailBonusItem>(information);
            // The defender's bn list is empty, so the +10% row labelled DefenceAll comes from its
            // wd of 10.
            Assert.Equal(new[] { "+5%", "+10%" }, bonuses.ConvertAll(b => b.BonusValue));
            Assert.Equal(LanguageHelper.GetCommonBonusTranlation(CB.DefenceAll), bonuses[1].BonusLabel);

            details.ToggleDetails();
            EngineFixture.RunFrames(8);
            Assert.Equal(0, information.UIWidget.height);
        }

        [Fact]
        public void MonsterReportGroupsResearchBonusesWithCountsWithoutPercent()
        {
            DynamicPanel panel = OpenReport("{\"iam\":true,\"tp\":3,\"mn\":{\"att\":{\"usr\":{\"id\":1},\"hr\":{\"n\":\"Ragnar\",\"sk\":[{\"id\":1,\"l\":2}]},"
                + "\"un\":[],\"bn\":[{\"id\":32,\"v\":5},{\"id\":37,\"v\":2}]}}}");

            // A monster report whose hero has skills labels its details control ShowHeroBonus.
            Assert.Equal((string)Language.ReportsMoreDetailed_Dialogs.ShowHeroBonus, Find<ReportMailDetails>(panel).Text);
            ReportMonsterBonusGroup group = Assert.Single(FindAll<ReportMonsterBonusGroup>(panel));
            Assert.Equal((string)Language.ReportsMoreDetailed_Dialogs.Researches, group.Title);
            // Bonuses 32 and 37 fall into one Researches group, and the second is shown as a plain
            // count without a percent sign.
            Assert.Equal(new[] { "+5%", "+2" }, FindAll<ReportMonsterBonusItem>(group).ConvertAll(i => i.Value));
        }

        [Fact]
        public void DefenceOfFreeOreShowsOnlyMyReinforcement()
        {
            DynamicPanel panel = OpenReport("{\"iam\":false,\"tp\":1,\"bt\":{\"tp\":2,\"rt\":2,"
                + "\"att\":{\"usr\":{\"id\":2,\"n\":\"Foe\",\"loc\":{\"tp\":2}},\"un\":[{\"id\":1,\"c\":40,\"ls\":40}]},"
                + "\"def\":{\"usr\":{\"id\":3,\"n\":\"Ore\",\"loc\":{\"tp\":21}},\"un\":[]},"
                + "\"rnf\":[{\"usr\":{\"id\":1,\"n\":\"Me\",\"loc\":{\"tp\":2}},\"hr\":{\"n\":\"Ragnar\",\"l\":3},\"un\":[{\"id\":1,\"c\":50,\"ls\":10},{\"id\":2,\"c\":20,\"ls\":5}]}]}}");

            // Here iam is false and the defender's loc tp is 21. Only the rnf entry is drawn, with
            // losses of 10 of 50 and 5 of 20, and there are no hero or side rows for attacker or
            // defender.
            UserReinforceDetails reinforce = Assert.Single(FindAll<UserReinforceDetails>(panel));
            Assert.Equal(("Me", "Ragnar"), (reinforce.Nickname, reinforce.HeroName));
            Assert.Equal(new[] { "[ff1c04]10[-][81c422]/50[-]", "[ff1c04]5[-][81c422]/20[-]" },
                FindAll<ReportMailUserUnitsItem>(reinforce).FindAll(i => !string.IsNullOrEmpty(i.Value)).ConvertAll(i => i.Value));
            Assert.Empty(FindAll<ReportMailUserHero>(panel));
            Assert.Empty(FindAll<ReportMailUserUnitsBattle>(panel));
        }

        [Fact]
        public void ForeignAttackShowsPartyBonusesOnlyFromWatchtowerLevel17()
        {
            // The march lists bonuses 1 and 12 at 5 and 3, plus a wd of 10.
            var march = new Data.ForeignMarchData(SimpleJson.JSON.Parse("{\"k\":\"m1\",\"tp\":1,\"cid\":1,"
                + "\"pt\":{\"usr\":{\"id\":2},\"un\":[],\"bn\":[{\"id\":1,\"v\":5},{\"id\":12,\"v\":3}],\"wd\":10}}"));
            // The item shop panel of city 1 serves as the parent for the blocks added below.
            DynamicPanel host = Open(() => PanelManager.Instance.OpenPanel(typeof(ItemShopPanel), new PanelData { CityId = 1 }));
            var low = host.AddChild(new ReportArmyDetailsInformation(march));
            // Without the building of id 13 at level 17, only the wd of 10 is listed.
            Assert.Equal(new[] { "+10%" }, FindAll<ArmyBonusItem>(low).ConvertAll(b => b.BonusValue));

            // Once building b20 with id 13 at level 17 is added to city 1, a new block lists both
            // bonuses ahead of the wd row, and the first is labelled DamageMelee.
            Push("{\"e\":\"bld.add\",\"cid\":1,\"lst\":[{\"k\":\"b20\",\"id\":13,\"l\":17,\"p\":20}]}");
            var high = host.AddChild(new ReportArmyDetailsInformation(march));
            List<ArmyBonusItem> rows = FindAll<ArmyBonusItem>(high);
            Assert.Equal(new[] { "+5%", "+3%", "+10%" }, rows.ConvertAll(b => b.BonusValue));
            Assert.Equal(LanguageHelper.GetCommonBonusTranlation(CB.DamageMelee), rows[0].BonusLabel);
            // The block starts hidden, and Toggle shows it when it has bonuses.
            Assert.False(high.Visible);
            high.Toggle();
            Assert.True(high.HasBonuses && high.Visible);
        }

        [Fact]
        public void TappingAReportUnitShowsItsSurvivors()
        {
            Open(Find<ReportMailUserUnitsItem>(OpenReport(Battle)).Click);
            // The unit panel receives the first unit's 50 minus its 10 lost, which is 40.
            Assert.Equal(40, Assert.IsType<UnitPanel>(Active).Data.Get<int>("count"));
        }

        [Fact]
        public void MonsterReportWithOnlyExcludedBonusesHasNoEmptyGroup()
        {
            // Bonus 45 is left out of monster groups, so a report holding only that bonus builds
            // no group at all.
            Assert.Empty(FindAll<ReportMonsterBonusGroup>(OpenReport("{\"iam\":true,\"tp\":3,\"mn\":{\"att\":{\"usr\":{\"id\":1},\"hr\":{},\"bn\":[{\"id\":45,\"v\":5}]}}}")));
        }

        [Fact]
        public void ResurrectionDiscountOfACompetitionShowsItsBadge()
        {
            Push("{\"e\":\"sun.add\",\"cid\":1,\"lst\":[{\"id\":1,\"c\":10},{\"id\":2,\"c\":4}]}");
            Push("{\"e\":\"cmp.add\",\"lst\":[{\"id\":5,\"tp\":1,\"ss\":3,\"ft\":" + (Now + 3600) + ",\"bn\":[{\"id\":57,\"v\":50}]}]}");
            HospitalResurrectBlock summary = Find<HospitalResurrectBlock>(OpenHospital(1));
            summary.SelectAllClick();

            // The competition bonus of 50 halves the select-all price from 14 to 7, and both the
            // summary and the unit rows carry the badge.
            Assert.Equal("7", summary.DonatePrice);
            Assert.True(summary.CompetitionBonus);
            Assert.True(FindAll<HospitalUnitResurrectionItem>(Active)[0].CompetitionBonus);
        }

        [Fact]
        public void HospitalOfAnotherCityShowsAndSpeedsUpItsOwnRecovery()
        {
            // City 2 gets its own hospital and recovery r2 of 7 units, and r1 of city 1 is
            // removed, so only city 2's queue can appear.
            Push("{\"e\":\"cty.add\",\"lst\":[{\"id\":2,\"tp\":1,\"x\":200,\"y\":200,\"z\":1}]}");
            Push("{\"e\":\"bld.add\",\"cid\":2,\"lst\":[{\"k\":\"h2\",\"id\":15,\"l\":1,\"p\":1}]}");
            Push("{\"e\":\"rqe.add\",\"cid\":2,\"lst\":[{\"k\":\"r2\",\"cid\":2,\"un\":[{\"id\":1,\"c\":7}],\"st\":" + (Now - 60) + ",\"et\":" + (Now + 7140) + "}]}");
            Push("{\"e\":\"rqe.del\",\"cid\":1,\"lst\":[{\"k\":\"r1\",\"cid\":1}]}");
            ProgressBlock progress = Find<ProgressBlock>(OpenHospital(0, 2));

            Assert.Contains("7", progress.Title);
            // r2 began 60 seconds ago and lasts 7200 seconds, so its bar is about 60 / 7200, under
            // 0.05.
            Assert.InRange(progress.ScrollValue, 0f, 0.05f);
            Open(progress.BoostClick);
            EngineFixture.RunFrames(2);
            Assert.IsType<HospitalSpeedupPanel>(Active);
        }
    }
}

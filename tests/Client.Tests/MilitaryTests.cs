/*
 * Tests that drive the client's military and world screens through PanelManager, push server
 * events as single-quoted JSON with PushQuoted, advance frames, and check both what the controls
 * show and which requests reach ServerLog. The helpers at the top open a screen or block and
 * return it for the test to find its parts in: Open, OpenBuilding and OpenUnit go through
 * PanelManager, while AddToPanel hosts a bare block with its PanelData. Each test follows the same
 * order: set up state with pushed events, open the screen, act on a control, then use AssertSent
 * to wait for the outgoing request before checking it. Later checks in a test depend on the events
 * pushed earlier in that same test.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using SimpleJson;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The barracks, building, speed-up, embassy, march, send-resources and world screens, on the
    /// running program with the stand-in server's player (60 warriors, 40 archers and 20 riders, 20
    /// warriors in training as u1, the wood camp b5 in construction, the hero Ragnar in town).
    /// </summary>
    public class MilitaryTests : GameTest
    {
        /// <summary>
        /// Pushes a bld.add event for city 1 with the placement taken from the building id, so
        /// building 13 lands on placement 13.
        /// </summary>
        private static void Build(string key, int id, int level)
        {
            PushQuoted("{'e':'bld.add','cid':1,'lst':[{'k':'" + key + "','id':" + id + ",'l':" + level + ",'p':" + id + "}]}");
        }

        private void AssertSent(string request, params string[] parameters)
        {
            // Requests may go out a few frames after the click, so frames run until the request
            // name shows up in the log and the server plugin is no longer waiting on a command.
            RunUntil(() => ServerLog.Contains("\"e\":\"" + request + "\"") && !Server.BasePlugin.IsWaitCommand);
            // Array.Find gives the first logged line with this request name, so when a request
            // goes out twice only the first one is checked.
            string line = Array.Find(ServerLog.Split('\n'), l => l.Contains("\"e\":\"" + request + "\""));
            foreach (string parameter in parameters)
            {
                // Each expected fragment goes through Json before the match, so that it is
                // compared in the same form as the logged request.
                Assert.Contains(Json(parameter), line);
            }
        }

        private static DynamicPanel Open(Type panel, PanelData data)
        {
            PanelManager.Instance.OpenPanel(panel, data);
            // Two frames let the opened panel build and bind its data before Active is read.
            EngineFixture.RunFrames(2);
            return Active;
        }

        private static BuildingPanel OpenBuilding(string key, int tab)
        {
            // The building is looked up by its key in the current city, so the key must exist
            // there or the dictionary lookup throws.
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings[key], tab);
            // The castle's profile tab asks for the statistics; improve clicks wait for no request.
            RunUntil(() => !Server.BasePlugin.IsWaitCommand);
            // Fails the test unless the active panel is a BuildingPanel, then returns it already
            // cast.
            return Assert.IsType<BuildingPanel>(Active);
        }

        private static UnitPanel OpenUnit(int unitId, bool showTrain, bool showRemove)
        {
            PanelManager.OpenUnitDetails(1, (UnitId)unitId, true, false, showTrain, showRemove);
            EngineFixture.RunFrames(2);
            return Assert.IsType<UnitPanel>(Active);
        }

        /// <summary>
        /// For the blocks whose screen the tree lacks: the block in a plain panel with the data.
        /// </summary>
        private static T AddToPanel<T>(T control, PanelData data) where T : DynamicControl
        {
            Open(typeof(CaptionPanel), data).AddChild(control);
            // The block is added after the panel is open, so two more frames let it read the
            // panel's data.
            EngineFixture.RunFrames(2);
            return control;
        }

        private static PanelData BuildingData(int id, int placement = 0)
        {
            // Without a placement argument, the block sees placement 0.
            var data = new PanelData { CityId = 1, PlacementId = placement };
            data.Set("building", CoreBase.Game.Dictionary.Buildings[id]);
            return data;
        }

        [Fact]
        public void DismissTroopsAsksAndRemovesTheChosenCount()
        {
            // Unit 2 has 40 troops, so the dismiss block's maximum is 40.
            var dismiss = Find<BarrackRemoveUnitBlock>(OpenUnit(2, false, true));

            Assert.Equal(40, dismiss.MaxUnitsNumber);
            // Half of 40 gives 20 selected.
            dismiss.SliderValue = 0.5f;
            Assert.Equal(20, dismiss.SelectedUnitsNumber);
            // The count cannot go below 1, so setting 0 reads back as 1.
            dismiss.SelectedUnitsNumber = 0;
            Assert.Equal(1, dismiss.SelectedUnitsNumber);
            dismiss.PlusClick();
            Assert.Equal(2, dismiss.SelectedUnitsNumber);
            dismiss.PlusPressStart();
            // Holding the plus button across 75 frames repeats the step, so the count ends
            // somewhere from 3 up to the maximum of 40.
            EngineFixture.RunFrames(75);
            dismiss.PlusPressEnd();
            Assert.InRange(dismiss.SelectedUnitsNumber, 3, 40);

            dismiss.SelectedUnitsNumber = 25;
            dismiss.ImproveClick();
            Assert.IsType<BarrackRemoveDialog>(Active).YesClick();
            // The confirmed count of 25 goes out as 'c' with the unit id as 'uid', and the unit
            // page closes.
            AssertSent("act.urm", "'uid':2", "'c':25");
            Assert.Null(PanelManager.Instance.GetPanel<UnitPanel>());
            OpenUnit(2, false, true);
            // When the unit's count drops to 0, a page reopened for it closes as well.
            PushQuoted("{'e':'unt.upd','cid':1,'lst':[{'id':2,'c':0}]}");
            Assert.Null(PanelManager.Instance.GetPanel<UnitPanel>());
        }

        [Fact]
        public void TrainTroopsFromTheForcesTabThenShowsTheTrainingTab()
        {
            BuildingPanel barracks = OpenBuilding("b6", 1);
            // Clicking the unit 2 entry on the forces tab opens its unit page with the train
            // block.
            FindAll<BarrackUnitItem>(barracks.GetTabByIndex(1)).Find(u => u.Unit.Id == (UnitId)2).Click();
            EngineFixture.RunFrames(2);
            var train = Find<BarrackTrainBlock>(Assert.IsType<UnitPanel>(Active));

            // With 10 selected, the check is that training takes 300 s and costs 20 to speed up,
            // against a maximum of 50.
            Assert.Equal(50, train.MaxUnitsNumber);
            train.SelectedUnitsNumber = 10;
            Assert.Equal(Helper.SecondsToString(300, " "), train.ImproveTime);
            Assert.Equal("20", train.DonatePrice);
            train.ImproveClick();
            // While the u1 queue is still there, a click shows a dialog that training is in
            // progress instead of sending.
            Assert.Equal(Language.Units_Dialog.UnitsTrainingInProgress, Active.Data.Get<string>("caption"));
            PanelManager.Back();

            // Deleting the u1 queue frees training, so the next click sends act.ubu and goes back
            // to the barracks with the training tab shown.
            PushQuoted("{'e':'uqe.del','cid':1,'lst':[{'k':'u1'}]}");
            train.ImproveClick();
            AssertSent("act.ubu", "'uid':2", "'c':10", "'o':1");
            RunUntil(() => Active is BuildingPanel);
            Assert.True(barracks.GetTabByIndex(2).Visible);
            Assert.NotNull(Find<UnitTrainingProgressBlock>(barracks.GetTabByIndex(2)));
        }

        [Fact]
        public void TrainingIsHiddenWhileQueuedCappedAndSendsShortResourcesOrMoneyToTheShops()
        {
            UnitPanel page = OpenUnit(1, true, false);
            // The train block stays hidden while the u1 queue exists and shows once that queue is
            // deleted.
            Assert.False(Find<BarrackTrainBlock>(page).Visible);
            PushQuoted("{'e':'uqe.del','cid':1,'lst':[{'k':'u1'}]}");
            var train = Find<BarrackTrainBlock>(page);
            Assert.True(train.Visible);

            // 80 is above the cap, so the block keeps 50.
            train.SelectedUnitsNumber = 80;
            Assert.Equal(50, train.SelectedUnitsNumber);
            // The resources are short, so a normal click opens the resources shop rather than
            // sending.
            train.ImproveClick();
            Assert.IsType<SimpleResourcesShopPanel>(Active);
            PanelManager.Back();
            // With the money set to 50, the paid training shows the not-enough-gold message, and
            // act.ubu is never sent on either path.
            PushQuoted("{'e':'usr.upd','m':50}");
            train.DonateImproveClick();
            Assert.Equal(Language.Message.ImpossibleToPerformActionNotEnoughGoldGoToBankToBuyGold, Active.Data.Get<string>("text"));
            Assert.DoesNotContain("act.ubu", ServerLog);
        }

        [Fact]
        public void UnitPageShowsTheUnitAndListsUnmetRequirements()
        {
            UnitPanel page = OpenUnit(3, true, true);
            var requirements = Find<BarrackRequirementsBlock>(page);

            // Unit 3 has 20 in town, so the extra info ends with " 20".
            Assert.Equal((string)Language.Units.Name[3], page.Caption);
            Assert.EndsWith(" 20", Find<UnitDescriptionBlock>(page).AdditionalInfo);
            Assert.False(requirements.Visible);
            // Deleting b6 leaves the unit with one unmet requirement: the requirement list appears
            // with a single row, training hides, and dismissing stays offered.
            PushQuoted("{'e':'bld.del','cid':1,'lst':[{'k':'b6'}]}");
            Assert.True(requirements.Visible);
            Assert.Single(FindAll<RequirementBlock.Row>(requirements));
            Assert.False(Find<BarrackTrainBlock>(page).Visible);
            Assert.True(Find<BarrackRemoveUnitBlock>(page).Visible);
        }

        [Fact]
        public void BuildingDescriptionShowsTheLevelAndLocksWhileLevelOneIsOutOfReach()
        {
            var castle = Find<BuildingDescriptionBlock>(OpenBuilding("b1", 0));
            Assert.Equal((string)Language.Buildings.Description_full[1], castle.Description);
            // The castle is at level 2, so the level line is formatted with 2 and the next level,
            // 3.
            Assert.Equal(string.Format(Language.BuildingInfo.LevelOfBuilding, 2, 3), castle.AdditionalInfo);
            Assert.False(castle.IsLock);
            PanelManager.CloseAll();

            // Building 10 is not built, so its extra info is empty; it is unlocked only while the
            // castle exists, and deleting b1 locks it.
            var market = AddToPanel(new BuildingDescriptionBlock(), BuildingData(10));
            Assert.Equal(string.Empty, market.AdditionalInfo);
            Assert.False(market.IsLock);
            PushQuoted("{'e':'bld.del','cid':1,'lst':[{'k':'b1'}]}");
            Assert.True(market.IsLock);
        }

        [Fact]
        public void UpgradeWaitsForTheBuilderThenSendsAndHidesWhileQueued()
        {
            var improve = Find<BuildingImproveBlock>(OpenBuilding("b1", 0));

            // The castle is at level 2, so the price shown is for level 3: 300 food and 15 to
            // speed up.
            Assert.Equal(string.Format(Language.BuildingInfo.CostOfImprove, 3), improve.ImproveText);
            Assert.Contains("300", improve.FoodPrice);
            // 540 s less the 5% of the construction research.
            Assert.Equal(Helper.SecondsToString(514), improve.ImproveTime);
            Assert.Equal("15", improve.DonatePrice);
            // b5 is still under construction, so the upgrade cannot start, a click only shows an
            // alert, and no act.bup is sent.
            Assert.False(improve.CanImprove);
            improve.ImproveClick();
            Assert.IsType<AlertDialog>(Active);
            PanelManager.Back();
            Assert.DoesNotContain("act.bup", ServerLog);

            // Deleting the b5 build queue frees the builder, so the click sends act.bup for b1
            // with 'o' 1 and the block hides once the upgrade is queued.
            PushQuoted("{'e':'bqe.del','cid':1,'lst':[{'k':'b5'}]}");
            Assert.True(improve.CanImprove);
            improve.ImproveClick();
            AssertSent("act.bup", "'k':'b1'", "'o':1");
            EngineFixture.RunFrames(2);
            Assert.False(improve.Visible);
        }

        [Fact]
        public void NewBuildingIsBuiltOnItsPlaceAndASecondSingletonIsNotOffered()
        {
            // The b5 build queue is cleared first so that the new building is not blocked.
            PushQuoted("{'e':'bqe.del','cid':1,'lst':[{'k':'b5'}]}");
            // Building 12 on placement 20 has no level yet, so the block shows the construction
            // cost, and the click sends act.bbd with bid 12, pid 20 and level 1, then closes every
            // panel.
            var wall = AddToPanel(new BuildingImproveBlock(), BuildingData(12, 20));
            Assert.Equal(Language.BuildingInfo.CostOfConstraction, wall.ImproveText);
            wall.ImproveClick();
            AssertSent("act.bbd", "'bid':12", "'pid':20", "'l':1");
            Assert.Null(Active);

            // Building 7 already exists in the city, so no block is offered for a second one.
            Assert.False(AddToPanel(new BuildingImproveBlock(), BuildingData(7)).Visible);
        }

        [Fact]
        public void TrainingSpeedupOffersTheBestFitFollowsTheTimeAndClosesWhenDone()
        {
            PanelManager.ShowUnitTrainingSpeedup(1, "u1");
            EngineFixture.RunFrames(2);
            var items = FindAll<ResourceItem>(Assert.IsType<UnitTrainingSpeedupPanel>(Active));

            // 480 s left: the 1 h item fits before the 5 min one.
            Assert.Equal(new[] { 2, 1 }, items.ConvertAll(i => i.Item.Id));
            Assert.True(items[0].Selected);
            // After this update, 200 s are left; after 40 frames the 5-minute item gets the
            // suitable mark and the 1-hour item loses it.
            PushQuoted("{'e':'uqe.upd','cid':1,'lst':[{'k':'u1','id':1,'c':20,'st':@-120,'et':@+200}]}");
            EngineFixture.RunFrames(40);
            Assert.True(items[1].SuitableMarkVisible);
            Assert.False(items[0].SuitableMarkVisible);
            items[0].Use();
            // Using the first item sends act.usp with its id 2, and deleting the u1 queue then
            // closes the panel.
            AssertSent("act.usp", "'k':'u1'", "'iid':2");
            PushQuoted("{'e':'uqe.del','cid':1,'lst':[{'k':'u1'}]}");
            Assert.Null(Active);
        }

        [Fact]
        public void BuildingSpeedupUsesTheBuildOrTheDemolitionQueue()
        {
            // With the last argument false, the b5 build queue is sped up and act.bsp is sent.
            PanelManager.ShowBuildingSpeedup(1, "b5", false);
            EngineFixture.RunFrames(2);
            var items = FindAll<ResourceItem>(Assert.IsType<BuildingSpeedupPanel>(Active));
            Assert.Equal(1, items[0].Item.Id);
            items[0].Use();
            AssertSent("act.bsp", "'k':'b5'", "'iid':1");
            PanelManager.CloseAll();

            // With a demolition of b4 queued and the last argument true, the same panel sends
            // act.bds instead.
            PushQuoted("{'e':'bde.add','cid':1,'lst':[{'k':'b4','id':2,'l':1,'p':4,'st':@-10,'et':@+100}]}");
            PanelManager.ShowBuildingSpeedup(1, "b4", true);
            EngineFixture.RunFrames(2);
            FindAll<ResourceItem>(Active)[0].Use();
            AssertSent("act.bds", "'k':'b4'", "'iid':1");
        }

        [Fact]
        public void AReturningMarchIsSpedUpFromTheCommandCenterWithMarchItems()
        {
            PushQuoted("{'e':'mrc.add','cid':1,'lst':[{'k':'m1','tp':1,'dr':3,'loc':{'tp':4,'x':3,'y':4,'z':1},'un':[{'id':1,'c':10}],'st':@-10,'et':@+100}]}");
            var info = Find<CommandCenterMarchInfo>(OpenBuilding("cc", 3));
            Assert.True(info.SpeedupRightVisible);
            info.SpeedupClick();
            EngineFixture.RunFrames(2);
            var panel = Assert.IsType<MarchSpeedupPanel>(Active);

            // Only the march item, id 3, is offered.
            Assert.Equal(new[] { 3 }, FindAll<ResourceItem>(panel).ConvertAll(i => i.Item.Id));
            // A returning march shows the list, not the collecting notice.
            Assert.False(Find<TextWithOrnamentAndButton>(panel).Parent.Parent.Visible);
            FindAll<ResourceItem>(panel)[0].Use();
            AssertSent("act.msp", "'k':'m1'", "'iid':3");
        }

        [Fact]
        public void EmbassyListsReinforcementsAndSendsOneBackAfterConfirmation()
        {
            // r9 has no assault id and goes to tab 1; r8 has assault id a1 and goes to tab 2.
            PushQuoted("{'e':'rnf.add','cid':1,'lst':[{'k':'r9','usr':{'id':5,'n':'Ivar','pw':900},'un':[{'id':1,'c':30},{'id':2,'c':12,'ls':2}]},"
                + "{'k':'r8','asid':'a1','usr':{'id':6,'n':'Sven','pw':1200},'un':[{'id':3,'c':8}]}]}");
            BuildingPanel embassy = OpenBuilding("em", 1);
            var row = Assert.Single(FindAll<EmbassyClassListItem>(embassy.GetTabByIndex(1)));

            // The units shown for Ivar are 30 + 12 − 2 lost = 40.
            Assert.Equal(new[] { "Ivar", "40", "900" }, new[] { row.NameValue, row.UnitsValue, row.MightValue });
            Assert.Equal("Sven", Assert.Single(FindAll<EmbassyClassListItem>(embassy.GetTabByIndex(2))).NameValue);
            row.PressStart();
            // Pressing a row turns on its click effect before the click opens the details panel.
            Assert.True(row.ClickEffectEnable);
            row.Click();
            EngineFixture.RunFrames(2);
            var details = Assert.IsType<EmbassyReinforceDetailsPanel>(Active);
            Assert.Equal("Ivar", Find<ReinforceInfoBlock>(details).Name);
            Assert.Equal("40", Find<ReinforceArmyBlock>(details).UnitCount);
            Find<EmbassySendBackButton>(details).Click();
            EngineFixture.RunFrames(2);
            Find<AlertDialogContent>(Active).FirstButtonClick();
            AssertSent("act.mrd", "'k':'r9'");
            // After act.mrd the details panel stays open until the server deletes r9; then the
            // embassy comes back with an empty list and its message block shown.
            Assert.Same(details, Active);
            PushQuoted("{'e':'rnf.del','cid':1,'lst':[{'k':'r9'}]}");
            Assert.Same(embassy, Active);
            Assert.Empty(FindAll<EmbassyClassListItem>(embassy.GetTabByIndex(1)));
            Assert.True(Find<MessageBlock>(embassy.GetTabByIndex(1)).Visible);
        }

        [Fact]
        public void MarchesTellWhatTheyDoAndHideTheEnemyArmyBelowTheWatchtowerLevels()
        {
            // The enemy march f1 comes in the 'flst' list and has no hero.
            const string enemy = "{'k':'f1','tp':1,'dr':5,'loc':{'tp':3,'x':100,'y':100,'z':1},'usr':{'id':9,'n':'Halfdan'},'un':[{'id':2,'c':7}],'st':@-10,'et':@+50}";
            PushQuoted("{'e':'mrc.add','cid':1,'flst':[" + enemy + "],'lst':[{'k':'m1','tp':1,'dr':5,'loc':{'tp':4,'x':3,'y':4,'z':1},'hh':true,"
                + "'un':[{'id':1,'c':10}],'st':@-10,'et':@+100}]}");
            BuildingPanel panel = OpenBuilding("cc", 3);
            var infos = FindAll<CommandCenterMarchInfo>(panel);
            var armies = FindAll<MarchDetailsArmy>(panel);
            var texts = Language.CommandCenter_MarchMoreDetailed_Screen;

            // Only the text before the first placeholder is compared, because the full description
            // has values filled in.
            Assert.Contains(texts.YouAttackLocationN.Split('{')[0], infos[0].Description);
            Assert.Equal(Helper.CoordToUIString(new Point(3, 4, 1), true), infos[0].Position);
            Assert.True(infos[0].SpeedupRightVisible);
            // The own march m1 has 'hh' set, and it shows 10 troops together with the hero Ragnar.
            Assert.Equal(new[] { "10", "Ragnar" }, new[] { armies[0].UnitCount, armies[0].HeroName });
            Assert.Contains(texts.YourLocationNAttacksUnknownJarl.Split('{')[0], infos[1].Description);
            Assert.Equal(Helper.CoordToUIString(new Point(100, 100, 1), true), infos[1].Position);
            // The enemy march cannot be sped up, and without a watchtower it shows only its total
            // of 7 as one text block, with no unit rows.
            Assert.False(infos[1].SpeedupRightVisible);
            Assert.Equal("7", armies[1].UnitCount);
            Assert.Empty(FindAll<ArmyUnit>(armies[1]));
            Assert.Single(FindAll<SimpleTextBlock>(armies[1]));

            // With a level-12 watchtower and the enemy list pushed again, one unit row appears,
            // with the count shown as the "Little" text.
            Build("wt", 13, 12);
            PushQuoted("{'e':'mrc.upd','cid':1,'lst':[],'flst':[" + enemy + "]}");
            Assert.Equal(texts.Little, Assert.Single(FindAll<ArmyUnit>(armies[1])).Count);
            infos[1].DetailBtnClick();
            // The detail button asks for the player's statistics with act.stt, and the reply opens
            // the enemy player panel.
            AssertSent("act.stt", "'uid':9");
            PushQuoted("{'e':'usr.stt','usr':{'id':9,'n':'Halfdan'},'hr':{'n':'Bersi','l':2}}");
            Assert.IsType<EnemyPlayerPanel>(Active);
        }

        [Fact]
        public void DefenceReportShowsThePlayersReinforcementWithHeroAndLosses()
        {
            var data = new PanelData();
            // The mail holds a defence report with one reinforcement from the player, including
            // the hero Ragnar and five unit types with their losses.
            data.Set("mail", new ReportMailData(JSON.Parse(Json("{'iam':false,'bt':{'tp':2,'rt':2,"
                + "'att':{'usr':{'id':9,'n':'Halfdan','loc':{'tp':3}},'un':[{'id':1,'c':50,'ls':20}]},'def':{'usr':{'id':4,'loc':{'tp':21}},'un':[]},"
                + "'rnf':[{'usr':{'id':1,'n':'Me','pw':500,'loc':{'tp':3,'x':100,'y':100,'z':1}},'hr':{'n':'Ragnar','l':3,'xp':1000,'rxp':50},"
                + "'un':[{'id':1,'c':20,'ls':5},{'id':2,'c':10,'ls':1},{'id':3,'c':4,'ls':4},{'id':4,'c':2,'ls':2},{'id':5,'c':3,'ls':1}]}]}}"))));
            var block = Find<UserReinforceDetails>(Open(typeof(ReportMailPanel), data));

            Assert.Equal(new[] { "Me", "Ragnar" }, new[] { block.Nickname, block.HeroName });
            // The current xp of 1000 is shown with the gained 50 in brackets, each part in its own
            // color.
            Assert.Equal("[FFBD30]1,000[-][00D947] (+50)[-]", block.Xp);
            // The xp bar is at 1000 of 1600.
            Assert.Equal(1000f / 1600, block.ScrollValueFirst);
            Assert.False(block.Victory);
            // Four losses without the catapult: two rows of three, the last padded.
            Assert.Equal(6, FindAll<ReportMailUserUnitsItem>(block).Count);
            // The height is 2 * 166 + 462 + 20 = 814 for the two rows.
            Assert.Equal(new Point(368, 2 * 166 + 462 + 20), block.PreferableSize);
        }

        [Fact]
        public void OnslaughtListFollowsTheAlliancesAssaultsAndOpensOne()
        {
            var list = Assert.IsType<MilitaryBlockAssaultListContent>(OpenBuilding("mb", 1).GetTabByIndex(1));

            // Opening the tab asks for the assaults with act.asl, and the empty-list message shows
            // until assaults arrive.
            AssertSent("act.asl");
            Assert.True(Find<MessageBlock>(list).Visible);
            // Two assaults fill the list, start its progress and hide the message.
            PushQuoted("{'e':'ast.add','lst':[{'id':'a1'},{'id':'a2'}]}");
            Assert.Equal(2, FindAll<AssaultListItem>(list).Count);
            Assert.True(list.IsProgressActive);
            Assert.False(Find<MessageBlock>(list).Visible);
            // Deleting a1 leaves only a2, which opens its details when clicked.
            PushQuoted("{'e':'ast.del','asid':'a1'}");
            var item = Assert.Single(FindAll<AssaultListItem>(list));
            Assert.Equal("a2", item.AssaultId);
            item.Click();
            EngineFixture.RunFrames(2);
            Assert.IsType<AssaultDetailsPanel>(Active);
            // Removing alliance 7 closes every panel.
            PushQuoted("{'e':'aln.del','lst':[{'id':7}]}");
            Assert.Null(Active);
        }

        [Fact]
        public void SendResourcesKeepsTheTotalUnderTheMarketCapAndSendsTheRest()
        {
            // Resources 1 and 2 each have 9000, so each row can go up to 9000.
            PushQuoted("{'e':'cty.res','cid':1,'lst':[{'id':1,'v':9000,'cp':20000},{'id':2,'v':9000,'cp':20000}]}");
            PanelManager.OpenSendResourcePanel(new AllianceMemberData(JSON.Parse(Json("{'usr':{'id':2,'n':'Bjorn','loc':{'x':5,'y':6,'z':1}}}"))), 1);
            EngineFixture.RunFrames(2);
            var rows = FindAll<SendResourceItem>(Active);
            var foot = Find<SendResourceBlock>(Active);

            // With nothing chosen, sending only shows an alert.
            foot.SendClick();
            Assert.IsType<AlertDialog>(Active);
            PanelManager.Back();
            Assert.Equal(9000, rows[0].MaxNumber);
            rows[0].SelectedNumber = 6000;
            // 6000 selected costs 1% tax (60), leaving 5940, which is shown as 5.9K.
            Assert.Equal(new[] { "6K", "60", "5.9K" }, new[] { foot.Selected, foot.Tax, foot.Total });
            // The cap is 10 000: the food gives way to the wood.
            rows[1].SelectedNumber = 6000;
            // The total is kept at 10 000, so the food row drops from 6000 to 4000 when the wood
            // takes 6000; the tax is 100 and the total 9.9K.
            Assert.Equal(new[] { 4000, 6000 }, new[] { rows[0].SelectedNumber, rows[1].SelectedNumber });
            Assert.Equal(new[] { "10K", "100", "9.9K" }, new[] { foot.Selected, foot.Tax, foot.Total });
            foot.SendClick();
            AssertSent("act.msr", "'x':5", "'y':6");
            // After act.msr is sent for x 5, y 6, the rows reset to 0.
            Assert.Equal(0, rows[0].SelectedNumber);
            // In a new panel, a first edit of the metal above the cap sends the cap.
            PushQuoted("{'e':'cty.res','cid':1,'lst':[{'id':3,'v':15000,'cp':20000}]}");
            PanelManager.Back();
            PanelManager.OpenSendResourcePanel(new AllianceMemberData(JSON.Parse(Json("{'usr':{'id':2,'n':'Bjorn','loc':{'x':5,'y':6,'z':1}}}"))), 1);
            EngineFixture.RunFrames(2);
            // Choosing 12 000 of resource 3 in the new panel goes out as 10 000.
            FindAll<SendResourceItem>(Active)[2].SelectedNumber = 12000;
            Find<SendResourceBlock>(Active).SendClick();
            RunUntil(() => ServerLog.Contains(Json("{'t':3,'c':10000}")));
        }

        private class SendHeroBlock : WorldSendHeroBlock
        {
        }

        [Fact]
        public void SendHeroIsOfferedWhileTheHeroOrItsPhantomIsFree()
        {
            var hero = new SendHeroBlock();
            var sent = new List<bool>();
            // Each Changed call is recorded, so the last entry shows whether the hero is currently
            // set to be sent.
            hero.Changed += sent.Add;
            AddToPanel(hero, new PanelData { CityId = 1 });

            Assert.Equal("Ragnar", hero.Name);
            // Ragnar is free at first, so sending starts on and the last event is true; a click
            // turns it off.
            Assert.True(hero.SendHero && sent[sent.Count - 1]);
            hero.SendClick();
            Assert.False(sent[sent.Count - 1]);
            Assert.True(hero.EffectEnable);
            // A hero state of 1 makes the hero busy, and a click then cannot turn sending on.
            PushQuoted("{'e':'her.stt','cid':1,'hs':1}");
            Assert.True(hero.HeroBusy);
            hero.SendClick();
            Assert.False(hero.SendHero);
            // A phantom being added makes the block treat the hero as free again, so sending comes
            // back on.
            PushQuoted("{'e':'fnm.add','cid':1,'fid':4,'fs':0}");
            Assert.True(hero.FantomActivated);
            Assert.False(hero.HeroBusy);
            Assert.True(hero.SendHero);
        }

        [Fact]
        public void UnitSelectorFeedsTheCapacityBarAndOpensTheUnitPage()
        {
            var data = new PanelData { CityId = 1 };
            var bar = AddToPanel(new ReinforcementUnitsContent(null, "Units/Capacity"), data);
            var item = new WorldSendUnitItem(CoreBase.Game.User.CurrentCity.Units[(UnitId)1], true);
            int capacity = 0;
            // Each change passes the count step to the bar against a total of 200 and adds the
            // capacity step to the running sum.
            item.Changed += (id, deltaCount, deltaCapacity) => { bar.UpdateBlock(deltaCount, 200); capacity += deltaCapacity; };
            Active.AddChild(item);
            EngineFixture.RunFrames(2);

            Assert.Equal("Units / Capacity", bar.CapacityText);
            item.PlusClick();
            item.PlusClick();
            // Two plus clicks give 2 warriors at 20 capacity each, 40 in all.
            Assert.Equal(new[] { 2, 40, 40 }, new[] { item.SelectedCount, item.SelectedCapacity, capacity });
            item.SliderValue = 0.5f;
            // Half of 60 warriors is 30, and 30 of 200 puts the bar at 0.15.
            Assert.Equal(new[] { "30 ", " 200" }, new[] { bar.SelectedUnitsText, bar.TotalUnitsText });
            Assert.Equal(0.15f, bar.SelectedScrollValue, 4);
            item.ChooseAll();
            item.PlusClick();
            // Choosing all gives 60, another plus click stays at 60, and 60 × 20 = 1200 capacity.
            Assert.Equal(new[] { 60, 1200, 1200 }, new[] { item.SelectedCount, item.SelectedCapacity, capacity });
            item.UnselectAll();
            Assert.Equal("0 ", bar.SelectedUnitsText);
            // Clicking the icon opens the unit page.
            item.IconClick();
            EngineFixture.RunFrames(2);
            Assert.IsType<UnitPanel>(Active);
        }

        [Fact]
        public void OwnerInfoShowsTheJarlAndOpensTitlesAndProfile()
        {
            var location = new WorldLocationData(JSON.Parse(Json("{'tp':3,'x':3,'y':4,'z':2,'dg':1,'det':@+100,"
                + "'usr':{'id':9,'n':'Halfdan','pw':1234,'al':{'id':3,'n':'Danes'}}}")));
            var info = AddToPanel(new WorldUserInfoBlock(), new PanelData { CityId = 1, WorldLocation = location });

            Assert.Equal("Halfdan", info.Name);
            Assert.Contains("1,234", info.Power);
            Assert.Contains("Danes", info.Alliance);
            // Dignity 1 shows title 1, underlined, and clicking it opens the wonder panel.
            Assert.Equal("[u]" + Language.PlaceOfPower_Title_Dialog.Titles_Name[1].Value + "[-]", info.DignityName);
            info.DignityClick();
            EngineFixture.RunFrames(2);
            Assert.EndsWith(" 2", Assert.IsType<WorldWonderPanel>(Active).Caption);
            PanelManager.Back();
            info.DetailBtnClick();
            // The detail button asks for user 9 with act.stt, and the reply opens the enemy player
            // panel.
            AssertSent("act.stt", "'uid':9");
            PushQuoted("{'e':'usr.stt','usr':{'id':9,'n':'Halfdan'},'hr':{'n':'Bersi','l':2}}");
            Assert.IsType<EnemyPlayerPanel>(Active);

            // A location with no user keeps the owner block hidden.
            var empty = new WorldLocationData(JSON.Parse(Json("{'tp':1,'x':3,'y':5,'z':1}")));
            Assert.False(AddToPanel(new WorldUserInfoBlock(), new PanelData { CityId = 1, WorldLocation = empty }).Visible);
        }
    }
}

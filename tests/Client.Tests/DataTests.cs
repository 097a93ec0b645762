/*
 * Checks the client model and the DataHelper rules on the running program. Some tests start
 * against the server and feed it pushed JSON events, then read the User, city, item and boost
 * state and the events raised. Others build a player by parsing JSON into the model with no
 * server, and check prices, bonuses, march limits, VIP values, research, hospital counts, armour
 * bonuses, report bonus tables and location icons. A final test checks which offer the bank button
 * picks.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using SimpleJson;
using UnityEngine;
using Xunit;
using BB = DictionaryInfo.BuildingBonusType;
using BT = DictionaryInfo.BuildingType;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The model, the tables and the DataHelper rules, on the running program.
    /// </summary>
    public class DataTests : GameTest
    {
        /// <summary>
        /// Passes false to GameTest; each test then starts the program itself through StartGame or
        /// StartWithPlayer.
        /// </summary>
        public DataTests()
            : base(false)
        {
        }

        /// <summary>
        /// The program with its tables loaded and no server, and a player made by the model's own
        /// parsing: Castle 2, Storage 1 and 2, CommandCenter 2, MilitaryBlock 1, a farm, 150 food,
        /// 500 wood, VIP 2 with 50 points, and a hero with a jewelled helmet and an armour piece.
        /// </summary>
        private static User StartWithPlayer()
        {
            EngineFixture.StartWithoutServer();
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // Sets the server time to the current Unix seconds before anything else is parsed, so
            // times such as the VIP end at now plus 3600 lie one hour ahead.
            CoreBase.Server.ProcessMessage("[{\"e\":\"srv.tim\",\"t\":" + now + "}]");
            User user = CoreBase.Game.User;
            // Only the fields present are updated; the city below is filled the same way through
            // GetCity(1).Update, so the model's own parsing builds the player.
            user.Update(JSON.Parse("{\"id\":7,\"m\":20,\"vip\":50,\"vs\":{\"id\":2,\"st\":0,\"et\":" + (now + 3600) + "}}"));
            user.GetCity(1).Update(JSON.Parse(@"{""tp"":1,""x"":10,""y"":20,""z"":3,
                ""bl"":[{""k"":""c"",""id"":1,""l"":2,""p"":1},{""k"":""s1"",""id"":7,""l"":1,""p"":2},{""k"":""s2"",""id"":7,""l"":2,""p"":3},
                       {""k"":""cc"",""id"":16,""l"":2,""p"":4},{""k"":""mb"",""id"":18,""l"":1,""p"":5},{""k"":""f1"",""id"":2,""l"":1,""p"":6}],
                ""rs"":[{""id"":1,""v"":150},{""id"":2,""v"":500}],
                ""hr"":{""n"":""H"",""sk"":[{""id"":3,""l"":2}],""ar"":[{""k"":1,""id"":1,""sl"":1,""cl"":2,""jw"":[{""sl"":1,""id"":2,""cl"":3}]},{""k"":2,""id"":2,""sl"":2,""cl"":1}]}}"));
            return user;
        }

        [Fact]
        public void LoginPushesFillThePlayersState()
        {
            StartGame();
            User user = CoreBase.Game.User;
            CityData city = user.CurrentCity;

            Assert.Equal(500, user.Money);
            Assert.Equal(1, city.Id);
            // The login data holds 15 buildings; the change test adds b10 and expects 16.
            Assert.Equal(15, city.Buildings.Count);
            Assert.Equal(2, city.Buildings["b1"].Level);
            Assert.Equal(60, city.Units[(UnitId)1].Count);
            Assert.Equal(75, city.Resources[ResourceType.Food].GainHour);
            Assert.InRange(city.Resources[ResourceType.Food].Value, 3800, 5000);
            Assert.Equal(5, user.Items[1].Count);
            Assert.Equal("Ragnar", city.Hero.Name);
            Assert.Equal(3, user.Boosts.Count);
            Assert.Equal(2, user.Research[(ResearchType)1]);
            // A positive remaining time shows the queued research ends after the current server
            // time.
            Assert.True(user.ResearchQueue["q1"].RemainingTime > 0);
            Assert.Single(city.UnitsQueue);
            Assert.Single(city.BuildingsQueue);
        }

        [Fact]
        public void ChangePushesUpdateTheModelAndRaiseEvents()
        {
            StartGame();
            User user = CoreBase.Game.User;
            var changes = new List<UpdateTypes>();
            // Only the update kind is recorded, so the assertion below also checks how many
            // ItemsChanged events fire and in what order.
            CoreBase.Game.ItemManager.ItemsChanged += (type, ids) => changes.Add(type);
            int userChanged = 0;
            CoreBase.Game.UserManager.UserChanged += () => userChanged++;

            // Each message is a JSON array of events and is processed at once, so the model can be
            // read right after the last call.
            CoreBase.Server.ProcessMessage("[{\"e\":\"itm.upd\",\"lst\":[{\"id\":1,\"c\":9}]}]");
            CoreBase.Server.ProcessMessage("[{\"e\":\"itm.del\",\"lst\":[{\"id\":2}]}]");
            CoreBase.Server.ProcessMessage("[{\"e\":\"bld.add\",\"cid\":1,\"lst\":[{\"k\":\"b10\",\"id\":4,\"l\":1,\"p\":10}]}]");
            CoreBase.Server.ProcessMessage("[{\"e\":\"unt.upd\",\"cid\":1,\"lst\":[{\"id\":1,\"c\":70}]}]");
            CoreBase.Server.ProcessMessage("[{\"e\":\"bst.del\",\"lst\":[{\"id\":7}]}]");

            Assert.Equal(9, user.Items[1].Count);
            Assert.False(user.Items.ContainsKey(2));
            // Only the item update and the item removal raise ItemsChanged; the building, unit and
            // boost pushes add nothing to the list.
            Assert.Equal(new[] { UpdateTypes.Update, UpdateTypes.Remove }, changes);
            Assert.Equal(16, user.CurrentCity.Buildings.Count);
            Assert.Equal(70, user.CurrentCity.Units[(UnitId)1].Count);
            Assert.False(user.Boosts.ContainsKey((BoostType)7));
            // Exactly one of the five pushes raises UserChanged.
            Assert.Equal(1, userChanged);
        }

        [Fact]
        public void NotificationPushGivesPopupTextWithTableNames()
        {
            StartGame();
            Server.PopupEventData popup = null;
            // If no notification event is raised, popup stays null and the assertions fail with a
            // null reference.
            CoreBase.Server.Notification.NotificationReceived += p => popup = p;

            CoreBase.Server.ProcessMessage("[{\"e\":\"usr.ntf\",\"t\":1,\"bid\":2}]");

            Assert.Contains((string)Language.Buildings.Name[2], popup.NotificationText);
            // The text begins with a colour tag, so callers get markup and not plain text.
            Assert.StartsWith("[FFE49C]", popup.NotificationText);
        }

        [Fact]
        public void UpgradePricesAndRequirementChecks()
        {
            StartWithPlayer();
            var castle = DataHelper.GetBuildingByType(BT.Castle);
            var storage = DataHelper.GetBuildingByType(BT.Storage);

            // The wood price for level 3 of the storage is read straight from the building table.
            Assert.Equal(300L, DataHelper.GetUpgradePrice(storage.Building, ResourceType.Wood, 3));
            var problems = DataHelper.GetUpgradeProblems(storage);
            Assert.Single(problems.Prices);
            Assert.Single(problems.Requirements);
            // A level the table has no data for, such as 99, yields -1 instead of throwing.
            Assert.Equal(-1, DataHelper.GetUpgradeTime(castle.Building, 99));
        }

        [Fact]
        public void BuildingBonusesSumOverTheCitysBuildings()
        {
            StartWithPlayer();

            // The sum over the city's storages at index 0 and the plain bonus lookup give the same
            // 15000.
            Assert.Equal(15000f, DataHelper.GetBuildingBonusSum(BT.Storage, BB.ResourceCapacityFood, 0));
            Assert.Equal(15000f, DataHelper.GetBuildingBonus(BT.Storage, BB.ResourceCapacityFood));
            Assert.Equal(98, DataHelper.AvailableBuildingsForType(BT.Food, 0));
        }

        [Fact]
        public void MarchLimitsAndArmyCapacity()
        {
            User user = StartWithPlayer();
            // Sets the UnitsInMarch boost to 10 before the limits are read, so both march unit
            // limits below include it.
            user.Boosts[BoostType.UnitsInMarch] = new BoostData(JSON.Parse("{\"id\":11,\"v\":10}"));
            var units = new List<UnitData> { new UnitData(JSON.Parse("{\"id\":1,\"c\":10}")), new UnitData(JSON.Parse("{\"id\":3,\"c\":5}")) };

            Assert.Equal(1100, DataHelper.GetMaxMarchUnit(1));
            Assert.Equal(1100, DataHelper.GetMaxAssaultParty(1));
            Assert.Equal(2, DataHelper.GetMaxMarch(1));
            Assert.Equal(350, DataHelper.CalculateUnitsLoad(units));
        }

        [Fact]
        public void BoostsAndVipValues()
        {
            StartWithPlayer();

            Assert.Equal(300, DataHelper.GetVipPointsToCurrentLevel());
            Assert.Equal(350f / 1500f, DataHelper.GetPositionOnMainVipSlider());
            Assert.Equal(120f, DataHelper.GetFreeSpeedupSeconds());
            Assert.Equal(BoostType.AttackBoost, DataHelper.ItemTypeToBoostType(ItemType.AttackBoost));
        }

        [Fact]
        public void ResearchLevelsAndValues()
        {
            User user = StartWithPlayer();
            // The research level is written straight into the player's dictionary; the level and
            // the value read back both come from that entry.
            user.Research[ResearchType.MeleeTraining1] = 2;

            Assert.Equal(2, DataHelper.GetUserResearchLevel(ResearchType.MeleeTraining1));
            Assert.Equal(10f, DataHelper.GetUserResearchValue(ResearchType.MeleeTraining1));
            // FastMarch1 at level 1 reports no unmet requirements for this player.
            Assert.Empty(DataHelper.GetUpgradeProblems(ResearchType.FastMarch1, 1).Requirements);
        }

        [Fact]
        public void TrainingAndHospitalNumbers()
        {
            User user = StartWithPlayer();
            var warrior = CoreBase.Game.Dictionary.Units[(UnitId)1];
            user.Research[ResearchType.MeleeTraining1] = 2;
            user.RecoveryUnits[(UnitId)1] = 4;
            user.ResurrectionUnits[(UnitId)2] = 3;

            Assert.Equal(10f, DataHelper.GetTrainCostBonus(warrior));
            Assert.Equal(1d, DataHelper.GetUpgradeMoneyForResurrection(warrior));
            // The expected 7 equals the 4 recovery units plus the 3 resurrection units set above.
            Assert.Equal(7, DataHelper.GetRecoveryUnitsNumber());
            Assert.Equal(3, DataHelper.GetResurrectionUnitsNumber());
        }

        [Fact]
        public void ResourceCountsAndCapacityBonuses()
        {
            StartWithPlayer();

            Assert.Equal(150L, DataHelper.GetResourceCount(ResourceType.Food));
            // The player holds 150 food, so 200 is not enough.
            Assert.False(DataHelper.IsResourcesEnough(ResourceType.Food, 200));
            Assert.Equal(5, DataHelper.GetBuildingBonuses(BT.Storage, 1).Count);
        }

        [Fact]
        public void JewelAndArmourBonuses()
        {
            User user = StartWithPlayer();

            // The third argument compares to three decimals, which absorbs float rounding; the
            // whole hero's 2.8 is 0.3 above what the first armour piece reports on its own.
            Assert.Equal(2.8f, DataHelper.GetArmorBonus(CharacterType.DefenceAll), 3);
            Assert.Equal(2.5f, DataHelper.GetArmorBonuses(user.CurrentCity.Hero.Armors.List[0])[CharacterType.DefenceAll], 3);
        }

        [Fact]
        public void ReportBonusTablesAddAndSubtract()
        {
            StartWithPlayer();
            var bonuses = new Dictionary<DataHelper.CommonBonus, float>();
            var filter = DataHelper.CommonBonusFilterType.BattleAttacker;

            DataHelper.AppendBonus(bonuses, DataHelper.GetBonusMailBonus(BonusType.DamageAllUnits, filter), 5f);
            DataHelper.AppendBonus(bonuses, DataHelper.GetBonusMailBonus(BonusType.HeroDamageCityUnits, filter), 2f);
            DataHelper.AppendBonus(bonuses, DataHelper.GetBonusMailBonus(BonusType.AllyDefenceDamageBonus, filter), 9f);

            // The expected 3 is the 5 minus the 2: under the attacker filter the hero's city-unit
            // damage is taken off the all-unit damage.
            Assert.Equal(3f, bonuses[DataHelper.CommonBonus.DamageAll]);
            // The 9 for ally defence leaves no DamageOnDefense entry under the attacker filter.
            Assert.False(bonuses.ContainsKey(DataHelper.CommonBonus.DamageOnDefense));
        }

        [Fact]
        public void WorldLocationIcons()
        {
            StartWithPlayer();

            Assert.Equal("World/location_7_3", DataHelper.GetLocationIconPath(LocationType.GoodFarmField, 3));
            // Level 99 gives an empty path, while level 3 of the same type gives a world icon
            // path.
            Assert.Equal("", DataHelper.GetLocationIconPath(LocationType.GoodFarmField, 99));
            Assert.Equal("World/empty", DataHelper.GetLocationIconPath(LocationType.Empty, 0));
            // The third argument selects the skin, giving a path under CitySkins instead of World.
            Assert.Equal("CitySkins/preview_2", DataHelper.GetLocationIconPath(LocationType.User, 2, 2));
        }

        [Fact]
        public void BankButtonPicksTheOfferToShowByKindBeforeWorth()
        {
            // The callback adds three proposals to the login state before the game starts: tp 3
            // with m 500, tp 4 with m 100, and tp 1 with m 9000.
            StartGame(data => data["state"].Add(JSON.Parse("{\"e\":\"prp.add\",\"lst\":[{\"id\":1,\"pid\":\"p.special\",\"tp\":3,\"m\":500,\"et\":\"+600\"},"
                + "{\"id\":2,\"pid\":\"p.trigger\",\"tp\":4,\"m\":100,\"et\":\"+600\"},{\"id\":3,\"pid\":\"p.simple\",\"tp\":1,\"m\":9000}]}")));

            Ngui.gui.Common.BankButton.UpdateVisibleState();

            Assert.Equal(3, Ngui.gui.Common.BankButton.ProposalState);
            // The tp 4 proposal is shown although it has the smallest m, so the kind of offer
            // outranks its value.
            Assert.True(Ngui.gui.Common.TriggerOffer.activeSelf);
            Assert.False(Ngui.gui.Common.SpecialOffer.activeSelf);
            Assert.True(Ngui.gui.Common.BankButton.ButtonVisible);
        }
    }
}

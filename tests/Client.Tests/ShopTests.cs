/*
 * Drives the shop panels, the confirmation dialogs, the tiles and the statistics through
 * PanelManager, then checks what the controls show and which commands appear in the server log.
 * Each test opens a panel with PanelData and lets frames run so that the panel builds its
 * children, then finds controls by type. Buying and using an item waits until the server plugin no
 * longer waits on a command, and only then are the log and the counts read. Some tests first
 * change the loaded game dictionary through reflection to create the case they need.
 */
using System;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The item shop, the boost and building dialogs, the tiles and the resource statistics, on the
    /// running program with the stand-in server's player.
    /// </summary>
    public class ShopTests : GameTest
    {
        /// <summary>
        /// Two frames run before ActivePanel is read, because the checks after each call expect the
        /// panel's child controls to exist by then.
        /// </summary>
        private static DynamicPanel Open(Type panel, PanelData data)
        {
            PanelManager.Instance.OpenPanel(panel, data);
            EngineFixture.RunFrames(2);
            return PanelManager.Instance.ActivePanel;
        }

        [Fact]
        public void ShopListsItemsBuysAndUsesThemForTheCity()
        {
            PanelData data = new PanelData { CityId = 1 };
            // With item type None and group 2, the shop must list exactly the cards for items 1, 2
            // and 3, as checked below.
            data.Set("itemType", ItemType.None);
            data.Set("group", 2);
            DynamicPanel panel = Open(typeof(ItemShopPanel), data);
            ListBox list = Find<ListBox>(Find<ItemShopContent>(panel));
            // Only visible cards that hold an item are counted, so empty entries kept in the list
            // are ignored.
            var cards = list.GetChilds<ShopItem>().FindAll(c => c.Visible && c.Item != null);

            Assert.Equal(new[] { 1, 2, 3 }, cards.ConvertAll(c => c.Item.Id));
            Assert.Equal(5, cards[0].Count);
            cards[0].Buy();
            // Buy only sends the command, so the test waits until the plugin has its answer before
            // reading the card's count again, which must rise from 5 to 6.
            RunUntil(() => !Server.BasePlugin.IsWaitCommand);
            EngineFixture.RunFrames(2);
            Assert.Contains("\"e\":\"act.itb\"", ServerLog);
            Assert.Equal(6, cards[0].Count);

            // The second tab lists the owned items as InventoryItem controls in the same ListBox.
            Find<TabControl>(panel).SetSelectedIndex(1, false);
            EngineFixture.RunFrames(2);
            var owned = list.GetChilds<InventoryItem>().FindAll(c => c.Visible && c.Item != null);
            Assert.Equal(2, owned.Count);
            owned[0].Use();
            RunUntil(() => !Server.BasePlugin.IsWaitCommand);
            Assert.Contains("\"e\":\"act.itu\"", ServerLog);
        }

        [Fact]
        public void CompetitionHintAfterABoostCardNamesItsOwnCard()
        {
            // Reflection gives item 2 the AttackIncrease type in the loaded dictionary, so the
            // list holds a boost card right before the card for item 3.
            typeof(DictionaryInfo.Item).GetProperty("Type").SetValue(CoreBase.Game.Dictionary.Items[2], ItemType.AttackIncrease);
            // The cmp.add message adds competition 9 with a single bonus of value 25, which the
            // hint is expected to show as a percentage.
            PushQuoted("{'e':'cmp.add','lst':[{'id':9,'tp':1,'ss':3,'ft':@+3600,'bn':[{'id':52,'v':25}]}]}");
            PanelData data = new PanelData { CityId = 1 };
            data.Set("itemType", ItemType.None);
            data.Set("group", 2);
            ListBox list = Find<ListBox>(Find<ItemShopContent>(Open(typeof(ItemShopPanel), data)));
            ShopItem march = list.GetChilds<ShopItem>().Find(c => c.Visible && c.Item != null && c.Item.Id == 3);
            // The hint target is reached by its path in the card's object hierarchy, so renaming
            // any object on that path breaks this lookup.
            var listener = march.Instance.transform.Find("Background/Image/IconContainer/CompetitionBonus").GetComponent<HintTargetListener>();

            listener.OnClick();
            Assert.Contains("25%", listener.Hint.Text);
        }

        [Fact]
        public void ResourceShopUsesAndBuysAndRequirementShopListsTheItem()
        {
            PanelData data = new PanelData { CityId = 1 };
            data.Set("itemType", ItemType.ResourceFood);
            DynamicPanel panel = Open(typeof(SimpleResourcesShopPanel), data);
            var items = Find<Scroll>(panel).GetChilds<ResourceItem>();

            // Assert.Single fails on an empty list or on several entries, so the food shop must
            // list exactly one item, item 4.
            Assert.Equal(4, Assert.Single(items).Item.Id);
            items[0].BuyAndUse();
            RunUntil(() => !Server.BasePlugin.IsWaitCommand);
            Assert.Contains("\"e\":\"act.itbu\"", ServerLog);
            // The panels are closed so that the requirement shop opened next becomes the active
            // panel.
            PanelManager.CloseAll();

            // Only ItemId is set on the price, so the requirement shop must take its caption from
            // item 2's localized name.
            var price = new DictionaryInfo.ItemPrice();
            typeof(DictionaryInfo.ItemPrice).GetProperty("ItemId").SetValue(price, 2);
            PanelManager.OpenRequirementItemShop(price);
            EngineFixture.RunFrames(2);
            var requirement = Assert.IsType<RequirementItemPanel>(PanelManager.Instance.ActivePanel);
            Assert.Equal((string)Language.Items.Name[2], requirement.Caption);
        }

        [Fact]
        public void ActiveBoostShowsTimeAndReplacingASkinAsksFirst()
        {
            // No meaning of boost 7 is needed here: the tile only has to fill RemainingTime once
            // it is added to an open panel and two frames have run.
            var active = new ActiveBoostItem((BoostType)7);
            Open(typeof(ItemShopPanel), new PanelData()).AddChild(active);
            EngineFixture.RunFrames(2);
            Assert.False(string.IsNullOrEmpty(active.RemainingTime));
            PanelManager.CloseAll();

            bool replaced = false;
            // Item 10 is passed as the boost that is already active. Pressing Yes must run the
            // callback and close the dialog.
            PanelManager.ShowHasAlreadyActivatedBoostDialog(CoreBase.Game.Dictionary.Items[10], () => replaced = true);
            EngineFixture.RunFrames(2);
            Find<HasAlreadyActivatedCitySkinControl>(PanelManager.Instance.ActivePanel).YesClick();

            Assert.True(replaced);
            Assert.False(PanelManager.Instance.ActivePanel is HasAlreadyActivatedCitySkinDialog);
        }

        [Fact]
        public void RelocationDefenceAndDeleteDialogsAskBeforeActing()
        {
            Point moved = null;
            // The callback gets the point only when the move goes ahead, so moved stays null when
            // MoveEnabled is false, and the check holds in both cases.
            PanelManager.OpenCityRelocationConditionsDialog(new Point(5, 6), p => moved = p);
            EngineFixture.RunFrames(2);
            var relocation = Find<CityRelocationContent>(PanelManager.Instance.ActivePanel);
            relocation.MoveClick();
            Assert.Equal(relocation.MoveEnabled, moved != null);
            PanelManager.CloseAll();

            PanelData defence = new PanelData();
            bool dropped = false;
            defence.Set("caption", "Peace");
            defence.Set("text", "Attack?");
            // The cast gives the lambda a delegate type, which it needs before it can be stored as
            // a value.
            defence.Set("yesAction", (Action)(() => dropped = true));
            defence.Set("yesText", "Yes");
            Find<DeactivateDefenceElements>(Open(typeof(DeactivateDefenceDialog), defence)).YesClick();
            Assert.True(dropped);
            PanelManager.CloseAll();

            PanelData delete = new PanelData { CityId = 1 };
            // Pressing destroy for building b6 opens an AlertDialog, so the building is not
            // removed on the first click.
            delete.Set("building", CoreBase.Game.User.CurrentCity.Buildings["b6"]);
            Find<DeleteBuidingContainer>(Open(typeof(DeleteBuildingDialog), delete)).DestroyClick();
            Assert.IsType<AlertDialog>(PanelManager.Instance.ActivePanel);
        }

        [Fact]
        public void TilesShowTheirValues()
        {
            DynamicPanel panel = Open(typeof(ItemShopPanel), new PanelData());
            // The chest's value of 1500 comes from the parsed JSON and is shown as x1,500, with a
            // thousands separator.
            var chest = new ChestPresentItem(new Data.PresentData(SimpleJson.JSON.Parse("{\"tp\":3,\"v\":1500,\"id\":1}")), null);
            panel.AddChild(chest);
            PanelData level = new PanelData();
            level.Set("classType", MaterialClassType.Quality3);

            Assert.Equal("x1,500", chest.Value);
            // A negative bonus keeps its minus sign and is shown to two decimals with a percent
            // sign.
            Assert.Equal("-2.35%", new ArmyBonusItem(DataHelper.CommonBonus.DamageAll, -2.345f).BonusValue);
            Assert.False(string.IsNullOrEmpty(new LevelErrorBlock(level).InfoText));
        }

        [Fact]
        public void ResourceStatisticsShowStockAndUpkeep()
        {
            // Research 34 gets one level worth 5, and rsr.add then reports it learned at level 1,
            // so the food statistics gain a tile with its name.
            CoreBase.Game.Dictionary.Research[ResearchType.FoodUpkeepBonus] = new DictionaryInfo.Research(SimpleJson.JSON.Parse(
                "{\"type\":34,\"levels\":[{\"level\":1,\"value\":5}]}"));
            Push("{\"e\":\"rsr.add\",\"lst\":[{\"id\":34,\"l\":1}]}");
            PanelData data = new PanelData { CityId = 1 };
            data.Set("type", StatisticsItemType.Food);
            DynamicPanel panel = Open(typeof(ResourceStatisticsPanel), data);
            var tiles = Find<Scroll>(panel).GetChilds<DetailStatistics.Tile>().FindAll(t => t.Visible);
            string upkeep = Language.Researches.Name[34];
            Assert.Contains(tiles, t => t.Label.Contains(upkeep));

            Assert.Contains(tiles, t => t.Negative && t.Value.Contains("225"));
            Assert.True(tiles.Count > 3);
            // The hero's food skill (level 2 of skill 1) with its bonus.
            Assert.Contains(tiles, t => t.Label.Contains(Language.Hero_Skills.Name[1]) && t.Value == "+4%");
            // The food upkeep research is no wood bonus.
            PanelManager.CloseAll();
            // The same PanelData, switched to Wood, checks that the upkeep research appears only
            // among the food statistics.
            data.Set("type", StatisticsItemType.Wood);
            panel = Open(typeof(ResourceStatisticsPanel), data);
            Assert.DoesNotContain(Find<Scroll>(panel).GetChilds<DetailStatistics.Tile>(), t => t.Visible && t.Label.Contains(upkeep));
        }
    }
}

/*
 * Reproduces faults found in a fresh user's session. Each test starts the game, pushes server
 * events through Push, and checks the resulting dialog, panel, sound or request. Covered are a
 * restart after an error, the level-up sound after a restart, notification and promo rewards, and
 * using a hero item. Two tests run without the game loop: one checks a render queue taken from a
 * UI panel. The other adds skin items to the tables by reflection and checks their sort order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The faults seen when the jobs were run as a new user would: restart, level-up, notifications,
    /// promo reward, hero items, widget render queue and town skin order.
    /// </summary>
    public class FaultTests : GameTest
    {
        /// <summary>
        /// Passes false to GameTest; every test starts what it needs itself.
        /// </summary>
        public FaultTests()
            : base(false)
        {
        }

        [Fact]
        public void RestartAfterAnErrorClosesTheDialogSoTheNextErrorStopsTheGame()
        {
            StartGame();
            Push("{\"e\":\"act.err\",\"eid\":2}");
            // The error event opens a connection error dialog, and its single content control's
            // restart handler restarts the game.
            FindAll<ConnectionErrorContent>(Assert.IsType<ConnectionErrorDialog>(Active)).Single().RestartClick();
            RunUntil(() => CoreBase.Game.IsStarted);

            // The restart must close the old dialog; otherwise the next error would not stop the
            // game.
            Assert.False(ConnectionErrorDialog.IsExist);
            Push("{\"e\":\"act.err\",\"eid\":2}");
            // Read right after Push, since the pushed error stops the game at once.
            Assert.False(CoreBase.Game.IsStarted);
        }

        [Fact]
        public void LevelUpAfterARestartPlaysItsSoundOnce()
        {
            StartGame();
            // Begins the game a second time while it runs, so the level-up below happens after a
            // restart.
            CoreBase.Instance.BeginGame();
            RunUntil(() => !CoreBase.Instance.IsPreloading && CoreBase.Game.IsStarted);
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            // The sound is observed through console output, so Console is redirected and restored
            // in finally even if Push throws.
            Console.SetOut(log);
            try
            {
                Push("{\"e\":\"her.lvl\",\"cid\":1,\"l\":4}");
            }
            finally
            {
                Console.SetOut(console);
            }

            // Exactly one match: a second registration after the restart would play the sound
            // twice.
            Assert.Single(Regex.Matches(log.ToString(), "Sound level_up"));
        }

        [Fact]
        public void NotificationShowsItsTextAndPresentsAndPlaysItsSound()
        {
            StartGame();
            Push("{\"e\":\"usr.ntf\",\"t\":9,\"prs\":[{\"tp\":3,\"v\":2,\"id\":1},{\"tp\":3,\"v\":3,\"id\":2}]}");
            AlertDialog dialog = Assert.IsType<AlertDialog>(Active);
            // The notification text is wrapped in a colour tag and the closing [-] tag.
            Assert.Equal("[FFE49C]" + Language.Message.Notifications[9].Value + "[-]", FindAll<AlertDialogContent>(dialog).Single().Text);
            Assert.Equal(new[] { "x2", "x3" }, FindAll<ChestPresentItem>(dialog).Select(p => p.Value));
            // Closes the dialog so the next notification's dialog becomes the active panel.
            PanelManager.CloseAll();

            Push("{\"e\":\"usr.ntf\",\"t\":61,\"cnt\":3}");
            Assert.IsType<AlertDialog>(Active);
            Assert.Equal("lazareth_count_deleted", SoundManager.Instance.LastSound);
        }

        [Fact]
        public void PromoRewardWithTwoPresentsShowsThemAndTheGold()
        {
            StartGame();
            // Money arrives as tp 2, and the two tp 4 presents are expected in the order they were
            // sent.
            Push("{\"e\":\"prm.suc\",\"prs\":[{\"tp\":2,\"v\":100},{\"tp\":4,\"v\":500,\"id\":1},{\"tp\":4,\"v\":300,\"id\":2}]}");
            PromocodeRewardContent reward = FindAll<PromocodeRewardContent>(Assert.IsType<PromocodeRewardPanel>(Active)).Single();

            Assert.Equal("100", reward.Money);
            Assert.Equal(new[] { "+500", "+300" }, FindAll<BankBonusItem>(reward).Select(i => i.Value));
        }

        [Fact]
        public void HeroXpItemIsUsedInTheCurrentCity()
        {
            StartGame();
            Push("{\"e\":\"itm.add\",\"lst\":[{\"id\":15,\"c\":1}]}");
            PanelManager.ShowHeroXpItems();
            EngineFixture.RunFrames(2);
            // Picks the only visible slot that holds an item, the one added by the itm.add push.
            FindAll<ShopItem>(Active).Single(i => i.Visible && i.Item != null).Use();
            // The request goes out over the socket, so the test waits for it before checking its
            // cid and iid fields.
            RunUntil(() => ServerLog.Contains("\"e\":\"act.itu\""));

            Assert.Contains("\"e\":\"act.itu\",\"cid\":1,\"iid\":15", ServerLog);
        }

        [Fact]
        public void WidgetSwitcherFollowsTheRenderQueueOfItsWidgetsPanel()
        {
            Engine.Reset();
            UIPanel panel = new GameObject("Panel").AddComponent<UIPanel>();
            panel.startingRenderQueue = 3100;
            GameObject label = new GameObject("Label");
            // The label becomes a child of the panel, so its widget takes the panel's render queue
            // while the effect stays outside the hierarchy.
            label.transform.parent = panel.transform;
            GameObject effect = new GameObject("Effect");
            effect.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Unlit"));
            RenderQueueWidgetSwitcher switcher = effect.AddComponent<RenderQueueWidgetSwitcher>();
            switcher.Target = label.AddComponent<UIWidget>();
            switcher.Offset = 2;
            EngineFixture.RunFrames(2);

            // 3100 from the panel plus the offset 2 gives 3102.
            Assert.Equal(3102, effect.GetComponent<Renderer>().material.renderQueue);
        }

        [Fact]
        public void OwnedTownSkinsSortBeforeThoseInTheShop()
        {
            StartGame();
            foreach (string skin in new[] { "{\"id\":101,\"type\":58,\"access\":1,\"useShop\":true}",
                "{\"id\":102,\"type\":58,\"access\":2,\"useShop\":true}", "{\"id\":104,\"type\":58,\"access\":2,\"useShop\":true}" })
            {
                // DictionaryInfo.Item has a non-public constructor taking the parsed JSON, so
                // reflection builds the three skins and puts them in the item table.
                var item = (DictionaryInfo.Item)Activator.CreateInstance(typeof(DictionaryInfo.Item),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { JSON.Parse(skin) }, null);
                CoreBase.Game.Dictionary.Items[item.Id] = item;
            }
            Push("{\"e\":\"itm.add\",\"lst\":[{\"id\":101,\"c\":1},{\"id\":104,\"c\":1}]}");

            List<DictionaryInfo.Item> skins = ResourcesHalper.GetResourceItems(ItemType.Skin, ResourcesHalper.CitySkinsComparison);
            // The owned 101 and 104 come before 102, which is only in the shop.
            Assert.Equal(new[] { 101, 104, 102 }, skins.ConvertAll(s => s.Id));
        }
    }
}

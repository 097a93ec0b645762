/*
 * Opens screens through the HUD's click handlers on a game the base has already started, then
 * follows one action on each screen. Click runs a handler, lets two frames pass and returns the
 * active panel, so each test can assert the panel's type before searching it. Sent requests are
 * checked in the host's log by their "e" key. Tests that change the language or localization files
 * undo their PlayerPrefs and file changes at the end.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The screens the HUD's buttons open, each through its click, on the running program with the
    /// stand-in server's player.
    /// </summary>
    public class HudTests : GameTest
    {
        private static Ngui.Common Hud => Ngui.gui.Common;

        private static DynamicPanel Click(Action click)
        {
            click();
            EngineFixture.RunFrames(2);
            return Active;
        }

        [Fact]
        public void QuestOpensFromTheList()
        {
            // Clicking the first quest in the list opens QuestPanel.
            var item = Find<QuestListItem>(Assert.IsType<QuestListPanel>(Click(Hud.QuestsClick)));
            item.Click();
            EngineFixture.RunFrames(2);
            Assert.IsType<QuestPanel>(Active);
        }

        [Fact]
        public void TaskIsSpedUp()
        {
            // Speeding up the first task kind opens TaskSpeedupPanel. Using item 1 there sends
            // act.tsp for task key t1.
            Find<TaskKindBlock>(Assert.IsType<TasksPanel>(Click(Hud.TasksClick))).SpeedupClick();
            EngineFixture.RunFrames(2);
            FindAll<ResourceItem>(Assert.IsType<TaskSpeedupPanel>(Active)).First(i => i.Item.Id == 1).Use();
            RunUntil(() => ServerLog.Contains("\"e\":\"act.tsp\""));
            Assert.Contains("\"k\":\"t1\"", ServerLog);
        }

        [Fact]
        public void TypedPromoCodeIsSentAndAnEmptyOneIsNot()
        {
            // With the clipboard cleared, the first Activate on an empty input sends nothing.
            // Assert.Single below finds exactly one act.prm, and it carries VIKING1.
            KeyboardWrapper.Instance.Clipboard = null;
            var block = Find<EnterPromocodeBlock>(Assert.IsType<PromocodePanel>(Click(Hud.PromoCodesClick)));
            block.Activate();
            block.PromoInput = "VIKING1";
            block.Activate();
            RunUntil(() => ServerLog.Contains("\"e\":\"act.prm\""));
            Assert.Contains("\"p\":\"VIKING1\"", Assert.Single(ServerLog.Split('\n'), line => line.Contains("<- [{\"e\":\"act.prm\"")));
        }

        [Fact]
        public void CompetitionPanelShowsItsBlocksAndTheDailyBonusOpens()
        {
            DynamicPanel panel = Assert.IsType<KingdomsCompetitionPanel>(Click(Hud.KingdomsCompetitionClick));
            Assert.NotNull(Find<KingdomsCompetitionBonusItemsBlock>(panel));
            Assert.Equal("Home #1", Find<KingdomsCompetitionPointsBlock>(panel).KingdomName1);
            var rating = Find<KingdomsCompetitionRatingInfoBlock>(panel);
            // The kingdom names and points come from the host's competition data: Home #1 with 50
            // points and Foe #2 with 150.
            Assert.Equal(("Home #1", "50", "Foe #2", "150"), (rating.KingdomName1, rating.KingdomPoints1, rating.KingdomName2, rating.KingdomPoints2));
            Assert.NotNull(Find<KingdomsCompetitionOtherWarsBlock>(panel));
            Assert.Equal("+500", Find<BankBonusItem>(Assert.IsType<DailyQuestBonusDialog>(Click(Hud.DailyCompetitionBonusClick))).Value);
        }

        [Fact]
        public void ABoostItemIsBoughtInTheShop()
        {
            DynamicPanel panel = Assert.IsType<ItemShopPanel>(Click(Hud.ItemShopClick));
            // Group tab 3 lists the boosts with ids 8, 9 and 10 as its first visible cards.
            Find<ItemTabsContainer>(panel).GroupTabs.SetSelectedIndex(3, false);
            EngineFixture.RunFrames(2);
            var cards = FindAll<BaseItem>(panel).FindAll(c => c.Visible && c.Item != null);
            Assert.Equal(new[] { 8, 9, 10 }, cards.Take(3).Select(c => c.Item.Id));
            ((BuyableBoostItem)cards[1]).Buy();
            Assert.Contains("\"iid\":9", Request("act.itb"));

            // The skin card lists its skin's three boosts, and still sends after the question's Yes refills the shop.
            Assert.Equal(3, Find<ShopItemBonusBlock>(cards[2]).ChildCount);
            ((BuyableBoostItem)cards[2]).BuyAndUse();
            EngineFixture.RunFrames(2);
            // The Yes of the already-activated-skin question lets the act.itbu request for item 10
            // go out.
            Find<HasAlreadyActivatedCitySkinControl>(Active).YesClick();
            Assert.Contains("\"iid\":10", Request("act.itbu"));
        }

        [Fact]
        public void TownSkinBoostDialogOpensFromTheActiveBoosts()
        {
            Find<ActiveSkinBoostItem>(Assert.IsType<ActiveBoostsPanel>(Click(Hud.ActiveBoostsClick))).ActiveBoostClick();
            EngineFixture.RunFrames(2);
            var skin = Find<CurrentCitySkinDescriptionControl>(Assert.IsType<ActiveCitySkinBoostDialog>(Active));
            // The title comes from ActiveBoostsCitySkins[4] of the current language.
            Assert.Equal((string)Language.Boosts.ActiveBoostsCitySkins[4], skin.Title);
        }

        [Fact]
        public void ChosenLanguageIsSavedAndEnglishLoadsWhereItHasNoFile()
        {
            var russian = FindAll<LanguagePanel.LanguageItem>(Assert.IsType<LanguagePanel>(Click(Hud.LanguageClick)))
                .Single(i => i.Icon == "RU");
            Assert.Equal(Language.Settings_Dialog.Russian, russian.Name);
            // The click restarts the game. "ru" is saved to PlayerPrefs, but the loaded language
            // stays "en", because there is no ru file.
            russian.Click();
            RunUntil(() => CoreBase.Game.IsStarted);
            Assert.Equal("ru", PlayerPrefs.GetString("Lang"));
            Assert.Equal("en", LanguageInitializer.currentLang);
            // The key is removed so later tests start with the default language.
            PlayerPrefs.DeleteKey("Lang");
        }

        [Fact]
        public void ChosenLanguageWithAFileGivesItsStartupTextsToo()
        {
            string folder = Path.Combine(Resources.RootPath, "localization");
            // de.json is a copy of en.json with only the id8 text changed. "de" is added to
            // KnownLanguages so the panel lists it.
            File.WriteAllText(Path.Combine(folder, "de.json"), File.ReadAllText(Path.Combine(folder, "en.json")).Replace("\"id8\": \"Game error\"", "\"id8\": \"Spielfehler\""));
            Parameters.KnownLanguages.Add("de");
            try
            {
                FindAll<LanguagePanel.LanguageItem>(Click(Hud.LanguageClick)).Single(i => i.Icon == "DE").Click();
                RunUntil(() => LanguageInitializer.currentLang == "de" && CoreBase.Game.IsStarted);
                // The eid 2 error opens a ConnectionErrorDialog, whose caption must come from the
                // new de.json.
                Push("{\"e\":\"act.err\",\"eid\":2}");
                Assert.Equal("Spielfehler", Assert.IsType<ConnectionErrorDialog>(Active).Data.Get<string>("caption"));
            }
            finally
            {
                // The file and the saved language are removed even when an assertion fails.
                File.Delete(Path.Combine(folder, "de.json"));
                PlayerPrefs.DeleteKey("Lang");
            }
        }
    }
}

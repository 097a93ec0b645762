/*
 * Checks the localization layer against the English table loaded from resources. It covers the
 * default texts, the grouped tables that a full initialize fills, and the mapping from the device
 * language to a short code. It also covers the text lookups for bonuses and hero skills, and a
 * label component that fetches its text by category and word. Tests that change the language or
 * use the binding first start the player and advance frames until the game dictionary exists,
 * because both act on that running state.
 */
using System;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Every parsing test loads the same "localization/en" text asset, so LanguageDefaults.Init
        /// and Language.initialize see identical input.
        /// </summary>
        private static string LoadTable()
        {
            return Resources.Load<TextAsset>("localization/en").text;
        }

        [Fact]
        public void DefaultTextsReadFromTheShippedTable()
        {
            LanguageDefaults.Init(LoadTable());

            Assert.False(string.IsNullOrEmpty(LanguageDefaults.Common.ConnectionError));
            Assert.False(string.IsNullOrEmpty(LanguageDefaults.FreeSpace.Description));
        }

        [Fact]
        public void FullTableGivesGroupTextsAndListsIndexedById()
        {
            Language.initialize(LoadTable());
            // The reference is kept so the end of the test can show that each initialize builds a
            // new Items object instead of refilling the old one.
            XItems items = Language.Items;

            Assert.False(string.IsNullOrEmpty(Language.PromoCode.ActivationPromoCodeCaption));
            Assert.NotNull(Language.Message);
            // An entry converts to a string for the emptiness check. Comparing the Value of
            // entries 2 and 3 shows that the list is indexed by id rather than handing back one
            // shared text.
            Assert.False(string.IsNullOrEmpty(Language.Items.Name[3]));
            Assert.NotEqual(Language.Items.Name[2].Value, Language.Items.Name[3].Value);

            Language.initialize(LoadTable());
            Assert.NotSame(items, Language.Items);
        }

        /// <summary>
        /// Advances one frame at a time for at most ten seconds until CoreBase.Game.Dictionary is
        /// set. On timeout it returns without failing, so the caller's own assertions report the
        /// problem.
        /// </summary>
        private static void StartAndLoadTexts()
        {
            EngineFixture.StartPlayer();
            EngineFixture.RunFrames(2);
            CoreBase.Params.Port = 1;
            DateTime end = DateTime.Now.AddSeconds(10);
            while (CoreBase.Game.Dictionary == null && DateTime.Now < end)
            {
                EngineFixture.RunFrames(1);
            }
        }

        [Fact]
        public void DeviceLanguageIsMappedAndAChangeIsSavedAndRestartsTheGame()
        {
            StartAndLoadTexts();
            Application.systemLanguage = SystemLanguage.Russian;
            Assert.Equal("ru", LanguageInitializer.systemLanguage());
            // Spanish maps to "sp" rather than "es", and Unknown falls back to "en".
            Application.systemLanguage = SystemLanguage.Spanish;
            Assert.Equal("sp", LanguageInitializer.systemLanguage());
            Application.systemLanguage = SystemLanguage.Unknown;
            Assert.Equal("en", LanguageInitializer.systemLanguage());
            // Preloading is cleared first, so the later assertion can pass only if ChangeLanguage
            // itself turned preloading on again.
            CoreBase.Instance.IsPreloading = false;

            LanguageInitializer.ChangeLanguage("en");

            // A change is stored under the "Lang" key and restarts loading: preloading is on and
            // the game no longer counts as started.
            Assert.Equal("en", PlayerPrefs.GetString("Lang"));
            Assert.True(CoreBase.Instance.IsPreloading);
            Assert.False(CoreBase.Game.IsStarted);
        }

        [Fact]
        public void LanguageHelperNamesBonusesAndSkills()
        {
            Language.initialize(LoadTable());

            Assert.Equal(Language.Hero_Skills.Name[42].Value, LanguageHelper.GetCommonBonusTranlation(DataHelper.CommonBonus.HeroRestoreSpellPower));
            // Both lookups return the empty string for None or Undefined instead of a table text.
            Assert.Equal("", LanguageHelper.GetCommonBonusTranlation(DataHelper.CommonBonus.None));
            Assert.Equal(((string)Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[3]), LanguageHelper.GetHeroBonusTranslation(HeroSkillsType.HeroAttack));
            Assert.Equal("", LanguageHelper.GetHeroBonusTranslation(HeroSkillsType.Undefined));
        }

        [Fact]
        public void BindingFillsItsLabelFromTheNamedText()
        {
            StartAndLoadTexts();
            GameObject go = new GameObject("Label");
            UILabel label = go.AddComponent<UILabel>();
            LanguageBinding binding = go.AddComponent<LanguageBinding>();
            // Category and Word are set after the component is added, and the label holds the text
            // only once a frame has run.
            binding.Category = "PromoCode";
            binding.Word = "ActivationPromoCodeCaption";

            EngineFixture.RunFrames(1);

            Assert.Equal(Language.PromoCode.ActivationPromoCodeCaption, label.text);
        }
    }
}

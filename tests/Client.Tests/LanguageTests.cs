using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class LanguageTests
    {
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
            XItems items = Language.Items;

            Assert.False(string.IsNullOrEmpty(Language.PromoCode.ActivationPromoCodeCaption));
            Assert.NotNull(Language.Message);
            Assert.False(string.IsNullOrEmpty(Language.Items.Name[3]));
            Assert.NotEqual(Language.Items.Name[2].Value, Language.Items.Name[3].Value);

            Language.initialize(LoadTable());
            Assert.NotSame(items, Language.Items);
        }
    }
}

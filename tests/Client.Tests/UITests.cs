/*
 * Runs the panel manager, dialogs, lists, the control pool and the help browser on a program
 * started without a server connection. Each test opens panels through PanelManager and reads
 * ActivePanel and PanelCount to follow the panel stack, then drives the controls through their
 * click methods. Several checks read recorded side effects, such as the last opened URL or the
 * calls made to Android Java objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// Panels, dialogs, lists and the services of the UI, on the running program.
    /// </summary>
    public class UITests : GameTest
    {
        public UITests()
            : base(false)
        {
            // The program is started without a server here, so nothing below waits on server
            // answers.
            EngineFixture.StartWithoutServer();
        }

        [Fact]
        public void PanelsOpenWithDataGoBackAndCloseAll()
        {
            PanelData data = new PanelData();
            data.Set("building", CoreBase.Game.User.CurrentCity.Castle);
            PanelManager.Instance.OpenPanel(typeof(HeroXpItemsPanel), data);
            DynamicPanel panel = PanelManager.Instance.ActivePanel;
            bool cleaned = false;
            panel.Cleaned += () => cleaned = true;
            // The warning opens above the first panel, so the stack holds two. Back then returns
            // to the first panel, still holding its original data object.
            PanelManager.OpenWarningDialog("careful");

            Assert.Equal(2, PanelManager.Instance.PanelCount);
            PanelManager.Back();
            Assert.Same(panel, PanelManager.Instance.ActivePanel);
            Assert.Same(data, panel.Data);

            PanelManager.CloseAll();
            Assert.Equal(0, PanelManager.Instance.PanelCount);
            // CloseAll raises Cleaned for each panel it removes, including the panel kept from
            // before.
            Assert.True(cleaned);
        }

        [Fact]
        public void ConnectionErrorShowsCodeAndOffersRestartAndSupport()
        {
            CoreBase.Game.ConnectionError("Problem with Internet connection");

            var dialog = Assert.IsType<ConnectionErrorDialog>(PanelManager.Instance.ActivePanel);
            var content = Find<ConnectionErrorContent>(dialog);
            Assert.Contains("Problem with Internet connection", content.ErrorCodeText);
            Assert.True(ConnectionErrorDialog.IsExist);

            content.SupportClick();
            // The support link is the FAQ URL format filled in with the language code en.
            Assert.Equal(string.Format(CoreBase.Params.FaqUrl, "en"), Application.LastOpenedUrl);

            // IsPreloading is cleared first, so its being true afterwards can only come from
            // RestartClick.
            CoreBase.Instance.IsPreloading = false;
            content.RestartClick();
            Assert.True(CoreBase.Instance.IsPreloading);
        }

        [Fact]
        public void LoadScreenFollowsTheStartAndHeroLevelUpShowsThePopup()
        {
            StartGame();
            Assert.Equal(0.9f, Ngui.gui.LoadScreenPanel.Progress);
            Assert.Equal(CoreBase.Params.LoginId, Ngui.gui.LoadScreenPanel.UserID);

            // The message is handled synchronously, so the hero level popup is checked without
            // running any frames.
            CoreBase.Server.ProcessMessage("[{\"e\":\"her.lvl\",\"cid\":1,\"l\":4}]");

            Assert.True(Ngui.gui.NewHeroLevel.Visible);
            Assert.Equal(4, Ngui.gui.NewHeroLevel.Level);
        }

        [Fact]
        public void AlertDialogShowsItsTextsAndRunsThePressedButton()
        {
            string pressed = null;
            // Each action is paired with its button text; the second pair belongs to the No
            // button.
            PanelManager.OpenAlertDialog("Caption", "Text", () => pressed = "yes", "Yes", () => pressed = "no", "No");
            var content = Find<AlertDialogContent>(PanelManager.Instance.ActivePanel);

            Assert.Equal("Text", content.Text);
            Assert.Equal("Yes", content.FirstButtonText);
            Assert.True(content.SecondButtonVisible);
            content.SecondButtonClick();
            Assert.Equal("no", pressed);

            PanelManager.CloseAll();
            PanelManager.OpenWarningDialog("Warned");
            content = Find<AlertDialogContent>(PanelManager.Instance.ActivePanel);
            Assert.Equal("Warned", content.Text);
            // A warning has one button, and pressing it closes the dialog so that no panel is left
            // open.
            content.FirstButtonClick();
            Assert.Equal(0, PanelManager.Instance.PanelCount);

            PanelManager.OpenNotEnoughtMoneyDialog(null, null, 50);
            content = Find<AlertDialogContent>(PanelManager.Instance.ActivePanel);
            Assert.Equal(Language.Message.ImpossibleToPerformActionNotEnoughGoldGoToBankToBuyGold, content.Text);
            // In the not-enough-gold dialog, the first button leads on to the BankPanel instead of
            // only closing the dialog.
            content.FirstButtonClick();
            Assert.IsType<BankPanel>(PanelManager.Instance.ActivePanel);
        }

        [Fact]
        public void ListAddsRemovesSortsAndPoolsItems()
        {
            PanelManager.Instance.OpenPanel(typeof(HeroXpItemsPanel), new PanelData());
            var list = new ListBox();
            PanelManager.Instance.ActivePanel.AddChild(list);
            var items = new List<MessageBlock>();
            foreach (string text in new[] { "b", "c", "a" })
            {
                // AddChild returns the control it added, so each block is kept in order to remove
                // it by reference later.
                items.Add((MessageBlock)list.AddChild(new MessageBlock(text)));
            }

            list.RemoveChild(items[1]);
            list.SortChilds((x, y) => string.Compare(((MessageBlock)x).Text, ((MessageBlock)y).Text, StringComparison.Ordinal));
            Assert.Equal(new[] { "a", "b" }, list.GetChilds<MessageBlock>().ConvertAll(m => m.Text));

            // Moving the children to the pool empties the list, and the pool then has a
            // MessageBlock to hand out again.
            list.AddChildsToPool<MessageBlock>();
            Assert.Empty(list.GetChilds<MessageBlock>());
            Assert.NotNull(PoolManager.Instance.GetControl<MessageBlock>());
        }

        [Fact]
        public void HelpPageIsSentItsAddressAndGoesBackOnTheBrowsersBack()
        {
            PanelManager.Instance.OpenPanel(typeof(HeroXpItemsPanel), new PanelData());
            PanelManager.OpenWarningDialog("under");
            var browser = new NativeBrowerControl();
            PanelManager.Instance.ActivePanel.AddChild(browser);
            // The recorded Java calls are cleared so that the search below finds only the navigate
            // call made by this browser.
            AndroidJavaObject.Calls.Clear();

            browser.UIWidget.gameObject.SendMessage("BrowserShowedEvent", "");
            var navigate = AndroidJavaObject.Calls.Find(c => c.Key == "navigateBrowser");
            Assert.StartsWith(string.Format(CoreBase.Params.FaqUrl, "en"), (string)navigate.Value[0]);
            // While its page is shown, the browser handles Back. After its own back event, the
            // warning is closed and Back is no longer handled by the browser.
            Assert.True(browser.Back());

            browser.UIWidget.gameObject.SendMessage("GoBrowserBackEvent", "");
            Assert.IsType<HeroXpItemsPanel>(PanelManager.Instance.ActivePanel);
            Assert.False(browser.Back());
        }
    }
}

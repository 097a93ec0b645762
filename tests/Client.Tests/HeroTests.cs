/*
 * Checks the hero screens and another player's profile panel on the running client. Each test
 * starts the game itself, since the base is told not to, and sometimes edits the data first. It
 * opens a panel through PanelManager or a control's click, and reads the bound values of the
 * controls on the active panel. Requests and Sent find what the host received, while Push feeds
 * server messages straight in, so the screen's reaction is checked without any request. Expected
 * texts use the host's data and the program's own Language strings.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The hero screens and the other player's panels, on the running program with the stand-in
    /// server's hero Ragnar: level 3, 1,000 XP, 40/100 energy, 2 free points, skills 1 (2/5) and
    /// 3 (1/5), a jewelled helmet and a sword worn, boots owned, set 1 "Battle", 12 set points.
    /// </summary>
    public class HeroTests : GameTest
    {
        /// <summary>
        /// false holds back the game start, so each test can call StartGame, with or without
        /// editData.
        /// </summary>
        public HeroTests()
            : base(false)
        {
        }

        private List<string> Requests(string key)
        {
            // Keeps only the log lines with "<- " and the key's "e" field, in log order. These are
            // the lines that show what the server received.
            return new List<string>(ServerLog.Split('\n')).FindAll(l => l.Contains("<- ") && l.Contains("\"e\":\"" + key + "\""));
        }

        /// <summary>
        /// Waits for the request of the key and its reply; returns the last such request.
        /// </summary>
        private string Sent(string key)
        {
            // Waits until at least one such request exists and no command is still waiting for its
            // reply. Two more frames let the reply reach the screens. The last match is returned,
            // so a repeated key gives the newest request.
            RunUntil(() => Requests(key).Count > 0 && !Server.BasePlugin.IsWaitCommand);
            EngineFixture.RunFrames(2);
            List<string> requests = Requests(key);
            return requests[requests.Count - 1];
        }

        /// <summary>
        /// Find on the active panel.
        /// </summary>
        private static T Find<T>() where T : DynamicControl => Find<T>(Active);

        private static List<int> ShopItemIds()
        {
            // Skips cells that are hidden or hold no item, and keeps the list's order.
            return Find<ListBox>().GetChilds<ShopItem>().FindAll(c => c.Visible && c.Item != null).ConvertAll(c => c.Item.Id);
        }

        /// <summary>
        /// The palace warrior's screen (the town's palace pw).
        /// </summary>
        private static void OpenPalace(int tab)
        {
            // tab picks the screen's tab. These tests use 1 for the equipment block and 2 for the
            // sets list.
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings["pw"], tab);
            EngineFixture.RunFrames(2);
        }

        private static DynamicPanel OpenProfile(string userStatistic, EnemyPlayerPanel.EnemyPlayerPanelTab tab)
        {
            PanelData data = new PanelData();
            // activeTab only asks for a tab. OwnProfile shows that the panel can pick another tab.
            data.Set("user", new Data.UserStatistic(JSON.Parse(userStatistic)));
            data.Set("activeTab", tab);
            PanelManager.Instance.OpenPanel(typeof(EnemyPlayerPanel), data);
            return Active;
        }

        /// <summary>
        /// A bound value of a control the program keeps internal, read by name as the view's binding.
        /// </summary>
        private static object Bound(DynamicControl control, string name)
        {
            // A wrong name leaves GetProperty returning null, and the call then throws.
            return control.GetType().GetProperty(name).GetValue(control);
        }

        [Fact]
        public void SkillTreeOpensDetailsAndImproveRaisesTheLevel()
        {
            StartGame();
            PanelManager.ShowHeroSkillsCategoryPanel(1);
            List<SkillTreeItem> trees = FindAll<SkillTreeItem>(Active);
            // The test expects two trees, with 2 and 0 free points. Skill 1 sits in the first tree
            // at 2/5.
            SkillTreeNode node = trees[0].Nodes.Find(n => n.SkillId == 1);

            Assert.Equal("2/5", node.LevelText);
            Assert.Equal(new[] { 2, 0 }, trees.ConvertAll(t => t.FreePoints));
            node.Click();
            Assert.Equal((string)Language.Hero_Skills.Name[1], Assert.IsType<HeroSkillDetailsPanel>(Active).Caption);
            HeroSkillImproveBlock improve = Find<HeroSkillImproveBlock>();
            Assert.True(improve.Visible && improve.CanLearn);
            Assert.Equal(new[] { "4%", "6%" }, new[] { improve.CurrentLevelBonusText, improve.NextLevelBonusText });
            // The act.hru reply raises skill 1 from 2/5 to 3/5. The current bonus moves to the old
            // next value, 6%, and the tree's free points go from 2 to 1.
            improve.ImproveClick();

            Assert.Contains("\"sid\":1", Sent("act.hru"));
            Assert.EndsWith("3/5", Find<HeroSkillLevelDescriptionBlock>().AdditionalInfo);
            Assert.Equal("6%", improve.CurrentLevelBonusText);
            Assert.Equal(new[] { "3/5", "1" }, new[] { node.LevelText, trees[0].FreePoints.ToString() });

            PanelManager.CloseAll();
            // The set view shows the set's saved levels: skill 1 shows 0/5 even though the hero
            // has it at 2/5. The details panel of a set has no improve block.
            PanelManager.ShowHeroSetSkills(1, 1);
            SkillTreeItem setTree = FindAll<SkillTreeItem>(Active)[0];
            Assert.Equal("0/5", setTree.Nodes.Find(n => n.SkillId == 1).LevelText);
            setTree.Nodes.Find(n => n.SkillId == 3).Click();
            HeroSetSkillInfoBlock saved = Find<HeroSetSkillInfoBlock>();
            Assert.IsType<HeroSetSkillDetailsPanel>(Active);
            Assert.True(saved.Visible && saved.LevelText.EndsWith("1/5") && saved.BonusText == "1%");
            Assert.Null(Find<HeroSkillImproveBlock>());
        }

        [Fact]
        public void SkillDetailsShowRequirementsNoPointsOrMaxLevelAndCloseAtTheRequiredLevel()
        {
            StartGame(data =>
            {
                // Each rsr.add push in the start-up state gets a one-entry list, so the
                // requirement of skill 7 below is shown as not met.
                foreach (JSONNode push in data["state"].AsArray)
                {
                    if (push["e"].Value == "rsr.add")
                    {
                        push["lst"] = JSON.Parse("[{\"id\":1,\"l\":2}]");
                    }
                }
            });
            // Every call closes all panels first, so Find always searches a fresh details panel
            // for city 1.
            Action<int, int> open = (skillId, requiredLevel) =>
            {
                PanelManager.CloseAll();
                PanelData data = new PanelData { CityId = 1, SkillId = skillId };
                data.Set("requiredLevel", requiredLevel);
                PanelManager.Instance.OpenPanel(typeof(HeroSkillDetailsPanel), data);
            };

            // Skill 7 shows one requirement item, and its text starts with the name of research
            // 35. It cannot be learned.
            open(7, 0);
            HeroSkillRequirementBlock requirement = Find<HeroSkillRequirementBlock>();
            Assert.True(requirement.Visible);
            Assert.StartsWith(Language.Researches.Name[35].Value, Assert.Single(FindAll<RequirementBlockItem>(requirement)).Text);
            Assert.False(Find<HeroSkillImproveBlock>().CanLearn);
            // Skill 5 shows the no-points block and hides the improve block, which still holds the
            // next-level text.
            open(5, 0);
            Assert.True(Find<HeroSkillNoPointsBlock>().Visible);
            Assert.False(Find<HeroSkillImproveBlock>().Visible);
            Assert.Equal("10", Find<HeroSkillImproveBlock>().NextLevelBonusText);
            // The pushed levels put skill 2 at 3, which the max-level block then treats as its top
            // level.
            Push("{\"e\":\"her.lvl\",\"cid\":1,\"sk\":[{\"id\":1,\"l\":2},{\"id\":2,\"l\":3},{\"id\":3,\"l\":1}]}");
            open(2, 0);
            Assert.True(Find<HeroSkillMaxLevelBlock>().Visible);
            Assert.False(Find<HeroSkillImproveBlock>().Visible || Find<HeroSkillRequirementBlock>().Visible);

            // With requiredLevel 3 and skill 1 at 2, one improve reaches the required level and
            // the panel closes, leaving no active panel.
            open(1, 3);
            Find<HeroSkillImproveBlock>().ImproveClick();
            Sent("act.hru");
            Assert.Null(Active);
        }

        [Fact]
        public void EquipmentBlockShowsTheHeroAndItsSlotsOpenInventoryOrForge()
        {
            StartGame();
            OpenPalace(1);
            HeroEquipmentBlock equipment = Find<HeroEquipmentBlock>();

            // The slider value 0.625 is 1,000 / 1,600, the two XP texts asserted next.
            Assert.Equal(new object[] { 3, "Ragnar", 0.625f, 2 }, new object[] { equipment.Level, equipment.Name, equipment.ExpSliderValue, equipment.FreePoints });
            Assert.Equal(new[] { "1,000", "1,600", "40", "100" }, new[] { equipment.ExpText, equipment.ExpMaxText, equipment.PowerText, equipment.PowerMaxText });
            // Only the boots slot, the one of the three with nothing worn, shows its back image.
            Assert.Equal(new[] { false, true, false }, new[] { equipment.WearedHeadBackVisible, equipment.WearedBootsBackVisible, equipment.WearedWeaponBackVisible });
            equipment.ShowInventory(HeroHelper.HeadSlot);
            // The head slot's inventory holds just the worn helmet, already selected. Clicking it
            // sends act.gar2 with sid 1.
            HeroIconListItem worn = Assert.Single(FindAll<HeroIconListItem>(Assert.IsType<HeroInventoryPanel>(Active)));
            Assert.True(worn.Selected);
            worn.Click();
            Assert.Contains("\"sid\":1", Sent("act.gar2"));
            equipment.ShowInventory(HeroHelper.BootsSlot);
            FindAll<HeroIconListItem>(Active)[0].Click();
            Assert.Contains("\"akk\":3,\"sid\":3", Sent("act.gaa2"));

            // With no item for the right accessory slot, an alert offers the forge. Its first
            // button opens CraftContent on the Accessories type.
            equipment.ShowInventory(HeroHelper.AccessoriesRightSlot);
            AlertDialogContent alert = Find<AlertDialogContent>();
            Assert.Equal(string.Format(Language.Message.YouHaventItemsSuitableForSlotNWouldYouLikeToGoToItemCreationInForge,
                Helper.GetLocalizedProtectionType((int)ProtectionType.Accessories)), alert.Text);
            alert.FirstButtonClick();
            Assert.Equal(ProtectionType.Accessories, Find<CraftContent>().SelectedType);
            PanelManager.Back();
            // The level push updates the open block in place: level 4 with a 2,500 maximum.
            Push("{\"e\":\"her.lvl\",\"cid\":1,\"l\":4,\"xp\":2000}");
            Assert.Equal(new object[] { 4, "2,500" }, new object[] { equipment.Level, equipment.ExpMaxText });
        }

        [Fact]
        public void EquipmentButtonsOpenItemsRenameSkinAndNotices()
        {
            StartGame();
            OpenPalace(1);
            HeroEquipmentBlock equipment = Find<HeroEquipmentBlock>();
            // The bar is added to the active panel only so its values can be read, and two frames
            // let it bind. 40 of 100 gives the 0.4 asserted next.
            HeroSpellPowerBarControl bar = Active.AddChild(new HeroSpellPowerBarControl());
            EngineFixture.RunFrames(2);

            Assert.Equal(new object[] { "40/100", 0.4f }, new object[] { bar.ProgressValue, bar.ScrollValue });
            equipment.PlusClick();
            Assert.IsType<HeroXpItemsPanel>(Active);
            Assert.Equal(new List<int> { 15 }, ShopItemIds());
            PanelManager.Back();
            equipment.PlusSpellPowerClick();
            Assert.Equal(new List<int> { 16 }, ShopItemIds());
            PanelManager.Back();
            equipment.ChangeNameClick();
            HeroChangeNameContent rename = Find<HeroChangeNameContent>();
            Assert.Equal("Ragnar", rename.NameInput);
            // The request carries the name trimmed and with its inner run of spaces cut to one,
            // "Bjorn Iron", together with m 1.
            rename.NameInput = "  Bjorn   Iron ";
            rename.ApplyClick();
            Assert.Contains("\"n\":\"Bjorn Iron\",\"m\":1", Sent("act.hrn"));
            equipment.ChangeViewClick();
            List<HeroIconListItem> skins = FindAll<HeroIconListItem>(Assert.IsType<HeroChangeViewPanel>(Active));
            Assert.Equal(new[] { true, false }, skins.ConvertAll(r => r.Selected));
            skins[1].Click();
            Assert.Contains("\"sid\":2", Sent("act.hrs"));

            // At full energy the bar shows the maximum text, and the plus button opens
            // HeroFillEnergyAlertDialog instead of the shop.
            Push("{\"e\":\"her.spl\",\"cid\":1,\"sp\":100}");
            Assert.Equal(string.Format(Language.PalaceWarrior_Dialog.MaxHeroEnergy, "100"), bar.ProgressValue);
            equipment.PlusSpellPowerClick();
            Assert.IsType<HeroFillEnergyAlertDialog>(Active);
            // After the level 10 push the reopened block shows Maximum, and the XP plus opens
            // HeroAddExpAlertDialog.
            Push("{\"e\":\"her.lvl\",\"cid\":1,\"l\":10}");
            PanelManager.CloseAll();
            OpenPalace(1);
            equipment = Find<HeroEquipmentBlock>();
            Assert.Equal(Language.Common.Maximum, equipment.ExpText);
            equipment.PlusClick();
            Assert.IsType<HeroAddExpAlertDialog>(Active);
            PanelManager.Back();
            equipment.SkillsClick();
            Assert.IsType<HeroSkillsCategoryPanel>(Active);
        }

        [Fact]
        public void SetsListShowsSlotStatesAndCreatesANamedSet()
        {
            StartGame();
            OpenPalace(2);
            CurrentHeroInfoBlock info = Find<CurrentHeroInfoBlock>();
            List<HeroCreateUnblockSetBlock> slots = FindAll<HeroCreateUnblockSetBlock>(Active);

            // Level 3, 2 primary points and 0 monster points come from the hero's data.
            Assert.Equal(new[] { 3, 2, 0 }, new[] { info.HeroLevel, info.PrimaryPointsCount, info.MonsterPointsCount });
            Assert.Equal("Battle", Assert.Single(FindAll<HeroSetBlock>(Active)).SetName);
            // The first locked slot is short of memory points, and the second waits for the first,
            // so only the first has an active unlock button. That button opens the shop on item
            // 21.
            Assert.Equal(new[] { string.Format(Language.SetHero.InsufficientMemoryPoints, "0"), Language.SetHero.YouNeedOpenPreviousSlot },
                slots.ConvertAll(b => b.Description));
            Assert.Equal(new[] { true, false }, slots.ConvertAll(b => b.UnblockIsActive));
            slots[0].UnblockBtnClick();
            Assert.Equal(new List<int> { 21 }, ShopItemIds());
            PanelManager.Back();

            slots[0].CreateSetBtnClick();
            CreateChangeHeroSetDialogContent name = Find<CreateChangeHeroSetDialogContent>();
            UIInputEx input = name.Instance.GetComponentInChildren<UIInputEx>();
            // Selecting the empty field leaves it empty. Deselecting it fills in the default
            // caption with the next set number, 2.
            input.OnSelectEvent();
            Assert.Equal(string.Empty, name.SetNameInput);
            input.OnDeselectEvent(false);
            Assert.Equal(Language.SetHero.SetHeroCaption + " 2", name.SetNameInput);
            // A blank name gives an AlertDialog. A 21-character name keeps the dialog open.
            // Neither one sends a request, as the single act.sec below shows.
            name.SetNameInput = "   ";
            name.CreateBtnClick();
            Assert.IsType<AlertDialog>(Active);
            PanelManager.Back();
            name.SetNameInput = new string('x', 21);
            name.CreateBtnClick();
            Assert.IsType<CreateChangeHeroSetDialog>(Active);
            name.SetNameInput = "Raid";
            name.CreateBtnClick();

            Assert.Contains("\"sid\":2,\"n\":\"Raid\"", Sent("act.sec"));
            Assert.Single(Requests("act.sec"));
            Assert.Equal(new[] { "Battle", "Raid" }, FindAll<HeroSetBlock>(Active).ConvertAll(b => b.SetName));
            // After Raid is created one locked slot is left, wanting 13 points. The set.upp push
            // with stp 30 brings that down to 0.
            Assert.Equal(string.Format(Language.SetHero.InsufficientMemoryPoints, "13"), Assert.Single(FindAll<HeroCreateUnblockSetBlock>(Active)).Description);
            Push("{\"e\":\"set.upp\",\"cid\":1,\"stp\":30}");
            Assert.Equal(string.Format(Language.SetHero.InsufficientMemoryPoints, "0"), Assert.Single(FindAll<HeroCreateUnblockSetBlock>(Active)).Description);
        }

        [Fact]
        public void SetPanelRenamesTheSetAndLeadsFromItsArmourToTheForge()
        {
            StartGame();
            OpenPalace(2);
            FindAll<HeroSetBlock>(Active)[0].OpenClick();
            HeroSetChangeNameBlock header = Find<HeroSetChangeNameBlock>();

            Assert.Equal("Battle", header.SetName);
            header.ChangeBtnClick();
            CreateChangeHeroSetDialogContent name = Find<CreateChangeHeroSetDialogContent>();
            Assert.Equal(new[] { "Battle", Language.Common.Apply }, new[] { name.SetNameInput, name.YesBtnCaption });
            name.SetNameInput = "Siege";
            name.CreateBtnClick();
            // An existing set is renamed with act.sen, and the Apply caption marks it as a rename.
            // No act.sec is sent. The set.upd push then renames the header in place.
            Assert.Contains("\"sid\":1,\"n\":\"Siege\"", Sent("act.sen"));
            Assert.Empty(Requests("act.sec"));
            Push("{\"e\":\"set.upd\",\"cid\":1,\"lst\":[{\"id\":1,\"n\":\"Siege\",\"ar\":[{\"k\":3,\"id\":3,\"sl\":3,\"cl\":1}]}]}");
            Assert.Equal("Siege", header.SetName);

            PanelManager.Back();
            FindAll<HeroSetBlock>(Active)[0].OpenClick();
            // The first armour icon of the reopened set opens HeroSetArmorPanel. Its forge button
            // opens CraftContent on the Boots type.
            FindAll<HeroIconListItem>(Active)[0].Click();
            Assert.IsType<HeroSetArmorPanel>(Active);
            Find<HeroSetArmorBottomControl>().GoToCraftBtn();
            Assert.Equal(ProtectionType.Boots, Find<CraftContent>().SelectedType);
        }

        [Fact]
        public void ActivatingASetPaysWithGoldOrThePotionAndReturnsToTheHeroTab()
        {
            StartGame();
            // Each call reopens everything from scratch, so the dialog shows the latest item
            // count.
            Func<HeroSetActivateDialogContent> openDialog = () =>
            {
                PanelManager.CloseAll();
                OpenPalace(2);
                FindAll<HeroSetBlock>(Active)[0].OpenClick();
                FindAll<HeroSetBlock>(Active)[0].ActivateBtnClick();
                return Find<HeroSetActivateDialogContent>();
            };

            HeroSetActivateDialogContent dialog = openDialog();
            // With no potion, the dialog shows x0 and a price of 50. BuyAndUse sends m 1 and goes
            // back to the building's tab 1, the hero content.
            Assert.Equal(new object[] { false, Language.BuildingInfo.PlayerHas + " x0", "50" }, new object[] { dialog.hasItem, dialog.Count, dialog.Price });
            dialog.BuyAndUse();
            Assert.Contains("\"sid\":1,\"m\":1", Sent("act.sea"));
            Assert.Equal(1, Find<TabControl>().SelectedIndex);
            Assert.IsType<HeroContent>(Assert.IsType<BuildingPanel>(Active).GetTabByIndex(1));

            // After one item 20 arrives, hasItem is true, and Use sends m 0.
            Push("{\"e\":\"itm.add\",\"lst\":[{\"id\":20,\"c\":1}]}");
            dialog = openDialog();
            Assert.True(dialog.hasItem);
            dialog.Use();
            Assert.Contains("\"sid\":1,\"m\":0", Sent("act.sea"));
            // After usr.upd with m 10, BuyAndUse ends in an AlertDialog and sends no third
            // act.sea.
            Push("{\"e\":\"usr.upd\",\"m\":10}");
            openDialog().BuyAndUse();
            EngineFixture.RunFrames(5);
            Assert.IsType<AlertDialog>(Active);
            Assert.Equal(2, Requests("act.sea").Count);
        }

        [Fact]
        public void SetCharacteristicsCompareSavedBonusesWithTheHero()
        {
            StartGame();
            OpenPalace(2);
            FindAll<HeroSetBlock>(Active)[0].CharacteristicsBtnClick();
            List<HeroSetCharacteristicsItem> rows = FindAll<HeroSetCharacteristicsItem>(Assert.IsType<HeroSetCharacteristicsPanel>(Active));
            // Rows are matched by their localized bonus name, so each key must have exactly the
            // row text HeroHelper gives.
            Func<Enum, HeroSetCharacteristicsItem> row = key => rows.Find(r => r.Text == HeroHelper.GetBonusName(key));

            Assert.Equal(Language.SetHero.BonusesSet, Find<HeroSetCharacteristicsTabs>().ValueFromSave);
            // Melee: saved skill 1; current skill 1, sword 1 and the helmet's ruby 1.
            Assert.Equal("[dca563]+1% ([-][ff1301]-2[-][dca563])[-]", row(HeroSkillsType.DamageMelee).ValueFromSave);
            Assert.Equal("+3%", row(HeroSkillsType.DamageMelee).Value);
            // The saved column still lists bonuses the set leaves at zero, such as march speed at
            // 0%.
            Assert.Equal("[dca563]+1.5%[-]", row(HeroHelper.GetBonusKey(CharacterType.DefenceAllUnits)).ValueFromSave);
            Assert.Equal("[dca563]0%[-]", row(HeroSkillsType.MarchSpeed).ValueFromSave);
        }

        [Fact]
        public void OtherPlayersProfileShowsStatsHeroAndSendsMail()
        {
            StartGame();
            // User 99 has an alliance and a hero wearing armour 4. The panel is asked to open on
            // the Mail tab, index 2.
            DynamicPanel panel = OpenProfile("{\"usr\":{\"id\":99,\"n\":\"Ivar\",\"pw\":1234,\"al\":{\"id\":3,\"tg\":\"DN\",\"n\":\"Danes\"}}," +
                "\"hr\":{\"n\":\"Ubba\",\"l\":2,\"xp\":300,\"skn\":1,\"ar\":[{\"k\":5,\"id\":4,\"sl\":4,\"cl\":2}]}}", EnemyPlayerPanel.EnemyPlayerPanelTab.Mail);
            EnemyPlayerStatsControl stats = Find<EnemyPlayerStatsControl>();
            // The hero tab control is found by its type name and read through Bound, because it is
            // internal.
            DynamicControl hero = FindAll<DynamicControl>(panel).Find(c => c.GetType().Name == "EnemyHeroTabControl");

            Assert.Equal("Ivar", Assert.IsType<EnemyPlayerPanel>(panel).Caption);
            Assert.Equal(new[] { "Ivar", "[DN] Danes", "1,234" }, new[] { stats.Name, stats.Alliance, stats.Power });
            Assert.Equal(2, Find<TabControl>().SelectedIndex);
            // Level 2 with 300 of 900 XP. The weapon is worn, so its back image is hidden, and the
            // head slot is empty.
            Assert.Equal(new object[] { 2, "300/900", false, true },
                new[] { Bound(hero, "Level"), Bound(hero, "ExpText"), Bound(hero, "WearedWeaponBackVisible"), Bound(hero, "WearedHeadBackVisible") });
            hero.GetType().GetMethod("WeaponClick").Invoke(hero, null);
            Assert.Equal(Language.Armors.Armors_Name[4].Value, Assert.IsType<HeroArmorPanel>(Active).Caption);
            PanelManager.Back();

            MailInputFieldControl mail = Find<MailInputFieldControl>();
            // The first send, with empty text, sends nothing, as the single act.mls below shows.
            // Selecting bookmark 5,6 then writes "X:5 Y:6" into the field.
            mail.SendClick();
            CoreBase.Game.MailManager.SelectBookmark(new Point(5, 6));
            Assert.Equal("X:5 Y:6", mail.Text);
            mail.Text = "Meet at X:5 Y:6";
            mail.SendClick();
            // The request goes to uid 99 with an empty s and the typed t.
            Assert.Contains("\"uid\":99,\"s\":\"\",\"t\":\"Meet at X:5 Y:6\"", Sent("act.mls"));
            Assert.Single(Requests("act.mls"));
            mail.AddMarkClick();
            Assert.IsType<BookmarksPanel>(Active);
        }

        [Fact]
        public void OwnProfileShowsOwnHeroWithoutMailAndNoUserClosesThePanel()
        {
            StartGame();
            // For the player's own id 1, the panel keeps two tabs and selects the first, even
            // though Mail was asked for. It shows the own hero and no mail field.
            OpenProfile("{\"usr\":{\"id\":1,\"n\":\"Me\"},\"hr\":{\"n\":\"Ragnar\",\"l\":3}}", EnemyPlayerPanel.EnemyPlayerPanelTab.Mail);

            Assert.Equal(new[] { 2, 0 }, new[] { Find<TabControl>().TabCount, Find<TabControl>().SelectedIndex });
            Assert.Equal("Ragnar", Find<HeroEquipmentBlock>().Name);
            Assert.Null(Find<MailInputFieldControl>());
            PanelManager.CloseAll();
            // Without a user in PanelData, the panel does not stay open.
            PanelManager.Instance.OpenPanel(typeof(EnemyPlayerPanel), new PanelData());
            Assert.Null(Active);
        }
    }
}

/*
 * Tests the jewellery building's inlay, combination and gem-store tabs, plus the craft speed-up
 * and disassembly screens, by calling the same click handlers the controls use on the running
 * program. Helpers open the building panel on a tab, reach the helmet's gem slots, click one gem
 * tile and check which state the shared gem dialog opened in. Stock and queue changes arrive as
 * pushed server messages, and the screens are expected to refresh in place. Each action that talks
 * to the server is checked through Request, which waits for the matching line in the server log
 * and for its reply before the test goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using UnityEngine;
using Xunit;
using InfoState = JewelryCombinationInfoBlock.InfoState;
using JewelState = JewelryInformationDialog.JewelryInformationState;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The jewellery's tabs and gem screens, on the running program with the stand-in server's
    /// player, whose town has a jewellery jw of level 2 (best gem class 4). The hero wears the
    /// helmet k1 (class 3: slots 1 and 2 open, slot 1 holding a class 2 gem 1) and the weapon k2;
    /// the boots k3 (class 1) are stored; gems: 5 of gem 1 Simple, 2 of gem 1 Usual, 3 of gem 2 Simple.
    /// </summary>
    public class JewelleryTests : GameTest
    {
        /// <summary>
        /// Reads the isEnabled flag of the UIButton component itself, found by child path under the
        /// control's game object, so it checks the state the player would see. The insert, combine
        /// and fuse button blocks all keep their red button on this same path.
        /// </summary>
        private static bool RedButtonEnabled(DynamicControl buttons)
        {
            // If the path is absent, Find returns null and GetComponent throws, so the test fails
            // with an exception rather than a false assertion.
            return buttons.Instance.transform.Find("TwoButtons/RedButton/Enabled").GetComponent<UIButton>().isEnabled;
        }

        /// <summary>
        /// Tab indexes are 0 for inlay, 1 for combination and 2 for the gem store, as the first
        /// test asserts. The two frames let the panel build before its type is checked.
        /// </summary>
        private static BuildingPanel OpenJewellery(int tab)
        {
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings["jw"], tab);
            EngineFixture.RunFrames(2);
            return Assert.IsType<BuildingPanel>(Active);
        }

        // The inlay tab's helmet row, its standard items, and the helmet's four gem slots.
        private static List<ArmorJewelTile> OpenHelmetSlots()
        {
            // A direct cast, so a wrong tab type throws instead of failing an assertion.
            JewelryInlayContent inlay = (JewelryInlayContent)OpenJewellery(0).GetTabByIndex(0);
            // Row 0 is the helmet category, and with one helmet the category holds exactly one
            // subcategory, which Single requires.
            FindAll<JewelryInlayCategory>(inlay)[0].Click();
            FindAll<JewelryInlaySubCategory>(inlay).Single().OpenStandartItems();
            EngineFixture.RunFrames(2);
            // The items panel holds only the helmet, so the tiles are its four slots in order, and
            // the tests index them 0 to 3.
            return FindAll<ArmorJewelTile>(Assert.IsType<JewelryItemsPanel>(Active));
        }

        /// <summary>
        /// Single fails the test if no tile or more than one tile matches the pair. The frames let
        /// the gem dialog that the click opens become the active panel.
        /// </summary>
        private static void ClickGem(DynamicControl grid, int type, MaterialClassType classType)
        {
            JewelryElementContent tile = FindAll<JewelryElementContent>(grid).Single(e => e.Type == type && e.ClassType == classType);
            FindAll<JewelryElement>(tile).Single().MaterialClick();
            EngineFixture.RunFrames(2);
        }

        /// <summary>
        /// One dialog type serves the insert, insert error, extract, information and combination
        /// cases; its mode is read from the "state" entry of its panel data.
        /// </summary>
        private static JewelryInformationDialog GemDialog(JewelState state)
        {
            var dialog = Assert.IsType<JewelryInformationDialog>(Active);
            Assert.Equal(state, dialog.Data.Get<JewelState>("state"));
            return dialog;
        }

        [Fact]
        public void InlayTabCountsArmourBySlotTypeAndListsItByCategory()
        {
            BuildingPanel panel = OpenJewellery(0);
            var inlay = Assert.IsType<JewelryInlayContent>(panel.GetTabByIndex(0));
            Assert.IsType<JewelryCombintionContent>(panel.GetTabByIndex(1));
            Assert.IsType<JewelrySafeContent>(panel.GetTabByIndex(2));
            var rows = FindAll<JewelryInlayCategory>(inlay);
            // Each stock label is this text followed by the number, so the expected values below
            // join it with an int.
            string has = Language.Jewellery_Dialog.PlayerHas + " ";

            // Five category rows; the 1s are the helmet k1, the weapon k2 and the boots k3 at rows
            // 0, 2 and 3.
            Assert.Equal(new[] { has + 1, has + 0, has + 1, has + 1, has + 0 }, rows.Select(r => r.InStockCount));
            rows[3].Click();
            var boots = FindAll<JewelryInlaySubCategory>(inlay).Single();
            // The boots subcategory splits its count into standard items and monster items.
            Assert.Equal(("1", "0"), (boots.CountSimple, boots.CountMonster));
            // Opening another category replaces the shown subcategory instead of adding one, and
            // only the chosen row stays enabled.
            rows[2].Click();
            Assert.Single(FindAll<JewelryInlaySubCategory>(inlay));
            Assert.True(rows[2].CategoryEnabled && !rows[3].CategoryEnabled);

            // A weapon with key 9 and class 6 arrives while row 2 is open; it raises that row to 2
            // and counts as a monster item without the tab being reopened.
            Push("{\"e\":\"arm.add\",\"lst\":[{\"k\":9,\"id\":6,\"sl\":0,\"cl\":6,\"jw\":[]}]}");
            // The subcategory is looked up again after the push, not reused from before it.
            var weapons = FindAll<JewelryInlaySubCategory>(inlay).Single();
            Assert.Equal(has + 2, rows[2].InStockCount);
            Assert.Equal(("1", "1"), (weapons.CountSimple, weapons.CountMonster));
            weapons.OpenMonsterItems();
            EngineFixture.RunFrames(2);
            var item = FindAll<JewelryArmorItem>(Assert.IsType<JewelryItemsPanel>(Active)).Single();
            Assert.Equal(9, item.Armor.Key);
            // All four slots are open on this class 6 item, against two on the class 3 helmet.
            Assert.Equal(4, FindAll<ArmorJewelTile>(item).Count(t => t.IsEnabled));
        }

        [Fact]
        public void GemSlotsShowTheirStateAndLockedSlotsSayWhy()
        {
            var tiles = OpenHelmetSlots();

            // Slot 0 holds gem 1; slot 1 is open and empty; slots 2 and 3 are locked.
            Assert.Equal(new[] { false, true, true, true }, tiles.Select(t => t.IsEmpty));
            Assert.Equal(new[] { true, true, false, false }, tiles.Select(t => t.IsEnabled));
            Assert.Equal((string)Language.Jewellery_Dialog.StoneName[1], tiles[0].Name);
            Assert.Equal((string)Language.Jewellery_Dialog.BtnRemove, tiles[0].RedButtonText);
            Assert.Equal((string)Language.Jewellery_Dialog.Empty, tiles[1].EnabledText);
            Assert.Equal((string)Language.Jewellery_Dialog.NotAvailable, tiles[2].EnabledText);

            // The info button of a locked slot opens an alert that names the Epic class; its back
            // button returns to the items panel.
            tiles[2].InfoClick();
            var alert = FindAll<JewelSlotAlertDialogContent>(Assert.IsType<JewelSlotAlertDialog>(Active)).Single();
            string epic = Language.Forge_Dialog.Material_Types[(int)MaterialClassType.Epic];
            Assert.Contains(epic, alert.InformationText);
            alert.BackClick();
            Assert.IsType<JewelryItemsPanel>(Active);
            tiles[3].InfoClick();
            // The last slot gives a different reason, tied to the workshop's maximum level.
            Assert.Equal((string)Language.Message.ThisSlotWillAvailableAfterWorkshopMaxLevel, FindAll<JewelSlotAlertDialogContent>(Active).Single().InformationText);
        }

        [Fact]
        public void WhileTheHeroIsAwayItsArmourGemsOnlyShowInformation()
        {
            // Pushed before the slots are opened, so the panel builds from the changed hero state.
            Push("{\"e\":\"her.stt\",\"cid\":1,\"hs\":1}");
            var tiles = OpenHelmetSlots();

            // The empty slot's insert button is disabled, and its info button opens nothing, so
            // the items panel stays active.
            Assert.False(tiles[1].Instance.transform.Find(" RedButton").GetComponent<UIButton>().isEnabled);
            tiles[1].InfoClick();
            Assert.IsType<JewelryItemsPanel>(Active);
            tiles[0].InfoClick();
            // The filled slot's dialog opens in the information state with a single button, so no
            // extraction is offered.
            Assert.True(FindAll<JewleryInformationButtons>(GemDialog(JewelState.Information)).Single().OneButtonMode);
        }

        [Fact]
        public void InsertingAGemChecksTheArmourAndSendsTheInsert()
        {
            var tiles = OpenHelmetSlots();
            tiles[1].RedButtonClick();
            var insert = Assert.IsType<InsertJewelPanel>(Active);
            // The frames come after the type check so the insert panel's gem grid is filled before
            // ClickGem searches it.
            EngineFixture.RunFrames(2);

            ClickGem(insert, 1, MaterialClassType.Simple);
            // Gem 1 Simple is refused in the error state with its confirm button disabled.
            Assert.False(RedButtonEnabled(FindAll<JewleryInsertButtons>(GemDialog(JewelState.InsertError)).Single()));
            // Back closes only the error dialog, so the same insert panel is searched again next.
            PanelManager.Back();
            ClickGem(insert, 2, MaterialClassType.Simple);
            var dialog = GemDialog(JewelState.Insert);
            var icon = FindAll<JewelryInformationIcon>(dialog).Single();
            Assert.Equal(("Sapphire", true), (icon.StoneName, icon.HideCountBlock));
            // Gem 2 Simple is accepted; the dialog hides the count block and shows the bonus text.
            Assert.Equal("+0.5%", FindAll<JewleryInformationBonus>(dialog).Single().BonusValue);
            var buttons = FindAll<JewleryInsertButtons>(dialog).Single();
            Assert.True(RedButtonEnabled(buttons));
            buttons.RedBtnClick();

            // akk is the helmet's key 1 and sid equals the index of the clicked tile; after the
            // reply the panel returns to the items list.
            Assert.Contains("\"h\":1,\"akk\":1,\"sid\":1,\"js\":2,\"ct\":1,\"jt\":2", Request("act.cji"));
            Assert.IsType<JewelryItemsPanel>(Active);

            // Opens the insert panel straight on the stored class 1 boots, slot 1, without going
            // through the inlay tab.
            PanelData boots = new PanelData { ArmorData = CoreBase.Game.User.Armor[3] };
            boots.Set("slot", 1);
            PanelManager.Instance.OpenPanel(typeof(InsertJewelPanel), boots);
            EngineFixture.RunFrames(2);
            ClickGem(Active, 1, MaterialClassType.Usual);
            var error = GemDialog(JewelState.InsertError);
            // The Usual gem 1 is refused, with the error text carried in the dialog's panel data.
            Assert.Equal((string)Language.Jewellery_MoreInformation.YouCantUseStoneWhichTypeHigherThenEquipment, error.Data.Get<string>("errorText"));
            Assert.False(RedButtonEnabled(FindAll<JewleryInsertButtons>(error).Single()));
        }

        [Fact]
        public void ExtractionOpensTheCharmShopThatRemovesOrDestroysTheGem()
        {
            var tiles = OpenHelmetSlots();
            tiles[0].InfoClick();
            // The filled slot opens the extract state, whose red button leads to the charm shop.
            var extract = FindAll<JewleryExtractButtons>(GemDialog(JewelState.Extract)).Single();
            Assert.Equal((string)Language.Jewellery_Dialog.BtnRemove, extract.RedButtonLabel);
            extract.RedBtnClick();

            // The panel is matched by type name, not by type.
            Assert.Equal("BuyJewerlyExtractionItemPanel", Active.GetType().Name);
            // The shop lists one charm, item 12, which the player does not hold yet.
            var charm = FindAll<ShopItem>(Active).Single();
            Assert.Equal((12, 1), (charm.Item.Id, charm.State));
            // The description block is internal; its button is reached by name.
            DynamicControl destroy = FindAll<DynamicControl>(Active).Single(c => c.GetType().Name == "JewerlyExctractionShopDescriptionBlock");
            // Invoking the block's Click without a charm sends the removal with iid 0.
            destroy.GetType().GetMethod("Click").Invoke(destroy, null);
            Assert.Contains("\"h\":1,\"akk\":1,\"sid\":1,\"js\":1,\"iid\":0", Request("act.cjr"));
            Assert.IsType<JewelryItemsPanel>(Active);

            // Once a charm 12 is held, the same tile's red button leads to a single shop item
            // whose Use sends the removal with iid 12.
            Push("{\"e\":\"itm.add\",\"lst\":[{\"id\":12,\"c\":1}]}");
            tiles[0].RedButtonClick();
            FindAll<ShopItem>(Active).Single().Use();
            Assert.Contains("\"js\":1,\"iid\":12", Request("act.cjr"));
            Assert.IsType<JewelryItemsPanel>(Active);
        }

        [Fact]
        public void CombinationTabShowsTheStateOfTheChoiceAndSendsTheFusion()
        {
            BuildingPanel panel = OpenJewellery(1);
            var comb = (JewelryCombintionContent)panel.GetTabByIndex(1);
            var block = comb.CombinationBlock;
            var slots = FindAll<JewelryCombinationTile>(block);
            // Nothing is selected yet, so the info block shows the general combine text.
            Assert.Equal(InfoState.CombineInfoBlock, comb.InfoBlock.CurrentState);

            // With the 3 held gem 2 Simple, the choice ends in the not-enough error and the
            // combine button is disabled.
            comb.SelectJewel(2, MaterialClassType.Simple, 3);
            Assert.Equal(InfoState.NotEnoughtJewelError, comb.InfoBlock.CurrentState);
            Assert.False(block.CombineEnabled);
            // The get-gems link opens an info dialog whose close returns to the building panel.
            FindAll<NotEnoughtJewelsErrorBlock>(comb).Single().GetJewelClick();
            FindAll<JewelryGetStonesBlock>(Assert.IsType<JewelryGetStonesInfoDialog>(Active)).Single().CloseClick();
            Assert.IsType<BuildingPanel>(Active);
            // Magic is past this jewellery's level, and output slot 4 shows Epic; for Legendary,
            // the top class, it stays Legendary with its own error.
            comb.SelectJewel(1, MaterialClassType.Magic, 4);
            Assert.Equal(InfoState.LevelError, comb.InfoBlock.CurrentState);
            Assert.Equal("Epic", slots[4].ClassSprite);
            comb.SelectJewel(1, MaterialClassType.Legendary, 4);
            Assert.Equal(InfoState.MaxJewelError, comb.InfoBlock.CurrentState);
            Assert.Equal("Legendary", slots[4].ClassSprite);

            // Clicking the 5 held gem 1 Simple in the elements block selects it (only the first
            // element is marked) and makes the output Usual.
            ClickGem(comb.ElementsBlock, 1, MaterialClassType.Simple);
            Assert.Equal(InfoState.ReadyToCombine, comb.InfoBlock.CurrentState);
            Assert.Equal(new[] { true, false, false }, FindAll<JewelryElement>(comb.ElementsBlock).Select(e => e.Selected));
            string usual = Language.Forge_Dialog.Material_Types[(int)MaterialClassType.Usual];
            Assert.Contains(usual, FindAll<ReadyToCombineBlock>(comb).Single().OutputMaterialName);
            Assert.True(block.CombineEnabled);
            block.CombineClick();

            // After the reply the result block names the Usual output.
            Assert.Contains("\"e\":\"act.cjc\",\"cid\":1,\"jt\":1,\"ct\":2", Request("act.cjc"));
            Assert.Equal(InfoState.Result, comb.InfoBlock.CurrentState);
            Assert.Contains(usual, FindAll<CombineResultBlock>(comb).Single().OutputMaterialName);
            // Leaving the tab and coming back clears the choice, back to the info text and type 0.
            panel.SetTab(2);
            panel.SetTab(1);
            Assert.Equal(InfoState.CombineInfoBlock, comb.InfoBlock.CurrentState);
            Assert.Equal(0, block.SelectedType);
        }

        [Fact]
        public void GemStoreListsByClassAndItsFuseButtonSelectsTheGemForCombination()
        {
            BuildingPanel panel = OpenJewellery(2);
            var safe = (JewelrySafeContent)panel.GetTabByIndex(2);
            Func<IEnumerable<(int, MaterialClassType)>> tiles = () => FindAll<JewelryElementContent>(safe).Select(e => (e.Type, e.ClassType));
            // Tiles are listed by class, higher first, then by type.
            Assert.Equal(new[] { (1, MaterialClassType.Usual), (1, MaterialClassType.Simple), (2, MaterialClassType.Simple) }, tiles());
            Push("{\"e\":\"jwl.upd\",\"lst\":[{\"id\":3,\"cls\":[{\"id\":4,\"c\":1}]}]}");
            // The pushed class id 4 shows as Magic and heads the list.
            Assert.Equal((3, MaterialClassType.Magic), tiles().First());

            ClickGem(safe, 1, MaterialClassType.Usual);
            var dialog = GemDialog(JewelState.Combination);
            // With only 2 held, the count is wrapped in the red colour markup and fusing is
            // disabled.
            Assert.Equal("[FF0000]x2", FindAll<JewelryInformationIcon>(dialog).Single().StoneCount);
            Assert.False(RedButtonEnabled(FindAll<JewleryCombineButtons>(dialog).Single()));
            PanelManager.Back();
            ClickGem(safe, 1, MaterialClassType.Simple);
            var fuse = FindAll<JewleryCombineButtons>(GemDialog(JewelState.Combination)).Single();
            Assert.True(RedButtonEnabled(fuse));
            // The fuse button switches the same building panel to the combination tab with this
            // gem already chosen.
            fuse.RedBtnClick();

            Assert.Same(panel, Active);
            var comb = (JewelryCombintionContent)panel.GetTabByIndex(1);
            Assert.True(comb.Visible && !safe.Visible);
            Assert.Equal(InfoState.ReadyToCombine, comb.InfoBlock.CurrentState);
            Assert.Equal((1, MaterialClassType.Simple), (comb.CombinationBlock.SelectedType, comb.CombinationBlock.SelectedClass));
        }

        [Fact]
        public void ARunningFusionBlocksFusingAndItsSpeedUpSendsTheChosenItem()
        {
            BuildingPanel panel = OpenJewellery(2);
            var comb = (JewelryCombintionContent)panel.GetTabByIndex(1);
            ClickGem(panel.GetTabByIndex(2), 1, MaterialClassType.Simple);
            var fuse = FindAll<JewleryCombineButtons>(Active).Single();
            Assert.True(RedButtonEnabled(fuse));
            // The open dialog follows stock pushes live: 3 gems disable fusing and 5 enable it
            // again.
            Push("{\"e\":\"jwl.upd\",\"lst\":[{\"id\":1,\"cls\":[{\"id\":1,\"c\":3}]}]}");
            Assert.False(RedButtonEnabled(fuse));
            Push("{\"e\":\"jwl.upd\",\"lst\":[{\"id\":1,\"cls\":[{\"id\":1,\"c\":5}]}]}");
            Assert.True(RedButtonEnabled(fuse));
            Assert.False(comb.IsProgressActive);

            long now = (long)CoreBase.Game.ServerTime;
            // A fusion queue entry j1, started 10 s ago and ending in 300 s by server time,
            // disables fusing even with enough gems and shows the progress bar.
            Push("{\"e\":\"jqe.add\",\"lst\":[{\"k\":\"j1\",\"id\":1,\"cl\":2,\"st\":" + (now - 10) + ",\"et\":" + (now + 300) + "}]}");
            Assert.False(RedButtonEnabled(fuse));
            Assert.True(comb.IsProgressActive && comb.CombinationBlock.ProgressVisible);
            PanelManager.Back();
            comb.SelectJewel(1, MaterialClassType.Simple, 5);
            Assert.Equal(InfoState.ReadyToCombine, comb.InfoBlock.CurrentState);
            // The choice is still ready, but combining stays disabled while j1 runs.
            Assert.False(comb.CombinationBlock.CombineEnabled);

            comb.CombinationBlock.SpeedupClick();
            EngineFixture.RunFrames(2);
            var speedup = Assert.IsType<JewleryCraftSpeedupPanel>(Active);
            Assert.Single(FindAll<JewelryCraftSpeedupBlock>(speedup));
            FindAll<ResourceItem>(speedup).First(i => i.Item.Id == 1).Use();
            // m is sent as 0 for this item use.
            Assert.Contains("\"k\":\"j1\",\"iid\":1,\"m\":0", Request("act.cjs"));

            Push("{\"e\":\"jqe.del\",\"lst\":[{\"k\":\"j1\"}]}");
            Assert.False(comb.IsProgressActive);
            // After j1 is removed, a speed-up panel opened for it is gone within five frames.
            PanelManager.Instance.OpenPanel(typeof(JewleryCraftSpeedupPanel), new PanelData { CityId = 1, QueueKey = "j1" });
            EngineFixture.RunFrames(5);
            Assert.IsNotType<JewleryCraftSpeedupPanel>(Active);

            // The forge's craft speed-up follows the same path with a craft queue entry c1.
            Push("{\"e\":\"cqe.add\",\"lst\":[{\"k\":\"c1\",\"id\":1,\"cl\":3,\"st\":" + (now - 10) + ",\"et\":" + (now + 100) + "}]}");
            PanelManager.Instance.OpenPanel(typeof(CraftSpeedupPanel), new PanelData { CityId = 1, QueueKey = "c1" });
            EngineFixture.RunFrames(2);
            FindAll<ResourceItem>(Active).First(i => i.Item.Id == 2).Use();
            Assert.Contains("\"k\":\"c1\",\"iid\":2", Request("act.csp"));
        }

        [Fact]
        public void ForgeCombineBlockNeedsFourMaterialsAndSendsTheCraft()
        {
            // A material info panel opened with no data serves as a host for a bare combine block.
            PanelManager.Instance.OpenPanel(typeof(MaterialInfoPanel), null);
            var block = new CombinationBlock();
            Active.AddChild(block);
            EngineFixture.RunFrames(2);

            // A Legendary choice keeps combining disabled.
            block.SetNewMaterial(1, MaterialClassType.Legendary, 9);
            Assert.False(block.CombineEnabled);
            block.SetNewMaterial(1, MaterialClassType.Usual, 2);
            int panels = PanelManager.Instance.PanelCount;
            // Too few Usual opens exactly one more panel, an information panel, instead of
            // sending.
            block.CombineClick();
            Assert.Equal(panels + 1, PanelManager.Instance.PanelCount);
            Assert.IsType<MaterialInfoPanel>(Active);
            PanelManager.Back();

            block.SetNewMaterial(1, MaterialClassType.Usual, 5);
            Assert.True(block.CombineEnabled);
            block.CombineClick();
            Assert.Contains("\"mid\":1,\"ct\":3,\"c\":1", Request("act.cma"));
            // After the reply the button and info are hidden and the result names
            // Material_Types[3].
            Assert.False(block.CombineEnabled || block.InfoVisibility);
            Assert.Contains(Language.Forge_Dialog.Material_Types[3], block.ResultText);
        }

        [Fact]
        public void DisassemblyDestroysStoredArmourByKeyAndWornArmourBySlot()
        {
            // The stored boots are tried first, then the hero's first worn armour.
            foreach (bool worn in new[] { false, true })
            {
                // Reopened on each pass because Yes closes every panel, as the count of 0 below
                // asserts.
                OpenJewellery(0);
                PanelData data = new PanelData();
                data.Set("armorData", worn ? CoreBase.Game.User.CurrentCity.Hero.Armors.List[0] : CoreBase.Game.User.Armor[3]);
                data.Set("mainText", "Destroy?");
                data.Set("isEquiped", worn);
                PanelManager.Instance.OpenPanel(typeof(DisassembleItemDialog), data);
                var yes = FindAll<DisassembleitemControl>(Assert.IsType<DisassembleItemDialog>(Active)).Single();
                Assert.Equal("Destroy?", yes.InformationText);
                yes.YesClick();

                Assert.Equal(0, PanelManager.Instance.PanelCount);
            }
            // Both requests are checked after the loop; they have different keys, so each lookup
            // finds its own log line, stored armour by akk and worn armour by sid.
            Assert.Contains("\"cid\":1,\"akk\":3", Request("act.cda"));
            Assert.Contains("\"cid\":1,\"sid\":1", Request("act.cdh"));
        }
    }
}

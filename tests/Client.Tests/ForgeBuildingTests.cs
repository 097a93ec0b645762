using System;
using System.Linq;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The forge's combine, craft speed-up and disassembly, the demolition of a building and the
    /// build on an empty place, through the openers the city view calls, with the stand-in
    /// server's player: the forge b9, the storage b2, a running helmet craft c1, the stored boots
    /// k3; materials: 10 of 1 Simple, 3 of 1 Usual, 6 of 2 Simple, 4 of 2 Usual; the watchtower
    /// needs a castle of level 3, the castle has level 2.
    /// </summary>
    public class ForgeBuildingTests : GameTest
    {
        private static DynamicControl OpenBuilding(string key, int tab)
        {
            PanelManager.OpenBuildingPanel(CoreBase.Game.User.CurrentCity.Buildings[key], tab);
            EngineFixture.RunFrames(2);
            return Assert.IsType<BuildingPanel>(Active).GetTabByIndex(tab);
        }

        // Taps the empty place 20 and chooses the building with this id.
        private static NewBuildingPanel ChooseOnEmptyPlace(int buildingId)
        {
            PanelManager.OpenEmptyPlace(CoreBase.Game.User.CurrentCityId, 20);
            EngineFixture.RunFrames(2);
            FindAll<HeroIconListItem>(Assert.IsType<BuildingStorePanel>(Active)).Single(r => r.Title == Language.Buildings.Name[buildingId].Value).Click();
            EngineFixture.RunFrames(2);
            return Assert.IsType<NewBuildingPanel>(Active);
        }

        [Fact]
        public void ForgeCombinesFourMaterialsAndShowsTheInformationForTooFew()
        {
            var combine = Assert.IsType<ForgeCombinationContent>(OpenBuilding("b9", 1));
            var block = FindAll<CombinationBlock>(combine).Single();
            var rows = FindAll<HeroIconListItem>(combine);

            rows.Single(r => r.Text == "x4").Click();
            block.CombineClick();
            Assert.Contains("\"mid\":2,\"ct\":3,\"c\":1", Request("act.cma"));

            // The stock push after the combine reaches the rows, and a stack of one is too few.
            PushQuoted("{'e':'mtr.upd','lst':[{'id':2,'cls':[{'id':1,'c':6},{'id':2,'c':1}]}]}");
            FindAll<HeroIconListItem>(combine).Single(r => r.Text == "x1").Click();
            block.CombineClick();
            Assert.IsType<MaterialInfoPanel>(Active);
        }

        [Fact]
        public void RunningArmourCraftIsSpedUpWithAnItem()
        {
            FindAll<CraftProgressBlock>(OpenBuilding("b9", 2)).Single().BoostClick();
            EngineFixture.RunFrames(2);
            FindAll<ResourceItem>(Assert.IsType<CraftSpeedupPanel>(Active)).First(i => i.Item.Id == 2).Use();
            Assert.Contains("\"k\":\"c1\",\"iid\":2", Request("act.csp"));
        }

        [Fact]
        public void OwnedArmourIsDisassembled()
        {
            FindAll<HeroIconListItem>(OpenBuilding("b9", 2)).Single(r => r.Title == Language.Armors.Armors_Name[3].Value && r.ButtonText != null).Click();
            var control = FindAll<DisassembleitemControl>(Assert.IsType<DisassembleItemDialog>(Active)).Single();
            Assert.Equal(Language.ArmorsMoreDetailed_Dialog.AfterDestructionItemYouWillBeRefundedPartiallyOfMaterials, control.InformationText);
            control.YesClick();
            Assert.Contains("\"cid\":1,\"akk\":3", Request("act.cda"));
        }

        [Fact]
        public void BuildingIsDemolishedAndNoSendsNothing()
        {
            var remove = FindAll<TextWithOrnamentAndButton>(OpenBuilding("b2", 0)).Single();
            remove.ButtonClick();
            FindAll<DialogCaptionControl>(Assert.IsType<DeleteBuildingDialog>(Active)).Single().CloseClick();
            Assert.IsType<BuildingPanel>(Active);
            Assert.DoesNotContain("act.bds", ServerLog);

            remove.ButtonClick();
            FindAll<DeleteBuidingContainer>(Active).Single().DestroyClick();
            Assert.Contains("\"cid\":1,\"k\":\"b2\",\"iid\":19,\"m\":1", Request("act.bds"));
        }

        [Fact]
        public void NewBuildingIsBuiltOnAnEmptyPlaceAfterTooFewResources()
        {
            Push("{\"e\":\"bqe.del\",\"cid\":1,\"lst\":[{\"k\":\"b5\"}]}");
            Push("{\"e\":\"cty.res\",\"cid\":1,\"lst\":[{\"id\":1,\"v\":50,\"gh\":75,\"ugh\":225,\"cp\":5000}]}");
            var improve = FindAll<BuildingImproveBlock>(ChooseOnEmptyPlace(6)).Single();

            improve.ImproveClick();
            FindAll<ResourceItem>(Assert.IsType<SimpleResourcesShopPanel>(Active)).Single().Use();
            Request("act.itu");
            PanelManager.Back();
            improve.ImproveClick();
            Assert.Contains("\"cid\":1,\"bid\":6,\"pid\":20,\"l\":1", Request("act.bbd"));
        }

        [Fact]
        public void LockedBuildingShowsItsLock()
        {
            NewBuildingPanel watchtower = ChooseOnEmptyPlace(13);
            Assert.True(FindAll<BuildingDescriptionBlock>(watchtower).Single().IsLock);
            Assert.False(FindAll<BuildingImproveBlock>(watchtower).Single().Visible);
        }
    }
}

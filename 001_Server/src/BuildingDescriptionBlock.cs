/*
 * Fills a building description block from its panel Data, taking the text, image and lock state
 * either from a dictionary building entry or from an existing building record, and supplies a
 * binding that swaps an icon's shader by a boolean.
 */
using System.Collections.Generic;
using Data;
using Debug = UnityEngine.Debug;

public class BuildingDescriptionBlock : DescriptionBlock
{
    public BuildingDescriptionBlock() : base(null, false)
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Content is filled once right after the base controls exist, not only on a later
        // buildings update.
        BuildingsUpdated();
    }

    protected override void BuildingsUpdated()
    {
        base.BuildingsUpdated();

        if (Data == null) return;
        // Cleared first so that only a current requirement problem can lock the block again.
        IsLock = false;

        // если еще не строилось
        var building = Data.Get<DictionaryInfo.Building>("building");

        if (building != null)
        {
            Description = Language.Buildings.Description_full[building.Id];
            AdditionalInfo = string.Empty;
            SetImage(BuildingImageProperty, building.StoreIcon);

            var problems = DataHelper.GetUpgradeProblems(Data.CityId, 1, building);
            // Requirements are checked at level 1, the first level of a dictionary entry; any
            // listed requirement locks the block.
            IsLock = problems != null && problems.Requirements.Count != 0;
        }
        else
        {
            // ищем в Data 
            var data = Data.Get<BuildingData>("buildingData");

            if (data == null) return;
            Description = Language.Buildings.Description_full[data.Building.Id];
            if (data.Level != 0)
            {
                AdditionalInfo = string.Format(Language.BuildingInfo.LevelOfBuilding, data.Level, data.Building.MaxLevel);
                AdditionalInfoVisibility = true;
            }
            else
            {
                AdditionalInfo = string.Empty;
                AdditionalInfoVisibility = false;
            }

            // Level 0 is clamped up to 1, so an unbuilt record shows the level-1 icon: level 0
            // reads Levels[1].
            var indexLevel = UnityEngine.Mathf.Clamp(data.Level, 1, CoreBase.Game.Dictionary.ClientSettings.MaxBuildingLevel);

            SetImage(BuildingImageProperty, data.Building.Levels[indexLevel].Icon);
        }
    }
}

class BuildingDescriptionIconBinding : NguiBooleanBinding
{
    public UITexture Icon;

    protected override void ApplyNewValue(bool value)
    {
        // Does nothing until Icon is assigned; true picks the first shader name and false picks
        // the second.
        if (Icon == null) return;
        UnityEngine.Shader shader = value ? UnityEngine.Shader.Find("Unlit/BW") : UnityEngine.Shader.Find("Unlit/Transparent Colored");
        Icon.shader = shader;
    }
}

/// <summary>
/// Provides the building info screen's labels and prompts as read-only properties, each returning
/// the Language.listId entry under its own fixed key at the moment of the call. The class keeps no
/// state, so instances are interchangeable and the text tracks any change to the table. Every key
/// here is distinct, so a property's text depends only on its key and not on its name.
/// </summary>
public class XBuildingInfo {
    public string CostOfImprove {
        get { return Language.listId["id950"]; }
    }

    public string YouCantRemoveLastBarrack {
        get { return Language.listId["id962"]; }
    }
    
    public string UseTorchToDestroyBuildingImmediately {
        get { return Language.listId["id1198"]; }
    }

    public string BuildingRemoval {
        get { return Language.listId["id1194"]; }
    }
    
    public string BuildingsConstructionInProgress {
        get { return Language.listId["id1068"]; }
    }

    public string ImproveForResources {
        get { return Language.listId["id949"]; }
    }

    public string Destroy {
        get { return Language.listId["id1195"]; }
    }
    
    public string BuildingsRemovalInProgress {
        get { return Language.listId["id1070"]; }
    }
    
    /// <summary>
    /// LevelOfBuilding and BuildingLevel read different keys, so despite their similar names they
    /// can return different strings; choose by key, not by name.
    /// </summary>
    public string LevelOfBuilding {
        get { return Language.listId["id862"]; }
    }

    public string ResearchLevel {
        get { return Language.listId["id946"]; }
    }

    public string RewardBuild {
        get { return Language.listId["id857"]; }
    }

    /// <summary>
    /// Destroy and Disassemble read separate keys, so each removal option carries its own text.
    /// </summary>
    public string Disassemble {
        get { return Language.listId["id1196"]; }
    }

    public string YouCanRemoveBuilding {
        get { return Language.listId["id860"]; }
    }
    
    public string BuildingsAvailableForConstruction {
        get { return Language.listId["id11890"]; }
    }
    
    public string BuildingLevel {
        get { return Language.listId["id859"]; }
    }

    public string YouHave {
        get { return Language.listId["id6804"]; }
    }

    public string RewardImprove {
        get { return Language.listId["id858"]; }
    }

    public string CostOfConstraction {
        get { return Language.listId["id947"]; }
    }

    public string ReachedMaxLevelOfBuilding {
        get { return Language.listId["id2862"]; }
    }

    /// <summary>
    /// The gold and resource variants of the build and improve labels each have their own key,
    /// which gives four separate strings rather than one shared template.
    /// </summary>
    public string ImproveForGold {
        get { return Language.listId["id1083"]; }
    }

    public string RequirementImprove {
        get { return Language.listId["id855"]; }
    }

    public string YouSureToCancelBuildingsRemoval {
        get { return Language.listId["id1072"]; }
    }

    public string BuildForResources {
        get { return Language.listId["id948"]; }
    }

    public string LevelNeedForUp {
        get { return Language.listId["id11666"]; }
    }

    public string Building {
        get { return Language.listId["id861"]; }
    }

    public string BuildingNIsntConstructedYet {
        get { return Language.listId["id3155"]; }
    }

    public string BuildForGold {
        get { return Language.listId["id1082"]; }
    }

    public string YouSureToCancelBuildingsImprovement {
        get { return Language.listId["id1071"]; }
    }

    public string ProgressOfPerformance {
        get { return Language.listId["id2342"]; }
    }
    
    public string PlayerHas {
        get { return Language.listId["id1197"]; }
    }

    /// <summary>
    /// This message and UseTorchToDestroyBuildingImmediately are independent lookups. Changing one
    /// leaves the other untouched.
    /// </summary>
    public string DisassembleBuildingForFreeTwiceFasterThanItWasBuilt {
        get { return Language.listId["id1199"]; }
    }

    public string BuildingsImprovementInProgress {
        get { return Language.listId["id1069"]; }
    }
}

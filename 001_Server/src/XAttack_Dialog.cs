/// <summary>
/// Supplies the attack dialog's text. Every property looks up one fixed key in Language.listId on
/// each read and returns that string, so nothing is cached and the result follows whatever the
/// table holds at that moment. Properties are independent and can be read in any order.
/// </summary>
public class XAttack_Dialog {
    public string Win_Name_Espionage {
        get { return Language.listId["id7538"]; }
    }
    
    public string LevelOfHero {
        get { return Language.listId["id2741"]; }
    }

    public string GoldCapacity {
        get { return Language.listId["id7541"]; }
    }
    
    public string Level {
        get { return Language.listId["id1302"]; }
    }

    public string Troop {
        get { return Language.listId["id2743"]; }
    }

    public string Win_Name {
        get { return Language.listId["id1301"]; }
    }

    public string FantomItemActivated {
        get { return Language.listId["id8092"]; }
    }

    /// <summary>
    /// This reads a different key from ArmyLedByHeroReceivesAdditionalBonuses, so the two similar
    /// messages can return different text and must be edited separately.
    /// </summary>
    public string TroopLedByHeroGetsAdditionalBonusesToCharacteristics {
        get { return Language.listId["id2742"]; }
    }

    public string YourHeroIsOnTheMarch {
        get { return Language.listId["id1306"]; }
    }

    public string YourHeroIsOnMarchAndCantLeadThisTroop {
        get { return Language.listId["id2745"]; }
    }

    public string HeroOrFantomNotInTown {
        get { return Language.listId["id8091"]; }
    }

    public string ArmyLedByHeroReceivesAdditionalBonuses {
        get { return Language.listId["id1303"]; }
    }

    public string Number {
        get { return Language.listId["id2744"]; }
    }

    public string Capacity {
        get { return Language.listId["id1305"]; }
    }

    public string FormationOfTroop {
        get { return Language.listId["id2317"]; }
    }

    public string Amount {
        get { return Language.listId["id1304"]; }
    }
}

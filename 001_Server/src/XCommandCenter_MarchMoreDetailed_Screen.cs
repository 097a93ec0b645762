/// <summary>
/// Supplies the text entries for a detailed march screen as read-only properties. Each property
/// looks up a fixed key in Language.listId and casts the result to string. Nothing is cached and
/// the empty constructor sets no fields, so every read goes back to the table and reflects what it
/// holds at that moment. The properties are not declared in key order, so the key, not the
/// position, ties a property to its text.
/// </summary>
public class XCommandCenter_MarchMoreDetailed_Screen
{
	/// <summary>
	/// Needs no setup because the properties depend only on Language.listId. An instance can
	/// therefore be built before that table is filled, provided no property is read until the
	/// entries are there.
	/// </summary>
	public XCommandCenter_MarchMoreDetailed_Screen()
	{
	}

    /// <summary>
    /// The (string) cast passes a null entry through as null, but throws InvalidCastException if
    /// the stored value is of another type. The same holds for every string property in this class.
    /// </summary>
    public string NoDataOnTimeOfArrival { get { return (string)Language.listId["id2774"]; } }
    public string TradeCaravanReturnsFromCityN { get { return (string)Language.listId["id208"]; } }
    public string JarlNSentReinforcementToLocationN { get { return (string)Language.listId["id209"]; } }
    /// <summary>
    /// Target, Owner, Hero and Troop use the consecutive keys id2664 to id2667, although they are
    /// declared apart from one another.
    /// </summary>
    public string Target { get { return (string)Language.listId["id2664"]; } }
    public string SendingReinforcement { get { return (string)Language.listId["id2758"]; } }
    public string Hero { get { return (string)Language.listId["id2666"]; } }
    /// <summary>
    /// The three ImproveBuildingWatchTower properties read consecutive keys in a different order
    /// from their declaration: id2776 here, then id2775 and id2777 further down. Each text can be
    /// changed without touching the other two.
    /// </summary>
    public string ImproveBuildingWatchTowerToGetInformationAboutPresenceOfHeroInTroopOfEnemyThatIsAttackingYou { get { return (string)Language.listId["id2776"]; } }
    public string YouAttackCityOfJarlN { get { return (string)Language.listId["id6266"]; } }
    public string Attack { get { return (string)Language.listId["id2663"]; } }
    public string ToYouIsMovingReinforcement { get { return (string)Language.listId["id2768"]; } }
    public string YourLocationNAttacksUnknownJarl { get { return (string)Language.listId["id1813"]; } }
    public string HeroBackAfterFightWithInvaders { get { return (string)Language.listId["id7980"]; } }
    public string TimeOfArrivalIsUnknown { get { return (string)Language.listId["id2771"]; } }
    public string Sent { get { return (string)Language.listId["id2767"]; } }
    public string ImproveBuildingWatchTowerToGetInformationAboutEnemyTroopThatIsAttackingYou { get { return (string)Language.listId["id2775"]; } }
    public string Buildings { get { return (string)Language.listId["id2672"]; } }
    public string ReturnOfHero { get { return (string)Language.listId["id7981"]; } }
    /// <summary>
    /// Medium, Little and Many take the consecutive keys id3333, id3332 and id3334, declared out of
    /// key order. Reordering these lines changes nothing, since only the key fixes the text.
    /// </summary>
    public string Medium { get { return (string)Language.listId["id3333"]; } }
    public string YouBeenSentResources { get { return (string)Language.listId["id2769"]; } }
    public string Resources { get { return (string)Language.listId["id2759"]; } }
    public string IsAttacking { get { return (string)Language.listId["id2763"]; } }
    public string ResourceProductionInLocationNInProgress { get { return (string)Language.listId["id202"]; } }
    /// <summary>
    /// Show and hide wordings are separate entries: ShowBonusesOfEnemyTroop reads id2766 and
    /// HideBonusesOfEnemyTroop reads id2764, so each wording comes from its own key.
    /// </summary>
    public string ShowBonusesOfEnemyTroop { get { return (string)Language.listId["id2766"]; } }
    public string ImproveBuildingWatchTowerToGetInformationAboutExactNumberOfTroopOfEnemyThatIsAttackingYou { get { return (string)Language.listId["id2777"]; } }
    public string Owner { get { return (string)Language.listId["id2665"]; } }
    public string Little { get { return (string)Language.listId["id3332"]; } }
    public string Researches { get { return (string)Language.listId["id2673"]; } }
    public string YouSentEspionageIntoCityJarlN { get { return (string)Language.listId["id205"]; } }
    public string Many { get { return (string)Language.listId["id3334"]; } }
    public string SkillsOfHero { get { return (string)Language.listId["id2671"]; } }
    public string Unknown { get { return (string)Language.listId["id3316"]; } }
    public string HideBonusesOfEnemyTroop { get { return (string)Language.listId["id2764"]; } }
    public string TroopReturnsFromCityJarlN { get { return (string)Language.listId["id206"]; } }
    public string AttacksUnknownPlayer { get { return (string)Language.listId["id2772"]; } }
    public string ToGetMoreInformationAboutEnemyGoToWatchtowerAndUpgradeIt { get { return (string)Language.listId["id6115"]; } }
    public string ReinforceSendInLocationN { get { return (string)Language.listId["id8152"]; } }
    public string YouAttackLocationN { get { return (string)Language.listId["id204"]; } }
    public string YouSentResourcesToJarlNInCityN { get { return (string)Language.listId["id207"]; } }
    public string SendingResources { get { return (string)Language.listId["id2760"]; } }
    public string TotalNumberOfForces { get { return (string)Language.listId["id2668"]; } }
    public string YouBeenAttacked { get { return (string)Language.listId["id2762"]; } }
    public string YouBeenAttackedBy { get { return (string)Language.listId["id2770"]; } }
    public string OnslaughtOnLocationNIsPerformed { get { return (string)Language.listId["id7706"]; } }
    public string JarlNSentYouReinforcement { get { return (string)Language.listId["id6269"]; } }
    public string Troop { get { return (string)Language.listId["id2667"]; } }
    public string YourLocationNAttacksJarlN { get { return (string)Language.listId["id199"]; } }
    public string ReturnOfTroop { get { return (string)Language.listId["id2761"]; } }
    /// <summary>
    /// This pair (id2670 here, id2669 for ShowBonusesOfTroop) is distinct from the enemy-troop
    /// pair, so the own-troop and enemy-troop labels can differ.
    /// </summary>
    public string HideBonusesOfTroop { get { return (string)Language.listId["id2670"]; } }
    public string JarlNSentYouResources { get { return (string)Language.listId["id5835"]; } }
    public string TroopOfEnemy { get { return (string)Language.listId["id2773"]; } }
    public string Espionage { get { return (string)Language.listId["id2757"]; } }
    public string ShowBonusesOfTroop { get { return (string)Language.listId["id2669"]; } }
    public string TroopReturnsFromLocationN { get { return (string)Language.listId["id203"]; } }
    public string YouAreAttackedByJarlN { get { return (string)Language.listId["id6268"]; } }
    /// <summary>
    /// Each property is an independent getter. Adding one means choosing its key, and reusing an
    /// existing key would make two properties return the same text.
    /// </summary>
    public string YouSentReinforcementsToJarlN { get { return (string)Language.listId["id6267"]; } }
}

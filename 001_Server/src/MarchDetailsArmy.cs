/*
 * Shows the hero, troops and unit counts of one march in the march detail screen, on top of
 * ArmyBaseBlock's layout. Every override reads the march passed to the constructor, and a
 * MarchData march counts as the player's own. For foreign city-battle and attack-on-town marches,
 * CreateControls merges the units of every battle party into one sorted list, which Units and
 * UnitsCount then prefer. A subscription to the march manager's queue redraws the units when this
 * march's timer key is updated, and Clean removes it.
 */
using System.Collections.Generic;

public class MarchDetailsArmy : ArmyBaseBlock
{
    protected readonly Data.MarchBaseData _marchBase;

    /// <summary>
    /// Merged units of all battle parties, built only by AddBattlePartyUnits; while it is null,
    /// Units and UnitsCount fall back to the march's own unit list.
    /// </summary>
    private List<UnitData> _assaultUnitList;
    /// <summary>
    /// Sum of Survived over every unit merged into _assaultUnitList.
    /// </summary>
    private int _assaultUnitCount;
    /// <summary>
    /// The one watchtower hint currently added as a child, kept so UpdateUnits can remove it before
    /// adding another.
    /// </summary>
    private SimpleTextBlock _watchtowerHint;

    /// <summary>
    /// Monster marches load the monster hero block; every other march type passes an empty string
    /// to the base constructor.
    /// </summary>
    public MarchDetailsArmy(Data.MarchBaseData march) : base((march.Type == Braredex.Vikings.Server.API.MarchType.Monster) ? "Common/ArmyHeroMonsterBlock" : string.Empty)
    {
        _marchBase = march;
        // Removed again in Clean; until then the manager keeps calling MarchChangedHandler for
        // this block.
        CoreBase.Game.MarchManager.QueueChanged += MarchChangedHandler;
    }

    protected override bool CanShowHero
    {
        get
        {
            return DataHelper.CanShowMarchValue(_marchBase, 13);
        }
    }

    protected override Data.BaseData ArmyData
    {
        get
        {
            return _marchBase;
        }
    }

    protected override int FantomId
    {
        get
        {
            // For the player's own march the hero data comes from the city, and 0 is returned when
            // the march has no hero; any other march reads the hero carried on the march itself.
            if (_marchBase is Data.MarchData && Data != null)
            {
                return _marchBase.HasHero ? _marchBase.FantomId : 0;
            }

            return _marchBase.Hero.FantomId;
        }
    }

    protected override Data.HeroData Hero
    {
        get
        {
            if (_marchBase is Data.MarchData && Data != null)
            {
                // Same split as FantomId: an own march with a hero shows the city's hero, and an
                // own march without one gets null.
                return _marchBase.HasHero ? Data.City.Hero : null;
            }

            return _marchBase.Hero;
        }
    }

    protected override int UnitsCount
    {
        get
        {
            // The merged total is used only for city-battle and attack-on-town marches after
            // AddBattlePartyUnits has run; everything else reports the march's survived count.
            if (_assaultUnitList != null)
            {
                if (_marchBase.Type == Braredex.Vikings.Server.API.MarchType.CityBattle || _marchBase.Type == Braredex.Vikings.Server.API.MarchType.AttackOnTown)
                {
                    return _assaultUnitCount;
                }
            }

            return _marchBase.SurvivedUnitCount;
        }
    }

    protected override List<UnitData> Units
    {
        get
        {
            if (_assaultUnitList != null)
            {
                if (_marchBase.Type == Braredex.Vikings.Server.API.MarchType.CityBattle || _marchBase.Type == Braredex.Vikings.Server.API.MarchType.AttackOnTown)
                {
                    return _assaultUnitList;
                }
            }

            // Builds a new list of new entries on every read, copying each unit's Survived count,
            // so edits to the result never reach the march data; a march with no unit list yields
            // an empty list.
            List<UnitData> list = new List<UnitData>();

            if (_marchBase.UnitList == null)
            {
                return list;
            }

            _marchBase.UnitList.ForEach((Data.UnitData unit) => {
                list.Add(new UnitData { Id = unit.Id, Count = unit.Survived });
            });
            
            return list;
        }
    }

    protected override bool IsMyMarch
    {
        get
        {
            return _marchBase is Data.MarchData;
        }
    }

    protected override int UserId
    {
        get
        {
            return _marchBase.User.Id;
        }
    }

    protected override void CreateControls()
    {
        // The base controls are built before AddBattlePartyUnits calls UpdateHero and UpdateUnits.
        base.CreateControls();

        if (_marchBase is Data.ForeignMarchData)
        {
            if (this._marchBase.Type == Braredex.Vikings.Server.API.MarchType.CityBattle || this._marchBase.Type == Braredex.Vikings.Server.API.MarchType.AttackOnTown)
            {
                Data.ForeignMarchData foreignMarchData = (Data.ForeignMarchData)_marchBase;

                AddBattlePartyUnits(foreignMarchData.AttakersList, foreignMarchData.Party);
            }
        }

        // Only support marches get the troop title and total text below; every other type keeps
        // what the base set.
        if (_marchBase.Type != Braredex.Vikings.Server.API.MarchType.Support && _marchBase.Type != Braredex.Vikings.Server.API.MarchType.SupportSend)
        {
            return;
        }

        ArmyTitleText = (_marchBase is Data.MarchData) ? Language.CommandCenter_MarchMoreDetailed_Screen.Troop : Language.CommandCenter_MarchMoreDetailed_Screen.TroopOfEnemy;
        ArmyCountText = Language.CommandCenter_MarchMoreDetailed_Screen.TotalNumberOfForces;
    }

    private void AddBattlePartyUnits(List<Data.BattlePartyData> battlePartyDatas, Data.BattlePartyData mainPlayerData)
    {
        _assaultUnitList = new List<UnitData>();

        _assaultUnitCount = 0;

        // Copying the list means that appending the main party leaves the foreign march's own
        // AttakersList unchanged.
        List<Data.BattlePartyData> allPlayersList = new List<Data.BattlePartyData>(battlePartyDatas);
        allPlayersList.Add(mainPlayerData);

        // Example: attackers holding Id 3 with 10 survivors and Id 1 with 5, plus a main party
        // holding Id 3 with 4, give two entries, ordered Id 1 then Id 3, and _assaultUnitCount 19.
        for (int i = 0; i < allPlayersList.Count; i++)
        {
            Data.BattlePartyData battleData = allPlayersList[i];
            for (int j = 0, count = battleData.Units.List.Count; j < count; j++)
            {
                Data.UnitData role = battleData.Units.List[j];
                bool finded = false;

                // Linear search for an entry with the same unit Id; a match adds to that entry
                // instead of creating a second one.
                for (int k = 0; k < _assaultUnitList.Count; k++)
                {
                    UnitData addedUnit = _assaultUnitList[k];
                    if (addedUnit.Id != role.Id)
                    {
                        continue;
                    }

                    finded = true;
                    addedUnit.Count += role.Survived;
                    _assaultUnitCount += role.Survived;
                    break;
                }

                if (finded)
                {
                    continue;
                }

                _assaultUnitList.Add(new UnitData { Id = role.Id, Count = role.Survived });
                _assaultUnitCount += role.Survived;
            }
        }

        // Orders the merged units by ascending Id.
        _assaultUnitList.Sort(new System.Comparison<UnitData>((ArmyBaseBlock.UnitData u1, ArmyBaseBlock.UnitData u2) => {
            return u1.Id - u2.Id;
        }));

        // Redraws now, because the merged list changes what Hero-related and unit overrides
        // return.
        UpdateHero();

        UpdateUnits();
    }

    public override void Clean()
    {
        CoreBase.Game.MarchManager.QueueChanged -= MarchChangedHandler;
        base.Clean();
    }

    private void MarchChangedHandler(UpdateTypes type, int cityId, List<string> list)
    {
        // Ignores events before Data exists, events for other cities, and events whose key list
        // lacks this march's TimerKey; only Update events redraw, other types are dropped.
        if (Data == null)
        {
            return;
        }

        if (cityId != Data.CityId)
        {
            return;
        }

        if (!list.Contains(_marchBase.TimerKey))
        {
            return;
        }

        if (type == UpdateTypes.Update)
        {
            UpdateUnits();
        }
    }

    protected override void UpdateUnits()
    {
        // Each refresh replaces the watchtower hint of the last one.
        if (_watchtowerHint != null)
        {
            RemoveChild(_watchtowerHint);
            _watchtowerHint = null;
        }

        // The checks with 9, 11 and 15 run in that order. If the first fails, only the formatted
        // total and a hint are shown, and base.UpdateUnits is skipped, so per-unit entries are not
        // refreshed.
        if (!DataHelper.CanShowMarchValue(_marchBase, 9))
        {
            UnitCount = Helper.FormatNumberWithSeparator(UnitsCount, 0, ",");
            _watchtowerHint = AddChild(new SimpleTextBlock(Language.CommandCenter_MarchMoreDetailed_Screen.ImproveBuildingWatchTowerToGetInformationAboutEnemyTroopThatIsAttackingYou, 5));
            return;
        }

        // If check 11 fails the counters are Invisible and a hint is added; if only check 15 fails
        // they are Near; otherwise Default. The chosen _counterType is set before base.UpdateUnits
        // runs.
        if (!DataHelper.CanShowMarchValue(_marchBase, 11))
        {
            _watchtowerHint = AddChild(new SimpleTextBlock(Language.CommandCenter_MarchMoreDetailed_Screen.ImproveBuildingWatchTowerToGetInformationAboutExactNumberOfTroopOfEnemyThatIsAttackingYou, 5));
            _counterType = ArmyUnit.UnitCounterType.Invisible;
        }
        else if (!DataHelper.CanShowMarchValue(_marchBase, 15))
        {
            _counterType = ArmyUnit.UnitCounterType.Near;
        }
        else
        {
            _counterType = ArmyUnit.UnitCounterType.Default;
        }

        base.UpdateUnits();
    }
}

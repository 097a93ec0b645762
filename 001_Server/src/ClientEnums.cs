// Client-side enums that the tree names unqualified from files with differing usings, so they live in the global namespace; numbers are the ones the stand-in server's data uses.

/// <summary>
/// What a hero (or its phantom) is doing; anything but Free keeps it from a new march.
/// </summary>
public enum HeroStateType
{
    Free = 0,
    March = 1,
    Battle = 2,
    Captured = 3,
}

public enum AllianceMemberRoleType
{
    None = 0,
    Member = 1,
    Officer = 2,
    Assistant = 3,
    ViceLeader = 4,
    Leader = 5,
}

/// <summary>
/// Kind of a mail or alliance message (only the battle-report kinds are named by the client).
/// </summary>
public enum MessageType
{
    Undefined = 0,
    ClanMail4 = 4,
    ClanMail5 = 5,
    ClanMail6 = 6,
    ClanMail7 = 7,
    SenderAllianceAttacker = 8,
    SenderAllianceAttackerReinforcement = 9,
    SenderAllianceDefender = 10,
    SenderAllianceDefenderReinforcement = 11,
}

public enum MailType
{
    Undefined = 0,
    Battle = 1,
    Spy = 2,
    Monster = 3,
}

public enum BattleResultType
{
    Undefined = 0,
    AttackerWin = 1,
    DefenderWin = 2,
    Win = AttackerWin,
}

/// <summary>
/// Kind of a battle report. Type1..Type7: attack, defence, spy attack, spy defence, monster,
/// assault attack, assault defence; the named kinds after them are the report screens' own.
/// </summary>
public enum BattleMailType
{
    Undefined = 0,
    Type1 = 1,
    Type2 = 2,
    Type3 = 3,
    Type4 = 4,
    Type5 = 5,
    Type6 = 6,
    Type7 = 7,
    AttackUser = Type1,
    DefenceInvasion = Type2,
    AttackMonster = Type5,
    DefenceMonster = 8,
    AttackFastWin = 9,
    DefenceFastWin = 10,
    FieldAttackVsAttacker = 11,
    FieldAttackVsDefender = 12,
    NomadAttackVsAttacker = 13,
    NomadAttackVsDefender = 14,
    TowerAttack = 15,
    TowerDefence = 16,
}

/// <summary>
/// Server error codes below the UserError range (101+) and the UserWarning range (1000+).
/// </summary>
public enum CommonError
{
    Unknown = 1,
    WrongRequest = 2,
    WrongParameters = 3,
    NotAuthenticated = 4,
    WrongDictionaryVersion = 5,
    WrongClientVersion = 6,
}

public enum CityError
{
    CityNotFound = 201,
    PlaceNotFound = 202,
    PlaceOccupied = 203,
    BuildingNotFound = 204,
    BuildingMaxLevel = 205,
}

/*
 * Builds the display text, optional presents and optional sound for one server popup notification
 * from a socket event. The constructor reads the numeric type "t" and takes the matching localized
 * template, wrapped in the FFE49C color tag. It then switches on that type to read ids or strings
 * from the payload, resolve them to localized names and substitute them into the template's
 * placeholders. Most substitutions go through the DumbReplacer overloads. These wrap each argument
 * in its own color tag via _bbcode and swap in a fallback message when the placeholders and
 * arguments don't match. All work happens in the constructor, and the object afterwards only
 * carries the results.
 */
using System.Collections.Generic;
using Data;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;
using Debug = UnityEngine.Debug;


namespace Server
{
    public class PopupEventData
    {
        /// <summary>
        /// Type id taken from "t". It is kept to select the branch and is appended to the fallback
        /// message whenever formatting fails.
        /// </summary>
        public readonly int NotificationTypeID;
        /// <summary>
        /// Set only in the Presents case, and true there only when the "prs" array has at least one
        /// entry. Every other type leaves it false.
        /// </summary>
        public bool isPresentsInclude;
        /// <summary>
        /// Replaced in the constructor by the wrapped template. Each later step formats this field
        /// in place, so it works on the output of the step before it.
        /// </summary>
        public string NotificationText = string.Empty;
        /// <summary>
        /// Filled only by the Presents case. For every other type it stays the empty list created
        /// here.
        /// </summary>
        public List<PresentData> NotificationPresents = new List<PresentData>();
        /// <summary>
        /// Name of a sound to play with the popup. It stays empty unless a case assigns one:
        /// material creation, armor improvement, protection count, or boost id 65 in two of the
        /// boost cases.
        /// </summary>
        public string sound = string.Empty;
        
        /// <summary>
        /// Reads the payload through GetInt and GetString, which return 0 or null for missing keys,
        /// so a missing id looks up entry 0 of a localization table. The Language tables and
        /// CoreBase.Game state are read synchronously here, so they must be available before a
        /// popup is constructed.
        /// </summary>
        public PopupEventData(SocketEventData data)
        {
            // "t" picks both the localized template and the switch branch below. A payload without
            // "t" yields 0.
            var message = data.GetInt("t");
            NotificationTypeID = message;
            
            // Example: a template "Built {0}" becomes "[FFE49C]Built {0}[-]". The placeholder
            // survives the wrapping and is filled by the case below.
            NotificationText = "[FFE49C]" + Language.Message.Notifications[message].Value + "[-]";
            
            // Logs the enum name of every popup type before handling it. An id with no named
            // member logs as its plain number.
            CoreBase.Log(((PopupMessageType) message).ToString());
            // Types with no case, or with an empty case, keep NotificationText as the wrapped
            // template, with any placeholders left unfilled.
            switch ((PopupMessageType) message)
            {
                case PopupMessageType.BuildingCompleted:
                {
                    // This guard appears in most cases. If the localized name for the id is null,
                    // the text is formatted with "Notify error" plus the type id as its only
                    // argument, so a one-placeholder template still formats.
                    if (Language.Buildings.Name[data.GetInt("bid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The building name fills {0} in white.
                        DumbReplacer(Language.Buildings.Name[data.GetInt("bid")].Value, "ffffff");
                    }
                    break;
                }
                case PopupMessageType.ResearchCompleted:
                {
                    if (Language.Researches.Name[data.GetInt("rid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The level "l" arrives as a string. The two-argument DumbReplacer
                        // reformats it with a thousands separator when it parses as an integer.
                        DumbReplacer(Language.Researches.Name[data.GetInt("rid")].Value, data.GetString("l"), "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.ItemCompleted:
                {
                    if (Language.Items.Name[data.GetInt("iid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The item count "c" is passed as a string and is reformatted inside
                        // DumbReplacer when it is a plain integer.
                        DumbReplacer(Language.Items.Name[data.GetInt("iid")].Value, data.GetString("c"), "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.MaterialsCompleted:
                {
                    if (Language.Units.Name[data.GetInt("uid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The unit count is read as an int and formatted before the call, so a
                        // missing "c" shows as a formatted 0.
                        DumbReplacer(Language.Units.Name[data.GetInt("uid")].Value, 
                            Helper.FormatNumberWithSeparator(data.GetInt("c"), 0, ","), "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.BuildingRemoved:
                {
                    if (Language.Buildings.Name[data.GetInt("bid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The building level "bl" is passed as a string and gets separator
                        // formatting in DumbReplacer when it parses as an integer.
                        DumbReplacer(Language.Buildings.Name[data.GetInt("bid")].Value, 
                            data.GetString("bl"),
                            "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.ResourceStealed:
                {
                    // Here "bid" is read as a string and shown as-is, with no localization lookup.
                    DumbReplacer(data.GetString("bid"), "ffffff");
                    break;
                }
                case PopupMessageType.ResourceGived:
                {
                    break;
                }
                case PopupMessageType.ResourceRefund:
                {
                    break;
                }
                case PopupMessageType.Presents:
                {
                    // Each entry of "prs" becomes one PresentData, in payload order. The flag
                    // above is set from the count before the loop runs.
                    var presents = data.GetArray("prs");
                    
                    isPresentsInclude = presents.Count > 0;
                    foreach (JSONNode present in presents)
                    {
                        NotificationPresents.Add(new PresentData(present));
                    }
                    break;
                }
                case PopupMessageType.MaterialCreate:
                {
                    if (Language.Materials.Name[data.GetInt("mid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // Fills three placeholders: the material name, the tier name from
                        // Material_Types by "cid", and the count "c". The tier color comes from
                        // GetColorByItemClass on the same "cid", so the tier text and its color
                        // always refer to the same class. The sound is set only when the name
                        // resolves.
                        DumbReplacer(Language.Materials.Name[data.GetInt("mid")].Value,
                            (string) Language.Forge_Dialog.Material_Types[data.GetInt("cid")], 
                            data.GetString("c"), "ffffff", GetColorByItemClass((MaterialClassType) data.GetInt("cid")), "ffffff");
                        sound = "thing_create_end";
                    } 
                    break;
                }
                case PopupMessageType.ArmorCreate:
                {
                    // Both the armor name for "aid" and the material name for "mid" must resolve.
                    // If either is null, the single error argument is used instead.
                    if (Language.Armors.Armors_Name[data.GetInt("aid")] == null ||
                        Language.Materials.Name[data.GetInt("mid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // Placeholder order is armor name, material name, then tier. Only the tier
                        // gets the class color; the other two are white.
                        DumbReplacer(Language.Armors.Armors_Name[data.GetInt("aid")].Value,
                            Language.Materials.Name[data.GetInt("mid")].Value,
                            (string) Language.Forge_Dialog.Material_Types[data.GetInt("cid")],
                            "ffffff", "ffffff", GetColorByItemClass((MaterialClassType) data.GetInt("cid")));
                    }
                    break;
                }
                case PopupMessageType.ArmorImprove:
                {
                    if (Language.Armors.Armors_Name[data.GetInt("aid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // This case reads the tier from "qid", not "cid", and uses it for both the
                        // tier name and its color.
                        DumbReplacer(Language.Armors.Armors_Name[data.GetInt("aid")].Value,
                            (string) Language.Forge_Dialog.Material_Types[data.GetInt("qid")],
                            "ffffff", GetColorByItemClass((MaterialClassType) data.GetInt("qid")));
                        sound = "thing_create_end";
                    }
                    break;
                }
                case PopupMessageType.ArmorUntie:
                {
                    
                    break;
                }
                case PopupMessageType.ArmorTie:
                {
                    // The second argument is an empty string. It does not parse as an integer, so
                    // it stays empty and appears as an empty white-tagged segment.
                    DumbReplacer(data.GetString("fn"), string.Empty, "ffffff", "ffffff");
                    break;
                }
                case PopupMessageType.ItemSold:
                {
                    break;
                }
                case PopupMessageType.PromotedToKnight:
                {
                    // The name "fn" comes straight from the payload, with no lookup.
                    DumbReplacer(data.GetString("fn"), "ffffff");
                    break;
                }
                case PopupMessageType.UnitClassChanged:
                {
                    DumbReplacer(data.GetString("n"), "ffffff");
                    break;
                }
                case PopupMessageType.PromotedToBoss:
                {
                    DumbReplacer(data.GetString("fn"), "ffffff");
                    break;
                }
                case PopupMessageType.BossLeftAlliance:
                {
                    // The alliance name comes from the current user's game state, not from the
                    // payload.
                    DumbReplacer(CoreBase.Game.User.Alliance.Name, "ffffff");
                    break;
                }
                case PopupMessageType.HeroLeftAlliance:
                {
                    // "an" is shown as sent.
                    DumbReplacer(data.GetString("an"), "ffffff");
                    break;
                }
                case PopupMessageType.HeroKickedOutFromAlliance:
                {
                    DumbReplacer(data.GetString("fn"), "ffffff");
                    break;
                }
                case PopupMessageType.HeroJoinAlliance:
                {
                    break;
                }
                case PopupMessageType.BattleWon:
                {
                    break;
                }
                case PopupMessageType.BattleLost:
                {
                    if (Language.Alliance_PlayerIn_Dialog.Positions[data.GetInt("rid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The rank name comes from Alliance_PlayerIn_Dialog.Positions, indexed by
                        // "rid".
                        DumbReplacer(Language.Alliance_PlayerIn_Dialog.Positions[data.GetInt("rid")].Value, "ffffff");
                    }
                    break;
                }
                case PopupMessageType.RaidWon:
                {
                    break;
                }
                case PopupMessageType.RaidLost:
                {
                    break;
                }
                case PopupMessageType.HeroLevelUp:
                {
                    break;
                }
                case PopupMessageType.SkillLevelUp:
                {
                    if (Language.Hero_Skills.Name[data.GetInt("sid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // Fills the skill name and the level string "l". A numeric level gets
                        // separator formatting in DumbReplacer.
                        DumbReplacer(Language.Hero_Skills.Name[data.GetInt("sid")].Value, data.GetString("l"),
                            "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.HeroStatusChanged:
                {
                    break;
                }
                case PopupMessageType.HeroLineChanged:
                {
                    if (Language.Boosts.BoostsName[data.GetInt("bid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // The boost name for "bid" is cast to string rather than read through
                        // .Value.
                        DumbReplacer((string)Language.Boosts.BoostsName[data.GetInt("bid")], "ffffff");
                        // Only boost id 65 sets a sound; any other boost leaves sound empty.
                        if (data.GetInt("bid") == 65) sound = "active_city_skin";
                    }
                    break;
                }
                case PopupMessageType.Upgrade1000Completed:
                {
                    if (Language.Materials.Name[data.GetInt("mid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        DumbReplacer((string)Language.Boosts.BoostsName[data.GetInt("bid")], "ffffff");
                        // Boost id 65 sets a different sound than the one used in the
                        // HeroLineChanged case.
                        if (data.GetInt("bid") == 65) sound = "complete_city_skin";
                    }
                    break;
                }
                case PopupMessageType.QuestCompleted:
                {
                    if (Language.Materials.Name[data.GetInt("mid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        DumbReplacer((string)Language.Quests.QuestsName[data.GetInt("qid")], "ffffff");
                    }
                    break;
                }
                case PopupMessageType.AcheievementCompleted:
                {
                    // "mid" is read as a string and shown directly.
                    DumbReplacer(data.GetString("mid"), "ffffff");
                    break;
                }
                case PopupMessageType.MarketTradeCompleted:
                {
                    break;
                }
                case PopupMessageType.MarketTradeCompleted2:
                {
                    // Formats the template directly, without DumbReplacer or a color tag, using
                    // the nested "usr" then "fn" node as the argument. Its text comes from that
                    // node's ToString. A template that expects more arguments throws out of the
                    // constructor here instead of falling back.
                    NotificationText = string.Format(NotificationText, data.Data["usr"]["fn"]);
                    break;
                }
                case PopupMessageType.MarketTradeDeleted:
                {
                    break;
                }
                case PopupMessageType.AllianceCreated:
                {
                    DumbReplacer(CoreBase.Game.User.Alliance.Name, "ffffff");
                    break;
                }
                case PopupMessageType.AllianceJoined: 
                {
                    // The alliance name is taken from "fn" in the payload.
                    var allianceName = data.GetString("fn");
                    DumbReplacer(allianceName, "ffffff");
                    break;
                }
                case PopupMessageType.AllianceResearchCompleted:
                {
                    if (Language.Materials.Name[data.GetInt("mid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        DumbReplacer((string)Language.Items.Name[data.GetInt("iid")], "ffffff");
                    }
                    break;
                }
                case PopupMessageType.AllianceTowerReparationCompleted:
                {
                    if (Language.Materials.Name[data.GetInt("mid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        DumbReplacer((string)Language.Buildings.Name[data.GetInt("bid")], "ffffff");
                    }
                    break;
                }
                case PopupMessageType.AllianceResearchBoostActivated:
                {
                    break;
                }
                case PopupMessageType.ArmorBought:
                {
                    break;
                }
                case PopupMessageType.ArmorSold:
                {
                    // "an" is shown as sent.
                    DumbReplacer(data.GetString("an"), "ffffff");
                    break;
                }
                case PopupMessageType.BossKickedOutFromAlliance:
                {
                    break;
                }
                case PopupMessageType.ArmoryItemBought:
                {
                    break;
                }
                case PopupMessageType.AchieveBadgeCompleted:
                {
                    // "fn" is shown as sent, in white.
                    DumbReplacer(data.GetString("fn"), "ffffff");
                    break;
                }
                
                case PopupMessageType.AllianceBossChanged:
                {
                    // The new boss name "fn" is shown as sent, in white.
                    DumbReplacer(data.GetString("fn"), "ffffff");
                    break;
                }
                case PopupMessageType.OfferAchieveCompleted:
                {
                    // Starts from a fixed fallback. The loop keeps the "t" text of every "cap"
                    // entry whose "l" equals LanguageInitializer.currentLang, so when several
                    // entries match, the last one wins. If none match, the fallback literal is
                    // shown.
                    var statement = "NO LOCALIZATION";
                    foreach (JSONNode offer in data.GetArray("cap"))
                    {
                        if (offer["l"].Value == LanguageInitializer.currentLang)
                        {
                            // Assigning the node to a string variable uses its implicit string
                            // conversion.
                            statement = offer["t"];
                        }
                    }
                    DumbReplacer(statement, "ffffff");
                    break;
                }
                case PopupMessageType.OfferFinished:
                {
                    // Same language selection as the OfferAchieveCompleted case: the last matching
                    // caption wins, otherwise the fallback is shown.
                    var statement = "NO LOCALIZATION";
                    foreach (JSONNode offer in data.GetArray("cap"))
                    {
                        if (offer["l"].Value == LanguageInitializer.currentLang)
                        {
                            statement = offer["t"];
                        }
                    }
                    DumbReplacer(statement, "ffffff");
                    break;
               }
               case PopupMessageType.AllianceTourComplete:
               case PopupMessageType.AllianceTourStart: 
               {
                    // Both tour messages share this search. Among the user's competitions, it
                    // keeps the one that is Active, of Kingdom, Settlement or Village type, and
                    // has the latest FinishTime. Starting from DateTime.MinValue lets any real
                    // finish time win, and the strict comparison keeps the first one seen on a
                    // tie. Example: active Kingdom and Village competitions finishing at 10:00 and
                    // 12:00 leave the 12:00 one. If none qualifies, the template stays
                    // unformatted.
                    CompetitionData competitionData = null;
                    System.DateTime lastActiveCompetitionTime = System.DateTime.MinValue;
           
                    foreach (var kvp in CoreBase.Game.User.Competitions) {
                        if (kvp.Value.CompetitionStatus == CompetitionStatus.Active) {
                            if (kvp.Value.CompetitionsType == CompetitionsType.Kingdom || kvp.Value.CompetitionsType == CompetitionsType.Settlement || kvp.Value.CompetitionsType == CompetitionsType.Village) {
                                if (kvp.Value.FinishTime > lastActiveCompetitionTime) {
                                    competitionData = kvp.Value;
                                    lastActiveCompetitionTime = kvp.Value.FinishTime;
                                }
                            }
                        }
                    }

                    if (competitionData != null) {
                        var statement = competitionData.GetCaption();
                        DumbReplacer(statement, "ffffff");
                    }
                    
                    break;
                }
                case PopupMessageType.CapturingResource: 
                {
                    if (Language.Items.Name[data.GetInt("iid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        DumbReplacer(Language.Items.Name[data.GetInt("iid")].Value, data.GetString("c"), "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.ResourceProduce: 
                {
                        // Both values are read as floats and formatted as award values before the
                        // call. skipTryParse is true so DumbReplacer does not reparse them.
                        DumbReplacer(Helper.FormatAwardValueWithSeparator(data.GetFloat("p")),
                            Helper.FormatAwardValueWithSeparator(data.GetFloat("p2")), 
                            "ffffff", "ffffff", true);
                        break;
                }
                case PopupMessageType.UnitDead:
                {
                    if (Language.Units.Name[data.GetInt("uid")] == null)
                    {
                        DumbReplacer("Notify error " + message, "ffffff");
                    }
                    else
                    {
                        // Same as MaterialsCompleted: the unit name plus a count formatted from
                        // the int "c".
                        DumbReplacer(Language.Units.Name[data.GetInt("uid")].Value, 
                            Helper.FormatNumberWithSeparator(data.GetInt("c"), 0, ","), "ffffff", "ffffff");
                    }
                    break;
                }
                case PopupMessageType.ItemProduces:
                {
                        if (Language.Items.Name[data.GetInt("iid")] == null)
                        {
                            DumbReplacer("Notify error " + message, "ffffff");
                        }
                        else
                        {
                            DumbReplacer(Language.Items.Name[data.GetInt("iid")].Value, data.GetString("c"), "ffffff", "ffffff");
                        }
                        break;
                }
                case PopupMessageType.ResearchBoostActivated: 
                {
                    break;
                }
                case PopupMessageType.HeroStatsRecalculated: 
                {
                        // Fills the name "n" and the rank from Positions by "rid", reading .Value
                        // directly with no null guard.
                        DumbReplacer(data.GetString("n"), 
                            Language.Alliance_PlayerIn_Dialog.Positions[data.GetInt("rid")].Value, "ffffff", "ffffff");
                        break;
                }
                case PopupMessageType.JewelCrafted: 
                {
                    // Uses the stone name by "tid" and the tier by "qid". The tier is colored by
                    // its class.
                    DumbReplacer(Language.Jewellery_Dialog.StoneName[data.GetInt("tid")].Value,
                         (string) Language.Forge_Dialog.Material_Types[data.GetInt("qid")], 
                         "ffffff", GetColorByItemClass((MaterialClassType) data.GetInt("qid")));
                    break;
                }
                case PopupMessageType.EnchantmentImproved: 
                {
                    // Uses the stone name by "jt" and the tier by "ct", with the tier colored by
                    // class.
                    DumbReplacer(Language.Jewellery_Dialog.StoneName[data.GetInt("jt")].Value,
                        (string) Language.Forge_Dialog.Material_Types[data.GetInt("ct")], 
                        "ffffff", GetColorByItemClass((MaterialClassType) data.GetInt("ct")));
                    break;
                }
                case PopupMessageType.JewelImproved:
                {
                    // Same lookup as EnchantmentImproved: stone name by "jt", tier by "ct".
                    DumbReplacer(Language.Jewellery_Dialog.StoneName[data.GetInt("jt")].Value, 
                                (string) Language.Forge_Dialog.Material_Types[data.GetInt("ct")], 
                                "ffffff", GetColorByItemClass((MaterialClassType) data.GetInt("ct")));
                    break;
                }
                case PopupMessageType.NormalProtection:
                {
                    // Rebuilds the same wrapped template and formats it directly with the
                    // formatted "cnt" value, outside DumbReplacer. A placeholder mismatch
                    // therefore throws instead of falling back.
                    var val = data.Data["cnt"].AsInt;           
                    NotificationText = string.Format("[FFE49C]" + Language.Message.Notifications[message].Value + "[-]", "[ffffff]" +  Helper.FormatNumberWithSeparator(val, 0, ",") + "[-]");
                    sound = "lazareth_count_deleted";
                    break;
                } 
                case PopupMessageType.ArmorLevelSet:
                {
                    string subType = string.Empty;
                        
                    // The armor's ProtectionType, looked up in the game dictionary by "ai", picks
                    // the localized slot word. A type not listed here leaves subType empty.
                    switch (CoreBase.Game.Dictionary.Armors[data.GetInt("ai")].ProtectionType)
                    {
                        case ProtectionType.Armor:
                            subType = Language.ArmorsMoreDetailed_Dialog.Armor;
                            break;
                        case ProtectionType.Boots:
                            subType = Language.ArmorsMoreDetailed_Dialog.Boots;
                            break;
                        case ProtectionType.Helmet:
                            subType = Language.ArmorsMoreDetailed_Dialog.Helmet;
                            break;
                        case ProtectionType.Weapon:
                            subType = Language.ArmorsMoreDetailed_Dialog.Weapon;
                            break;
                        case ProtectionType.Amulet:
                            subType = Language.ArmorsMoreDetailed_Dialog.Amulet;
                            break;
                    }   
                    // Formats the armor name into {0} and the slot word into {1}, both white,
                    // directly and without the fallback.
                    NotificationText = string.Format("[FFE49C]" + Language.Message.Notifications[message].Value + "[-]",
                        "[ffffff]" + Language.Armors.Armors_Name[data.GetInt("ai")].Value + "[-]",
                        "[ffffff]" + subType + "[-]");
                    break;
                }
                case PopupMessageType.ArmorLevelLock:
                {
                    break;
                }
                case PopupMessageType.ArmorLevelUnlock:
                {
                    break;
                }
                case PopupMessageType.SiegeWin:
                {
                    // The siege number "sid" is concatenated as an int inside white tags and
                    // formatted without the fallback.
                    NotificationText = string.Format(NotificationText, "[FFFFFF]" + data.GetInt("sid") + "[-]");
                    break;
                }
                case PopupMessageType.SiegeLose:
                {
                    // Same direct formatting as SiegeWin.
                    NotificationText = string.Format(NotificationText, "[FFFFFF]" + data.GetInt("sid") + "[-]");
                    break;
                }
                case PopupMessageType.AllianceTowerWin:
                {
                    CompetitionData ceremonyComp;
                    // TryGetValue leaves ceremonyComp null when KingdomBattleCompetitionId is
                    // absent from the user's competitions. The template then stays unformatted.
                    CoreBase.Game.User.Competitions.TryGetValue(CoreBase.Game.CompetitionsManager.KingdomBattleCompetitionId, out ceremonyComp);
                    if (ceremonyComp != null)
                    {
                        NotificationText = string.Format(NotificationText, "[FFFFFF]" +
                            ceremonyComp.GetCaption() + "[-]");
                    }
                    break;
                }
                case PopupMessageType.AllianceTowerDefeat:
                {
                    CompetitionData ceremonyComp;
                    // Same lookup as AllianceTowerWin: the template is filled with the kingdom
                    // battle caption only when that competition exists.
                    CoreBase.Game.User.Competitions.TryGetValue(CoreBase.Game.CompetitionsManager.KingdomBattleCompetitionId, out ceremonyComp);
                    if (ceremonyComp != null)
                    {
                        NotificationText = string.Format(NotificationText, "[FFFFFF]" +
                            ceremonyComp.GetCaption() + "[-]");
                    }
                    break;
                }
            }
            
            
        }

        /// <summary>
        /// Formats the current NotificationText with one color-wrapped argument. Any exception from
        /// string.Format, such as a template that refers to {1}, replaces the whole text with a
        /// fixed fallback message plus NotificationTypeID and logs it.
        /// </summary>
        private void DumbReplacer(string arg1, string color1)
        {
            try
            {
                NotificationText = string.Format(NotificationText,
                    _bbcode(arg1, color1));
            }
            catch (System.Exception e)
            {
                NotificationText = "Несоответвие строки локализации с реализацией. №" + NotificationTypeID;
                Debug.Log("Несоответвие строки локализации с реализацией.");
            }
        }

        /// <summary>
        /// When skipTryParse is false and arg2 parses as an int, arg2 is replaced by
        /// FormatNumberWithSeparator with zero decimals and a comma separator. Example: "2500" is
        /// reformatted, while "abc", an empty string or null pass through unchanged. Both arguments
        /// are then wrapped and formatted, with the same fallback as the one-argument overload.
        /// </summary>
        private void DumbReplacer(string arg1, string arg2, string color1, string color2, bool skipTryParse = false)
        {
            int Result;
            if (!skipTryParse)
            {
                if (int.TryParse(arg2, out Result))
                {
                    arg2 = Helper.FormatNumberWithSeparator(System.Convert.ToInt32(Result), 0, ",");
                }
            }

            try
            {
                NotificationText = string.Format(NotificationText,
                    _bbcode(arg1, color1),
                    _bbcode(arg2, color2));
            }
            catch (System.Exception e)
            {
                NotificationText = "Несоответвие строки локализации с реализацией. №" + NotificationTypeID;
                Debug.Log("Несоответвие строки локализации с реализацией.");
            }
        }

        /// <summary>
        /// No numeric reformatting happens here. The three arguments fill {0}, {1} and {2} in that
        /// order, each with its own color.
        /// </summary>
        private void DumbReplacer(string arg1, string arg2, string arg3, string color1, string color2, string color3)
        {
            try
            {
                NotificationText = string.Format(NotificationText, 
                    _bbcode(arg1, color1), 
                    _bbcode(arg2, color2), 
                    _bbcode(arg3, color3));
            }
            catch (System.Exception e)
            {
                NotificationText = "Несоответвие строки локализации с реализацией. №" + NotificationTypeID;
                Debug.Log("Несоответвие строки локализации с реализацией.");
            }
        }
        
        /// <summary>
        /// Closes the surrounding default color, shows the value in its own color, then reopens
        /// FFE49C. Example: _bbcode("Farm", "ffffff") gives "[-][ffffff]Farm[-][FFE49C]". Inside
        /// the wrapped template, the text after the value therefore returns to the default color.
        /// </summary>
        private string _bbcode(string value, string color = "ffffff")
        {
            return "[-][" + color + "]" + value + "[-][FFE49C]";
        }

        /// <summary>
        /// Maps a material class to a hex color for its tier text. Any class not listed falls
        /// through to "ffffff", the same as Usual.
        /// </summary>
        string GetColorByItemClass(MaterialClassType classType)
        {
            switch (classType)
            {
                case MaterialClassType.Legendary:
                    return "efba00";
                case MaterialClassType.Epic:
                    return "84268f";
                case MaterialClassType.Magic:
                    return "1860aa";
                case MaterialClassType.Unusual:
                    return "46870d";
                case MaterialClassType.Usual:
                    return "ffffff";
                case MaterialClassType.Simple:
                    return "7d7d7d";
            }
            
            return "ffffff";
        }
    }
}

// Data model types that some first-commit files (plugins, BankPanelHelper, a few controls) name without a using Data line.
global using AchievementData = Data.AchievementData;
global using AssaultData = Data.AssaultData;
global using CityData = Data.CityData;
global using CompetitionData = Data.CompetitionData;
global using DailyBonusData = Data.DailyBonusData;
global using DailyBonusPresentData = Data.DailyBonusPresentData;
global using FacebookEventData = Data.FacebookEventData;
global using HeroEventData = Data.HeroEventData;
global using HeroSetData = Data.HeroSetData;
global using HeroSetEventData = Data.HeroSetEventData;
global using ItemEventData = Data.ItemEventData;
global using PresentData = Data.PresentData;
global using ProposalData = Data.ProposalData;
global using UserStatistic = Data.UserStatistic;

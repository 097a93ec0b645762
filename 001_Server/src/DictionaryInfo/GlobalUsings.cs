// Server API enums that client files name without importing Braredex.Vikings.Server.API.Dictionary
// (the jewellery screens MaterialClassType, BuildingImproveBlock PriceType, GamePlugin CityType).
global using MaterialClassType = Braredex.Vikings.Server.API.Dictionary.MaterialClassType;
global using PriceType = Braredex.Vikings.Server.API.Dictionary.PriceType;
global using CityType = Braredex.Vikings.Server.API.Dictionary.CityType;
// RatingListItem casts to CrestColor without importing DictionaryInfo.
global using CrestColor = DictionaryInfo.CrestColor;

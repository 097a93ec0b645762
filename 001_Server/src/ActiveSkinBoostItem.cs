/*
 * Shows the current city's skin boost as a row. It reuses ActiveBoostItem with the ItemsBonusInfo
 * type, so it gets the info flag and link text, but it overrides UpdateData to read the city's
 * BoostSkin. Its time and progress come from the first user boost whose category is Skin. The base
 * one-second loop keeps calling the override until BoostSkin becomes null, and a click opens
 * ActiveCitySkinBoostDialog.
 */
using Braredex.Vikings.Server.API.Dictionary;

internal class ActiveSkinBoostItem : ActiveBoostItem
{
    public ActiveSkinBoostItem()
        : base(BoostType.ItemsBonusInfo)
    {
        // Only the first Skin-category boost is used; the loop breaks after it.
        foreach (var boost in CoreBase.Game.User.Boosts)
        {
            if (CoreBase.Game.Dictionary.BoostCategories[boost.Key] != BoostCategory.Skin)
                continue;

            var boostData = CoreBase.Game.User.Boosts[boost.Key];

            RemainingTime = Helper.SecondsToString(boostData.RemainingTime);
            Progress = boostData.TotalTime != 0 ? 1f - boostData.RemainingTime / boostData.TotalTime : 0;
            break;
        }
        // The constructor reads BoostSkin.Skin directly, so the current city must have a skin
        // boost when the row is made.
        _isActive = true;
        SetImage(IconTextureProperty, CoreBase.Game.User.CurrentCity.BoostSkin.Skin.CategoryIcon);
    }
    
    public void ActiveBoostClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.Instance.OpenPanel(typeof(ActiveCitySkinBoostDialog), new PanelData());
    }

    public override void UpdateData()
    {
        // Without a city skin boost the row ends its loop and cleans itself up.
        if (CoreBase.Game.User.CurrentCity.BoostSkin == null)
        {
            _isActive = false;
            Clean();
            return;
        }

        _isActive = true;
        
        // With no Skin-category boost in the user's Boosts, RemainingTime and Progress keep their
        // previous values.
        foreach (var boost in CoreBase.Game.User.Boosts)
        {
            if (CoreBase.Game.Dictionary.BoostCategories[boost.Key] != BoostCategory.Skin)
                continue;

            var boostData = CoreBase.Game.User.Boosts[boost.Key];

            RemainingTime = Helper.SecondsToString(boostData.RemainingTime);
            Progress = boostData.TotalTime != 0 ? 1f - boostData.RemainingTime / boostData.TotalTime : 0;
            break;
        }

        // The description is indexed by the skin's Id.
        Description = Language.Boosts.ActiveBoostsCitySkins[CoreBase.Game.User.CurrentCity.BoostSkin.Skin.Id];
        SetImage(IconTextureProperty, CoreBase.Game.User.CurrentCity.BoostSkin.Skin.CategoryIcon);
    }
}

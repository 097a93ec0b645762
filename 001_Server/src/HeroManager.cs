using System.Collections.Generic;
using Data;

/// <summary>
/// Keeps each town's hero, its phantom and its sets up to date from the "her.*", "fnm.*" and
/// "set.*" pushes, and tells the screens what changed.
/// </summary>
public class HeroManager : BaseManager
{
    public HeroManager()
    {
        Server.HeroPlugin plugin = CoreBase.Server.Hero;
        plugin.HeroLevelChanged += (type, data) => ApplyHero(data);
        plugin.HeroChanged += HeroChangedHandler;
        plugin.HeroArmorChanged += HeroArmorChangedHandler;
        plugin.HeroSpellPowerChanged += HeroSpellPowerChangedHandler;
        plugin.HeroFantomChanged += HeroFantomChangedHandler;
        plugin.HeroSetChanged += HeroSetChangedHandler;
        plugin.HeroSetUpdatePointsChanged += HeroSetUpdatePointsHandler;
    }

    /// <summary>
    /// A hero changed; the town id.
    /// </summary>
    public event ParameterHandler<int> HeroChanged;

    /// <summary>
    /// A hero went up; the new level.
    /// </summary>
    public event ParameterHandler<int> HeroLevelChanged;

    /// <summary>
    /// A hero's armour changed; the town id and the pieces the hero now wears.
    /// </summary>
    public event Parameter2Handler<int, List<ArmorData>> HeroArmorChanged;

    public event EmptyHandler HeroXpChanged;
    public event EmptyHandler HeroSpellPowerChanged;
    public event EmptyHandler FantomChanged;

    /// <summary>
    /// Hero sets were added, changed or removed; the set ids.
    /// </summary>
    public event UpdateHandler<List<int>> HeroSetChanged;

    /// <summary>
    /// Applies a hero push to the town's hero (making it on the first push) and raises
    /// HeroXpChanged and HeroLevelChanged when those moved.
    /// </summary>
    private HeroData ApplyHero(HeroEventData data)
    {
        CityData city = City(data.CityId);
        if (city.Hero == null)
        {
            city.Hero = new HeroData(data.Node);
            return city.Hero;
        }

        int level = city.Hero.Level;
        long xp = city.Hero.Xp;
        city.Hero.Update(data.Node);
        if (city.Hero.Xp != xp && HeroXpChanged != null)
        {
            HeroXpChanged();
        }
        if (city.Hero.Level > level && HeroLevelChanged != null)
        {
            HeroLevelChanged(city.Hero.Level);
        }
        return city.Hero;
    }

    private void HeroChangedHandler(UpdateTypes type, HeroEventData data)
    {
        ApplyHero(data);
        BaseBlock.OnHeroSkillUpdated();
        if (HeroChanged != null)
        {
            HeroChanged(City(data.CityId).Id);
        }
    }

    private void HeroArmorChangedHandler(UpdateTypes type, HeroEventData data)
    {
        HeroData hero = ApplyHero(data);
        if (HeroArmorChanged != null)
        {
            HeroArmorChanged(City(data.CityId).Id, hero.Armors.List);
        }
    }

    private void HeroSpellPowerChangedHandler(HeroEventData data)
    {
        ApplyHero(data);
        if (HeroSpellPowerChanged != null)
        {
            HeroSpellPowerChanged();
        }
    }

    /// <summary>
    /// A phantom push carries the hero's "fid" and "fst"; its removal frees the hero of it.
    /// </summary>
    private void HeroFantomChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        HeroData hero = City(data.GetInt("cid")).Hero;
        if (hero == null)
        {
            return;
        }

        if (type == UpdateTypes.Remove)
        {
            hero.FantomId = 0;
            hero.FantomState = HeroStateType.Free;
        }
        else
        {
            hero.Update(data.Data);
        }

        if (FantomChanged != null)
        {
            FantomChanged();
        }
    }

    private void HeroSetChangedHandler(UpdateTypes type, HeroSetEventData data)
    {
        HeroData hero = City(data.CityId).Hero;
        if (hero == null)
        {
            return;
        }

        List<int> ids = Apply(hero.Sets, type, data.List, s => s.SetId);
        if (HeroSetChanged != null)
        {
            HeroSetChanged(type, ids);
        }
    }

    private void HeroSetUpdatePointsHandler(HeroSetEventData data)
    {
        HeroData hero = City(data.CityId).Hero;
        if (hero == null)
        {
            return;
        }

        hero.SetsPoints = data.SetsPoints;
        if (HeroSetChanged != null)
        {
            HeroSetChanged(UpdateTypes.Update, new List<int>());
        }
    }
}

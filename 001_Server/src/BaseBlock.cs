using System;
using System.Collections.Generic;

/// <summary>
/// A block of a panel that shows part of the game state. Its hooks refresh it: all of them in the
/// first layout pass after it is built, and each one when the game tells that kind of state
/// changed (OnBuildingsUpdated and the others, which the managers call after applying the server's
/// news).
/// </summary>
public class BaseBlock : DynamicControl
{
    private static readonly List<BaseBlock> _created = new List<BaseBlock>();

    private bool _refreshPending;

    public BaseBlock(string prefabPath) : base(prefabPath)
    {
    }

    public static void OnBuildingsUpdated()
    {
        Notify(block => block.BuildingsUpdated());
    }

    public static void OnResearchUpdated()
    {
        Notify(block => block.ResearchUpdated());
    }

    public static void OnUnitsUpdated()
    {
        Notify(block => block.UnitsUpdated());
    }

    public static void OnHeroSkillUpdated()
    {
        Notify(block => block.HeroSkillUpdated());
    }

    public override void Clean()
    {
        _created.Remove(this);
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        _refreshPending = true;
        if (!_created.Contains(this))
        {
            _created.Add(this);
        }
    }

    protected override void UpdateControls()
    {
        if (_refreshPending)
        {
            _refreshPending = false;
            BuildingsUpdated();
            ResearchUpdated();
            UnitsUpdated();
            HeroSkillUpdated();
        }
        base.UpdateControls();
    }

    protected virtual void BuildingsUpdated()
    {
    }

    protected virtual void ResearchUpdated()
    {
    }

    protected virtual void UnitsUpdated()
    {
    }

    protected virtual void HeroSkillUpdated()
    {
    }

    private static void Notify(Action<BaseBlock> hook)
    {
        foreach (BaseBlock block in _created.ToArray())
        {
            if (block.IsCreated && !block.IsPanelCleaning)
            {
                hook(block);
                block.Update();
            }
        }
    }
}

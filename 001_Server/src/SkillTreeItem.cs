/*
 * Builds one hero skill tree as a control. CreateControls takes the dictionary skills whose
 * Monster-category test matches the tree, sorts them by id, adds a SkillTreeNode for each, then
 * subscribes to hero and hero-set changes. Every such change reruns UpdateSkills, which copies
 * levels and availability into the nodes and ends with UpdatePoints to refresh the free points and
 * the tab counter. Clean unsubscribes and empties the node list. Node clicks are passed on as
 * Clicked with the skill id, after the click sound.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// One skill tree of the hero: the invader (Monster category) skills, or all the others, each as a
/// SkillTreeNode with its level, and the free points of that tree. With a setId above 0 the levels
/// are the ones saved in that hero set. A node click raises Clicked with the skill id.
/// </summary>
public class SkillTreeItem : DynamicControl
{
    private readonly bool _monster;
    private readonly int _setId;
    private readonly List<SkillTreeNode> _nodes = new List<SkillTreeNode>();
    private readonly Property<int> _privateFreePointsProperty = new Property<int>();
    private TabButton _treeTabButton;
    /// <summary>
    /// The counter sprite the tab had when it was assigned; UpdatePoints puts it back when points
    /// appear and sets string.Empty to hide it.
    /// </summary>
    private string _counterIcon;

    public SkillTreeItem(string prefab, bool monster, int setId = 0) : base(prefab)
    {
        _monster = monster;
        _setId = setId;
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    public event ParameterHandler<int> Clicked;

    public Property<int> FreePointsProperty
    {
        get { return _privateFreePointsProperty; }
    }

    public int FreePoints
    {
        get { return FreePointsProperty.GetValue(); }
        set { FreePointsProperty.SetValue(value); }
    }

    /// <summary>
    /// The tab of this tree; its counter sprite shows only while the tree has points to spend.
    /// </summary>
    public TabButton TreeTabButton
    {
        set
        {
            _treeTabButton = value;
            // The sprite is read before UpdatePoints runs, because UpdatePoints may already
            // replace it with string.Empty.
            _counterIcon = value != null ? value.CounterSpriteIcon : null;
            UpdatePoints();
        }
    }

    public List<SkillTreeNode> Nodes
    {
        get { return _nodes; }
    }

    private Data.HeroData Hero
    {
        // Uses the city of the panel data, or city id 0 without data; the hero may be null, which
        // both update methods check before doing anything.
        get { return CoreBase.Game.User.GetCity(Data != null ? Data.CityId : 0).Hero; }
    }

    public void UpdatePoints()
    {
        Data.HeroData hero = Hero;
        if (hero == null)
        {
            return;
        }
        FreePoints = _monster ? hero.FreePointsMonster : hero.FreePoints;
        if (_treeTabButton != null)
        {
            // The counter shows only with points above 0 and outside a set view (_setId 0 or
            // below); for example 3 free points while viewing set 2 give string.Empty.
            _treeTabButton.CounterSpriteIcon = FreePoints > 0 && _setId <= 0 ? _counterIcon : string.Empty;
        }
    }

    /// <summary>
    /// Sets each node's level from the hero (or the set) and whether its requirements are met.
    /// </summary>
    public void UpdateSkills()
    {
        Data.HeroData hero = Hero;
        if (hero == null)
        {
            return;
        }
        HeroSetData set = null;
        // If the set id is not among the hero's sets, fromSet is false and the hero's own skills
        // and requirement check are used instead.
        bool fromSet = _setId > 0 && hero.Sets.TryGetValue(_setId, out set);
        Dictionary<int, int> levels = fromSet ? set.Skills : hero.Skills;
        foreach (SkillTreeNode node in _nodes)
        {
            int level;
            // A skill missing from the level map leaves level at its default of 0.
            levels.TryGetValue(node.SkillId, out level);
            node.Level = level;
            // A learnt skill (level above 0) is always available; an unlearnt one is available
            // only when the requirement-problems check for level 1 returns false, checked against
            // the set when reading a set.
            node.Available = level > 0 || !(fromSet
                ? DataHelper.GetHeroSetSkillRequirementProblems(node.SkillId, 1, hero, _setId)
                : DataHelper.GetHeroSkillRequirementProblems(node.SkillId, 1, hero));
        }
        UpdatePoints();
    }

    public override void Clean()
    {
        CoreBase.Game.HeroManager.HeroChanged -= HeroChangedHandler;
        CoreBase.Game.HeroManager.HeroSetChanged -= HeroSetChangedHandler;
        // Emptying the list keeps a later CreateControls from holding each node twice.
        _nodes.Clear();
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        List<DictionaryInfo.HeroSkill> skills = new List<DictionaryInfo.HeroSkill>();
        foreach (DictionaryInfo.HeroSkill skill in CoreBase.Game.Dictionary.HeroSkills.Values)
        {
            // Comparing two bools: a monster tree takes only Monster-category skills, any other
            // tree takes every skill outside that category.
            if ((skill.Category == HeroSkillCategory.Monster) == _monster)
            {
                skills.Add(skill);
            }
        }
        // Nodes are added as children in ascending skill id order.
        skills.Sort((a, b) => a.Id.CompareTo(b.Id));
        foreach (DictionaryInfo.HeroSkill skill in skills)
        {
            SkillTreeNode node = new SkillTreeNode(skill);
            node.Clicked += NodeClickedHandler;
            _nodes.Add(node);
            AddChild(node);
        }
        // Levels are filled in before subscribing, so the nodes start with the current state.
        UpdateSkills();
        CoreBase.Game.HeroManager.HeroChanged += HeroChangedHandler;
        CoreBase.Game.HeroManager.HeroSetChanged += HeroSetChangedHandler;
    }

    private void NodeClickedHandler(int skillId)
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        if (Clicked != null)
        {
            Clicked(skillId);
        }
    }

    /// <summary>
    /// The city id is not checked; any hero change refreshes this tree.
    /// </summary>
    private void HeroChangedHandler(int cityId)
    {
        UpdateSkills();
    }

    private void HeroSetChangedHandler(UpdateTypes type, List<int> setIds)
    {
        UpdateSkills();
    }
}

/// <summary>
/// One skill of a SkillTreeItem: its icon, "level/max" and whether it can be learnt.
/// </summary>
public class SkillTreeNode : DynamicControl
{
    private readonly Property<Texture2D> _privateIconProperty = new Property<Texture2D>();
    private readonly Property<string> _privateLevelTextProperty = new Property<string>();
    private readonly Property<bool> _privateAvailableProperty = new Property<bool>();
    private readonly DictionaryInfo.HeroSkill _skill;
    private int _level;

    public SkillTreeNode(DictionaryInfo.HeroSkill skill) : base("Hero/Tree/SkillTreeNode")
    {
        _skill = skill;
        // Shows "0/max" until Level is set, for example "0/5" for a skill with MaxLevel 5.
        LevelText = string.Format("{0}/{1}", 0, skill.MaxLevel);
    }

    public event ParameterHandler<int> Clicked;

    public int SkillId
    {
        get { return _skill.Id; }
    }

    public int Level
    {
        get { return _level; }
        set
        {
            _level = value;
            // Level 2 of a skill with MaxLevel 5 shows "2/5".
            LevelText = string.Format("{0}/{1}", value, _skill.MaxLevel);
        }
    }

    public Property<Texture2D> IconProperty
    {
        get { return _privateIconProperty; }
    }

    public Texture2D Icon
    {
        get { return IconProperty.GetValue(); }
        set { IconProperty.SetValue(value); }
    }

    public Property<string> LevelTextProperty
    {
        get { return _privateLevelTextProperty; }
    }

    public string LevelText
    {
        get { return LevelTextProperty.GetValue(); }
        set { LevelTextProperty.SetValue(value); }
    }

    public Property<bool> AvailableProperty
    {
        get { return _privateAvailableProperty; }
    }

    public bool Available
    {
        get { return AvailableProperty.GetValue(); }
        set { AvailableProperty.SetValue(value); }
    }

    /// <summary>
    /// Raises Clicked with the skill id; the tree's handler plays the sound and passes the id on.
    /// </summary>
    public void Click()
    {
        if (Clicked != null)
        {
            Clicked(_skill.Id);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        SetImage(IconProperty, _skill.Icon);
    }
}

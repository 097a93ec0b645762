/*
 * Renders one bonus row of a research: its value, experience or power at a given level, compared
 * with the next level. UpdateControls calls FillBonus. FillBonus reads the current, next and
 * max-level numbers through GetBonusValue and hands them to FillValues, which sets the text, icon,
 * display type and scroll-bar fractions. GetStringByValueType builds the label with NGUI color
 * tags, opening each colored part with [color] and closing it with [-]. The subclass supplies the
 * sign and its color through GetPlusSign and GetPlusColor.
 */
using System;
using System.Text;
using Braredex.Vikings.Server.API.Dictionary;

public abstract class ResearchBonusItem : BonusBlockItem
{
    private readonly DictionaryInfo.Research _research;
    private readonly int _level;
    private readonly ResearchBonusType _bonusType;
    /// <summary>
    /// True when the level is at or above MaxLevel; the next value then equals the current one, so
    /// no improvement delta is printed.
    /// </summary>
    private readonly bool _isMaxed;

    protected abstract string GetPlusSign();
    protected abstract string GetPlusColor();

    protected ResearchBonusItem(DictionaryInfo.Research research, int level, ResearchBonusType bonusType)
    {
        _research = research;
        _level = level;
        _bonusType = bonusType;
        _isMaxed = _research.MaxLevel <= _level;
    }

    protected override void UpdateControls()
    {
        base.UpdateControls();
        if (_research == null)
        {
            return;
        }

        FillBonus();
    }

    protected override string GetStringByValueType(float value, float nextValue, BonusValueType valueType, bool needPlus, bool needX = false)
    {
        // Negative values produce an empty label.
        if (value < 0)
        {
            return string.Empty;
        }

        string plusSign = needPlus ? GetPlusSign() : string.Empty;
        // A rise is joined with " + "; a fall is printed after a plain space, with the delta's own
        // sign.
        string plus = nextValue > value ? " + " : " ";
        string multiplier = needX ? "x" : string.Empty;
        float deltaPlus = nextValue - value;

        StringBuilder result = new StringBuilder();

        result.AppendFormat("[{0}]", needPlus ? GetPlusColor() : _helper.DefaultColor);
        // General values print the next level's number instead of the current one and never get a
        // delta part.
        float printValue = valueType == BonusValueType.General ? nextValue : value;
        result.AppendFormat("{0}{1}{2}", multiplier, plusSign, Helper.FormatNumberWithSeparator(printValue));
        if (valueType == BonusValueType.Percentage)
        {
            result.Append("%");
        }
        if (valueType == BonusValueType.Km)
        {
            result.Append("KM");
        }
        result.Append("[-]");

        // The improve-colored delta is added only for non-General types when both the step and the
        // next value are nonzero. Example: value 10 and next 15 as Percentage give the current 10
        // with %, then " + 5" with % in the improve color.
        if (valueType != BonusValueType.General
            && !UnityEngine.Mathf.Approximately(deltaPlus, 0f)
            && !UnityEngine.Mathf.Approximately(nextValue,0f))
        {
            result.AppendFormat("[{0}]", _helper.ImproveColor);
            result.AppendFormat(plus + "{0}", Helper.FormatNumberWithSeparator(deltaPlus, 0, " "));
            if (valueType == BonusValueType.Percentage)
            {
                result.Append("%");
            }
            if (valueType == BonusValueType.Km)
            {
                result.Append("KM");
            }
            result.Append("[-]");
        }
        
        return result.ToString();
    }
    
    private void FillBonus()
    {
        float currentValue = GetBonusValue(_research, _level);
        // When maxed, the current level is reused as the "next" one, so the lookup never asks for
        // a level past MaxLevel.
        float nextValue = GetBonusValue(_research, _isMaxed ? _level : _level + 1);
        float maxValue = GetBonusValue(_research, _research.MaxLevel);

        FillValues(currentValue, nextValue, maxValue);
        if (_bonusType == ResearchBonusType.Value)
        {
            foreach (var level in _research.Levels)
            {
                // A level whose Value is -1, or any of the listed research types, turns the value
                // row into text only with an empty value label. The type check sits inside the
                // level loop, so it fires on the first entry.
                if (level.Value.Value == -1
                    || _research.Type == ResearchType.Rune_Of_Valor
                    || _research.Type == ResearchType.Warlord_Call
                    || _research.Type == ResearchType.Sacred_Grove
                    || _research.Type == ResearchType.Ancestral_Path
                    || _research.Type == ResearchType.Seer_Vision
                    || _research.Type == ResearchType.Odin_Blessing)
                {
                    IsScrollBar = false;
                    CurrentBonusValue = string.Empty;
                    break;
                }
            }
        }
    }

    private float GetBonusValue(DictionaryInfo.Research research, int level)
    {
        // Level 0 yields 0 without indexing Levels, which has no entry for an unlearned research.
        if (level == 0)
        {
            return 0;
        }

        switch (_bonusType)
        {
            case ResearchBonusType.Xp:
                return research.Levels[level].Xp;

            case ResearchBonusType.Power:
                return research.Levels[level].Power;

            case ResearchBonusType.Value:
                return research.Levels[level].Value;
            default:
                return  research.Levels[level].Value;
        }
    }

    private string GetBonusText()
    {
        switch (_bonusType)
        {
            case ResearchBonusType.Xp:
                return Language.Researches_Dialog.Experience;

            case ResearchBonusType.Power:
                return Language.Researches_Dialog.Power;

            case ResearchBonusType.Value:
                return Language.Researches_Dialog.BonusesFromResearches[(int)_research.Type];
        }
        // Fallback for enum values not listed above.
        return "UNKNOWN " + _bonusType;
    }

    private void FillValues(float currentValue, float nextValue, float maxValue)
    {
        // Only the Value row gets a scroll bar; the Xp and Power rows are plain text.
        IsScrollBar = _bonusType != ResearchBonusType.Xp && _bonusType != ResearchBonusType.Power;

        BonusText = GetBonusText();
        SetIcon();

        BonusValueType valueType = GetBonusValueType(_bonusType);
        // Per-type overrides of the display type. For the scroll-bar Value row the last two pairs
        // fall back to General; for the Xp and Power rows they become Km.
        if (_research.Type == ResearchType.Eternal || _research.Type == ResearchType.Resourse_Stealing)
        {
            valueType = BonusValueType.General;
        }
        if (_research.Type == ResearchType.Banner_Wisdom || _research.Type == ResearchType.Siege_Experience)
        {
            valueType = IsScrollBar ? BonusValueType.General : BonusValueType.Km;
        }
        if (_research.Type == ResearchType.Tron_Of_Fire || _research.Type == ResearchType.Enlightenment)
        {
            valueType = IsScrollBar ? BonusValueType.General : BonusValueType.Km;
        }

        // The leading sign is requested only for General values.
        CurrentBonusValue = GetStringByValueType(currentValue, nextValue, valueType, valueType == BonusValueType.General);

        if (!IsScrollBar)
        {
            return;
        }

        // Fractions of the max-level value: current 20, next 30 and max 50 give 0.4 and 0.6.
        CurrentBonusScrollValue = currentValue/maxValue;
        NextBonusScrollValue = nextValue/maxValue;
    }

    private void SetIcon()
    {
        switch (_bonusType)
        {
            case ResearchBonusType.Xp:
                BonusIconName = "icon_01_xp";
                break;
            case ResearchBonusType.Power:
                BonusIconName = "icon_02_power";
                break;
            case ResearchBonusType.Value:
                BonusIconName = "icon_45_bonus";
                break;
            default:
                BonusIconName = string.Empty;
                break;
        }
    }

    private BonusValueType GetBonusValueType(ResearchBonusType researchType)
    {
        switch (researchType)
        {
            case ResearchBonusType.Xp:
                return BonusValueType.General;

            case ResearchBonusType.Power:
                return BonusValueType.General;

            case ResearchBonusType.Value:
                return BonusValueType.Percentage;
        }

        return BonusValueType.None;
    }

    private int CountDigitsAfterPoint(float value)
    {
        if (Math.Abs(value) <= 0)
        {
            return 0;
        }

        int index = value.ToString().IndexOf(".");
        return index != -1 ? value.ToString().Substring(index + 1).Length : 0;
    }


}

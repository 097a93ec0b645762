/*
 * Loads a research-tree prefab and turns its clicks into Clicked events carrying a ResearchType.
 */
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class ResearchTreeItem : DynamicControl
{
    public event ParameterHandler<ResearchType> Clicked;

    public ResearchTreeItem(string prefabName) : base(prefabName)
    {
    }

    /// <summary>
    /// The argument arrives as object and is cast to ResearchType. The click sound plays only when
    /// a listener exists.
    /// </summary>
    public void Click(object researchType)
    {
        if (Clicked != null)
        {
            SoundManager.Instance.PlaySoundByName("click_base", false);
            Clicked((ResearchType)researchType);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleHeight = IsFlexibleWidth = true;
    }

    /// <summary>
    /// Restacks widget depths relative to this control: each native widget gets the control's depth
    /// plus its stored offset plus _depth, so 10 + 2 + 5 = 17. The control's own widget and
    /// anything under the ResearchesPanel child keep their depths.
    /// </summary>
    protected override void UpdateControlsDepth()
    {
        var researchSiblingRoot = Instance.transform.Find("ResearchesPanel");

        int currentWidgetDepth = 0;
        if (UIWidget != null)
        {
            currentWidgetDepth = UIWidget.depth;
        }
        for (int i = 0; i < _nativeWidgets.Count; i++)
        {
            UIWParameter uiwParameter = _nativeWidgets[i];
            if (uiwParameter.Widget == UIWidget)
            {
                continue;
            }

            if (uiwParameter.Widget.transform.IsChildOf(researchSiblingRoot))
            {
                continue;
            }

            uiwParameter.Widget.depth = currentWidgetDepth + uiwParameter.Depth + _depth;
        }
    }
}

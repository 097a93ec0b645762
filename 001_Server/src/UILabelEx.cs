/*
 * Offers UILabelBase as an edit-mode component under the NGUI LabelEx menu entry.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI LabelEx")]
public class UILabelEx : UILabelBase
{
    public UILabelEx()
    {
    }
}

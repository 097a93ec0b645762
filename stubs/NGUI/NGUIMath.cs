// Small working replacement for NGUI, written for this client; not the original library.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Layout maths over widgets.
/// </summary>
public static class NGUIMath
{
    /// <summary>
    /// Bounds of all active widgets under content (content included), in content's own space.
    /// Zero bounds when there are none.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform content)
    {
        return CalculateRelativeWidgetBounds(content, content);
    }

    /// <summary>
    /// Bounds of all active widgets under content (content included), in relativeTo's space. A
    /// point's place is found by applying each parent's local scale and position; rotation is not
    /// taken into account.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        if (content == null || relativeTo == null)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        List<UIWidget> widgets = new List<UIWidget>();
        CollectWidgets(content, widgets);

        bool found = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget widget in widgets)
        {
            float left;
            float bottom;
            PivotOffset(widget, out left, out bottom);
            Vector3[] corners =
            {
                new Vector3(left, bottom, 0f),
                new Vector3(left + widget.width, bottom + widget.height, 0f),
            };
            foreach (Vector3 corner in corners)
            {
                Vector3 point = ToSpace(relativeTo, ToRoot(widget.transform, corner));
                if (!found)
                {
                    min = point;
                    max = point;
                    found = true;
                    continue;
                }
                min = new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z));
                max = new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z));
            }
        }
        if (!found)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }

    /// <summary>
    /// True when the two colours are the same in all four channels.
    /// </summary>
    public static bool IsEqual(Color32 a, Color32 b)
    {
        return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
    }

    private static void CollectWidgets(Transform node, List<UIWidget> widgets)
    {
        if (!node.gameObject.activeInHierarchy)
        {
            return;
        }
        foreach (UIWidget widget in node.GetComponents<UIWidget>())
        {
            if (widget.enabled)
            {
                widgets.Add(widget);
            }
        }
        foreach (Transform child in node)
        {
            CollectWidgets(child, widgets);
        }
    }

    /// <summary>
    /// Bottom-left corner of the widget's rectangle relative to its own position, from its pivot.
    /// </summary>
    private static void PivotOffset(UIWidget widget, out float left, out float bottom)
    {
        int column = (int)widget.pivot % 3;
        int row = (int)widget.pivot / 3;
        left = -widget.width * (column * 0.5f);
        bottom = -widget.height * (1f - row * 0.5f);
    }

    private static Vector3 ToRoot(Transform node, Vector3 point)
    {
        for (Transform t = node; t != null; t = t.parent)
        {
            point = Scale(point, t.localScale) + t.localPosition;
        }
        return point;
    }

    private static Vector3 ToSpace(Transform space, Vector3 rootPoint)
    {
        List<Transform> chain = new List<Transform>();
        for (Transform t = space; t != null; t = t.parent)
        {
            chain.Add(t);
        }
        Vector3 point = rootPoint;
        for (int i = chain.Count - 1; i >= 0; i--)
        {
            Vector3 scale = chain[i].localScale;
            point = point - chain[i].localPosition;
            point = new Vector3(Divide(point.x, scale.x), Divide(point.y, scale.y), Divide(point.z, scale.z));
        }
        return point;
    }

    private static Vector3 Scale(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    private static float Divide(float value, float by)
    {
        return by == 0f ? 0f : value / by;
    }
}

/// <summary>
/// Text layout helpers. The tree only names the glyph type.
/// </summary>
public static class NGUIText
{
    /// <summary>
    /// Placement of one printed character.
    /// </summary>
    public class GlyphInfo
    {
    }
}

/*
 * A grey background control whose children go under its prefab's "content" child.
 */
using UnityEngine;

public class ArmyInformationBackground : DynamicControl
{
    public ArmyInformationBackground() : base("Common/BackgroundGrey")
    {
    }

    public override Transform ContentTransform
    {
      get
      {
        return this.Instance.transform.Find("content");
      }
    }
}

/*
 * Binds a boolean to whether this GameObject's BoxCollider is enabled, and ignores objects without
 * one.
 */
using EZData;
using UnityEngine;

[System.Serializable]
public class ReportMailUserUnitsItemColliderBinding : NguiBooleanBinding
{
    protected override void ApplyNewValue(bool newValue)
	{
        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
		if (boxCollider == null) 
		{
			return;
		}
		boxCollider.enabled = newValue;
	}
}

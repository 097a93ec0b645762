/*
 * Spins the object every frame about the chosen local axes at speedRot degrees per second.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public enum RotationAxis
    {
        All,
        Y,
        X,
        Z,
    }
    
    public RotationAxis axis = RotationAxis.All;
    public float speedRot = 0.3f;

    void Update()
    {
        // Scaled by frame time, so the default of 0.3 gives 0.3 degrees per second. The default
        // case handles All by turning about all three axes.
        var rot = Time.deltaTime * speedRot;
        switch(axis)
        {
            default:
                transform.Rotate(new Vector3(rot, rot, rot));
                break;
            case RotationAxis.X:
                transform.Rotate(new Vector3(rot, 0, 0));
                break;
            case RotationAxis.Y:
                transform.Rotate(new Vector3(0, rot, 0));
                break;
            case RotationAxis.Z:
                transform.Rotate(new Vector3(0, 0, rot));
                break;
        }
    }
}

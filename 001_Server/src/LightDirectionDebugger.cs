/*
 * Copies the light's direction, the negated forward vector of its transform, into the
 * _LightDirection vector of a water renderer's shared material. It writes only on frames where the
 * direction has changed.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightDirectionDebugger : MonoBehaviour
{
    public Vector3 direction;
    private Vector3 prevDirection;
    public Renderer waterRenderer;
    
    private string propertyName = "_LightDirection";
    private int propertyId = int.MinValue;
    
    void Start()
    {
        propertyId = Shader.PropertyToID(propertyName);
        direction = -transform.forward;
        // Starting opposite to direction makes the first Update see a change and write the value
        // once.
        prevDirection = -direction;
    }
    
    void Update()
    {
        direction = -transform.forward;
        if(waterRenderer != null && waterRenderer.sharedMaterial.HasProperty(propertyName) && prevDirection != direction)
        {
            waterRenderer.sharedMaterial.SetVector(propertyId, new Vector4(direction.x, direction.y, direction.z, 0.0f));
            prevDirection = direction;
        }
    }
    
    
}

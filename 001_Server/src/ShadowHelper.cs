/*
 * Moves this object under its parent to the centre of a skinned mesh's bounds, flattened to z 0.
 * It sizes the object from those bounds once after Init and once after each time it is disabled.
 * Updates are throttled and are skipped while the target is not visible.
 */
using UnityEngine;

public class ShadowHelper : MonoBehaviour
{
    public SkinnedMeshRenderer _targetRenderer;
    
    private float _updateTime = 0f;
    private bool _updateScale = false;
    private Matrix4x4 _transformMatrix = Matrix4x4.identity;
    
    public void Init(SkinnedMeshRenderer target)
    {
        _targetRenderer = target;
        // Captured once here, so later movement of the parent does not change the conversion.
        _transformMatrix = transform.parent.worldToLocalMatrix;
        _updateScale = true;
    }
    
    void OnDisable()
    {
        _updateScale = true;
    }
    
    void Update()
    {
        if(_targetRenderer == null || _updateTime > Time.time || !_targetRenderer.isVisible)
            return;
        
        var bounds = _targetRenderer.bounds;
        var center = _transformMatrix.MultiplyPoint3x4(bounds.center);
        center.z = 0f;
        transform.localPosition = center;
        if(_updateScale)
        {
            transform.localScale = bounds.extents * 3f;
            _updateScale = false;
        }
        // The next update comes in 35 to 55 ms; the random part spreads instances over different
        // frames.
        _updateTime = Time.time + 0.035f + Random.value * 0.02f;
    }
}

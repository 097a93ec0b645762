/*
 * Places this renderer's material relative to a UIWidget by copying the render queue of the
 * widget's current draw call plus Offset. Start takes a per-renderer material instance; LateUpdate
 * waits while the widget has no draw call and writes only when the sum changes.
 */
using UnityEngine;

public class RenderQueueWidgetSwitcher : MonoBehaviour
{
    public UIWidget Target;
    public int Offset;
    private Renderer _renderer;
    private Material _material;
    private int _prevRenderQ = -1;

    private void Start()
    {
        _renderer = GetComponent<Renderer>();
        if(_renderer == null)
        {
            return ;
        }
        
        _material = _renderer.material;
    }

    private void LateUpdate()
    {
        if(_renderer == null
           || _material == null
           || Target == null
           || Target.drawCall == null)
        {
            return ;
        }

        var targetRenderQ = Target.drawCall.renderQueue;
        if(targetRenderQ + Offset == _prevRenderQ)
        {
            return ;
        }

        _prevRenderQ = targetRenderQ + Offset;
        _material.renderQueue = _prevRenderQ;
        _renderer.material = _material;
    }
}

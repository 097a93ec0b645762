/*
 * Keeps this renderer drawn just after a UIPanel's own draw calls. Each LateUpdate sets its
 * material's render queue to the panel's starting queue plus its draw call count plus QueueOffset.
 */
using UnityEngine;

public class RenderQueuePanelSwitcher : MonoBehaviour
{
    public UIPanel TargetPanel;
    public int QueueOffset;
    private Renderer _myRenderer;
    private Material _myMaterial;
    int lastQueue = -1;

    private void Awake()
    {
        _myRenderer = GetComponent<Renderer>();
    }

    private void Start()
    {
        if (_myRenderer == null)
        {
            return;
        }
        // Reading material gives this renderer its own material instance, so the queue change
        // leaves other users of the shared material alone; OnDestroy destroys that instance.
        _myMaterial = _myRenderer.material;
		
        UpdateRenderQueue();
    }
	
    private void OnDestroy()
    {
        Destroy(_myMaterial);
    }
	
    private void LateUpdate()
    {
        UpdateRenderQueue();
    }

    private void UpdateRenderQueue()
    {
        if (_myMaterial == null || TargetPanel == null)
        {
            return;
        }

        // E.g. a starting queue of 3000, 4 draw calls and an offset of 1 give 3005; lastQueue
        // skips the write while the value stays the same.
        int queue = TargetPanel.startingRenderQueue + TargetPanel.drawCalls.size + QueueOffset;
        if (lastQueue == queue)
        {
            return;
        }

        _myMaterial.renderQueue = queue;
        lastQueue = queue;
    }
}

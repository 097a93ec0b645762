/*
 * Forces the renderer's shared material render queue and sorting order to the inspector values on
 * Start and every frame, also in edit mode. Because the material is shared, every renderer using
 * it gets this queue.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RenderQueueSwitcher : MonoBehaviour
{
    public int queue = 0;
    public int order = 0;

    void Start()
    {
        GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
        GetComponent<Renderer>().sortingOrder = order;
    }
    
    void Update()
    {
        GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
        GetComponent<Renderer>().sortingOrder = order;
    }
}

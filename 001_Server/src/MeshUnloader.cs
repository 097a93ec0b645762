/*
 * Caches the shared mesh from a MeshFilter, or failing that from a SkinnedMeshRenderer, on Awake,
 * and unloads that asset through Resources.UnloadAsset each time the component is disabled.
 */
using UnityEngine;

public class MeshUnloader : MonoBehaviour
{
    private Mesh _mesh;

    private void Awake()
    {
        var mf = GetComponent<MeshFilter>();
        if (mf)
        {
            _mesh = mf.sharedMesh;
        }
        else
        {
            var smr = GetComponent<SkinnedMeshRenderer>();
            if (smr)
            {
                _mesh = smr.sharedMesh;
            }
        }
    }

    private void OnDisable()
    {
        if (!_mesh)
        {
            return;
        }
        Resources.UnloadAsset(_mesh);
    }
}

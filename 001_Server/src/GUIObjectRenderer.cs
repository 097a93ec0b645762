/*
 * Shows one GUIObjectType at a time. Awake makes the latest component the static instance, caches
 * the first Camera in its children and hides everything. ShowObject activates each listed object
 * whose Type matches and deactivates the rest, and turns the camera on only when something
 * matched. Static calls made before any Awake do nothing.
 */
using UnityEngine;

public class GUIObjectRenderer : MonoBehaviour
{
  private static GUIObjectRenderer _instance;
  private static Camera _camera;
  private static GUIObjectType _activeType;
  [SerializeField]
  private GUIObjectRenderer.GUIObject[] _objects;

  public static GUIObjectType ActiveType => GUIObjectRenderer._activeType;

  public static void ShowObject(GUIObjectType type)
  {
    // Returns before _activeType is written, so ActiveType keeps its previous value when there is
    // no instance or no list.
    if (!GUIObjectRenderer._instance || GUIObjectRenderer._instance._objects == null)
      return;
    GUIObjectRenderer._activeType = type;
    bool anyShown = false;
    for (int index = 0; index < GUIObjectRenderer._instance._objects.Length; ++index)
    {
      GUIObjectRenderer.GUIObject guiObject = GUIObjectRenderer._instance._objects[index];
      if (guiObject.Object)
      {
        // anyShown records whether any live object matched, so the camera stays off for None or an
        // unknown type.
        anyShown |= guiObject.Type == GUIObjectRenderer._activeType;
        guiObject.Object.SetActive(guiObject.Type == GUIObjectRenderer._activeType);
      }
    }
    if (!GUIObjectRenderer._camera)
      return;
    GUIObjectRenderer._camera.gameObject.SetActive(anyShown);
  }

  public static void Hide(GUIObjectType type = GUIObjectType.None)
  {
    // A typed Hide acts only on the active type: Hide(A) while B is shown changes nothing.
    if (type != GUIObjectType.None && type != GUIObjectRenderer._activeType)
      return;
    GUIObjectRenderer.ShowObject(GUIObjectType.None);
  }

  private void Awake()
  {
    GUIObjectRenderer._instance = this;
    GUIObjectRenderer._camera = this.GetComponentInChildren<Camera>();
    GUIObjectRenderer.Hide(GUIObjectType.None);
  }

  [System.Serializable]
  public struct GUIObject
  {
    public GUIObjectType Type;
    public GameObject Object;
  }
}

// Small working replacement for NGUI, written for this client; not the original library.
using UnityEngine;

/// <summary>
/// A clickable button. isEnabled is kept and switches the button's collider, if it has one.
/// </summary>
public class UIButton : MonoBehaviour
{
    private bool _isEnabled = true;

    public bool isEnabled
    {
        get { return _isEnabled; }
        set
        {
            _isEnabled = value;
            Collider collider = GetComponent<Collider>();
            if (collider != null)
            {
                collider.enabled = value;
            }
        }
    }
}

/// <summary>
/// Base of the text input fields (the client's NGUI splits it from UIInput). selection is the
/// input that has focus, or null; value is the text typed.
/// </summary>
public class UIInputBase : MonoBehaviour
{
    public static UIInputBase selection { get; set; }

    public string value { get; set; } = string.Empty;
}

/// <summary>
/// A text input field.
/// </summary>
public class UIInput : UIInputBase
{
}

/// <summary>
/// A scrollable area. The tree only references it from serialized fields.
/// </summary>
public class UIScrollView : MonoBehaviour
{
}

/// <summary>
/// Marks a widget whose drag scrolls the enclosing scroll view.
/// </summary>
public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>
/// Passes this object's input events on to target.
/// </summary>
public class UIForwardEvents : MonoBehaviour
{
    public GameObject target;
}

/// <summary>
/// The UI event camera. mainCamera is the camera that draws the UI, currentTouch the touch being
/// handled (its current object is what it is over).
/// </summary>
public class UICamera : MonoBehaviour
{
    /// <summary>
    /// One mouse button or touch.
    /// </summary>
    public class MouseOrTouch
    {
        public GameObject current;
    }

    private static Camera _mainCamera;

    /// <summary>
    /// The camera set here, or else the Camera next to the first UICamera in the scene.
    /// </summary>
    public static Camera mainCamera
    {
        get
        {
            if (_mainCamera != null)
            {
                return _mainCamera;
            }
            UICamera uiCamera = FindObjectOfType<UICamera>();
            return uiCamera != null ? uiCamera.GetComponent<Camera>() : null;
        }
        set { _mainCamera = value; }
    }

    public static MouseOrTouch currentTouch { get; set; }
}

/*
 * Eases a camera's local height toward a goal set from a scroll value and keeps it aimed at
 * target. SetCameraPosition only stores the goal, Update closes part of the gap each frame, and
 * ResetCameraPosition jumps there at once.
 */
using UnityEngine;

public class LibraryCameraScroll : MonoBehaviour
{
    public Transform target;
    private float _newPosition;
    private Vector3 _newPosVector3;
    private Vector2 _bounds = new Vector2(-2f, 2.2f);
    private float _velocity;
    
    private void Start()
    {
        SetCameraPosition(0f);
    }
    
    private void Update()
	{
        if (transform.localPosition != _newPosVector3) {
            transform.localPosition = Vector3.Lerp(transform.localPosition, _newPosVector3, 5 * Time.deltaTime);
        }
        transform.LookAt(target);
    }
    
    public void SetCameraPosition(float scrollDrag)
    {
        // Mathf.Lerp clamps the input to 0–1 and runs from the upper bound down: 0 gives 2.2, 1
        // gives -2, and 0.5 gives 0.1.
        _newPosition = Mathf.Lerp(_bounds.y, _bounds.x, scrollDrag);
        _newPosVector3 = new Vector3(transform.localPosition.x, _newPosition, transform.localPosition.z);
    }
    
    public void ResetCameraPosition()
    {
        SetCameraPosition(0f);
        transform.localPosition = _newPosVector3;
        transform.LookAt(target);
    }
}

using UnityEngine;


// Spin an object around when it's dragged
public class SpinWithMouse : MonoBehaviour
{
    /// <summary>
    /// Object to rotate. If none specified, it will be the object this script is attached to.
    /// </summary>

    public Transform target;

    /// <summary>
    /// Speed of rotation.
    /// </summary>

    public float speed = 1f;

    Transform mTrans;

    void Start()
    {
        mTrans = transform;
    }

    /// <summary>
    /// Adjust the object's rotation on drag event.
    /// </summary>

    void OnDrag(Vector2 delta)
    {
        // Cancels the pending click, so a drag that ends on this object does not also count as a
        // click.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
        if (target != null)
        {
            // Turns only around the local Y axis, half a degree per pixel of horizontal drag times
            // speed, e.g. 10 px at speed 1 gives -5 degrees.
            target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
        }
        else
        {
            mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
        }
    }
}

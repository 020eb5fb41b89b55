/*
 * Scrolls this object horizontally with cursor drags, lets it glide after a fast release, and
 * clamps it against screen-derived limits. Start measures the children's combined bounds once and
 * turns minBound and maxBound from inspector margins into world x positions. In each LateUpdate,
 * CursorUtils' hit state picks the step. Dragging moves the object, a release records a velocity,
 * and while the cursor stays up that velocity decays to zero over INERTIA_DURATION seconds. Input
 * is ignored while a popup is active, but the clamp runs every frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ScrollingScript : MonoBehaviour
{
	float SCROLL_SPEED = 0.01f;
    float INERTIA_DURATION = 2.0f;
    int MIN_DELTA_POSITION = 5;
    int MIN_DELTA_POS_AUTOSCROLL = 10;

    public float minBound = -10;
    public float maxBound = 10;
    bool moved;
    int scrollVelocity;
    float timeTouchPhaseEnded;
    Bounds bounds;

    public virtual void Start()
    {
        // Bounds start at the object's position with zero size and grow to cover every child
        // renderer, in world space; they are kept in the object's own space, which TransformPoint
        // maps back to the world as it scrolls.
        bounds = new Bounds(transform.position, Vector3.zero);
        Renderer[] renderers = null;
        renderers = gameObject.GetComponentsInChildren<Renderer>();
        foreach (var g in renderers)
        {
            bounds.Encapsulate(g.bounds);
        }
        bounds.SetMinMax(transform.InverseTransformPoint(bounds.min), transform.InverseTransformPoint(bounds.max));
        // At the object's camera distance, a left screen edge at world x -8 and an inspector value
        // of -10 give a minBound of -18.
        minBound = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, CursorUtils.distanceFromCam(gameObject))).x + minBound;
        maxBound = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, CursorUtils.distanceFromCam(gameObject))).x - maxBound;
    }

    public virtual bool isMoved()
    {
        return moved;
    }

    public virtual void LateUpdate()
    {
        if (CursorUtils.hitState() == HitState.DownNoChange && !PopupManager.isPopupActive())
            if (!(Mathf.Abs(CursorUtils.deltaPosition().x) < MIN_DELTA_POSITION))
            {
                moved = true;
                var tmpPosition = transform.position;
                tmpPosition.x += CursorUtils.deltaPosition().x * SCROLL_SPEED;
                transform.position = tmpPosition;
            }
        if (CursorUtils.hitState() == HitState.Up && !PopupManager.isPopupActive())
        {
            if (!(Mathf.Abs(CursorUtils.deltaPosition().x) < MIN_DELTA_POS_AUTOSCROLL))
                scrollVelocity = UnityBuiltins.parseInt(CursorUtils.deltaPosition().x / CursorUtils.deltaTime());
            else scrollVelocity = 0 ;
            timeTouchPhaseEnded = Time.time;
        }
        if (CursorUtils.hitState() == HitState.UpNoChange && !PopupManager.isPopupActive())
        {
            moved = false;
            if (scrollVelocity != 0)
            {
                // Mathf.Lerp clamps this fraction to 1, so speed falls linearly to zero, e.g. 1000
                // becomes 500 after 1 s of a 2 s inertia.
                var timeSinceReleasedTouch = (Time.time - timeTouchPhaseEnded) / INERTIA_DURATION;
                var speedPerSecond = Mathf.Lerp((float)(scrollVelocity), 0, timeSinceReleasedTouch);
                var tmpPosition = transform.position;
                tmpPosition.x += speedPerSecond * Time.deltaTime * SCROLL_SPEED;
                transform.position = tmpPosition;
                if (!(timeSinceReleasedTouch < 1))
                    scrollVelocity = 0;
            }
        }
        // Pulls the left edge back to minBound when it has moved right of it, and the next block
        // pulls the right edge out to maxBound; both stop any inertia.
        if (!(transform.TransformPoint(bounds.min).x <= minBound))
        {
            var dist = transform.TransformPoint(bounds.min).x - minBound;
            var tmpPosition = transform.position;
            tmpPosition.x -= dist;
            transform.position = tmpPosition;
            scrollVelocity = 0;
        }
        if (!(transform.TransformPoint(bounds.max).x >= maxBound))
        {
            var dist = maxBound - transform.TransformPoint(bounds.max).x;
            var tmpPosition = transform.position;
            tmpPosition.x += dist;
            transform.position = tmpPosition;
            scrollVelocity = 0;
        }
    }
}

using UnityEngine;

/// <summary>
/// An effect that is shown again and again from a pool: each time it is enabled it starts over,
/// reset first, then doEffect.
/// </summary>
public class BaseRecycleAbleEffect : MonoBehaviour
{
    protected virtual void OnEnable()
    {
        reset();
        doEffect();
    }

    protected virtual void doEffect()
    {
    }

    public virtual void reset()
    {
    }
}

/*
 * Presenter base whose public Init forwards to the subclass's _Init hook.
 */
using UnityEngine;

public abstract class BasePressenter : MonoBehaviour
{
    public void Init()
    {
        _Init();
    }

    protected abstract void _Init();
}

/*
 * Scene controller base: Open and Close forward to the subclass hooks, and each subclass supplies
 * its GameScene and DontClose flag.
 */
using UnityEngine;

public abstract class BaseController : MonoBehaviour
{
    public abstract GameScene SceneName { get; } 
    public abstract bool DontClose { get; }

    public void Open()
    {
        _Open();
    }

    public void Close()
    {
        _Close();
    }

    protected abstract void _Open();
    protected abstract void _Close();

}

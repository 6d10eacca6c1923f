// Stand-in for the Tenjin analytics SDK: it logs what it gets and sends nothing anywhere.
using UnityEngine;

public abstract class BaseTenjin : MonoBehaviour
{
    public abstract void Init(string apiKey);
    public abstract void SendEvent(string eventName, string eventValue);
}

public class AndroidTenjin : BaseTenjin
{
    public override void Init(string apiKey)
    {
        Debug.Log("Tenjin: started");
    }

    public override void SendEvent(string eventName, string eventValue)
    {
        Debug.Log($"Tenjin: event {eventName} = {eventValue}");
    }
}

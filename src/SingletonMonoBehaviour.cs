/*
 * Gives a MonoBehaviour subclass one shared instance: Instance finds it in the scene on first use,
 * and logs a warning and returns null if none exists.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
    protected static T instance;

    public static T Instance
    {
        get
        {

            if (instance == null)
            {
                // シーン中のT型を取得
                instance = (T)FindObjectOfType(typeof(T));

                // 無ければ nullを返す
                if (instance == null)
                {
                    Debug.LogWarning(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }

    // 呼ばれる Awakeの中で呼んでね
    protected void Awake()
    {
        CheckInstance();
    }

    // もし、SingletonMonoBehaviourを使う子クラスで,Awakeメゾットを定義する場合、CheckInstanceをAwakeで呼んで欲しい
    protected bool CheckInstance()
    {
        if (instance == null)
        {
            // The first instance to wake claims the slot.
            instance = (T)this;
            return true;
        }
        else if (Instance == this)
        {
            return true;
        }
        // A later instance removes only this component, not its GameObject, and reports false.
        Destroy(this);
        return false;
    }
}

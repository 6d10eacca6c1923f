/*
 * Lazily gives one instance per settings type, kept in a static field separate for each T. On
 * first use it loads the Resources asset named like the type, or else creates an empty one, then
 * runs Init if the type is IInitializable.
 */
using UnityEngine;

namespace HyperCasual
{
    /// <summary>
    /// 設定アセット: 型と同じ名前のアセットを Resources から読み込み、無ければ空のものを作ります
    /// </summary>
    public class SettingsObject<T> : ScriptableObject where T : SettingsObject<T>
    {
        private static T instance;

        public bool IsInitialized { get; protected set; }

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<T>(typeof(T).Name) ?? CreateInstance<T>();
                    (instance as IInitializable)?.Init();
                }
                return instance;
            }
        }
    }
}

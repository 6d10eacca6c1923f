/*
 * Checks the values against the key's count and types, then sends the event to Tenjin with only
 * the main value.
 */
using System.Linq;
using UnityEngine;

namespace HyperCasual.Analytics
{
    /// <summary>
    /// イベントを Tenjin に送ります キーに合わない値のイベントは送りません
    /// </summary>
    public class AnalyticsManager : SettingsObject<AnalyticsManager>
    {
        [SerializeField] private string tenjinApiKey;

        public void SendEvent(IEventKey key, params object[] values)
        {
            // For PostScoreKey, (120, 1, 0) passes, while (120, "1", 0) or just two values only
            // log an error and send nothing.
            if (values.Length != key.ParameterCount || values.Where((value, i) => !key.ParameterTypes[i].IsInstanceOfType(value)).Any())
            {
                Debug.LogError($"{key.EventName} takes ({string.Join(", ", key.ParameterTypes.Select(t => t.Name))}), not ({string.Join(", ", values)})");
                return;
            }
            Tenjin.getInstance(tenjinApiKey).SendEvent(key.EventName, values[key.MainParamIndex].ToString());
        }
    }
}

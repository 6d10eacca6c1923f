/*
 * An immutable event description read by AnalyticsManager.SendEvent. ParameterCount comes from the
 * names and each value is checked against ParameterTypes at the same index, so types need at least
 * as many entries.
 */
using System;

namespace HyperCasual.Analytics
{
    public class EventKey : IEventKey
    {
        public EventKey(string eventName, string[] parameterNames, Type[] parameterTypes, int mainParamIndex = 0)
        {
            EventName = eventName;
            ParameterNames = parameterNames;
            ParameterTypes = parameterTypes;
            MainParamIndex = mainParamIndex;
        }

        public string EventName { get; }
        public int ParameterCount => ParameterNames.Length;
        public string[] ParameterNames { get; }
        public Type[] ParameterTypes { get; }
        public int MainParamIndex { get; }
    }
}

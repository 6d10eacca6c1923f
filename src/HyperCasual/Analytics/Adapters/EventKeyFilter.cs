/*
 * Predicate that decides whether a given event key should be handled.
 */
using UnityEngine;

namespace HyperCasual.Analytics.Adapters
{
    public interface EventKeyFilter
    {
        bool IsTargetEventKey(IEventKey eventKey);
    }
}

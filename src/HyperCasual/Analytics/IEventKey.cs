/*
 * Describes an analytics event: its name, its parameters' names and types, and which parameter is
 * the main one.
 */
using System;
using UnityEngine;

namespace HyperCasual.Analytics
{
    public interface IEventKey
    {
        string EventName { get; }
        int ParameterCount { get; }
        string[] ParameterNames { get; }
        Type[] ParameterTypes { get; }
        int MainParamIndex { get; }
    }
}

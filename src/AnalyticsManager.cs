/*
 * Empty subclass of AnalyticsManagerBase whose only addition is the ExecutionOrder attribute
 * value.
 */
using UnityEngine;
using PelteNixSDK;

[ExecutionOrder(-1700)]
public class AnalyticsManager : AnalyticsManagerBase
{
}

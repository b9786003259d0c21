using System;
using UnityEngine;

[Serializable]
public class MKRangeValue
{
    public float Min;
    public float Max;

    /// <summary>
    /// Each read draws a new random value between Min and Max.
    /// </summary>
    public float Value { get { return UnityEngine.Random.Range(Min, Max); } }
}

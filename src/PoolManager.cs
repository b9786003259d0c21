/*
 * Pool manager subclass that adds nothing to PoolManagerBase.
 */
using PelteNixSDK;
using UnityEngine;

public class PoolManager : PoolManagerBase
{
}

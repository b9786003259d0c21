/*
 * Concrete ads mediation manager with no members of its own, so everything it does comes from
 * AdsMediationManagerBase.
 */
using PelteNixSDK;
using UnityEngine;

public class AdsMediationManager : AdsMediationManagerBase
{
}

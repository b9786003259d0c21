/*
 * In-app purchase manager subclass that adds nothing to iAPManagerBase.
 */
using PelteNixSDK;
using UnityEngine;

public class iAPManager : iAPManagerBase
{
}

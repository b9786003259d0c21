/*
 * Menu manager subclass that adds nothing to MenuManagerBase.
 */
using PelteNixSDK;
using UnityEngine;

public class MenuManager : MenuManagerBase
{
}

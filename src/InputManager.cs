/*
 * Input manager subclass that adds nothing to InputManagerBase.
 */
using PelteNixSDK;

public class InputManager : InputManagerBase
{
}

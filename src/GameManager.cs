/*
 * Game manager subclass that adds nothing to GameManagerBase.
 */
using PelteNixSDK;

public class GameManager : GameManagerBase
{
}

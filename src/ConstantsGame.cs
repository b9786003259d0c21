/// <summary>
/// Holds shared constants: the PlayerPrefs key and values for the rate-us answer, plus tag and
/// layer names.
/// </summary>
public class ConstantsGame
{
    public const string k_DidRateUs = "DidRateUs";
    public const int k_NOTRATED = 0;
    public const int k_RATEDYES = 1;
    public class Tags
    {
        public const string k_Player = "Player";
        public const string k_Star = "Star";
        public const string k_StarDetector = "StarDetector";
    }
    public class Layers
    {
        public const string k_Ball = "Ball";
    }
}

/*
 * Exposes the SDK build version as a fixed string through a static read-only property.
 */
namespace AudienceNetwork
{
    public class SdkVersion
    {
        public static string Build
        {
            get
            {
                return "4.99.3";
            }
        }
    }
}

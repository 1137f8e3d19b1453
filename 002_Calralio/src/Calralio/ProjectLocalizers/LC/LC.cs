/*
 * Holds one shared, publicly reassignable localizer, set to English when the type initializes.
 */
namespace Calralio.ProjectLocalizers.LC
{    
    static class LC
    {
        public static IHardCodedLocalization Localizer = new EnglishHardCodedLocalization();
    }
}

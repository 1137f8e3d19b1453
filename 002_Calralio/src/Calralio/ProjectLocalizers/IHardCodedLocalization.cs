/*
 * Declares the read-only messages the console program reads, so a new message must be added here
 * and to each implementing class.
 */
namespace Calralio.ProjectLocalizers
{
    interface IHardCodedLocalization
    {
        string Program_CMaxV10CopyrightByCalralioAd2007 { get; }
        string Program_PleaseEnterAnyNumbersConfirmingThemUsingENTERKey { get; }
        string Program_Enter0ZeroToContinue { get; }
        string Program_YouAreVeryUnpoliteBoyYouHadToEnterINTEGERSLeave { get; }
        string Program_TheGreatestNumberIsM { get; }
        string Program_PressENTERToExitProgram { get; }
    }
}

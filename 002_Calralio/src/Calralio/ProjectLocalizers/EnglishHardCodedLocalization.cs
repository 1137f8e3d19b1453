/*
 * Supplies the fixed English text for every prompt and message the console program prints. Each
 * property returns a constant string literal, so instances carry no state.
 */
namespace Calralio.ProjectLocalizers
{
    /// <summary>
    /// LC assigns an instance of this class, so replacing the shown text means assigning another
    /// IHardCodedLocalization there.
    /// </summary>
    class EnglishHardCodedLocalization:IHardCodedLocalization
    {
        public string Program_CMaxV10CopyrightByCalralioAd2007
        {
            get { return "C# Max, v. 1.0, Copyright by Calralio a.d. 2007"; }
        }

        public string Program_PleaseEnterAnyNumbersConfirmingThemUsingENTERKey
        {
            get { return "Please enter any numbers, confirming them using ENTER key."; }
        }

        public string Program_Enter0ZeroToContinue
        {
            get { return "Enter 0 (zero) to continue."; }
        }

        public string Program_YouAreVeryUnpoliteBoyYouHadToEnterINTEGERSLeave
        {
            get { return "You are very unpolite, boy. You had to enter INTEGERS. Leave."; }
        }

        /// <summary>
        /// Ends with "= " because the caller appends the maximum straight after it.
        /// </summary>
        public string Program_TheGreatestNumberIsM
        {
            get { return "The greatest number is: M = "; }
        }

        public string Program_PressENTERToExitProgram
        {
            get { return "Press ENTER to exit program."; }
        }
    }
}

/*
 * Reads integers from the console one per line until a 0, then prints the largest, with all text
 * taken from LC.Localizer. A line that is not an integer ends the program instead.
 */
using System;
using Calralio.ProjectLocalizers.LC;
using System.Collections.Generic;

namespace TestConsoleApp
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(LC.Localizer.Program_CMaxV10CopyrightByCalralioAd2007);
            Console.WriteLine(LC.Localizer.Program_PleaseEnterAnyNumbersConfirmingThemUsingENTERKey);
            Console.WriteLine(LC.Localizer.Program_Enter0ZeroToContinue);

            List<int> numbers = new List<int>();

            int number = 0;
            while (true)
            {
                // An empty line or a value outside the int range also fails here.
                if (!int.TryParse(Console.ReadLine(), out number))
                {
                    Console.WriteLine(LC.Localizer.Program_YouAreVeryUnpoliteBoyYouHadToEnterINTEGERSLeave);
                    return;
                }
                // Zero is the sentinel, so it is never stored.
                if (number == 0) break;

                numbers.Add(number);
            }

            Console.WriteLine(LC.Localizer.Program_TheGreatestNumberIsM + Max(numbers).ToString());
            Console.WriteLine(LC.Localizer.Program_PressENTERToExitProgram);
            Console.ReadLine();
        }

        static int Max(IEnumerable<int> numbers)
        {
            // An empty sequence returns int.MinValue, as when 0 is entered first; inputs 3, -7, 5
            // give 5.
            int max = int.MinValue;

            foreach (int val in numbers)
            {
                if (val > max)
                    max = val;
            }

            return max;
        }
    }
}

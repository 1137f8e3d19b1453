/*
 * Runs the console program's entry point in this process with scripted input and captured output,
 * then checks what it prints: the greatest number typed before a zero, or a leave message for a
 * non-integer line.
 */
using System;
using System.IO;
using Xunit;

namespace Calralio.Tests
{
    public class ConsoleProgramTests
    {
        static string Run(string input)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                // Calls the entry point by reflection with an empty argument array; it reads and
                // writes through the streams set just above.
                typeof(TestConsoleApp.Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Restored in finally so a throwing entry point cannot leave later tests on the
                // swapped streams.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        [Fact]
        public void PrintsTheGreatestNumberEnteredBeforeZero()
        {
            Assert.Contains("The greatest number is: M = 42" + Environment.NewLine, Run("3\n42\n-5\n0\n\n"));
        }

        [Fact]
        public void LeavesOnALineThatIsNotAnInteger()
        {
            string output = Run("7\nseven\n0\n");

            Assert.Contains("You are very unpolite, boy. You had to enter INTEGERS. Leave.", output);
            Assert.DoesNotContain("The greatest number", output);
        }
    }
}

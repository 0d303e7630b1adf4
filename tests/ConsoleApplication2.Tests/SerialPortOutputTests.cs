using System.Collections.Generic;
using System.Diagnostics;
using EAD.POS;
using Xunit;

namespace ConsoleApplication2.Tests
{
    //各用例共用 COM1，放在同一个类里依次执行
    public class SerialPortOutputTests
    {
        private readonly CustomerDisplay display = new CustomerDisplay("COM1");

        [Theory]
        [InlineData("Sum", "99230.34", 2)]
        [InlineData("UnitPrice", "30.34", 1)]
        [InlineData("Get", "230.34", 3)]
        [InlineData("change", "21230.34", 4)]
        public void ShowsValueUnderItsLight(string job, string value, int light)
        {
            // Looks up a public static method by its exact name, so "change" must match that
            // casing, and calls it with the value.
            typeof(SerialPortOutput).GetMethod(job).Invoke(null, new object[] { value });
            display.Read();
            Assert.Equal(value, display.Text);
            Assert.Equal(light, display.Light);
        }

        [Fact]
        public void ClearBlanksTextAndAllBlackPutsLightOut()
        {
            SerialPortOutput.Sum("99230.34");
            SerialPortOutput.Clear();
            display.Read();
            Assert.Equal("", display.Text);
            // Clear blanks only the text, so the light set by Sum stays at 2.
            Assert.Equal(2, display.Light);
            SerialPortOutput.AllBlack();
            display.Read();
            Assert.Equal(0, display.Light);
        }

        [Fact]
        public void ProgramShowsEachValueInTurn()
        {
            // Each entry is light number, a space and the text, listed in the order the program is
            // expected to show them.
            string[] expected = { "4 21230.34", "3 230.34", "2 99230.34", "1 30.34" };
            List<string> seen = new List<string>();
            Process program = Process.Start("dotnet", typeof(SerialPortOutput).Assembly.Location);
            Stopwatch watch = Stopwatch.StartNew();
            // Read blocks, so the 30-second limit is checked only between reads.
            while (seen.Count < expected.Length && watch.Elapsed.TotalSeconds < 30)
            {
                display.Read();
                string shown = display.Light + " " + display.Text;
                // Only a match with the next expected entry counts, so repeated or out-of-order
                // states are skipped and a timeout leaves seen short.
                if (shown == expected[seen.Count])
                    seen.Add(shown);
            }
            program.Kill();
            Assert.Equal(expected, seen);
        }
    }
}

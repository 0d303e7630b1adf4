/*
 * Runs an endless demonstration that cycles the display through every screen with fixed sample
 * values, pausing two seconds after each call so every screen stays readable.
 */
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace ConsoleApplication2
{
    class Program
    {
        static void Main(string[] args)
        {
            // The loop has no exit condition, so the process must be stopped to end it.
            while (true)
            {
                EAD.POS.SerialPortOutput.Clear();
                Thread.Sleep(2000);
                EAD.POS.SerialPortOutput.change("21230.34");
                Thread.Sleep(2000);
                EAD.POS.SerialPortOutput.Get("230.34");
                Thread.Sleep(2000);
                EAD.POS.SerialPortOutput.Sum("99230.34");
                Thread.Sleep(2000);
                EAD.POS.SerialPortOutput.UnitPrice("30.34");
                Thread.Sleep(2000);
            }
        }
    }
}

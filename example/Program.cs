/*
 * Sets the laser address from the first argument, prints the result of each query in turn, then
 * closes.
 */
using System;

namespace Example
{
    /// <summary>
    /// Example.exe laser-address: connects to the laser, prints its states, closes.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            SelnoZa.Main laser = new SelnoZa.Main();
            // Requires at least one argument; with none, args[0] throws IndexOutOfRangeException.
            laser.strIP = args[0];

            Console.WriteLine("connect " + laser.connect());
            Console.WriteLine("LaserOn " + laser.LaserOn());
            Console.WriteLine("AlarmInfo " + laser.AlarmInfo());
            string text = "";
            // The concatenation reads text after GetPWM returns, so it prints the value the call
            // stored through ref.
            Console.WriteLine("GetPWM " + laser.GetPWM(ref text) + " " + text);
            Console.WriteLine("getGeneralAlarm " + laser.getGeneralAlarm());
            Console.WriteLine("getConStatus " + laser.getConStatus());

            laser.Close();
        }
    }
}

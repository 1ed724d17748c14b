/*
 * Runs commands from standard input through the host until input ends or Quit is set, then
 * disposes the host.
 */
using System;

namespace Start
{
    public static class Program
    {
        public static void Main()
        {
            using Host host = new Host();
            string line;
            while (!host.Quit && (line = Console.ReadLine()) != null)
            {
                Console.Write(host.Execute(line));
            }
        }
    }
}

// Test program: prints Utilities.GenerateMask(code, level, widths) and Utilities.GetRawCode(code)
// on two lines for the arguments: code level width1,width2,...
using System;
using System.Linq;

namespace alroRex.Tests
{
    public static class UtilitiesCheck
    {
        public static void Main(string[] args)
        {
            int[] widths = new[] { 0 }.Concat(args[2].Split(',').Select(int.Parse)).ToArray();
            Console.WriteLine(iSherp_Core.Utilities.GenerateMask(args[0], int.Parse(args[1]), widths));
            Console.WriteLine(iSherp_Core.Utilities.GetRawCode(args[0]));
        }
    }
}

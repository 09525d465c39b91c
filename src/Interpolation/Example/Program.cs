/*
 * Interpolates an expression with Stirling's method and prints the interpolated value at each
 * point given on the command line. The first six arguments build an ExpressionContainer. If it is
 * invalid, its Status is printed and nothing is interpolated. Otherwise StirlingMethod turns it
 * into an InterpolatedFunction, which is invoked once for each later argument.
 */
using System;
using System.Globalization;
using NumericalData.Interpolation.Data;
using NumericalData.Interpolation.Data.Methods;

namespace Example
{
    /// <summary>
    /// interpolates an expression by Stirling's formula:
    /// Example expression variable start stop numberOfPoints order x [x ...]
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Invariant culture means the doubles must use "." as the decimal point, and the
            // output prints the same way on any machine.
            CultureInfo culture = CultureInfo.InvariantCulture;
            ExpressionContainer container = new ExpressionContainer(args[0], args[1],
                double.Parse(args[2], culture), double.Parse(args[3], culture),
                int.Parse(args[4]), int.Parse(args[5]));
            if (!container.IsValid)
            {
                Console.WriteLine(container.Status);
                return;
            }

            InterpolatedFunction function = new StirlingMethod().ExecuteFunction(container);
            // Arguments from index 6 on are evaluation points, so with exactly six arguments
            // nothing is printed.
            for (int i = 6; i < args.Length; i++)
            {
                double x = double.Parse(args[i], culture);
                Console.WriteLine(String.Format(culture, "{0} {1}", x, function.Invoke(x)));
            }
        }
    }
}

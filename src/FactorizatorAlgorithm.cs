/*
 * Splits a whole number into prime factors by trial division, smallest first, into two parallel
 * arrays: fact holds the factors, and num holds the value before each division plus one final
 * remainder, so num always has one more entry than fact. Negative input is factored by magnitude,
 * and the sign is kept only on num.
 */
using System;
using System.Collections.Generic;

namespace Factorizator
{
    /// <summary>
    /// Trial-division factorizer. Abort is shared static state, so one flag serves whichever call
    /// is running; the caller clears it before a run.
    /// </summary>
    static class FactorizatorAlgorithm
    {
        public static bool Abort { get; set; }

        public static void Factorize(decimal number, out decimal[] fact, out decimal[] num)
        {
            bool negative = number < 0;
            number = Math.Abs(number);
            var fList = new List<decimal>();
            var nList = new List<decimal>();
            decimal di = 2;
            while (di * di <= number && !Abort)
            {
                while (number % di == 0)
                {
                    fList.Add(di);
                    if (negative)
                        nList.Add(-number);
                    else
                        nList.Add(number);
                    number /= di;
                }
                di++;
            }
            // Trace for 12: the loop leaves fact 2, 2 and num 12, 6; here num gains 3, then the
            // branch below adds 1 to num and 3 to fact.
            if (negative)
                nList.Add(-number);
            else
                nList.Add(number);
            if (number > 1)
            {
                if (negative)
                    nList.Add(-1);
                else
                    nList.Add(1);
                fList.Add(number);
            }
            fact = fList.ToArray();
            num = nList.ToArray();
        }
    }
}

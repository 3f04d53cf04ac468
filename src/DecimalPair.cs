/*
 * Holds one list row of two decimals; the string properties format them for display, and a zero
 * second value is shown as empty text.
 */
namespace Factorizator
{
    public class DecimalPair
    {
        public decimal First { get; set; }
        public decimal Second { get; set; }

        public string FirstString
        {
            get { return First.ToString(); }
        }
        public string SecondString
        {
            get
            {
                // Zero marks a row with no divisor, so that row shows blank.
                if (Second == 0)
                    return "";
                return Second.ToString();
            }
        }

        public DecimalPair()
        {
            First = Second = 0;
        }
        public DecimalPair(decimal a, decimal b)
        {
            First = a;
            Second = b;
        }
    }
}

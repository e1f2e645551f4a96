namespace Arithmetic
{
    /// <summary>
    /// IMath for int. Conversions from wider types truncate toward zero, as a C# cast does.
    /// </summary>
    public class IntMath : IMath<int>, IConversionProvider<int>
    {
        public int Zero
        {
            get { return 0; }
        }

        public int Add(int a, int b)
        {
            return a + b;
        }

        public int Subtract(int a, int b)
        {
            return a - b;
        }

        public int Negate(int a)
        {
            return -a;
        }

        public int ConvertFrom(ulong t)
        {
            return (int)t;
        }

        public int ConvertFrom(long t)
        {
            return (int)t;
        }

        public int ConvertFrom(double t)
        {
            return (int)t;
        }

        public float ConvertToFloat(int a)
        {
            return a;
        }
    }
}

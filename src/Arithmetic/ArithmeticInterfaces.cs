/*
 * Small generic interfaces, each naming one arithmetic operation, constant or conversion over a
 * type T. Generic numeric code can then ask for only the capabilities it uses. IComplexMath
 * gathers many of them into one contract and adds a conversion from double.
 */
namespace Arithmetic
{
    public interface IAdder<T>
    {
        T Add(T a, T b);
    }

    /// <summary>
    /// IComplexMath lists twelve base interfaces, so an implementer must supply every member of
    /// each. Its ConvertFrom(double) is separate from the IConversionProvider overload of the same
    /// shape, because neither interface derives from the other.
    /// </summary>
    public interface IComplexMath<T> : IField<T>, IAdditionGroup<T>, IAdder<T>, ISubtracter<T>, INegater<T>, IZeroProvider<T>, IMultiplicationGroup<T>, IMultiplier<T>, IDivider<T>, IInverter<T>, IOneProvider<T>, IHasRoot<T>
    {
        T ConvertFrom(double x);
    }

    public interface IConstant<T>
    {
        T Value { get; }
    }

    public interface IConversionProvider<T>
    {
        /// <summary>
        /// With an int argument, C# picks the long overload: int converts implicitly to long and
        /// double but not to ulong, and long is the better match than double.
        /// </summary>
        T ConvertFrom(ulong t);
        T ConvertFrom(long t);
        T ConvertFrom(double t);
        /// <summary>
        /// ConvertToFloat is the only member here whose result is not T.
        /// </summary>
        float ConvertToFloat(T a);
    }

    public interface IDivider<T>
    {
        T Divide(T a, T b);
    }

    public interface IEpsilonProvider<T>
    {
        T Epsilon { get; }
    }

    public interface IExp<T>
    {
        T Exp(T a);
        T Log(T a);
    }

    public interface IHasRoot<T>
    {
        T Sqrt(T a);
        T Sqr(T a);
    }

    public interface IInverter<T>
    {
        T Invert(T a);
    }

    public interface IMaxValueProvider<T>
    {
        T MaxValue { get; }
    }

    public interface IMinValueProvider<T>
    {
        T MinValue { get; }
    }

    public interface IMultiplier<T>
    {
        T Multiply(T a, T b);
    }

    public interface INegater<T>
    {
        T Negate(T a);
    }

    public interface IOneProvider<T>
    {
        T One { get; }
    }

    public interface ISubtracter<T>
    {
        T Subtract(T a, T b);
    }

    public interface IZeroProvider<T>
    {
        T Zero { get; }
    }
}

namespace Arithmetic
{
    /// <summary>
    /// Addition with its zero and its inverse, so values can be added, subtracted and negated.
    /// </summary>
    public interface IAdditionGroup<T> : IAdder<T>, ISubtracter<T>, INegater<T>, IZeroProvider<T>
    {
    }

    /// <summary>
    /// Multiplication with its one and its inverse, so values can be multiplied, divided and
    /// inverted.
    /// </summary>
    public interface IMultiplicationGroup<T> : IMultiplier<T>, IDivider<T>, IInverter<T>, IOneProvider<T>
    {
    }

    /// <summary>
    /// Both groups over one type, as for float and double.
    /// </summary>
    public interface IField<T> : IAdditionGroup<T>, IMultiplicationGroup<T>
    {
    }

    /// <summary>
    /// The arithmetic generic counters need: add and subtract from zero. Integers have it though
    /// they are no field.
    /// </summary>
    public interface IMath<T> : IAdditionGroup<T>
    {
    }
}

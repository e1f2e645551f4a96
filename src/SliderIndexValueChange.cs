/// <summary>
/// Callback shape that receives a single int index.
/// </summary>
public delegate void SliderIndexValueChange(int index);

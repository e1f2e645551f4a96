/// <summary>
/// A parameterless callback that returns nothing, matching any such method.
/// </summary>
public delegate void OnBoadingEnd();

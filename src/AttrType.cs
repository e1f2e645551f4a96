/// <summary>
/// Lists three attribute kinds, valued 0, 1 and 2 in order.
/// </summary>
public enum AttrType
{
	Status,
	Adjust,
	Complex
}

/// <summary>
/// Bag kinds in two number ranges: 101–102 and 200–202, counted upward.
/// </summary>
public enum BagType
{
	RoleBag = 101,
	SlugBag,
	SpecialtyBag = 200,
	EuipmentBag,
	ComponentBag
}

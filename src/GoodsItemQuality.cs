/// <summary>
/// Numbered from NONE 0 through RED 6 in declaration order.
/// </summary>
public enum GoodsItemQuality
{
	NONE,
	WHITE,
	GREEN,
	BLUE,
	PURPLE,
	ORANGE,
	RED
}

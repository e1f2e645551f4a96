/// <summary>
/// Slug class (MSSlugInfo.SlugType), numbered as ActionDamage.MSObjectType: the shield slug is the
/// defence type.
/// </summary>
public enum SlugType1
{
	None = 0,
	Attack = 1,
	Shield = 2,
	Support = 3,
	Multi = 4,
}

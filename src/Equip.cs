/// <summary>
/// Enchant bonuses for HP and defence are kept apart from the base values.
/// </summary>
public class Equip : MSObject
{
	protected int		equipIndex;

	protected int		grade;

	protected int		addHp;
	protected int		enchantAddHP;

	protected int		addDefence;
	protected int		enchantAddDefence;

	protected int		sellMoneyType;
	protected int		sellPrice;

	protected int		displayOrder;

	protected string	texture;

	public Equip()
	{}
}

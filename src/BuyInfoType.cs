/// <summary>
/// Internal purchase kinds: None (0), then five kinds valued 1 to 5.
/// </summary>
internal enum BuyInfoType
{
	None,
	BuyType_Talent,
	BuyType_Energy,
	BuyType_Spirit,
	BuyType_Gold,
	BuyType_Diamond
}

/// <summary>
/// Message box styles valued 0 to 9; Last is 7, with Error and PopItem after it.
/// </summary>
public enum MsgBoxStyle
{
	OK,
	OKCancel,
	Wait,
	Wait_Empty,
	Wait_Loading,
	Slug,
	Unregister,
	Last,
	Error,
	PopItem
}

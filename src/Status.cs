/// <summary>
/// Roles of the menu buttons; Host builds one button per value.
/// </summary>
public enum Status
{
	Quick_Match,
	Play_quick_match,
	Play_tounament,
	Tournament,
	Back,
	New_tounament,
	Setting,
	Rating,
	MoreGames,
	HUNTING,
	Helps
}

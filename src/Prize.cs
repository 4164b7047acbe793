/// <summary>
/// The wheel's segments, named by what they award.
/// </summary>
public enum Prize
{
	COINS_100,
	COINS_500,
	COINS_1000,
	SPIN,
	GUN
}

/// <summary>
/// Multipliers from meters per second to knots and from meters to feet.
/// </summary>
public class Conversions
{
	
	//---------aircrafts parameters----------
	public static float MetersPerSecondToKnots=1.94f;
	public static float MetersToFeet=3.28f;
	
	
	
}

/// <summary>
/// A cowboy food: how many the player holds and the experience one gives a cowboy who eats it.
/// </summary>
public class FoodData
{
	public int Id;
	public int Count;
	public int Exp;
}

// Stands in for the rate-centre plug-in (AMenu): showing it only logs the request.
using UnityEngine;

public class AMenu
{
	public static AMenu mInstance = new AMenu();

	public void showRateCenter(int place)
	{
		Debug.Log("Rate centre requested: " + place);
	}
}

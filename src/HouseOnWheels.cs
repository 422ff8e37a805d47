// The first area of the House on Wheels; Proceed leads on to the second.
public class HouseOnWheels : Room
{
	public void Proceed()
	{
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("HouseOnWheels2"));
	}
}

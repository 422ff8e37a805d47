// The first area of the Science Lab; Proceed leads on to the second.
public class ScienceLab : Room
{
	public void Proceed()
	{
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("ScienceLab2"));
	}
}

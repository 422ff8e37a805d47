// The first area of the Hunk Bump; Proceed leads on to the second.
public class HunkBump : Room
{
	public void Proceed()
	{
		LocationController.Instance.StartCoroutine(LocationController.Instance.Transfer("HunkBump2"));
	}
}

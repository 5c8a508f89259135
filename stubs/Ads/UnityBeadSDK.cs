// Stand-in for the Bead ad network's SDK (its ads go with the exit dialog). There is no network
// here: initialising does nothing, and nothing is shown.
public class UnityBeadSDK
{
	public void initializeBead480AD(string _appId)
	{
	}
}

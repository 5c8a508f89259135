// Stand-in for the Bead ad network's SDK (its ads go with the exit dialog). There is no network
// here: initialising only records the app id, and nothing is shown.
public class UnityBeadSDK
{
	private string mAppId;

	public void initializeBead480AD(string _appId)
	{
		mAppId = _appId;
	}
}

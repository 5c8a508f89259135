// Stand-in for the phone's share sheet (a native-share plugin). There is no phone here: the sheet
// is printed with the text it would share.
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string _title, string _text, string _imagePath)
	{
		string line = "[Share] " + _title + ": " + _text;
		if (!string.IsNullOrEmpty(_imagePath))
		{
			line += " (image " + _imagePath + ")";
		}
		EngineHost.Print(line);
	}
}

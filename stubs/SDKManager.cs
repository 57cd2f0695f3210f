// Stand-in for the ad SDK: it shows no ad and writes one line for each request.
public enum ShowAdvertisingCode {
	_CHAPING
}

public class SDKManager {
	static SDKManager instance = new SDKManager ();

	public static SDKManager GetInstance () {
		return instance;
	}
	public void ShowAdvertising (ShowAdvertisingCode code, string type, string label) {
		System.Console.WriteLine ("ad " + code + " " + type + " " + label);
	}
}

using UnityEngine;

public class AnalyticManager : MonoBehaviour {

	public GoogleAnalyticsV4  googleAnalytics;
	// Use this for initialization
	void Start () 
	{
		// Reports the loaded scene's name as a screen view, once on start.
		this.googleAnalytics.LogScreen(new AppViewHitBuilder ().SetScreenName (Application.loadedLevelName));
	}
	
	// Update is called once per frame
	void Update () {

	
	}


}

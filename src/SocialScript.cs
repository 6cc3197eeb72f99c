/*
 * Three click handlers for UI elements. Each opens a social page in the browser and logs a Social
 * Button Hit event through GoogleAnalyticsV4, with the network name as the action.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class On_Facebook_Click : MonoBehaviour, IPointerClickHandler {
	public GoogleAnalyticsV4 GAV4;
	/// <summary>
	/// The EventSystem calls this when the object is clicked; the pointer data is not used.
	/// </summary>
	public void OnPointerClick(PointerEventData iPointerData) 
	{
		Application.OpenURL("https://www.facebook.com/ExampleStudio/");
		GAV4.LogEvent (new EventHitBuilder().SetEventCategory("Social Button Hit").SetEventAction("Facebook"));
	}
}

public class On_Twitter_Click : MonoBehaviour, IPointerClickHandler {
	public GoogleAnalyticsV4 GAV4;
	public void OnPointerClick(PointerEventData iPointerData) 
	{
		Application.OpenURL("https://twitter.com/ExampleStudio");
		GAV4.LogEvent (new EventHitBuilder().SetEventCategory("Social Button Hit").SetEventAction("Twitter"));
	}
}

public class On_Youtube_Click : MonoBehaviour, IPointerClickHandler {
	public GoogleAnalyticsV4 GAV4;
	public void OnPointerClick(PointerEventData iPointerData) 
	{
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
		GAV4.LogEvent (new EventHitBuilder().SetEventCategory("Social Button Hit").SetEventAction("Youtube"));
	}
}

using UnityEngine;

/// <summary>
/// Runs the camera along a spline as a level preview, then hands control to Camera_Animation when
/// the run ends or is skipped.
/// </summary>
public class Check_Cam_Path : MonoBehaviour {

	public SplineAnimator SA;
	public GameObject Cam_UI;
	public GameObject Instantiated_Canvas;

	void Start () {

		Instantiated_Canvas.gameObject.SetActive(false);

		SA = this.GetComponent<SplineAnimator> ();

		SA.enabled = false;

		// Runs once every Start of the level scene has run.
		Invoke ("Enable_Walkthrough", 0f);
	}

	/// <summary>
	/// Level 1 gets no walkthrough; the camera animations are turned off straight away instead,
	/// and this component too, so Escape ends no walkthrough later.
	/// </summary>
	public void Enable_Walkthrough()
	{
		if (PlayerPrefs.GetInt ("Selected_Level", 1) != 1) {

			Instantiated_Canvas.gameObject.SetActive (true);

			// Parenting the camera to this object makes it follow the spline that SA moves this
			// transform along.
			Camera.main.transform.SetParent (this.transform);
			Camera.main.transform.localPosition = Vector3.zero;
			Camera.main.transform.localEulerAngles = new Vector3 (25f, 0f, 0f);
			SA.enabled = true;
		}else{
			this.enabled = false;
			FindObjectOfType<Camera_Animation> ().Disable_Animations ();
		}
	}

	/// <summary>
	/// Escape ends the walkthrough early, on the frame the key is released.
	/// </summary>
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			End_Walkthrough ();
		}

		// passedTime reaching 1 is taken as the end of the spline run.
		if (SA.passedTime >= 1f) {
			End_Walkthrough ();
		}


	}

	/// <summary>
	/// Disabling this component stops Update, so the end steps run once per walkthrough.
	/// </summary>
	public void End_Walkthrough()
	{
		Instantiated_Canvas.gameObject.SetActive (false);
		this.enabled = false;

		SA.enabled = false;

		Cam_UI.GetComponent<Camera_Animation> ().Start_Animation ();
	}

}

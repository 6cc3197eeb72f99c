/*
 * Moves MySlider back and forth along local x between Pos_Start and Pos_End at Speed units per
 * second.
 */
using UnityEngine;

public class Slider_Anim : MonoBehaviour {

	public float Speed;
	public float Delay;

	public Transform MySlider;
	public Transform Pos_Start;
	public Transform Pos_End;

	Vector3 Target_Pos;
	Vector3 New_Pos;
	bool towardsEnd = true;

	// Use this for initialization
	void Start () {
		Target_Pos = Pos_End.localPosition;
		towardsEnd = true;
		// New_Pos keeps the slider's starting y and z; only x changes each frame.
		New_Pos = MySlider.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		New_Pos.x = Mathf.MoveTowards(New_Pos.x, Target_Pos.x, Speed * Time.deltaTime);
		MySlider.localPosition = New_Pos;
		Change_Target ();
	}

	void Change_Target()
	{
		if(towardsEnd)
		{
			// MoveTowards lands exactly on the target, so this 0.01 test is reached and the
			// direction flips.
			if(Mathf.Abs(MySlider.localPosition.x - Pos_End.localPosition.x) < 0.01f)
			{
				Target_Pos = Pos_Start.localPosition;
				towardsEnd = false;
			}
		}
		else
		{
			if(Mathf.Abs(MySlider.localPosition.x - Pos_Start.localPosition.x) < 0.01f)
			{
				Target_Pos = Pos_End.localPosition;
				towardsEnd = true;
			}
		}
	}
}

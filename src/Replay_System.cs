/*
 * Records a replay of the ball and camera, then plays it back. Start_Recording_Replay starts an
 * Invoke loop that reschedules itself, saving the ball rotation and the camera position and
 * rotation every Frame_Delay seconds. Stop_Recording_Replay ends that loop by changing
 * replayStatus, and if any frames were saved it schedules Prepare_Replay. Prepare_Replay snaps to
 * the first frame. Play_Replay_Now then moves the targets forward one frame at a time while Update
 * eases the transforms toward them. After the last frame it calls Prepare_Replay again, so the
 * replay loops until something else changes the state.
 */
using UnityEngine;
using System.Collections.Generic;

public class Replay_System : MonoBehaviour {

	public Transform Ball;
	public Transform Cam;

	public float Frame_Rate;
	int Current_Index;
	
	List<Quaternion> Ball_Rotation = new List<Quaternion>();
	List<Vector3> Cam_Pos = new List<Vector3>();
	List<Quaternion> Cam_Rotation = new List<Quaternion>();

	float Frame_Delay;

	public Replay_Status replayStatus;

	Quaternion Target_Ball_Rotation;
	Vector3 Target_Cam_Pos;
	Quaternion Target_Cam_Rotation;

	public float Delta_Multiplayer;

	int Max_Frames;
	int Num_frames;

	public GameObject Canvas_Replay;

	void Start () {
		// Invoke delays run on scaled time, so the delay is scaled here too; for example,
		// timeScale 1 and Frame_Rate 30 give about 0.033 s between frames.
		Frame_Delay = Time.timeScale / Frame_Rate;
		replayStatus = Replay_Status.NotActive;
	}

	// Update is called once per frame
	void Update () {
	
		if(replayStatus == Replay_Status.Playing)
		{
			Ball.GetComponent<Rigidbody>().isKinematic = true;

			// Eases toward the current frame instead of snapping to it, so the motion stays smooth
			// between frames that are Frame_Delay apart.
			Ball.rotation = Quaternion.Lerp(Ball.rotation, Target_Ball_Rotation, Delta_Multiplayer * Time.deltaTime);

			Cam.position = Vector3.MoveTowards(Cam.position, Target_Cam_Pos, Delta_Multiplayer * Time.deltaTime);
			Cam.rotation = Quaternion.Lerp(Cam.rotation, Target_Cam_Rotation, Delta_Multiplayer * Time.deltaTime);
		}
		else if(replayStatus == Replay_Status.ReadyToPlay)
		{
			Ball.rotation = Target_Ball_Rotation;
			
			Cam.position = Target_Cam_Pos;
			Cam.rotation = Target_Cam_Rotation;
		}
	}

	public void Start_Recording_Replay()
	{
		replayStatus = Replay_Status.Recording;
		Store_Replay_Data ();
	}

	void Store_Replay_Data()
	{
		// Frames past 1000 are dropped, but the loop keeps rescheduling itself while recording.
		if(Num_frames < 1000)
		{
			Num_frames++;
			Ball_Rotation.Add (Ball.rotation);
			Cam_Pos.Add (Cam.position);
			Cam_Rotation.Add (Cam.rotation);
		}
		
		// The status set by Stop_Recording_Replay is what ends this loop.
		if(replayStatus == Replay_Status.Recording)
			Invoke ("Store_Replay_Data", Frame_Delay);
	}

	public void Stop_Recording_Replay()
	{
		Cam.GetComponent<TrailRenderer> ().enabled = false;

		replayStatus = Replay_Status.RecordingStopped;

		Max_Frames = Cam_Pos.Count;

		if (Max_Frames > 0)
			Invoke ("Prepare_Replay", 1f);
	}

	public enum Replay_Status
	{
		NotActive,
		Recording,
		RecordingStopped,
		ReadyToPlay,		
		Playing,
		PlayingStopped
	}

	void Prepare_Replay()
	{
		Canvas_Replay.SetActive (true);
		Cam.GetComponent<Ball_Follow>().enabled = false;
		Ball.SetParent(Cam);
		Ball.GetComponent<SphereCollider> ().enabled = false;

		replayStatus = Replay_Status.ReadyToPlay;

		Ball.GetComponent<Rigidbody>().isKinematic = true;

		// Prepare_Replay only runs when Max_Frames is above zero, so index 0 exists here.
		Target_Ball_Rotation = Ball_Rotation [0];
		Target_Cam_Pos = Cam_Pos [0];
		Target_Cam_Rotation = Cam_Rotation [0];

		Current_Index = 0;
		Invoke ("Play_Replay", 0.1f);
	}

	void Play_Replay()
	{
		if(Max_Frames > 0)
		{
			Cam.GetComponent<TrailRenderer> ().enabled = true;
			Invoke ("Play_Replay_Now", 1f);
			replayStatus = Replay_Status.Playing;
		}
	}

	void Play_Replay_Now()
	{
		Target_Cam_Pos = Cam_Pos [Current_Index];
		Target_Ball_Rotation = Ball_Rotation[Current_Index];	
		Target_Cam_Rotation = Cam_Rotation[Current_Index];

		Current_Index++;

		// After the last frame, Prepare_Replay restarts playback from frame 0 one second later.
		if (Current_Index < Max_Frames)
			Invoke ("Play_Replay_Now", Frame_Delay);
		else
			Invoke ("Prepare_Replay", 1f);
	}

}

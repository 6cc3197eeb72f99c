/*
 * Builds small scenes by hand and runs the social links, water choice, track building, walkthrough
 * path, scanners, editor tools and small UI parts on them. It checks prefs, names, positions and
 * analytics hits. Make, Box and Markers are the shared builders, and Track_Builder with
 * Walkthrough_Path gives the J19 tests a chained track and its spline. The hand-built tests start
 * from Engine.Reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Social links, water, the editor's track and scanning tools and the small parts (J17 to J21),
/// on objects that the test builds as their scene would hold them.
/// </summary>
public class Tool_Jobs_Tests {

	/// <summary>
	/// With worldPositionStays false the object keeps its local values, so under a parent its
	/// position becomes relative to that parent.
	/// </summary>
	static GameObject Make (string Name, Transform Parent = null)
	{
		GameObject G = new GameObject (Name);
		G.transform.SetParent (Parent, false);
		return G;
	}

	/// <summary>
	/// The collider is centred on the position, so a box at z 10 spans z 5 to 15 with its top 0.5
	/// above the position.
	/// </summary>
	static GameObject Box (Vector3 Position)
	{
		GameObject G = Make ("Box");
		G.transform.position = Position;
		G.AddComponent<BoxCollider> ().size = new Vector3 (10f, 1f, 10f);
		return G;
	}

	static List<Vector3> Markers ()
	{
		List<Vector3> Found = new List<Vector3> ();
		// Renaming each found marker to Seen keeps Find from returning it again, which ends the
		// loop once none are left.
		for (GameObject M; (M = GameObject.Find ("Marker(Clone)")) != null; M.name = "Seen") Found.Add (M.transform.position);
		return Found;
	}

	[Fact]
	public void J17_Social_Buttons_And_More_Games_Open_The_Page_And_Log_The_Hit ()
	{
		// The social clicks log hits in click order, and the second page opened is Twitter's. More
		// Games then opens a fourth page.
		World.Launch ();
		World.Load (1);
		GameObject.Find ("Facebook").GetComponent<On_Facebook_Click> ().OnPointerClick (new PointerEventData ());
		GameObject.Find ("Twitter").GetComponent<On_Twitter_Click> ().OnPointerClick (new PointerEventData ());
		GameObject.Find ("Youtube").GetComponent<On_Youtube_Click> ().OnPointerClick (new PointerEventData ());
		Assert.Equal (new[] { "Social Button Hit / Facebook", "Social Button Hit / Twitter", "Social Button Hit / Youtube" }, GoogleAnalyticsV4.Hits);
		Assert.Contains ("twitter.com", Application.Opened_URLs [1]);

		World.Load (2);
		World.Find<Store_Script> ().On_More_Games_Clicked ("Store");
		Assert.Equal (4, Application.Opened_URLs.Count);
		Assert.Contains ("More Games Click / Store", GoogleAnalyticsV4.Hits);
	}

	[Fact]
	public void J18_The_Chosen_Water_Solution_Applies_On_The_Next_Load_And_Still_Water_Stops ()
	{
		Engine.Reset ();
		Water_Solutions WS = null;
		// Build runs twice to act as two loads, with WS set to the newest copy. The Water_Only
		// template sits under an inactive parent until it is cloned.
		Action Build = () => Engine.Build (() => {
			WS = Make ("Water_Solutions").AddComponent<Water_Solutions> ();
			WS.Button_Sol_1 = Make ("Button_Sol_1");
			WS.Button_Sol_2 = Make ("Button_Sol_2");
			WS.Child_Water = Make ("Water");
			GameObject Prefabs = Make ("Prefabs");
			Prefabs.SetActive (false);
			WS.Water_Only = Make ("Water_Only", Prefabs.transform);
		});
		Build ();
		// The first load offers the second solution. Choosing it stores 2, and the next load hides
		// the child water and clones Water_Only.
		Engine.Run_Seconds (0.4f);
		Assert.True (WS.Button_Sol_2.activeSelf);
		Assert.False (WS.Button_Sol_1.activeSelf);
		WS.Set_Solution_2 ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Solution_Number"));

		Build ();
		Engine.Run_Seconds (0.5f);
		Assert.False (WS.Child_Water.activeSelf);
		Assert.NotNull (GameObject.Find ("Water_Only(Clone)"));

		// The detector freezes the touching Water body, making it kinematic without gravity, and
		// leaves the Stone body free.
		GameObject Detector = Make ("Detector");
		Detector.AddComponent<Water_Stable_Detector> ();
		Rigidbody Water = Make ("Water").AddComponent<Rigidbody> ();
		Rigidbody Stone = Make ("Stone").AddComponent<Rigidbody> ();
		Detector.SendMessage ("OnCollisionEnter", new Collision { gameObject = Water.gameObject });
		Detector.SendMessage ("OnCollisionEnter", new Collision { gameObject = Stone.gameObject });
		Assert.True (Water.isKinematic && !Water.useGravity);
		Assert.False (Stone.isKinematic);
	}

	/// <summary>
	/// Each template has one end 10 along local z, so chained pieces land 10 apart. Construct_Track
	/// sits on the main camera and places Max_Objs pieces.
	/// </summary>
	static Construct_Track Track_Builder (int Max_Objs)
	{
		Construct_Track CT = null;
		Engine.Build (() => {
			Transform Prefabs = Make ("Prefabs").transform;
			Prefabs.gameObject.SetActive (false);
			Func<string, GameObject> Piece = Name => {
				GameObject P = Make (Name, Prefabs);
				P.AddComponent<My_Ends> ().Ends = new List<Transform> { Make ("End", P.transform).transform };
				P.GetComponent<My_Ends> ().Ends [0].localPosition = new Vector3 (0f, 0f, 10f);
				return P;
			};
			Track_List TL = Make ("Track_List").AddComponent<Track_List> ();
			TL.Start_Obj = Piece ("Start");
			TL.Track_Objs = new List<GameObject> { Piece ("Straight") };
			TL.End_Objss = new List<GameObject> { Piece ("Hole") };
			TL.EmptyObject = Make ("Empty", Prefabs);

			GameObject Cam = Make ("Main Camera");
			Cam.tag = "MainCamera";
			Cam.AddComponent<Camera> ();
			CT = Cam.AddComponent<Construct_Track> ();
			CT.TL = TL;
			CT.Max_Objs = Max_Objs;
			CT.PathParentPrefab = Make ("Path", Prefabs);
			CT.PathParentPrefab.AddComponent<Spline> ();
			CT.PathObjPrefab = Make ("Point", Prefabs);
		});
		return CT;
	}

	/// <summary>
	/// Runs a frame before enabling the component and one after, then returns the spline of the
	/// first path object it made.
	/// </summary>
	static Spline Walkthrough_Path (List<Transform> Track_Objs)
	{
		AssignAndGenerateWalkthroughPath Path = Make ("Track").AddComponent<AssignAndGenerateWalkthroughPath> ();
		Path.TrackObjs = Track_Objs;
		Path.PathObjs = new List<GameObject> ();
		Engine.Run_Frame ();
		Path.enabled = true;
		Engine.Run_Frame ();
		return Path.PathObjs [0].GetComponent<Spline> ();
	}

	[Fact]
	public void J19_Pieces_Are_Chained_End_To_End_And_The_Path_Follows_Them ()
	{
		Engine.Reset ();
		Construct_Track CT = Track_Builder (5);
		// Assign_End fills the empty end slot with the object named End and then removes itself.
		My_Ends Ends = Make ("Piece").AddComponent<My_Ends> ();
		Ends.Ends = new List<Transform> { null };
		GameObject End = Make ("End");
		Ends.gameObject.AddComponent<Assign_End> ();
		// One frame builds Track_0 and disables the builder. It places five pieces at z 0, 10, 20,
		// 30 and 40, the last a hole whose name starts with 5_Hole.
		Engine.Run_Frame ();
		Assert.False (CT.enabled);
		Assert.Equal ("Track_0", CT.Track_Parent.name);
		Assert.Equal (5, CT.Current_Track_Objs.Count);
		for (int i = 0; i < 5; i++) Assert.True (Math.Abs (CT.Current_Track_Objs [i].position.z - 10f * i) < 0.001f);
		Assert.StartsWith ("5_Hole", CT.Current_Track_Objs [4].name);

		Assert.Same (End.transform, Ends.Ends [0]);
		Assert.Null (Ends.GetComponent<Assign_End> ());

		Spline S = Walkthrough_Path (CT.Current_Track_Objs);
		Assert.Equal ("_WalkthroughPath_0", S.name);
		// Half way along the path through z 0 to 40 lies z 20.
		Assert.True (Math.Abs (S.GetPositionOnSpline (0.5f).z - 20f) < 0.001f);

		// A first build with NextTrack set goes on to the next number.
		CT = Track_Builder (5);
		CT.NextTrack = true;
		Engine.Run_Frame ();
		Assert.Equal ("Track_1", CT.Track_Parent.name);
	}

	[Fact]
	public void J20_Centre_Scanner_Saves_And_Marks_The_Edges_And_Set_My_Position_Applies_It ()
	{
		Engine.Reset ();
		// The post scans along Z at 10 units a second from above a box spanning z 5 to 15.
		Box (new Vector3 (0f, 0f, 10f));
		Center_Point_Scanner Scanner = Make ("Post").AddComponent<Center_Point_Scanner> ();
		Scanner.transform.position = new Vector3 (0f, 5f, 0f);
		Scanner.Speed = 10f;
		Scanner.Global_Axis = Center_Point_Scanner.Axis.Z;
		Scanner.Prefab_Obj = Make ("Marker");
		Scanner.Start_Scaning = true;
		// Two seconds finish the scan and save the centre, near z 10, as Z_Post.
		Engine.Run_Seconds (2f);
		Assert.True (Scanner.Scan_Completed);
		Assert.True (Math.Abs (PlayerPrefs.GetFloat ("Z_Post") - 10f) < 0.3f);

		// A new object named Post reads that value back in its first frame.
		GameObject Post = Make ("Post");
		Post.AddComponent<Set_My_Position> ().Set_Position = true;
		Engine.Run_Frame ();
		Assert.Equal (PlayerPrefs.GetFloat ("Z_Post"), Post.transform.position.z);
		// Three markers lie on the top face at y 0.5, the second near the far edge at z 15.
		List<Vector3> Marked = Markers ();
		Assert.Equal (3, Marked.Count);
		Assert.All (Marked, P => Assert.Equal (0.5f, P.y));
		Assert.True (Math.Abs (Marked [1].z - 15f) < 0.3f);
	}

	[Fact]
	public void J20_Edge_Scanner_Saves_Each_Object_When_Started_Again ()
	{
		Engine.Reset ();
		Box (new Vector3 (0f, 0f, 10f));
		Edge_Scanner Scanner = Make ("Scanner").AddComponent<Edge_Scanner> ();
		Scanner.transform.position = new Vector3 (0f, 5f, 0f);
		Scanner.Speed = 10f;
		// Each start handles the next object in Obj. The first run saves A, and the second saves B
		// further along z and disables the scanner.
		Scanner.Obj = new List<Transform> { Make ("A").transform, Make ("B").transform };
		Scanner.Start_Scaning = true;
		Engine.Run_Seconds (1f);
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("Y_A"));
		Scanner.Start_Scaning = true;
		Engine.Run_Frame ();
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("Y_B"));
		Assert.True (PlayerPrefs.GetFloat ("Z_B") > PlayerPrefs.GetFloat ("Z_A"));
		Assert.False (Scanner.enabled);
	}

	[Fact]
	public void J19_Path_Points_From_100_On_Still_Sort_In_Track_Order ()
	{
		Engine.Reset ();
		Track_Builder (5);
		List<Transform> Track = new List<Transform> ();
		// 101 pieces stand at z 0 to 100. The spline ends at z 100 only if Piece_100 comes last,
		// after Piece_99.
		for (int i = 0; i <= 100; i++) {
			Track.Add (Make ("Piece_" + i).transform);
			Track [i].position = new Vector3 (0f, 0f, i);
		}
		Assert.True (Math.Abs (Walkthrough_Path (Track).GetPositionOnSpline (1f).z - 100f) < 0.001f);
	}

	[Fact]
	public void J20_Editor_Tools_Lower_Assign_Materials_And_Destroy_Colliders ()
	{
		Engine.Reset ();
		// After 0.05 s the skywalk is 0.001 lower and disabled, and the child renderer has the
		// material. Both colliders are gone, with L at 2.
		Downward_Skywalk Skywalk = Make ("Skywalk").AddComponent<Downward_Skywalk> ();
		Assign_Materials Assign = Make ("Track").AddComponent<Assign_Materials> ();
		MeshRenderer Piece = Make ("Piece", Assign.transform).AddComponent<MeshRenderer> ();
		Assign.Mat = new Material ();
		Assign.Set_Mat = true;
		Destroy_Objects Destroyer = Make ("Destroyer").AddComponent<Destroy_Objects> ();
		GameObject Boxes = Box (Vector3.zero);
		Destroyer.Objs.Add (Boxes.GetComponent<BoxCollider> ());
		Destroyer.Objs.Add (Box (Vector3.zero).GetComponent<BoxCollider> ());
		Engine.Run_Seconds (0.05f);
		Assert.Equal (-0.001f, Skywalk.transform.localPosition.y);
		Assert.False (Skywalk.enabled);
		Assert.Same (Assign.Mat, Piece.material);
		Assert.Null (Boxes.GetComponent<BoxCollider> ());
		Assert.Equal (2, Destroyer.L);
	}

	[Fact]
	public void J21_Small_Parts_Do_What_Their_Code_Says ()
	{
		// Skip, video and completion events on level 2 log hits that carry the level and the video
		// count.
		World.Play (2);
		Extra_Tracking ET = World.Find<Extra_Tracking> ();
		ET.OnSkipping_Walkthrough ();
		ET.Video_Count_Increase ();
		ET.OnCompleting ();
		Engine.Run_Seconds (0.6f);
		Assert.Contains ("Walkthrough / Level 2 Skip", GoogleAnalyticsV4.Hits);
		Assert.Contains ("Video Counts / Level 2 - 1", GoogleAnalyticsV4.Hits);

		// The exit button is hidden on the first menu visit, and Button_Exit exists once isVisited
		// is set.
		World.Launch ();
		World.Load (1);
		Assert.False (GameObject.Find ("Exit").GetComponent<Detect_Exit_Button> ().ExitButton.activeSelf);
		Detect_Exit_Button.isVisited = true;
		World.Load (1);
		Assert.NotNull (GameObject.Find ("Button_Exit"));

		// The knob swings between the start and the end 1 unit away: near the end at 0.5 s, and
		// back near the start at 1 s.
		Slider_Anim Anim = Make ("Anim").AddComponent<Slider_Anim> ();
		Anim.MySlider = Make ("Knob").transform;
		Anim.Pos_Start = Make ("Start").transform;
		(Anim.Pos_End = Make ("End").transform).localPosition = new Vector3 (1f, 0f, 0f);
		Anim.Speed = 2f;
		// The fake fill copies the slider's 0.7 into the image's fill amount.
		FakeSliderFill Fill = Make ("Fill").AddComponent<FakeSliderFill> ();
		Fill.powerSlider = Fill.gameObject.AddComponent<Slider> ();
		Fill.fakeFillImage = Fill.gameObject.AddComponent<Image> ();
		Fill.powerSlider.value = 0.7f;
		// The follower settles 10 units behind and 5 above a target facing +x, at (-10, 5, 0),
		// matching its 90 degree yaw.
		Smooth_Animation Follow = Make ("Follow").AddComponent<Smooth_Animation> ();
		Follow.target = Make ("Target").transform;
		Follow.target.eulerAngles = new Vector3 (0f, 90f, 0f);
		Set_Cam_Angle Angle = Make ("Angle").AddComponent<Set_Cam_Angle> ();
		GameObject Point = Make ("0000");
		Point.tag = "Points";
		Point.transform.eulerAngles = new Vector3 (10f, 45f, 0f);

		Engine.Run_Seconds (0.5f);
		Assert.True (Anim.MySlider.localPosition.x > 0.9f);
		Engine.Run_Seconds (0.5f);
		Assert.True (Anim.MySlider.localPosition.x < 0.1f);
		Assert.Equal (0.7f, Fill.fakeFillImage.fillAmount);
		Engine.Run_Seconds (5f);
		Assert.True (Vector3.Distance (new Vector3 (-10f, 5f, 0f), Follow.transform.position) < 0.1f);
		Assert.True (Math.Abs (Follow.transform.eulerAngles.y - 90f) < 1f);

		// A trigger tagged Points turns the camera to that point's facing. Set_Default_Angle then
		// sets its local pitch to 25 degrees.
		Angle.gameObject.SendMessage ("OnTriggerEnter", Point.AddComponent<BoxCollider> ());
		Assert.True (Vector3.Distance (Point.transform.forward, Angle.transform.forward) < 0.01f);
		Angle.Set_Default_Angle ();
		Assert.True (Math.Abs (Angle.transform.localEulerAngles.x - 25f) < 0.01f);
	}
}

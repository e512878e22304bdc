// The engine's part for the game's scenes: builds the seven scenes that the scripts load by name,
// with the objects, tags and references that the scripts look up. Textures are named blank
// placeholders; there is no art, sound or physics here.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register maps each scene name to a builder that Engine.LoadScene runs once the previous scene's
/// root objects are gone. Each builder makes objects with Make and Many and adds scripts, whose
/// Awake runs inside AddComponent. Wire then fills the simple public references, and the builder
/// sets the rest by hand. Start runs only at the next Engine.Step, so every field set here is in
/// place before it.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Play uses the selectedCar pref as an index into this array, so the pref must be 0 to 3.
	/// chooseCar puts the same four names, in this order, under Target.
	/// </summary>
	static readonly string[] Cars = { "new_santa_car_drive_1", "new_santa_car_drive_2", "santa_car_drive_3", "santa_car_drive_4" };

	public static void Register () {
		Engine.RegisterScene ("Spalsh", Splash);
		Engine.RegisterScene ("loading", () => Make ("Loading").AddComponent<Loading> ());
		Engine.RegisterScene ("chooseCar", ChooseCar);
		Engine.RegisterScene ("chooseControl", () => Make ("chooseControl").AddComponent<chooseControl> ());
		Engine.RegisterScene ("chooseMode", () => Make ("chooseMode").AddComponent<chooseModeManage> ());
		Engine.RegisterScene ("chooseLevel", ChooseLevel);
		Engine.RegisterScene ("roller coaster_snow", Play);
	}

	/// <summary>
	/// A null parent makes a root object, which the next LoadScene destroys unless it was kept on
	/// load.
	/// </summary>
	static GameObject Make (string name, Transform parent = null) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Names count from 1: Many&lt;RawImage&gt; ("lock", 15, t) gives lock1 to lock15.
	/// </summary>
	static T[] Many<T> (string name, int count, Transform parent) where T : Component {
		return Enumerable.Range (1, count).Select (i => Make (name + i, parent).AddComponent<T> ()).ToArray ();
	}

	/// <summary>
	/// Fills each of the script's empty public texture, widget, sound, animator and wheel fields,
	/// as the scene's saved references would: a texture is a placeholder, the others a child object
	/// named like the field. A script that destroyed itself in Awake gets none.
	/// </summary>
	static T Wire<T> (T script) where T : MonoBehaviour {
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			// A field that is already set, by an initializer or by Awake, is left as it is.
			if (!script || f.GetValue (script) != null)
				continue;
			// Only textures and non-script Behaviour types are filled. A Rigidbody, Transform,
			// GameObject, array or script field stays null, which is why the builders set MyCarRB,
			// pathGroup, lockL and the like themselves.
			if (f.FieldType == typeof (Texture))
				f.SetValue (script, new Texture { name = f.Name });
			else if (typeof (Behaviour).IsAssignableFrom (f.FieldType) && !typeof (MonoBehaviour).IsAssignableFrom (f.FieldType))
				f.SetValue (script, Make (f.Name, script.transform).AddComponent (f.FieldType));
		}
		return script;
	}

	static void Splash () {
		GameObject sound = Make ("forSound");
		sound.AddComponent<AudioListener> ();
		Wire (sound.AddComponent<BGSound> ());
		Make ("forAdd").AddComponent<GoogleMobileAdsDemoScript> ();
		// Adding a RectTransform replaces the object's Transform but keeps its parent and
		// children. The canvas's 1280 by 720 size is what BGScale and BTScale get as parentsize.
		RectTransform canvas = Make ("Canvas").AddComponent<RectTransform> ();
		canvas.sizeDelta = new Vector2 (1280, 720);
		Wire (canvas.gameObject.AddComponent<splashManage> ());
		GameObject bg = Make ("BG", canvas);
		bg.AddComponent<RectTransform> ();
		bg.AddComponent<BGScale> ().parentsize = canvas;
		GameObject play = Make ("playButton", canvas);
		play.AddComponent<RectTransform> ();
		BTScale scale = play.AddComponent<BTScale> ();
		scale.parentsize = canvas;
		scale.realwidth = 200;
		scale.realheight = 100;
	}

	static void ChooseCar () {
		GameObject target = Make ("Target");
		target.transform.position = new Vector3 (-75.7f, 23.5f, -272f);
		GameObject camera = Make ("Main Camera");
		camera.transform.position = new Vector3 (-75.7f, 24.75f, -277.57f);
		chooseCarManage manage = Wire (camera.AddComponent<chooseCarManage> ());
		manage.Target = target;
		manage.GOList = Cars.Select (n => Make (n, target.transform)).ToArray ();
	}

	static void ChooseLevel () {
		levelManage manage = Wire (Make ("levelManage").AddComponent<levelManage> ());
		// These arrays are set after Wire, which leaves arrays null: lock1 to lock15 and star1 to
		// star15, under levelManage.
		manage.lockL = Many<RawImage> ("lock", 15, manage.transform);
		manage.starL = Many<RawImage> ("star", 15, manage.transform);
	}

	static void Play () {
		GameObject camera = Make ("Main Camera");
		camera.transform.position = new Vector3 (18.18f, 9f, -410f);
		Wire (camera.AddComponent<PlayArea> ());
		GameObject ground = Make ("Ground");
		ground.tag = "testingTerrain";
		Collider groundCollider = ground.AddComponent<Collider> ();

		// The course: Main holds mainLevel1..10, each holding its three markers.
		GameObject main = Make ("Main");
		GameObject car = Make (Cars[PlayerPrefs.GetInt ("selectedCar")]);
		car.tag = "Player";
		car.AddComponent<Rigidbody> ();
		car.AddComponent<RCC_CarControllerV3> ();
		CarDriver driver = Wire (car.AddComponent<CarDriver> ());
		driver.particleEff = Make ("particleEff", car.transform);
		CollisionCheck check = car.AddComponent<CollisionCheck> ();
		check.Main = main;
		for (int level = 1; level <= 10; level++) {
			GameObject course = Make ("mainLevel" + level, main.transform);
			// The field names come from the loop number: for level 3, mainLevel3 holds level3_1 to
			// level3_3, each a CapsuleCollider with a MeshRenderer.
			GameObject[] markers = Many<CapsuleCollider> ("level" + level + "_", 3, course.transform).Select (m => m.gameObject).ToArray ();
			foreach (GameObject marker in markers)
				marker.AddComponent<MeshRenderer> ();
			typeof (CollisionCheck).GetField ("mainLevel" + level).SetValue (check, course);
			typeof (CollisionCheck).GetField ("level" + level).SetValue (check, markers);
		}
		// Engine.Trigger needs a Collider on the other object, so this child is what a command
		// such as enter TARGET UserCar can send.
		GameObject user = Make ("UserCar", car.transform);
		user.tag = "UserCar";
		user.AddComponent<Collider> ();

		GameObject ai = Make ("AICar");
		ai.transform.position = new Vector3 (0, 4, -300);
		ai.AddComponent<Collider> ();
		AICar aiCar = Wire (ai.AddComponent<AICar> ());
		aiCar.MyCarRB = ai.AddComponent<Rigidbody> ();
		aiCar.SpeedDistance = 30;
		aiCar.ObjDistance = 5;
		aiCar.pathGroup = Make ("pathGroup").transform;
		// These become waypoint1 to waypoint3 under pathGroup, in this order; the last one lies at
		// the AI car's starting point.
		Vector3[] waypoints = { new Vector3 (10, 4, -200), new Vector3 (-50, 4, -200), new Vector3 (-50, 4, -300) };
		for (int i = 0; i < 3; i++)
			Make ("waypoint" + (i + 1), aiCar.pathGroup).transform.position = waypoints[i];
		// Only wheels that exist now, the WheelCollider fields that Wire filled above, get the
		// ground. A wheel made later keeps a null ground and reads as in the air.
		foreach (WheelCollider wheel in Object.FindObjectsOfType<WheelCollider> ())
			wheel.ground = groundCollider;

		ObjectRotation scenery = Make ("Scenery").AddComponent<ObjectRotation> ();
		scenery.bluespeed = 30;
		scenery.orgSpeed = 20;
		scenery.inRedSpeed = 45;
		scenery.fanSpeed = 90;
		foreach (string parts in new[] { "blueChakedi", "OrgChakedi", "inRed", "fan" })
			typeof (ObjectRotation).GetField (parts).SetValue (scenery, Many<Transform> (parts, 2, scenery.transform));
		string[] groups = { "boxGroup11", "boxGroup12", "boxGroup21", "boxGroup22", "boxGroup31", "boxGroup41" };
		// Parallel to groups: boxGroup11 gets boxGroup11_1 to boxGroup11_4, each with an
		// Animation, stored as their game objects.
		int[] sizes = { 4, 4, 3, 3, 3, 4 };
		for (int i = 0; i < groups.Length; i++)
			typeof (ObjectRotation).GetField (groups[i]).SetValue (scenery, Many<Animation> (groups[i] + "_", sizes[i], scenery.transform).Select (a => a.gameObject).ToArray ());

		GameObject daglo = Make ("Daglo");
		daglo.AddComponent<Rigidbody> ();
		daglo.AddComponent<DagloStay> ();
	}
}

// The host's part, which Unity plays for the game: builds the menu (scene 0) and the race
// (scene 1) from the project's classes, and runs frames for the steps read from standard input.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds each scene when the loop asks for it, and keeps the race's objects in static fields so
/// that Main and the tests can read them after a frame. Building scene 1 again overwrites every
/// field, while the menu leaves them as they were.
/// </summary>
public static class Sahneler {
	/// <summary>
	/// Chooses the driving script for the car, so it must be set before scene 1 is built.
	/// </summary>
	public static bool ikinciAraba;
	public static GameObject araba, zemin, parcacik;
	public static WheelCollider[] tekerler;
	public static Transform[] gorunenTekerler;
	public static GameObject[] kutular;
	public static Light isik;
	public static TextMesh yazi;

	/// <summary>
	/// Collider boxes stand in world space, so center is set to the same point as the object; the
	/// box spans merkez ± boyut/2. For example, the ground's center y of -0.5 and height of 1 give
	/// a span from -1 to 0.
	/// </summary>
	static GameObject Kutu(string ad, Vector3 merkez, Vector3 boyut, bool tetik) {
		GameObject g = new GameObject(ad);
		g.transform.position = merkez;
		Collider c = g.AddComponent<Collider>();
		c.center = merkez;
		c.size = boyut;
		c.isTrigger = tetik;
		return g;
	}

	/// <summary>
	/// Motor calls this with the scene number each time a scene loads. 0 builds only the menu
	/// object, and any other number builds the race.
	/// </summary>
	public static void Kur(int sahne) {
		if (sahne == 0) {
			GameObject menu = new GameObject("menu");
			menu.AddComponent<sahneGecis>();
			menu.AddComponent<admobReklam>();
			return;
		}
		// The ground's top is at height 0; the car's body is above its wheels.
		zemin = Kutu("zemin", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100), false);
		// The body spans heights 1.0 to 1.6.
		araba = Kutu("araba", new Vector3(0, 1.3f, 0), new Vector3(2, 0.6f, 4), false);
		araba.tag = "car";
		araba.AddComponent<Rigidbody>();
		// Front left, front right, back left, back right.
		tekerler = new WheelCollider[4];
		gorunenTekerler = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// Even i goes left (x -1) and i < 2 goes front (z 1.5). So i = 0 gives (-1, 0.6, 1.5),
			// front left, and i = 3 gives (1, 0.6, -1.5), back right.
			Vector3 yer = new Vector3(i % 2 == 0 ? -1 : 1, 0.6f, i < 2 ? 1.5f : -1.5f);
			GameObject c = new GameObject("teker " + i);
			c.transform.position = yer;
			tekerler[i] = c.AddComponent<WheelCollider>();
			tekerler[i].radius = 0.5f;
			tekerler[i].suspensionDistance = 0.2f;
			GameObject g = new GameObject("gorunen teker " + i);
			g.transform.position = yer;
			// The visible wheel is a separate object at the same point. Its suspansiyon script is
			// handed the collider, and the collider's own object gets no script.
			g.AddComponent<suspansiyon>().WheelCol = tekerler[i];
			gorunenTekerler[i] = g.transform;
		}
		// Created for both cars so that Main can print its active flag, but only the arackontrol
		// branch gives it a ParticleSystem.
		parcacik = new GameObject("parcacik");
		if (ikinciAraba) {
			carDriving k = araba.AddComponent<carDriving>();
			k.flWheel = tekerler[0]; k.frWheel = tekerler[1]; k.blWheel = tekerler[2]; k.brWheel = tekerler[3];
			k.onSolTeker = gorunenTekerler[0]; k.onSagTeker = gorunenTekerler[1];
			k.arkaSolTeker = gorunenTekerler[2]; k.arkaSagTeker = gorunenTekerler[3];
		} else {
			arackontrol k = araba.AddComponent<arackontrol>();
			k.FlWheel = tekerler[0]; k.FRWheel = tekerler[1]; k.BLWheel = tekerler[2]; k.BRWheel = tekerler[3];
			k.fl = gorunenTekerler[0]; k.fr = gorunenTekerler[1]; k.bl = gorunenTekerler[2]; k.br = gorunenTekerler[3];
			k.Lparticle = parcacik.AddComponent<ParticleSystem>();
			// The names let the recorded draws be told apart in the output.
			k.kadran = new Texture2D { name = "kadran" };
			k.pointer = new Texture2D { name = "pointer" };
		}
		isik = new GameObject("fren lambasi").AddComponent<Light>();
		isik.gameObject.AddComponent<isikKontrol>();
		// Four checkpoint boxes around the car, away from it.
		float[] yerler = { 0, 20, 0, -20 };
		kutular = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// x is yerler[i] and z is yerler[(i + 1) % 4], so boxes 1 to 4 sit at (0, 1, 20), (20,
			// 1, 0), (0, 1, -20) and (-20, 1, 0), clear of the car at the origin.
			kutular[i] = Kutu("check point " + (i + 1), new Vector3(yerler[i], 1, yerler[(i + 1) % 4]), new Vector3(4, 2, 4), true);
			kutular[i].AddComponent<checkPointKutu>();
		}
		GameObject yaziNesnesi = new GameObject("tur yazisi");
		yazi = yaziNesnesi.AddComponent<TextMesh>();
		yaziNesnesi.AddComponent<chekPointManager>();
	}
}

public static class Ornek {
	/// <summary>
	/// Rounds to two decimals. Adding 0 turns -0 into 0, so a negative zero prints as "0".
	/// </summary>
	static string S(float f) => (Math.Round(f, 2) + 0).ToString();
	static string V(Vector3 v) => "(" + S(v.x) + ", " + S(v.y) + ", " + S(v.z) + ")";

	// Each line is a step: NAME=V holds an input, rpm=R sets the wheels' rpm, enter=N makes the car
	// enter checkpoint box N, frames=N runs N frames (1 when not given).
	public static void Main(string[] args) {
		// Makes float.Parse and the printed numbers use a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Has to be set before the race is built, which happens later, when the menu loads level
		// 1.
		Sahneler.ikinciAraba = args.Length > 0 && args[0] == "carDriving";
		Motor.Baslat(Sahneler.Kur, 0);
		string[] adlar = { "FL", "FR", "BL", "BR" };
		string satir;
		while ((satir = Console.ReadLine()) != null) {
			int kare = 1;
			// Sampled before the line's steps, so rpm and enter on the menu are skipped; the race
			// arrays are null there before the first race.
			bool yaris = Application.loadedLevel == 1;
			foreach (string kelime in satir.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				string[] p = kelime.Split('=');
				float v = float.Parse(p[1]);
				// A fractional count is truncated, so frames=2.7 runs 2 frames.
				if (p[0] == "frames") kare = (int)v;
				else if (p[0] == "rpm") { if (yaris) foreach (WheelCollider t in Sahneler.tekerler) t.rpm = v; }
				else if (p[0] == "enter") { if (yaris) Sahneler.kutular[(int)v - 1].SendMessage("OnTriggerEnter", Sahneler.araba.GetComponent<Collider>()); }
				else Input.Tut(p[0], v);
			}
			// A scene load asked for during a frame happens at that frame's end, so the scene
			// printed below is already the new one.
			Motor.Kare(kare);
			// Time is the frame count times 0.02 s.
			Console.WriteLine("scene " + Application.loadedLevel + ", time " + S(Time.time));
			if (Application.loadedLevel != 1) continue;
			for (int i = 0; i < 4; i++) {
				WheelCollider t = Sahneler.tekerler[i];
				Console.WriteLine(adlar[i] + ": motor " + S(t.motorTorque) + ", brake " + S(t.brakeTorque) + ", steer " + S(t.steerAngle)
					+ ", stiffness " + S(t.sidewaysFriction.stiffness) + ", wheel at " + V(Sahneler.gorunenTekerler[i].position)
					+ " angles " + V(Sahneler.gorunenTekerler[i].localEulerAngles));
			}
			// Holds only the last frame's draws, because each frame clears the list before OnGUI.
			foreach (var c in GUI.cizimler)
				Console.WriteLine("draw " + c.doku.name + " at " + S(c.alan.x) + ", " + S(c.alan.y) + " " + S(c.alan.width) + "x" + S(c.alan.height) + ", angle " + S(c.aci));
			Console.WriteLine("particle effect " + (Sahneler.parcacik.active ? "on" : "off"));
			Console.WriteLine("brake light " + S(Sahneler.isik.intensity));
			Console.WriteLine("lap text: " + Sahneler.yazi.text);
		}
	}
}

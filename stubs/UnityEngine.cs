// Stand-in for the Unity engine, which can't be had here: not Unity, only what src/ calls and the
// engine's loop (Motor), which the host drives. No physics or rendering: the host sets wheel rpm
// and shows GUI.cizimler.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Time {
		public static float deltaTime => 0.02f;
		public static float time => Motor.kare * deltaTime;
	}

	public static class Screen {
		public static int width => 1024;
		public static int height => 768;
	}

	public static class Application {
		internal static int yuklenecek = -1;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { yuklenecek = index; }
	}

	public static class Input {
		internal static Dictionary<string, float> degerler = new Dictionary<string, float>();
		internal static Dictionary<string, int> basildigiKare = new Dictionary<string, int>();
		// The host holds the input at this value from the next frame on.
		public static void Tut(string ad, float deger) {
			if (deger != 0 && !GetButton(ad)) basildigiKare[ad] = Motor.kare + 1;
			degerler[ad] = deger;
		}
		public static float GetAxis(string ad) => degerler.TryGetValue(ad, out float d) ? d : 0;
		public static bool GetButton(string ad) => GetAxis(ad) != 0;
		public static bool GetButtonDown(string ad) => GetButton(ad) && basildigiKare[ad] == Motor.kare;
	}

	public class GameObject {
		public string name, tag;
		public bool active = true;
		public Transform transform;
		internal List<Component> bilesenler = new List<Component>();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Motor.nesneler.Add(this); }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			bilesenler.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => bilesenler.Find(c => c is T) as T;
		public void SendMessage(string methodName, object value) {
			foreach (Component c in bilesenler.ToArray()) Motor.Cagir(c, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Light light => GetComponent<Light>();
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position, localEulerAngles;
		// The stand-in turns no axes: up stays the world's up.
		public Vector3 up => new Vector3(0, 1, 0);
		public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }
	}

	public class MonoBehaviour : Component {
		internal bool basladi;
		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(IEnumerator routine) { Motor.Ilerlet(routine); }
	}

	public class WaitForSeconds {
		internal float saniye;
		public WaitForSeconds(float seconds) { saniye = seconds; }
	}

	// Its box (center, size) stands in world space.
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center, size;
	}

	public struct WheelFrictionCurve { public float stiffness; }

	// Has no box. rpm is set by the host.
	public class WheelCollider : Collider {
		public float motorTorque, brakeTorque, steerAngle, rpm, radius, suspensionDistance;
		public WheelFrictionCurve sidewaysFriction;
	}

	public class Rigidbody : Component { public Vector3 centerOfMass; }
	public class Light : Component { public float intensity; }
	public class TextMesh : Component { public string text; }
	public class ParticleSystem : Component { }
	public class Texture2D { public string name; }

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		// The nearest box of an active collider that the ray enters within distance; direction has length 1.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (GameObject g in Motor.nesneler)
				foreach (Component c in g.bilesenler) {
					if (!(c is Collider k) || k is WheelCollider || !g.active) continue;
					float[] m = { k.center.x, k.center.y, k.center.z }, s = { k.size.x, k.size.y, k.size.z };
					float giris = float.NegativeInfinity, cikis = float.PositiveInfinity;
					for (int i = 0; i < 3; i++) {
						float t1 = (m[i] - s[i] / 2 - o[i]) / d[i], t2 = (m[i] + s[i] / 2 - o[i]) / d[i];
						giris = Math.Max(giris, Math.Min(t1, t2));
						cikis = Math.Min(cikis, Math.Max(t1, t2));
					}
					// A ray that starts inside the box (giris < 0) does not hit it.
					if (giris >= 0 && giris <= cikis && giris <= distance) {
						distance = giris;
						hitInfo.point = origin + direction * giris;
						hitInfo.collider = k;
					}
				}
			return hitInfo.collider != null;
		}
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { GUI.kose = new Vector2(screenRect.x, screenRect.y); }
		public static void EndArea() { GUI.kose = new Vector2(0, 0); }
	}

	public static class GUIUtility {
		// Later draws are recorded turned by the angle.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.aci += angle; }
	}

	public static class GUI {
		internal static Vector2 kose;
		internal static float aci;
		// The frame's draws, for the host to show.
		public static List<(Texture2D doku, Rect alan, float aci)> cizimler = new List<(Texture2D, Rect, float)>();
		public static void DrawTexture(Rect position, Texture2D image) {
			cizimler.Add((image, new Rect(position.x + kose.x, position.y + kose.y, position.width, position.height), aci));
		}
	}

	// The engine's loop, driven by the host.
	public static class Motor {
		internal static int kare;
		internal static List<GameObject> nesneler = new List<GameObject>();
		static List<(IEnumerator rutin, float zaman)> bekleyen = new List<(IEnumerator, float)>();
		static Action<int> kurucu;

		// Starts anew (input, time, scene) in the scene given, built by sahneKurucu as each scene is.
		public static void Baslat(Action<int> sahneKurucu, int sahne) {
			kurucu = sahneKurucu;
			kare = 0;
			Input.degerler.Clear();
			Yukle(sahne);
		}

		static void Yukle(int sahne) {
			nesneler.Clear();
			bekleyen.Clear();
			GUI.cizimler.Clear();
			Application.yuklenecek = -1;
			Application.loadedLevel = sahne;
			kurucu(sahne);
		}

		public static void Kare(int adet = 1) {
			for (int n = 0; n < adet; n++) {
				kare++;
				List<MonoBehaviour> davranislar = new List<MonoBehaviour>();
				foreach (GameObject g in nesneler.ToArray())
					if (g.active) davranislar.AddRange(g.bilesenler.OfType<MonoBehaviour>());
				foreach (MonoBehaviour b in davranislar)
					if (!b.basladi) { b.basladi = true; Cagir(b, "Start"); }
				foreach (MonoBehaviour b in davranislar) if (b.active) Cagir(b, "Update");
				List<(IEnumerator rutin, float zaman)> simdiki = bekleyen;
				bekleyen = new List<(IEnumerator, float)>();
				foreach (var r in simdiki)
					if (Time.time >= r.zaman - 0.0001f) Ilerlet(r.rutin);
					else bekleyen.Add(r);
				GUI.cizimler.Clear();
				foreach (MonoBehaviour b in davranislar) {
					GUI.kose = new Vector2(0, 0);
					GUI.aci = 0;
					if (b.active) Cagir(b, "OnGUI");
				}
				if (Application.yuklenecek >= 0) Yukle(Application.yuklenecek);
			}
		}

		// Runs a coroutine to its next yield; after WaitForSeconds(s) it waits s seconds of game time.
		internal static void Ilerlet(IEnumerator rutin) {
			if (rutin.MoveNext()) bekleyen.Add((rutin, Time.time + ((rutin.Current as WaitForSeconds)?.saniye ?? 0)));
		}

		// As Unity does, finds a script's methods by name, private ones too.
		internal static void Cagir(Component c, string ad, params object[] degerler) {
			c.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, degerler);
		}
	}
}

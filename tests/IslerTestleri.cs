/*
 * Each test resets the loop and builds a scene with Kur, holds inputs with Input.Tut or sets wheel
 * rpm directly, runs frames with Motor.Kare, and then reads the objects kept in Sahneler or the
 * draws in GUI.cizimler. A held input counts only from the next frame on, so every input-driven
 * assertion follows at least one Kare.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The jobs of ../shared/JOBS.md, run as the start runs them: example/'s scenes, the stand-in's loop.
// They share the stand-in's static state, so they stay in one class, which runs one test at a time.
public class IslerTestleri {
	/// <summary>
	/// These read the arrays of the race built most recently.
	/// </summary>
	static WheelCollider[] T => Sahneler.tekerler;
	static Transform[] G => Sahneler.gorunenTekerler;

	/// <summary>
	/// checkPoint is static and is not reset by Motor.Baslat, so it is cleared here to keep laps
	/// from carrying over between tests. rpm is set only after building because new colliders start
	/// at 0.
	/// </summary>
	static void Kur(int sahne, float rpm = 0, bool ikinciAraba = false) {
		Sahneler.ikinciAraba = ikinciAraba;
		chekPointManager.checkPoint = 0;
		Motor.Baslat(Sahneler.Kur, sahne);
		if (sahne == 1) foreach (WheelCollider t in T) t.rpm = rpm;
	}

	/// <summary>
	/// Sends boxes 1, 2, 3, 4, 1, … in turn without running a frame, so kez = 8 goes around twice.
	/// </summary>
	static void Gir(int kez, GameObject nesne) {
		for (int i = 0; i < kez; i++) Sahneler.kutular[i % 4].SendMessage("OnTriggerEnter", nesne.GetComponent<Collider>());
	}

	[Fact]
	public void MenuFire1IleYarisiAcar() {
		Kur(0);
		Motor.Kare();
		Input.Tut("Fire1", 1);
		// Nothing changes until a frame runs. The load asked for in the next frame is applied at
		// its end.
		Assert.Equal(0, Application.loadedLevel);
		Motor.Kare();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ReklamBannerVeBirSaniyeSonraBirGecis() {
		StringWriter cikti = new StringWriter();
		TextWriter eski = Console.Out;
		// AdMob prints to the console, so output is captured here.
		Console.SetOut(cikti);
		Kur(0);
		// 50 frames are 1.0 s of game time, and the interstitial is expected only on the 51st.
		Motor.Kare(50);
		Assert.Contains("banner SMART_BANNER at TOP_CENTER", cikti.ToString());
		Assert.DoesNotContain("interstitial", cikti.ToString());
		Motor.Kare();
		Assert.Contains("interstitial shown", cikti.ToString());
		Motor.Kare(150);
		Console.SetOut(eski);
		// Two pieces means exactly one interstitial over all 201 frames.
		Assert.Equal(2, cikti.ToString().Split("interstitial").Length);
	}

	[Fact]
	public void YarisArabasiSurerVeOnTekerlerDireksiyonuGosterir() {
		Kur(1, 600);
		// Stops the front right collider, which is why its visible wheel is expected not to spin.
		T[1].rpm = 0;
		Input.Tut("Vertical", 1);
		Input.Tut("Horizontal", 1);
		Motor.Kare(2);
		foreach (WheelCollider t in T) Assert.Equal(115, t.motorTorque);
		Assert.Equal(15, T[0].steerAngle);
		Assert.Equal(15, G[0].localEulerAngles.y);
		Assert.Equal(15, G[1].localEulerAngles.y);
		// Each front wheel spins with its own collider's rpm.
		Assert.NotEqual(0, G[0].localEulerAngles.x);
		Assert.Equal(0, G[1].localEulerAngles.x);
	}

	[Fact]
	public void KadranIgnesiHizlaDoner() {
		Kur(1, 600);
		Motor.Kare();
		Assert.Equal("kadran", GUI.cizimler[0].doku.name);
		Assert.Equal("pointer", GUI.cizimler[1].doku.name);
		// The pointer's rect is the screen's 1024x768 less 256 on each side.
		Assert.Equal(new Rect(768, 512, 256, 256), GUI.cizimler[1].alan);
		Assert.Equal(30 + 1.4 * Math.PI * 36, GUI.cizimler[1].aci, 2);
	}

	[Fact]
	public void IkinciArabaSurer() {
		Kur(1, 600, true);
		Input.Tut("Vertical", 1);
		Input.Tut("Horizontal", 1);
		Motor.Kare();
		Assert.Equal(new Vector3(0, -0.1f, -0.1f), Sahneler.araba.GetComponent<Rigidbody>().centerOfMass);
		foreach (WheelCollider t in T) Assert.Equal(750, t.motorTorque);
		Assert.Equal(25, T[1].steerAngle);
	}

	[Fact]
	public void TekerlerZeminUstundeDurur() {
		Kur(1);
		Motor.Kare();
		// Expected to rest one radius, 0.5, above the ground's top at 0.
		foreach (Transform g in G) Assert.Equal(0.5, g.position.y, 3);
	}

	[Fact]
	public void DortGirisBirTurSekizGirisMenu() {
		Kur(1);
		Gir(4, Sahneler.araba);
		Motor.Kare();
		Assert.Equal("Check Point 0 Lap 1", Sahneler.yazi.text);
		// After a lap, four more entries are expected to send the game back to the menu.
		Gir(4, Sahneler.araba);
		Motor.Kare();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void FrenLambasiYanarVeSoner() {
		Kur(1);
		Input.Tut("Jump", 1);
		// Fifty frames are 1 s of game time.
		Motor.Kare(50);
		Assert.Equal(0.8, Sahneler.isik.intensity, 3);
		Motor.Kare(10);
		Assert.Equal(0.8, Sahneler.isik.intensity, 3);
		Input.Tut("Jump", 0);
		Motor.Kare(50);
		Assert.Equal(0, Sahneler.isik.intensity);
	}

	[Fact]
	public void YarisArabasiBosaDururkenFrenler() {
		Kur(1, 600);
		Motor.Kare(2);
		// The order is FL, FR, BL, BR: fronts at 30 and rears at 15.
		Assert.Equal(new float[] { 30, 30, 15, 15 }, Array.ConvertAll(T, t => t.brakeTorque));
		// Reversing, or part throttle, drives without the coasting brake.
		Input.Tut("Vertical", -1);
		foreach (WheelCollider t in T) t.rpm = -600;
		Motor.Kare();
		Assert.Equal(0, T[2].brakeTorque);
		Input.Tut("Vertical", 0.5f);
		foreach (WheelCollider t in T) t.rpm = 600;
		Motor.Kare();
		Assert.Equal(0, T[2].brakeTorque);
	}

	// Speeds 56.5, 113.1, 169.6 and 226.2: the four steering bands; at 200 or more no torque.
	[Theory]
	[InlineData(300, 20, 115)]
	[InlineData(600, 15, 115)]
	[InlineData(900, 10, 115)]
	[InlineData(1200, 5, 0)]
	public void YarisArabasiHizaGoreDireksiyonVeTork(float rpm, float direksiyon, float tork) {
		Kur(1, rpm);
		Input.Tut("Vertical", 1);
		Input.Tut("Horizontal", 1);
		Motor.Kare();
		Assert.Equal(direksiyon, T[1].steerAngle);
		Assert.Equal(tork, T[2].motorTorque);
		Assert.Equal(tork == 0, Sahneler.parcacik.active);
	}

	[Fact]
	public void YarisArabasiElFreniVeDrift() {
		Kur(1, 600);
		Input.Tut("Vertical", 1);
		Input.Tut("Jump", 1);
		Motor.Kare();
		Assert.Equal(new float[] { 120, 120, 30, 30 }, Array.ConvertAll(T, t => t.brakeTorque));
		Assert.Equal(0.0001f, T[2].sidewaysFriction.stiffness);
		Assert.Equal(0.0001f, T[3].sidewaysFriction.stiffness);
		Input.Tut("Jump", 0);
		Motor.Kare();
		Assert.Equal(0, T[0].brakeTorque);
		Assert.Equal(0.05f, T[2].sidewaysFriction.stiffness);
		// Let go while coasting: the coasting brake stays and rear grip comes back.
		Input.Tut("Jump", 1);
		Motor.Kare();
		Input.Tut("Vertical", 0);
		Input.Tut("Jump", 0);
		Motor.Kare();
		Assert.Equal(new float[] { 30, 30, 15, 15 }, Array.ConvertAll(T, t => t.brakeTorque));
		Assert.Equal(0.05f, T[3].sidewaysFriction.stiffness);
	}

	[Fact]
	public void IkinciArabaElFreniYalnizBosaGiderken() {
		Kur(1, 600, true);
		Input.Tut("Jump", 1);
		Motor.Kare();
		Assert.Equal(200, T[0].brakeTorque);
		Assert.Equal(0.0001f, T[2].sidewaysFriction.stiffness);
		Input.Tut("Vertical", 1);
		Motor.Kare();
		Assert.Equal(0, T[0].brakeTorque);
		Assert.Equal(0.05f, T[2].sidewaysFriction.stiffness);
	}

	[Fact]
	public void ArabaOlmayanGirisSayilmaz() {
		Kur(1);
		// The ground is not the car, so no entry counts. Entries are counted as they are sent,
		// with no frame run.
		Gir(4, Sahneler.zemin);
		Assert.Equal(0, chekPointManager.checkPoint);
	}

	[Fact]
	public void SuspansiyonTetikUstundeKalirZeminYoksaSarkar() {
		Kur(1);
		Collider kutu = Sahneler.kutular[0].GetComponent<Collider>();
		// Moves box 1 under the front left wheel, spanning heights 0.1 to 0.3. The ray still hits
		// it although it is a trigger.
		kutu.center = new Vector3(-1, 0.2f, 1.5f);
		kutu.size = new Vector3(1, 0.2f, 1);
		// Disabled objects are skipped by Physics.Raycast.
		Sahneler.zemin.active = false;
		Motor.Kare();
		// The box's top at 0.3 plus radius 0.5 would put the wheel at 0.8, but it is expected to
		// stay at 0.6, the collider's height. The back right wheel has no ground under it and is
		// expected to drop by the suspension distance, 0.2.
		Assert.Equal(0.6, G[0].position.y, 3);
		Assert.Equal(0.4, G[3].position.y, 3);
	}
}

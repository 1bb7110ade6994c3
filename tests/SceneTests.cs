/*
 * Checks the scene through the same commands Main accepts: xUnit makes a new instance, and so a
 * fresh Scene, for each test, which then issues command lines and asserts on component state.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine's state is global.
public class SceneTests {
	Scene s = new Scene();

	void Run (params string[] lines) {
		foreach (string l in lines) s.Run(l);
	}

	static void Near (float x, float y, float z, Vector3 v) => Assert.True(Vector3.Distance(v, new Vector3(x, y, z)) < 0.01f);

	static TankProjectile[] Shots () => Object.FindObjectsOfType<TankProjectile>();

	[Fact]
	public void Trail () {
		Run("mouse 640 480");
		Assert.True(s.follower.Trail.Emit);
		// The top-right screen corner at depth d in front of the camera is (0.57735·d·4/3,
		// 0.57735·d); d = 0.31 gives (0.24, 0.18) and z = -10 + 0.31.
		Near(0.24f, 0.18f, -9.69f, s.follower.transform.position);
		Run("release");
		Assert.False(s.follower.Trail.Emit);
	}

	[Fact]
	public void Pitch () {
		Assert.InRange(s.sound.pitch, 0.8f, 1.2f);
		Assert.NotEqual(s.sound.pitch, new Scene().sound.pitch);
	}

	[Fact]
	public void Fire () {
		Run("space");
		Near(0, 1, 0, Shots()[0].transform.position);
		Run("space");
		Assert.Single(Shots());
	}

	[Fact]
	public void Projectile () {
		Run("space", "wait 0.5");
		// 32 frames of 1/64 s at Speed 10 along the nozzle's +x from (0, 1, 0) gives (5, 1, 0).
		Near(5, 1, 0, Shots()[0].transform.position);
		Run("wait 0.6");
		Assert.Empty(Shots());
	}

	[Fact]
	public void Volume () {
		float v = new System.Random().Next(1, 99) / 100f;
		Run("music " + v, "sfx " + v / 2);
		Assert.Equal(v / 2, PlayerPrefs.GetFloat("SFX"));
		Assert.Equal(v, new Scene().music.GetComponent<UISlider>().value);
	}

	[Fact]
	public void HandOff () {
		Run("wait 0.4");
		Assert.Same(s.ball.Alemaes[0], s.ball.boleiro);
		Run("wait 0.4");
		Assert.Same(s.ball.Alemaes[0], s.ball.boleiro);
	}

	[Fact]
	public void Touch () {
		s.ball.Alemaes[1].speedLimit = 1;
		Run("touch");
		Assert.False(s.cf.BarreiraEsperaChuteBrasil.activeSelf);
		// Speed 6 halves to 3 for the first, while the second, preset to 1, must keep its limit.
		Assert.Equal(3, s.ball.Alemaes[0].speedLimit);
		Assert.Equal(1, s.ball.Alemaes[1].speedLimit);
	}

	[Fact]
	public void Pass () {
		Run("pass 1", "wait 0.3");
		Assert.InRange(s.ball.InsideObject.transform.localPosition.y, 3, 4);
		Run("wait 0.3");
		Near(5, 0, 20, s.ball.transform.position);
		Near(0, 0, 0, s.ball.rigidbody.velocity); // it ends low, so SanityCheck leaves it
	}

	[Fact]
	public void Shot () {
		Run("shoot");
		Assert.False(s.ball.rigidbody.isKinematic);
		Run("kick", "wait 1.8");
		Near(0, 2, 50, s.ball.transform.position);
		Near(0, 7, 7, s.ball.rigidbody.velocity);
		Run("ball 0 40", "shoot");
		Assert.True(s.ball.rigidbody.isKinematic);
	}

	// The rules the jobs rest on.
	[Theory]
	[InlineData(40, 2, 0.5f)]
	[InlineData(30, 2, 1.2f)]
	[InlineData(10, 7, 1.6f)]
	[InlineData(-10, 12, 1.8f)]
	[InlineData(-30, 16, 2)]
	public void PulaHeightAndTime (float z, float height, float time) {
		// Waits 0.12 s plus half the flight time; for z = 40 that is 0.37 s, rounded to 24 frames,
		// and the height must lie within 5% below the peak.
		Run("ball 0 " + z, "kick", "wait " + (0.12f + time / 2));
		Assert.InRange(s.ball.InsideObject.transform.localPosition.y, height * 0.95f, height);
	}

	[Fact]
	public void HandOffTie () {
		// The ball is 5.59 from both (5, 0, 20) and (10, 0, 30), so this pins which one wins a
		// tie.
		Run("ball 7.5 25", "wait 0.4");
		Assert.Same(s.ball.Alemaes[1], s.ball.TocaPra);
		Assert.Same(s.ball.Alemaes[2], s.ball.boleiro);
	}
}

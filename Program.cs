/*
 * Builds a fixed scene of game objects and wired components, then drives it from standard input
 * one command per line. The constructor resets the engine's global state, creates and links the
 * objects, and runs one frame so active scripts get Start before any command. Run reads a command
 * word and up to two numbers, changes input state or calls a method on the ball, advances fixed
 * frames and returns a one-line summary.
 */
using System.Linq;
using UnityEngine;

// The Unity player's part: builds the scene as the inspector would and runs frames for typed commands.
public class Scene {
	/// <summary>
	/// A power of two, so Time.time adds up exactly; one second of waiting is 64 frames.
	/// </summary>
	const float dt = 1 / 64f;
	public CameraFollow cf;
	public MouseFollower follower;
	public AudioSource sound;
	public VolumeMusicSlider music, sfx;
	public PulaProGol ball;

	/// <summary>
	/// Awake runs inside AddComponent, so any field set after this call is still unset when Awake
	/// runs.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	public Scene () {
		// Clears registered scripts, pending coroutines and time, so a second Scene, as the tests
		// make, stops updating the first one's objects.
		Player.Load();
		Camera.main = Add<Camera>("Main Camera");
		Camera.main.transform.position = new Vector3(0, 0, -10);
		cf = Camera.main.gameObject.AddComponent<CameraFollow>();
		cf.BarreiraEsperaChuteBrasil = new GameObject("Barreira");
		follower = Add<MouseFollower>("Follower");
		follower.Trail = follower.gameObject.AddComponent<PigeonCoopToolkit.Effects.Trails.Trail>();
		PitchShifter pitch = Add<PitchShifter>("Pitch");
		pitch.src = sound = pitch.gameObject.AddComponent<AudioSource>();
		pitch.pitchRange = new PigeonCoopToolkit.Utillities.Range { Min = 0.8f, Max = 1.2f };
		TankWeaponController tank = Add<TankWeaponController>("Tank");
		tank.gameObject.AddComponent<Animation>().length = 0.5f;
		tank.Nozzle = new GameObject("Nozzle").transform;
		tank.Nozzle.position = new Vector3(0, 1, 0);
		// A 90 degree turn about y, so Transform.forward gives (1, 0, 0) for the nozzle.
		tank.Nozzle.rotation = new Quaternion { y = 0.70710677f, w = 0.70710677f };
		TankProjectile shot = tank.ProjectilePrefab = Add<TankProjectile>("Projectile");
		// Inactive, so frames skip it and FindObjectsOfType leaves it out of the shot count.
		shot.gameObject.SetActive(false);
		shot.Speed = 10;
		shot.Lifetime = 1;
		music = Add<UISlider>("Music").gameObject.AddComponent<VolumeMusicSlider>();
		music.isMusic = true;
		sfx = Add<UISlider>("SFX").gameObject.AddComponent<VolumeMusicSlider>();
		narracao nar = Add<narracao>("Narracao");
		nar.src = nar.gameObject.AddComponent<AudioSource>();
		nar.clips = new[] { new AudioClip { name = "NarChute" } };
		ball = Add<PulaProGol>("Ball");
		ball.gameObject.AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<Collider>();
		ball.OutsideObject = ball.gameObject;
		ball.InsideObject = new GameObject("Inside");
		ball.InsideObject.transform.parent = ball.transform;
		ball.GolDoBrasil = new GameObject("GolDoBrasil");
		ball.GolDoBrasil.transform.position = new Vector3(0, 2, 50);
		ball.Alemaes = new AlemaoAI[3];
		for (int i = 0; i < 3; i++) {
			AlemaoAI a = ball.Alemaes[i] = Add<AlemaoAI>("Alemao" + i);
			a.transform.position = new Vector3(5 * i, 0, 10 * i + 10);
			a.speed = 6;
			a.bola = ball;
		}
		ball.boleiro = ball.Alemaes[2];
		Player.Frame(dt);
	}

	public string Run (string line) {
		// The padding fills absent numbers with zeros, so "space" reads as space 0 0; extra words
		// are ignored and an unknown word just runs one frame.
		string[] w = (line + " 0 0").Split(' ');
		float a = float.Parse(w[1]), b = float.Parse(w[2]);
		int frames = 1;
		VolumeMusicSlider slider = w[0] == "music" ? music : sfx;
		switch (w[0]) {
			case "mouse": Input.mouseHeld = true; Input.mousePosition = new Vector3(a, b, 0); break;
			case "release": Input.mouseHeld = false; break;
			// Input.down is cleared at the end of each frame, so the key counts as down for the
			// first frame only.
			case "space": Input.down.Add("Space"); break;
			// Rounds to whole frames: 0.4 s is 25.6 + 0.5, so 26 frames, while "wait 0" runs none.
			case "wait": frames = (int)(a / dt + 0.5f); break;
			case "music":
			case "sfx": slider.GetComponent<UISlider>().value = a; slider.UpdatePPrefs(); break;
			case "ball": ball.transform.position = new Vector3(a, 0, b); break;
			case "touch": ball.BrasilTocouAgora(); break;
			case "pass": ball.PassaPraTras(ball.Alemaes[(int)a].gameObject); break;
			case "shoot": ball.DistanceBasedPula(); break;
			case "kick": ball.Pula(); break;
		}
		for (int i = 0; i < frames; i++)
			Player.Frame(dt);
		TankProjectile[] shots = Object.FindObjectsOfType<TankProjectile>();
		return $"t={Time.time:F2} emit={follower.Trail.Emit} at {follower.transform.position} pitch={sound.pitch:F2} shots={shots.Length} {shots.LastOrDefault()?.transform.position} ball={ball.transform.position} inner={ball.InsideObject.transform.localPosition.y:F2} v={ball.rigidbody.velocity} boleiro={ball.boleiro.gameObject.name} barrier={cf.BarreiraEsperaChuteBrasil.activeSelf} limits={string.Join(",", ball.Alemaes.Select(x => x.speedLimit))}";
	}

	static void Main () {
		Scene scene = new Scene();
		for (string line; (line = System.Console.ReadLine()) != null;)
			System.Console.WriteLine(scene.Run(line));
	}
}

/*
 * Every 0.35 s the ball finds the nearest AlemaoAI other than boleiro and stores it in TocaPra. It
 * calls ViraBoleiro on that one when it is strictly closer than boleiro. Pula and PassaPraTras set
 * lobHeight and lobTime, then start a coroutine that freezes the rigidbody and tweens
 * OutsideObject straight to a target while InsideObject rises and falls locally. After lobTime the
 * coroutine restores physics and runs SanityCheck. BrasilTocouAgora hides the CameraFollow
 * barrier, sets BrasilTocou and calls HalfSpeed on each AlemaoAI whose speedLimit is 0.
 */
using UnityEngine;
using System.Collections;

public class PulaProGol : MonoBehaviour {
	public GameObject OutsideObject;	// Soccerball
	public GameObject InsideObject;  	// Holds its animation frame last state
	private float lobHeight;		// How High Should it kick?
	private float lobTime;
	public GameObject GolDoBrasil;
	private Rigidbody rb;

	public GameObject TempTarget;
	public AlemaoAI boleiro;
	public AlemaoAI[] Alemaes;
	public AlemaoAI TocaPra;
	public GameObject[] RandomPlaces;

	public GameObject[] SpotsPraAtacantes;
	
	

	float timeAlemaoSearch;
	[HideInInspector] public bool BrasilTocou = false;
	public GameObject UltimoBrasileiroTocado;

	private CameraFollow cf;


	// Use this for initialization
	void Start () {
		// BrasilTocouAgora reads cf, so it must not be called before Start has run.
		cf = Camera.main.GetComponent<CameraFollow> ();


		timeAlemaoSearch = Time.time;
		BrasilTocou = false;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Grab"))
		{
		}
		// With the last search at 2.0 s, the next one runs on the first frame after 2.35 s.
		if(timeAlemaoSearch+0.35f < Time.time)
		{
			AchaAlemao();
			timeAlemaoSearch = Time.time;
		}
	}



	public void BrasilTocouAgora()
	{

		cf.BarreiraEsperaChuteBrasil.SetActive(false);
		BrasilTocou = true;
		foreach (AlemaoAI a in Alemaes) {
			if(a.speedLimit==0)
				a.HalfSpeed();

		}
	}


	public void AchaAlemao()
	{
		// The search starts at 10000, so only an AlemaoAI closer than that can win; if none does,
		// TocaPra becomes null and ChecaCandidatoMelhor returns early.
		float dist = 10000;
		AlemaoAI AlemaoZoado = null;
		foreach(AlemaoAI a in Alemaes)
		{
			// The strict comparison keeps the earlier array entry on a tie.
			if(boleiro!= a && dist > Vector3.Distance(transform.position, a.gameObject.transform.position))
			{
				AlemaoZoado = a;
				dist = Vector3.Distance(transform.position, a.gameObject.transform.position);
			}
		}
		TocaPra = AlemaoZoado;
		ChecaCandidatoMelhor();
	}

	public void ChecaCandidatoMelhor()
	{
		if(!boleiro || !TocaPra )
			return;

		float distBoleiro = Vector3.Distance(transform.position, boleiro.gameObject.transform.position);
		float distTocaPra = Vector3.Distance(transform.position, TocaPra.gameObject.transform.position);
		if(distBoleiro > distTocaPra)
		{
			TocaPra.ViraBoleiro();
		}
	}
	

	public void PassaPraTras(GameObject tgt)
	{
		TempTarget = tgt;
		
		lobHeight = 4;
		lobTime = 0.5f;

		StartCoroutine (PassaPraTras ());
	}

	public void DistanceBasedPula()
	{
		float dist = Vector3.Distance(transform.position, GolDoBrasil.transform.position);
		// The ball is only lobbed within 15 units of GolDoBrasil, where Pula always picks its
		// shortest band (height 2, time 0.5).
		if(dist<15)
		{
			Pula();
		}
	}

	public void Pula()
	{
		float dist = Vector3.Distance(transform.position, GolDoBrasil.transform.position);
		narracao.inst.TocaNarracao ("NarChute");
		lobHeight = 8;
		lobTime = 1;

		// Bands are checked in order; e.g. dist 40 fails the 18 and 30 tests and gets height 7,
		// time 1.6.
		if(dist < 18)
		{
			lobHeight = 2;
			lobTime = 0.5f;
		}
		else if(dist < 30)
		{
			lobHeight = 2;
			lobTime = 1.2f;
		}
		else if(dist < 55)
		{
			lobHeight = 7;
			lobTime = 1.6f;
		}
		else if(dist < 70)
		{
			lobHeight = 12;
			lobTime = 1.8f;
		}
		else 
		{
			lobHeight = 16;
			lobTime = 2;
		}
		
		StartCoroutine (JumpToPlace ());
	}
	
	IEnumerator PassaPraTras(){
		rb = rigidbody;
		rb.isKinematic = true;
		rb.useGravity = false;
		
		yield return new WaitForSeconds (0.05f);
		this.collider.enabled = false;
		
		
		Vector3 EndPosition = TempTarget.transform.position;
		// InsideObject climbs to lobHeight in the first half of lobTime and, through the delay,
		// drops back to local 0 in the second half, while OutsideObject moves linearly the whole
		// time; e.g. lobTime 1.6 peaks at 0.8 s.
		iTween.MoveTo (InsideObject, iTween.Hash ("y", lobHeight, "islocal", true, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad, "onComplete", "ValidMove"));
		iTween.MoveTo (InsideObject, iTween.Hash("y", 0, "islocal", true, "time", lobTime/2, "delay", lobTime/2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo (OutsideObject, iTween.Hash("position",EndPosition, "time", lobTime, "easeType", iTween.EaseType.linear, "onComplete", "CompletedMove"));
		
		yield return new WaitForSeconds (lobTime);
		this.collider.enabled = true;
		rb.isKinematic = false;
		rb.useGravity = true;
		
		SanityCheck ();

		
	}
	
	IEnumerator JumpToPlace(){
		rb = rigidbody;
		rb.isKinematic = true;
		rb.useGravity = false;
		
		yield return new WaitForSeconds (0.1f);
		this.collider.enabled = false;
		
		
		Vector3 EndPosition = GolDoBrasil.transform.position;
		iTween.MoveTo (InsideObject, iTween.Hash ("y", lobHeight, "islocal", true, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad, "onComplete", "ValidMove"));
		iTween.MoveTo (InsideObject, iTween.Hash("y", 0, "islocal", true, "time", lobTime/2, "delay", lobTime/2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo (OutsideObject, iTween.Hash("position",EndPosition, "time", lobTime, "easeType", iTween.EaseType.linear, "onComplete", "CompletedMove"));
		
		
		yield return new WaitForSeconds (lobTime);
		this.collider.enabled = true;
		rb.isKinematic = false;
		rb.useGravity = true;
		
		SanityCheck();
		


	}

	void SanityCheck()
	{
		if(transform.position.y < 1.5f)
		{
			return;
		}

		// The direction is normalized first and then y is replaced by 1, e.g. (0.6,0,0.8) becomes
		// (0.6,1,0.8); scaled by 7, it is added straight to the velocity.
		Vector3 SpeedSanity = (GolDoBrasil.transform.position - transform.position).normalized;
		SpeedSanity.y = 1;
		
		rb.AddForce (SpeedSanity * 7,ForceMode.VelocityChange);
	}
}

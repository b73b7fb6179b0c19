/*
 * Keeps one persistent set of game audio sources and offers play and stop calls for each one. Four
 * engine sources are started and stopped together. While they are on, Update sets their pitch and
 * volume from CurentSpeed as a share of MAXSPEED and from IsACCELARATING. Callers set those two
 * fields.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	public AudioSource BackGroundSound;
	public AudioSource BTSound;
	public AudioSource playarea1;

	public AudioSource girl;
	public AudioSource man;

	public AudioSource HighAcc;
	public AudioSource LowAcc;
	public AudioSource HighDicc;
	public AudioSource LowDicc;
	public AudioSource PointCollect;

	private static BGSound instance = null;

	public static BGSound Instance
	{
		get { return instance; }
	}

	bool EngineSoundOnOff;

	public float CurentSpeed;

	public int MAXSPEED = 270;

	public bool IsACCELARATING;

	void Awake()
	{
		// A copy that arrives with a later scene destroys itself, so the first instance and its
		// sources survive scene loads.
		if (instance != null && instance != this) 
		{
			Destroy(this.gameObject);
			return;
		} 
		else 
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	void Start () 
	{
		// Doppler stays off until StartCarEngineSound turns it on, and StopCarEngineSound turns it
		// off again.
		HighAcc.minDistance = 5;
		LowAcc.minDistance = 5;
		HighDicc.minDistance = 5;
		LowDicc.minDistance = 5;

		HighAcc.dopplerLevel = 0;
		LowAcc.dopplerLevel = 0;
		HighDicc.dopplerLevel = 0;
		LowDicc.dopplerLevel = 0;
	}
	void Update()
	{
		if(EngineSoundOnOff==true)
		{
			// The low sources' pitch rises five times faster than the high ones; for example,
			// speed 54 with MAXSPEED 270 gives ratio 0.2, low pitch 1.0, high pitch 0.2, HighAcc
			// volume 0.2 and HighDicc volume 0.8.
			LowAcc.pitch = (CurentSpeed/MAXSPEED)*5;
			LowDicc.pitch = (CurentSpeed/MAXSPEED)*5;

			HighAcc.pitch = CurentSpeed/MAXSPEED;
			HighDicc.pitch = CurentSpeed/MAXSPEED;

			HighAcc.volume = CurentSpeed/MAXSPEED;
			HighDicc.volume = 1-(CurentSpeed/MAXSPEED);

			if(IsACCELARATING==true)
			{
				// MAXSPEED/5 is integer division (54 for 270); above that speed the low volumes
				// keep their last values instead of being updated.
				if(CurentSpeed <= MAXSPEED/5)
				{
					LowAcc.volume = CurentSpeed/(MAXSPEED/5);
					LowDicc.volume = 1-(CurentSpeed/(MAXSPEED/5));
				}
			}
			else
			{
				// When not accelerating, both low sources go silent while the high pair keeps its
				// speed-based crossfade.
				LowAcc.volume = 0;
				LowDicc.volume = 0;
			}
		}
	}

	/**************************************************************************************/
	public void CharacteManON()
	{
		man.Play ();
	}
	public void CharacteGirlON()
	{
		girl.Play ();
	}
	/**************************************************************************************/
	public void CPPlay()
	{
		PointCollect.Play ();
	}
	public void bgPlay()
	{
		BackGroundSound.Play ();
	}
	public void bgStop()
	{
		BackGroundSound.Stop ();
	}

	public void playAreaPlay()
	{
		playarea1.Play ();
	}
	public void playAreaStop()
	{
		playarea1.Stop ();
	}
	public void BTEffect()
	{
		BTSound.Play ();
	}

	public void StartCarEngineSound()
	{
		HighAcc.dopplerLevel = 1;
		LowAcc.dopplerLevel = 1;
		HighDicc.dopplerLevel = 1;
		LowDicc.dopplerLevel = 1;
		HighAcc.Play();
		LowAcc.Play();
		HighDicc.Play();
		LowDicc.Play();

		EngineSoundOnOff = true;
	}

	public void StopCarEngineSound()
	{
		HighAcc.dopplerLevel = 0;
		LowAcc.dopplerLevel = 0;
		HighDicc.dopplerLevel = 0;
		LowDicc.dopplerLevel = 0;
		HighAcc.Stop();
		LowAcc.Stop();
		HighDicc.Stop();
		LowDicc.Stop();

		EngineSoundOnOff = false;
	}
}

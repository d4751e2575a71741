/*
 * Drives a three-lane runner character. Keys or a mouse drag become lane changes, jumps and rolls,
 * and FixedUpdate turns these into fixed per-step translations with lane snapping at x = -5, 0 and
 * 5. Trigger contacts collect items, start timed modes (rage, surfing, the plane, a high launch)
 * or count mistakes. A second side hit within the mistake window, an unprotected head-on hit or a
 * fall ends the run through GameManager. The modes share flags such as isRaging, isSurfig and
 * isOnPlane, each ended by a coroutine timer, and entering one tears down the others.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace VacuumShaders.CurvedWorld
{
	[AddComponentMenu("VacuumShaders/Curved World/Example Scenes Scripts/Player")]

	public class Player : MonoBehaviour {
public enum SIDE { Left, Center, Right }
	private const float axAngleRange = 45.0f; // The maximum rotation difference to consider swiping on the X,Y axises
	private const float mMinSwipeDist = 1.0f; // The minimum distance required to consider a swipe

	private const float mMinVelocity = 0.5f; // The minimum velocity required to consider a swipe

	
	/// <summary>
	/// Static handle to the instance, set in Start; PlayerCamera reads it every frame, so it is
	/// null until this component's Start has run.
	/// </summary>
	public static Player get;
	private Animator anim;
	/// <summary>
	/// Animator parameter IDs are hashed once so that SetTrigger and SetBool skip the string
	/// lookup. They must match the parameters of whichever cow model's Animator changeCow
	/// installed.
	/// </summary>
	private int HashLeft = Animator.StringToHash("jumpLeft");
	private int HashRight = Animator.StringToHash("jumpRight");
	private int HashDoJump = Animator.StringToHash("doJump");
	private int HashDoRoll = Animator.StringToHash("doRoll");
	private int HashMakeGroundContact = Animator.StringToHash("makeGroundContact");
	private int HashCrashingDown = Animator.StringToHash("crashDownV1");
	private int HashVerifyIfInAir = Animator.StringToHash("still_in_AIR");
	private int HashDoRage = Animator.StringToHash("goRaging");
	private int HashDoSurf = Animator.StringToHash("goSurfing");
	private int HashDoOnClouds = Animator.StringToHash("goOnClouds");
	private int HashDoOnPlane = Animator.StringToHash("goOnPlane");
	private int HashIsRaging = Animator.StringToHash("isRaging");
	private int HashIsSurfing = Animator.StringToHash("isSurfing");
	private int HashIsOnPlane = Animator.StringToHash("isOnPlane");
	private int HashCrash = Animator.StringToHash("crash");
	/// <summary>
	/// Counted in FixedUpdate steps, not units: each jumping step rises 0.4, so 14 steps lift the
	/// player 5.6 before isJumping clears.
	/// </summary>
	private float jumpHeigth = 14f;
	private float smallJumpHeigth = 30.0f;
	private float heavenJumpHeigth = 64.0f;
	/// <summary>
	/// Set when rage is requested while already raging. FixedUpdate then retries setIntoRage every
	/// step, which starts a fresh rage once the current one has ended and the player is not on the
	/// plane.
	/// </summary>
	private bool waitForRage;
	private Coroutine rageTimer;
	/// <summary>
	/// Gates all keyboard and mouse input in Update.
	/// </summary>
	private bool hasControl;
	private bool isSurfig = false;
	private bool isRaging = false;
	private bool isOnPlane = false;
	private bool isTrownH = false;
	private float planeFlightHeigth = 18.0f;
	public  bool goBreak = false;
	public  bool hasHat = false;
	public GameObject bucatiNori;
	private GameObject spawnSparks;
	private GameObject clonePlaca;
	private GameObject clonePlane;
	private GameObject cloneHat;
	private GameObject cloneCow;
	private GameObject cloneHorns;
	private GameObject cloneAppleCrown;
	public GameObject[] sCows;
	public GameObject sPlaca;
	public GameObject sHorns;
	public GameObject sAppleCrown;
    public GameObject sPlane;
	public GameObject[] myPalarii;
	/// <summary>
	/// -1 means no hat, as set by removeCurrentHat; putAHatOn ignores -1.
	/// </summary>
	public int currentHat = 0;
	public int currentCow;
	public  GameObject sparksToSpawn;
	public  GameObject sparksToSpawnR;
	public  GameObject sparksToSpawnW;
	public  GameObject sparksToSpawnO;
	public GameObject followingCamera;
	public float waitForCamera;
	private bool isDead;
	private int roll_Check = 0;
	private bool isRolling= false;
	/// <summary>
	/// Set while a lateral move is under way. FixedUpdate moves 0.5 per step and clears the flag at
	/// the centre or an edge lane; every swipe handler refuses input until then.
	/// </summary>
	private bool moveRight_Check = false;
	private bool moveLeft_Check = false;
	private int jump_Check = 0;
	private bool isJumping= false;
	private bool isGrounded;
	private bool isDeparting = false;
	private float backPos = 0;
	/// <summary>
	/// Seconds a first side hit stays armed; a second side hit inside this window counts as the big
	/// mistake.
	/// </summary>
	private float mistakeCheckTime = 8.0f;
	private bool needFloorCheck = false;
	private bool secondMistakeCheck = false;
	private Rigidbody cowBody;
	private static Dictionary<string, int> kv;
	/// <summary>
	/// -1, 0 or 1 for the left, centre and right lane, updated when FixedUpdate snaps x.
	/// </summary>
	private int current_on_Lane;
	private float touchPostX;
		
#region PlaneMECHANIC
	IEnumerator lenghtOnPlane (float delay)
	{
		yield return new WaitForSeconds(delay);
		notOnPlane();
    }
    /// <summary>
    /// Restores gravity, stops the departing climb, removes the plane model and tells GameManager
    /// to drop plane speed and plane scoring. The DecreasePU index used here, 0, pairs with 1 for
    /// surfing, 2 for rage and 3 for the launch elsewhere in this class.
    /// </summary>
    public void notOnPlane()
    {
        anim.SetBool(HashIsOnPlane, false);
        anim.SetTrigger(HashLeft);
        cowBody.useGravity = true;
        isOnPlane = false;
        isDeparting = false;
        Destroy(clonePlane);
        GameManager.get.setPlaneSpeed(false);
        GameManager.get.DecreasePU(0);
        GameManager.get.changeScorePlane(false);
    }
    public void setIntoOnPlane()
	{
		// Because isRaging is set first, setIntoSurfingMode(false) takes its immediate branch,
		// which clears isSurfig at once. The rage check below is then always true, so the rage
		// teardown (timer stop, horns removed, hat shown) runs on every plane start.
		isRaging = true;
		if(isSurfig)
		{
		setIntoSurfingMode(false);
		}
		if(isRaging)
		{
		setIntoRage(false,false);
		}
		// With gravity off, isDeparting lets FixedUpdate move the player into the 35 to 40 height
		// band by hand. A running jump or roll is cancelled so it does not add its own vertical
		// steps.
		cowBody.useGravity = false;
		isDeparting = true;
		isJumping = false;
		jump_Check = 0;
		isRolling = false;
		isOnPlane = true;
		clonePlane = Instantiate (sPlane);
		clonePlane.transform.parent = GameObject.Find ("VACA").transform;
		clonePlane.transform.localPosition = new Vector3 (0, 0, 0);
		clonePlane.transform.localRotation = Quaternion.identity;
		anim.SetTrigger(HashDoOnPlane);
		anim.SetBool(HashIsOnPlane,true);
		GameManager.get.setPlaneSpeed(true);
		GameManager.get.changeScorePlane(true);
		StartCoroutine (lenghtOnPlane (GameManager.get.maxOnPlaneTime));

	}
	#endregion PlaneMECHANIC
	
	#region BullRide
	/// <summary>
	/// After delay seconds the body is thrown upward at 18 and a jump is requested. One second
	/// later rage is turned off, so the player leaves rage in the air.
	/// </summary>
	IEnumerator lenghtRage (float delay)
	{
		
		yield return new WaitForSeconds(delay);
		cowBody.velocity = transform.TransformDirection(new Vector3(0, 18.0f , 0));
		OnSwipeUp();
		yield return new WaitForSeconds(1.0f);
		setIntoRage(false,false);
	}
	public void setIntoRage(bool setMe, bool decrease)
	{
		// Turning on is ignored while on the plane. If rage is already running, the request is
		// queued through waitForRage rather than restarting the timer. Turning off always runs,
		// even when not raging.
		if(setMe)
		{
			if(!isOnPlane)
			{
				if(!isRaging)
				{
				waitForRage = false;
				isRaging = true;
				if(isSurfig)
				{
					setIntoSurfingMode(false);
				}
				anim.SetTrigger(HashDoRage);
				anim.SetBool(HashIsRaging,true);
				// The hat is hidden while the horns sit on the head; the off branch shows it
				// again.
				showCurrentHat(false);
				cloneHorns = Instantiate (sHorns);
				cloneHorns.transform.parent = GameObject.Find ("Character1_Head").transform;
				cloneHorns.transform.localPosition = new Vector3 (0, 0.25f, 0);
				cloneHorns.transform.rotation = GameObject.Find ("Character1_Head").transform.rotation;
				rageTimer = StartCoroutine (lenghtRage (GameManager.get.maxRageTime));
				}
				else
				{
				waitForRage = true;
				}
			}
			// The cost is taken whenever decrease is true and the player is not on the plane, even
			// if the request was only queued.
			if(decrease && !isOnPlane)
			{
				GameManager.get.DecreasePU(2);
			}
		}
		else
		{
				if(rageTimer != null)
				{
				StopCoroutine(rageTimer);
				}
				anim.SetBool(HashIsRaging,false);
				Destroy(cloneHorns);
				isRaging = false;
				showCurrentHat(true);
		}
	}
	#endregion BullRide
	
	#region ONesurf-BOARD
	/// <summary>
	/// Keeps isSurfig true for 0.6 s after the board is removed, the same span as a roll.
	/// Collisions in that time still take the surfing branches.
	/// </summary>
	IEnumerator lenghtSurfEnd (float delay)
	{
		
		yield return new WaitForSeconds(delay);
		isSurfig = false;
	}
	IEnumerator lenghtSurf (float delay)
	{
		
		yield return new WaitForSeconds(delay);
		setIntoSurfingMode(false);
	}
	/// <summary>
	/// Starting requires no rage, no plane and no active surf; it costs DecreasePU(1), and a
	/// maxSurfTime timer ends it. Ending outside rage or the plane removes the board and rolls, but
	/// clears isSurfig only 0.6 s later. Ending while raging or on the plane clears it at once. A
	/// start request while raging or on the plane does nothing.
	/// </summary>
	public void setIntoSurfingMode(bool setMe)
	{
		if(!isRaging && !isOnPlane)
		{
			if(setMe && !isSurfig)
			{
				isSurfig = setMe;
				anim.SetTrigger(HashDoSurf);
				anim.SetBool(HashIsSurfing,true);
				GameManager.get.DecreasePU(1);
				clonePlaca = Instantiate (sPlaca);
				clonePlaca.transform.parent = GameObject.Find ("VACA").transform;
				clonePlaca.transform.localPosition = new Vector3 (0, -0.8f, 0);
				clonePlaca.transform.localRotation = Quaternion.identity;
				StartCoroutine (lenghtSurf (GameManager.get.maxSurfTime));
			}
			else if(!setMe)
			{
				Destroy(clonePlaca);
				anim.SetBool(HashIsSurfing,false);
				anim.SetTrigger(HashDoRoll);
				StartCoroutine(lenghtSurfEnd(0.6f));
			}
		}
		else
		{
			if(!setMe)
			{
				isSurfig = false;
				anim.SetBool(HashIsSurfing,false);
				anim.SetTrigger(HashDoRoll);
				Destroy(clonePlaca);
			}
		}
	}
	#endregion ONesurf-BOARD
	#region CostumeChange
	/// <summary>
	/// Toggles only when a hat exists, so callers need not check hasHat.
	/// </summary>
	public void showCurrentHat(bool isItVisible)
	{
		if(hasHat == true)
		{
			cloneHat.SetActive(isItVisible);
		}
	}
	/// <summary>
	/// After delay seconds the old hat is destroyed and myPalarii[hatId] is placed 0.15 above the
	/// head bone with the bone's rotation. hatId must index myPalarii.
	/// </summary>
	IEnumerator ChangeHatIn (float delay,int hatId) 
	{
		yield return new WaitForSeconds(delay);
		Destroy(cloneHat);
		hasHat = true;
		cloneHat = Instantiate (myPalarii[hatId]);
		currentHat = hatId;
		cloneHat.transform.parent = GameObject.Find ("Character1_Head").transform;
		cloneHat.transform.localPosition = new Vector3 (0, 0.15f, 0);
		cloneHat.transform.rotation = GameObject.Find ("Character1_Head").transform.rotation;
	}
	public void putAHatOn(int hatId)
	{
			if(hatId!=-1)
			{
				StartCoroutine(ChangeHatIn(0.2f,hatId));
			}
	}
	public void removeCurrentHat()
	{
			if(hasHat == true)
			{
				Destroy(cloneHat);
				currentHat = -1;
				hasHat = false;
			}	
	}
	/// <summary>
	/// Swaps the visible model for sCows[cowId], aligned with and parented to the player. anim is
	/// assigned only here, so this must run before anything drives the animator; afterwards every
	/// trigger goes to the new model.
	/// </summary>
	public void changeCow(int cowId)
	{
		Destroy (cloneCow);
		cloneCow = Instantiate (sCows[cowId]);
		currentCow = cowId;
		cloneCow.transform.position = transform.position;
		cloneCow.transform.rotation = transform.rotation;
		cloneCow.transform.parent = transform;
		anim = cloneCow.GetComponent<Animator> ();
	}
	#endregion CostumeChange
#region Collisions
	IEnumerator secondMistakeRisk (float delay)
	{
		yield return new WaitForSeconds(delay);
		secondMistakeCheck = false;
	}
	/// <summary>
	/// Ends the run at most once per life: isDead blocks repeats until ResetPosition or
	/// collisionStatus(false) clears it. It zeroes GameManager's speed, stops the bend, opens the
	/// end dialog, removes control and plays the crash.
	/// </summary>
	void bigMistakeEND()
	{

		if(!isDead)
		{
		isDead = true;
		GameManager.get.dspeed = 0;
		GameManager.get.stopTheBend = true;
		GameManager.get.dialogOnRunEnd();
		GameManager.get.cowIsRunning = false;
		hasControl = false;
		GameManager.get.cowIsRunning = false;
		anim.SetTrigger(HashCrash);	
		}

	}
	/// <summary>
	/// The first side hit only arms a mistakeCheckTime window. A second hit inside it ends surfing
	/// if surfing, with the window left armed; otherwise it ends the run. Example: hits at 0 s and
	/// 5 s end the run, while hits at 0 s and 9 s only arm the window twice.
	/// </summary>
	void bigMistakeCheck()
	{
		if(secondMistakeCheck == false)
		{
		secondMistakeCheck = true;
		StartCoroutine(secondMistakeRisk(mistakeCheckTime));
		}
		else
		{
			if(isSurfig)
			{
				setIntoSurfingMode(false);
			}
			else
			{
			bigMistakeEND();
			}
		}
	}
	void OnTriggerEnter (Collider other) 
	{
		if(other.tag == "coin")
		{
			GameManager.get.addApple();
			GotPowerUp();
		}
		else if(other.tag == "Obstacol" || other.tag == "fingRamp")
		{
			// A negative offset means the obstacle lies to the left. A hit counts as a side hit
			// only when it is on the side the player is moving toward. The player is then bounced
			// back and a mistake is counted, unless raging, in which case the obstacle is
			// destroyed instead.
			float whoIsNear = other.transform.position.x - transform.position.x;
			if(moveLeft_Check == true && whoIsNear < 0)
			{
				if(isRaging)
				{
					other.gameObject.GetComponent<rageDestroy>().destroyThis();
				}
				else
				{
				// The flag is cleared before the reverse move, because with both flags set
				// FixedUpdate would apply +0.5 and -0.5 each step and the player would not move.
				moveLeft_Check = false;
				move_player_Right();
				bigMistakeCheck();
				}
			}
			else
			{
				if(moveRight_Check == true && whoIsNear > 0)
				{
					if(isRaging)
					{
						other.gameObject.GetComponent<rageDestroy>().destroyThis();
						// Unlike the left side, a rage hit on the right also grants an apple and
						// sparks.
						GameManager.get.addApple();
						GotPowerUp();
					}
					else
					{
					moveRight_Check = false;
					move_player_Left();
					bigMistakeCheck();
					}
				}
				else
				{
						// Head-on contact: a ramp lifts the player. An obstacle ends surfing with
						// a roll, is smashed for 20 points while raging, or otherwise ends the run
						// at once, with no mistake window.
						if(other.tag == "fingRamp")
						{
							transform.Translate(0,0.6f,0);	
						}
						else
						{
							if(isSurfig)
							{
							setIntoSurfingMode(false);
							OnSwipeDown();
							other.gameObject.GetComponent<rageDestroy>().destroyThis();
							}
							else
							{
								if(isRaging)
								{
									other.gameObject.GetComponent<rageDestroy>().destroyThis();
									GameManager.get.addScoreNOW(20);
								}
								else
								{
								bigMistakeEND();
								}
							}
						}
				}
			}	
			// Runs for every ramp contact on top of any lift above, so a head-on ramp lifts 0.6 +
			// 0.8 = 1.4 in total.
			if(other.tag == "fingRamp")
			{
				transform.Translate(0,0.8f,0);					
			}				
		}
		else
		{
			switch(other.tag)
			{
				case "Cake":
				spawnSparks = Instantiate(sparksToSpawnO);
				spawnSparks.transform.parent = transform;
				spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 
				GameManager.get.addCake();
				break;
				// Upward velocity of 30 in the player's local frame, plus clip 1.
				case "smallTrapoline":
				audioSoundtrack.clip = currentAudioClip[1];
				audioSoundtrack.Play();
				cowBody.velocity = transform.TransformDirection(new Vector3(0, smallJumpHeigth, 0));
				break;
				case "Present":
				spawnSparks = Instantiate(sparksToSpawnO);
				spawnSparks.transform.parent = transform;
				spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 
				GameManager.get.addPresent();
				break;
				case "Cilly":
				spawnSparks = Instantiate(sparksToSpawnR);
				spawnSparks.transform.parent = transform;
				spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 
				// Rage from this pickup costs nothing, since decrease is false.
				setIntoRage(true, false);				
				break;
				case "Wings":
				spawnSparks = Instantiate(sparksToSpawnW);
				spawnSparks.transform.parent = transform;
				spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 
				powerHeaven();			
				break;
				case "xScore":
				spawnSparks = Instantiate(sparksToSpawnO);
				spawnSparks.transform.parent = transform;
				spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 
				GameManager.get.changeScoreMult(true);				
				break;
				case "Magnet":
				spawnSparks = Instantiate(sparksToSpawnO);
				spawnSparks.transform.parent = transform;
				spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 							
				break;
				case "Collectible":
				GameManager.get.addApple();
				break;
			}
		}
	}
	IEnumerator jumpToHeaven (float delay) 
	{
		yield return new WaitForSeconds(delay);
		isTrownH = false;
		Physics.IgnoreLayerCollision ( 0, 9,false);
	}	
	/// <summary>
	/// Launches only from below y = 25 and when no launch is running. It sets an upward velocity of
	/// 64, ignores collisions between layers 0 and 9 for 2 s, charges DecreasePU(3) and spawns
	/// bucatiNori.
	/// </summary>
	public void powerHeaven()
	{
	if(!isTrownH)
		{
			if(transform.position.y < 25)
			{
					isTrownH = true;
					cowBody.velocity = transform.TransformDirection(new Vector3(0, heavenJumpHeigth , 0));
					Physics.IgnoreLayerCollision ( 0, 9,true);
					StartCoroutine(jumpToHeaven(2.0f));
					GameManager.get.DecreasePU(3);
					Instantiate(bucatiNori);

			}	
		}
	}
	/// <summary>
	/// Sparks appear 0.2 s after the pickup, 0.5 above the player.
	/// </summary>
	IEnumerator GetPowerup (float delay) 
	{
		yield return new WaitForSeconds(delay);
		spawnSparks = Instantiate(sparksToSpawn);
		spawnSparks.transform.parent = transform;
		spawnSparks.transform.localPosition = new Vector3(0, 0.5f, 0); 
	}
	void GotPowerUp()
	{
		StartCoroutine(GetPowerup(0.2f));
	}
#endregion Collisions
#region RESETINGVALUES
	/// <summary>
	/// true makes bigMistakeEND do nothing and turns FixedUpdate's fall handling into an upward
	/// push below -5.5.
	/// </summary>
	public void collisionStatus(bool stat)
	{
		isDead = stat;
	}
	/// <summary>
	/// Restarts a life at (0, 10, 0): clears death and the mistake window, sets control here and in
	/// GameManager, restarts scoring, and can start rage at no cost.
	/// </summary>
	public void ResetPosition(bool makeRage,bool makeControl) 
	{
		Vector3 initPos = new Vector3(0, 10, 0);
		isDead = false;
		transform.position = initPos;
		secondMistakeCheck = false;
		hasControl = makeControl;
		GameManager.get.cowIsRunning = makeControl;
		GameManager.get.startAddScore();
		if(makeRage)
		{
			setIntoRage(true,false);
		}
	}
	void endPosition() 
	{
		collisionStatus(true);
	}
	#endregion 	RESETINGVALUES
	#region BREAKING_INTO_LEVEL
	/// <summary>
	/// Publishes the instance through get and caches the AudioSource and Rigidbody before any input
	/// is handled.
	/// </summary>
	void Start () {
		get = this;
		audioSoundtrack = GetComponent<AudioSource>();
		transform.position = Vector3.zero;
		cowBody = GetComponent<Rigidbody>();
	}
	/// <summary>
	/// Leaving any contact marks the player airborne for the animator and cancels any roll request
	/// pending at that moment.
	/// </summary>
	void OnCollisionExit(Collision collisionInfo) 
	{	
			isGrounded = false;
			anim.SetBool(HashVerifyIfInAir,true);
			if(isRolling == true)
			{
			isRolling = false;
			}
	}
	/// <summary>
	/// Any contact, not just the floor, counts as grounded.
	/// </summary>
	void OnCollisionEnter(Collision collisionInfo) 
	{
			isGrounded = true;   
			anim.SetBool(HashVerifyIfInAir,false);			
	}
		void OnCollisionStay(Collision collisionInfo) 
	{		
			isGrounded = true;           
			anim.SetBool(HashVerifyIfInAir,false);
	}
	/// <summary>
	/// Places the player at z = -30 and sets goBreak so that Update walks it forward; control
	/// arrives only when that walk ends.
	/// </summary>
	public void BreakDoor() 
	{
		Vector3 initPos = new Vector3(0, 0.9f, -30);
		transform.position = initPos;
		audioSoundtrack.clip = currentAudioClip[1];
		audioSoundtrack.Play();
		goBreak = true;
	}
    public AudioClip[] currentAudioClip;
	private AudioSource audioSoundtrack;
	public void setControl(bool code) 
	{
		hasControl = code;
	}
	#endregion
	#region SwipeControl
		private Vector2 mStartPosition;
		private float mSwipeStartTime;

		/// <summary>
		/// The walk covers 7 units per second up to z = -0.7, which from -30 is 29.3 units, about
		/// 4.2 s. It then snaps the player to (0, 0.7, 0), gives control and starts scoring.
		/// </summary>
		void Update () {
		if(goBreak)
		{
			if(transform.position.z < -0.7f)
			{
			transform.Translate(Vector3.forward * 7 * Time.deltaTime);
			}
			else
			{
				transform.position = new Vector3(0,  0.7f, 0);
				goBreak = false;
				hasControl = true;
				GameManager.get.cowIsRunning = true;
				GameManager.get.startAddScore();
			}
		}
		if(hasControl == true)	
			{
			if (Input.GetKeyDown(KeyCode.W))
			{
				OnSwipeUp ();
			}
			if (Input.GetKeyDown(KeyCode.A))
			{
				OnSwipeLeft ();
			}
			if (Input.GetKeyDown(KeyCode.S))
			{
				OnSwipeDown ();
			}
			if (Input.GetKeyDown(KeyCode.D))
			{
				OnSwipeRight ();
			}
			// A press only records the start point. Direction is judged 0.1 s later from wherever
			// the pointer is then, so the drag must be under way within that time.
			if(Input.GetMouseButtonDown(0))
			{
				mStartPosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				mSwipeStartTime = Time.time;
				StartCoroutine(isMouseSweeping(0.1f));
			}
		}
	}
	IEnumerator noDoubleClick(float delay) 
	{
		yield return new WaitForSeconds(delay);
	}
	/// <summary>
	/// The dot product with a unit axis is the cosine of the angle to it. Within 45 degrees of +X
	/// means right, of -X means left, and otherwise Y is tested the same way. Example: (3,4)
	/// normalises to (0.6,0.8); at 53.1 degrees from X it fails both X tests, and at 36.9 degrees
	/// from Y it means up. Exact diagonals, and offsets of 1 pixel or less, do nothing.
	/// </summary>
	IEnumerator isMouseSweeping (float delay)
	{
		yield return new WaitForSeconds(delay);
		float deltaTime = Time.time - mSwipeStartTime;
		Vector2 endPosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

		Vector2 swipeVector = endPosition - mStartPosition;
		
		float velocity = swipeVector.magnitude / deltaTime;
		
		if (swipeVector.magnitude > mMinSwipeDist)
		{
			swipeVector.Normalize();
			
			float angleOfSwipe = Vector2.Dot(swipeVector, axisX);
			angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
			if (angleOfSwipe < axAngleRange)
			{
				OnSwipeRight ();
				yield break;
			}
			else if ((180.0f - angleOfSwipe) < axAngleRange)
			{
				OnSwipeLeft ();
				yield break;
			}
			else
			{
				angleOfSwipe = Vector2.Dot(swipeVector, axisY);
				angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
				if (angleOfSwipe < axAngleRange)
			{
				OnSwipeUp ();
				yield break;
			}
				else if ((180.0f - angleOfSwipe) < axAngleRange)
			{
				OnSwipeDown ();
				yield break;
			}
			}
		}
	}
	/// <summary>
	/// Same direction test, applied to the first touch's deltaPosition minus mStartPosition;
	/// Input.GetTouch(0) needs at least one active touch.
	/// </summary>
	IEnumerator isScreenSweeping (float delay)
	{
		yield return new WaitForSeconds(delay);
		float deltaTime = Time.time - mSwipeStartTime;
		Touch touchGo = Input.GetTouch(0);
		Vector2 endPosition = new Vector2(touchGo.deltaPosition.x,touchGo.deltaPosition.y);

		Vector2 swipeVector = endPosition - mStartPosition;
		
		float velocity = swipeVector.magnitude / deltaTime;
		
		if (swipeVector.magnitude > mMinSwipeDist)
		{
			swipeVector.Normalize();
			
			float angleOfSwipe = Vector2.Dot(swipeVector, axisX);
			angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
			if (angleOfSwipe < axAngleRange)
			{
				OnSwipeRight ();
				yield break;
			}
			else if ((180.0f - angleOfSwipe) < axAngleRange)
			{
				OnSwipeLeft ();
				yield break;
			}
			else
			{
				angleOfSwipe = Vector2.Dot(swipeVector, axisY);
				angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
				if (angleOfSwipe < axAngleRange)
			{
				OnSwipeUp ();
				yield break;
			}
				else if ((180.0f - angleOfSwipe) < axAngleRange)
			{
				OnSwipeDown ();
				yield break;
			}
			}
		}
	}
	/// <summary>
	/// Refused while a lateral move is in progress; clip 0 is the move sound, and it plays even
	/// when move_player_Left then refuses at the edge.
	/// </summary>
	void OnSwipeLeft()
	{
		if(!moveRight_Check && !moveLeft_Check)
		{
		audioSoundtrack.clip = currentAudioClip[0];
		audioSoundtrack.Play();
		move_player_Left();
		}
	}
	void OnSwipeRight()
	{
		if(!moveRight_Check && !moveLeft_Check)
		{
		audioSoundtrack.clip = currentAudioClip[0];
		audioSoundtrack.Play();		
		move_player_Right();
		}
	}
	private readonly Vector2 axisX = new Vector2(1.0f, 0.0f);
	private readonly Vector2 axisY = new Vector2(0.0f, 1.0f);
	/// <summary>
	/// isGrounded is cleared at once, before physics reports leaving the ground; FixedUpdate
	/// performs the rise.
	/// </summary>
	void OnSwipeUp()
	{
		if(!moveRight_Check && !moveLeft_Check)
		{
			if(!isJumping && isGrounded)
			{
			audioSoundtrack.clip = currentAudioClip[0];
			audioSoundtrack.Play();
			isJumping = true;
			isRolling = false;
			isGrounded = false;
			anim.SetTrigger(HashDoJump);
			}
		}
	}
	/// <summary>
	/// Only requests a roll, which FixedUpdate starts on the ground or after dropping the player
	/// toward it.
	/// </summary>
	void OnSwipeDown()
	{
		if(!moveRight_Check && !moveLeft_Check)
		{
			if(!isJumping && !isRolling && !isOnPlane)
			{
			audioSoundtrack.clip = currentAudioClip[0];
			audioSoundtrack.Play();
			isRolling = true;
			}
		}
	}
	/// <summary>
	/// Requires GameManager.CanSurf(); setIntoSurfingMode adds its own checks.
	/// </summary>
	void OnDoubleClick()
	{
		if(!(isSurfig) && GameManager.get.CanSurf())
		{
			setIntoSurfingMode(true);
		}
	}


#endregion SwipeControl
#region rolling
/// <summary>
/// Shrinks the BoxCollider to height 0.5, centred at 0.9, for delay seconds, then restores 1.2
/// centred at 1.3. isRolling is cleared at once so that FixedUpdate starts only one roll per
/// request.
/// </summary>
IEnumerator player_Roll (float delay) 
	{
		BoxCollider colliderR = GetComponent <BoxCollider>();
		isRolling = false;
		Vector3 rollingSize = colliderR.size;
		Vector3 rollingCenter = colliderR.center;
		rollingCenter.y = 0.9f;
		rollingSize.y = 0.5f;
		colliderR.size = rollingSize;
		colliderR.center = rollingCenter;
		yield return new WaitForSeconds(delay);
		isRolling = false;
		rollingCenter.y = 1.3f;
		rollingSize.y = 1.2f;
		colliderR.size = rollingSize;
		colliderR.center = rollingCenter;
	}
#endregion rolling
#region leftrightdodge	
	/// <summary>
	/// At the left lane (x = -5) nothing happens; otherwise a one-lane step starts, which
	/// FixedUpdate ends.
	/// </summary>
	void move_player_Left()
	{
		if(transform.position.x > -5)
		{
		anim.SetTrigger(HashLeft);
		moveLeft_Check = true;
		}
	}
	
	void move_player_Right()
	{
		if(transform.position.x < 5)
		{
		anim.SetTrigger(HashRight);
		moveRight_Check = true;
		}
	}
#endregion leftrightdodge
#region BaseMovement
	/// <summary>
	/// Values here are per physics step, not per second, and Translate works in the player's local
	/// frame.
	/// </summary>
	void FixedUpdate()
	{
		// Below -1.5 a live player either ends the run or, while raging, is bounced back up at 15.
		if(transform.position.y < -1.5f)
		{
			if(!isDead)
			{
			if(!isRaging)
			{
				bigMistakeEND();
			}
			else
			{
			cowBody.velocity = transform.TransformDirection(new Vector3(0, 15.0f , 0));

			}
			}
		}
		// A dead player below -5.5 is pushed up at 5 every step it stays there.
		if(transform.position.y < -5.5f)
		{
			if(isDead)
			{
			cowBody.velocity = transform.TransformDirection(new Vector3(0, 5.0f , 0));
			}
		}
		if(waitForRage)
		{
			setIntoRage(true,false);
		}
		// On the ground the roll starts. In the air the player drops 0.8 per step while nothing
		// lies within 0.7 of a point 0.8 below it, and the request is dropped once something does.
		if(isRolling == true)
		{
			if(isGrounded == true)
			{
			anim.SetTrigger(HashDoRoll);
			StartCoroutine(player_Roll(0.6f));
			}
			else
			{
			Vector3 detectorP = transform.position;
			detectorP.y -= 0.8f;
			bool detectStatus = Physics.CheckSphere(detectorP, 0.7f);
				if(detectStatus == false)
				{
				transform.Translate( 0,- 0.8f,0);
				}
				else
				{
				isRolling = false;
				}
			}
		}
		// While falling without a jump, the in-air flag is cleared when no collider lies within
		// 1.3 of a point 1.4 below.
		if(!isJumping && !isGrounded)
		{
			Vector3 detectorP = transform.position;
			detectorP.y -= 1.4f;
			bool detectStatus = Physics.CheckSphere(detectorP, 1.3f);
				if(detectStatus == false)
				{
				anim.SetBool(HashVerifyIfInAir,false);
				}
		}
		// The departing player climbs 0.6 per step below y = 35 and sinks 0.6 per step above 40;
		// between those heights neither step applies.
		if(isDeparting)
		{
			if(transform.position.y < 35)
			{
			transform.Translate(0,0.6f,0);
			}
		}
		if(isDeparting)
		{
			if(transform.position.y > 40)
			{
			transform.Translate(0,-0.6f,0);
			}
		}
		if(isJumping == true)
		{
			transform.Translate(0,0.4f,0);
			jump_Check++;
		}
		if(jump_Check == jumpHeigth)
		{
			isJumping = false;
			jump_Check = 0;
		}		
		// At 0.5 per step, moving from 0 to 5 takes 10 steps.
		if(moveRight_Check == true)
		{
			transform.Translate(0.5f, 0,0);
		}
		if(moveLeft_Check == true)
		{
			transform.Translate(-0.5f, 0,0);
		}
		// Within 0.25 of 0 the centre lane catches the player: moving left from 5, x runs 4.5 down
		// to 0.5, then 0 and stops, so each move crosses exactly one lane. The check runs after
		// the move, so a move starting at 0 leaves the band on its first step.
		if(transform.position.x > -0.25f && transform.position.x < 0.25f)
		{
			if(transform.position.x != 0f)
			{
			Vector3 posCor = transform.position;
			posCor.x = 0f;
			transform.position = posCor;
			}
			moveRight_Check = false;
			moveLeft_Check = false;
			current_on_Lane = 0;
		}
		// At or past 5, x is clamped and the right move ends; the block below mirrors this at -5.
		if(transform.position.x >= 5)
		{
			if(transform.position.x > 5)
			{
			Vector3 posCor = transform.position;
			posCor.x = 5;
			transform.position = posCor;
			}
			moveRight_Check = false;
			current_on_Lane = 1;
			
		}
		if(transform.position.x <= -5)
		{
			if(transform.position.x < -5)
			{
			Vector3 posCor = transform.position;
			posCor.x = -5;
			transform.position = posCor;
			}
			moveLeft_Check = false;
			current_on_Lane = -1;
		}
	}
#endregion BaseMovement
}
}

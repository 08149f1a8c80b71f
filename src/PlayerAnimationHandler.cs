using UnityEngine;
using System.Collections;

public class PlayerAnimationHandler : MonoBehaviour {

	public Animation PlayerAnimationGirl;
	public Animation PlayerAnimationBoy;


	public Animation PlayerAnimation;
	public static PlayerAnimationHandler instance;


	void Awake()
	{
		instance =this;
	}

	// Use this for initialization
	void Start () {
		PlayerAnimation.Play ("Idle");

	}

	// Update is called once per frame
	void Update () {

	
	}

	/// <summary>
	/// CrossFade blends from the current clip, then the coroutine returns to Idle after the turn
	/// clip's length.
	/// </summary>
	public void RightTurnAnimation()
	{
		
		PlayerAnimation.CrossFade ("RightTurn");
		StartCoroutine (wait (PlayerAnimation, "RightTurn"));

	}

	public void RightTurnIdleAnimation()
	{
	
		PlayerAnimation.CrossFade ("RightTurnIdle");
		StartCoroutine (wait (PlayerAnimation, "RightTurnIdle"));
	}


	public void LeftTurnAnimation()
	{
		
		PlayerAnimation.CrossFade ("LeftTurn");
		StartCoroutine (wait (PlayerAnimation, "LeftTurn"));
	}

	public void LeftTurnIdleAnimation()
	{
	
		PlayerAnimation.CrossFade ("LeftTurnIdle");
		
		
		StartCoroutine (wait (PlayerAnimation, "LeftTurnIdle"));
	}

	/// <summary>
	/// No return to Idle here; Boost keeps playing until another call changes it, and a turn's
	/// pending return to Idle is dropped, as for the jumps.
	/// </summary>
	public void BoostAnimation()
	{
		StopAllCoroutines ();
		PlayerAnimation.Play ("Boost");

	}


	public void BoostIdleAnimation()
	{
		StopAllCoroutines ();
		PlayerAnimation.Play ("BoostPosition");
		

	}

	public void BoostForIdle()
	{
		PlayerAnimation.Play ("BoostIdle");
		StartCoroutine (wait (PlayerAnimation, "BoostIdle"));
	}

	public void Idle()
	{
		
		PlayerAnimation.Play ("Idle");
	}

	public void InitialJump()
	{

		StopAllCoroutines ();
		PlayerAnimation.Play ("InitialJump");

	}

	public void SettleJumpAnimation()
	{
		
		StopAllCoroutines ();
		PlayerAnimation.Play ("SettleInGround");
	}

	public void JumpInAir()
	{
	
		StopAllCoroutines ();
		PlayerAnimation.Play ("AirJump");
	}


	/// <summary>
	/// Waits the clip's full length, then plays Idle. An earlier wait still running will still call
	/// Idle when its time is up, even if another turn clip started since; boost and jumps stop it.
	/// </summary>
	IEnumerator wait(Animation CurrentAnimation,string CurrentClip)
	{
		// Length comes from the named clip in the Animation; the name must exist there.
		yield return new WaitForSeconds(CurrentAnimation[CurrentClip].length);

		Idle ();
	}

}

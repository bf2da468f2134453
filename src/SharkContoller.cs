/*
 * Controls the player's shark. FixedUpdate reads the cross-platform Vertical and Horizontal axes
 * to set the Animator's "Swim" flag, the trail particle size and the turning. OnAnimatorMove moves
 * the shark along its facing by the Animator's speed floats. Update eases its local height toward
 * one of two fixed heights chosen by the underWater toggle. Triggers switch swimming on and off at
 * "Boundary", remember a return point at "Exit Boundary", and eat Prey objects.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class SharkContoller : MonoBehaviour
{
	public ParticleAnimator parAnim;
	public GameObject particle;
	public float rotationSpeed = 50.0f;
	public float health = 50.0f;
	Animator anim;
	bool flagDirection;
	bool swimable;
	Vector3 lastStablePosition;
    public float smoothing = 1f;

    public Sprite underWaterImage;
    public Sprite attackImage;
    public Transform underWaterButton;
    bool underWater = false;

	void Start () 
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        anim = GetComponent<Animator> ();
	}

    void Update()
    {
        // Each frame covers the fraction Time.deltaTime × smoothing of the remaining gap. With
        // smoothing 1 at 60 fps, that is about 1/60, so the height eases in.
        if (underWater)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 4.149623f, Time.deltaTime * smoothing), transform.localPosition.z);
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 4.340123f, Time.deltaTime * smoothing), transform.localPosition.z);

        }
    }

	void FixedUpdate ()
	{			
		// A dead zone of 0.3 applies to both axes. swimable starts false, so forward or back input
		// does nothing until the shark enters Boundary.
		if (CrossPlatformInputManager.GetAxis("Vertical") > 0.3f  && swimable == true)
		{			
			particle.SetActive(true);
			// t is 0.08 × Time.time, clamped at 1. At 5 s, t is 0.4 and sizeGrow is -1 + 1.9 × 0.4
			// = -0.24. From 12.5 s on, sizeGrow stays at 0.9.
			parAnim.sizeGrow =  Mathf.Lerp(-1f, 0.9f, 0.08f * Time.time);
			anim.SetBool ("Swim", true);			
			flagDirection = true;
			
		}		
		else if  (CrossPlatformInputManager.GetAxis("Vertical") < -0.3f && swimable == true)
		{			
			// Here t reaches 1 at 2 s, after which sizeGrow is always -1.
			parAnim.sizeGrow =  Mathf.Lerp(0.9f, -1f, 0.5f * Time.time);
			anim.SetBool ("Swim", true);			
			flagDirection = false;			
		}
		else 
		{
			
			parAnim.sizeGrow =  Mathf.Lerp(0.9f, -1f, 0.5f * Time.time);
			anim.SetBool ("Swim", false);			
		}
		
		if (CrossPlatformInputManager.GetAxis("Horizontal") > 0.3f)
		{
			// rotationSpeed is in degrees per second about the local up axis, scaled by the fixed
			// step inside FixedUpdate.
			transform.Rotate( Vector3.up * rotationSpeed * Time.deltaTime);			
		}
		
		else if (CrossPlatformInputManager.GetAxis("Horizontal") < -0.3f)
		{
			transform.Rotate( Vector3.up  * - rotationSpeed * Time.deltaTime);			
		}	
	}
	
	void OnAnimatorMove ()
	{
		// During "Attack Biteing" movement uses Speed1 instead of Speed. flagDirection keeps its
		// last value when there is no vertical input. Space.Self moves along the shark's facing.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack Biteing"))
		{
			if (flagDirection == true)
			{	
				transform.Translate (Vector3.forward * anim.GetFloat("Speed1") * Time.deltaTime, Space.Self);
			}	
			else
			{
				transform.Translate (Vector3.back * anim.GetFloat("Speed1") * Time.deltaTime, Space.Self);
			}
		}
		else
		{
			if (flagDirection == true)
			{	
				transform.Translate (Vector3.forward * anim.GetFloat("Speed") * Time.deltaTime, Space.Self);
			}	
			else
			{
				transform.Translate (Vector3.back * anim.GetFloat("Speed") * Time.deltaTime, Space.Self);
			}			
		}		
    }
	void OnTriggerEnter (Collider col)
	{
		// Entering the Boundary trigger allows forward and back swimming.
		if (col.gameObject.name == "Boundary")
		{ 
			swimable = true;  
		}
		// The shark eats the prey it touches; GameManager counts the level's mission down.
		if (col.gameObject.tag == "Prey")
		{
			col.gameObject.SetActive(false);
			GameManager.currentCounter--;
		}
	}
	void OnTriggerExit(Collider col)
	{
		// This saves the return point. If the shark never leaves "Exit Boundary",
		// lastStablePosition stays at the zero vector.
		if (col.gameObject.name == "Exit Boundary")
		{
			lastStablePosition = transform.localPosition;
		}
		if (col.gameObject.name == "Boundary")
		{
			swimable = false;
			// Runs after three seconds whether or not the shark has re-entered Boundary in the
			// meantime.
			Invoke("BackToSwimArea", 3.0f);
		}
	}

	public void Attack()  
	{
		// The trigger drives the "Attack Biteing" state, during which OnAnimatorMove uses Speed1.
		anim.SetTrigger("Attack");
		print("Attack");  
	}
	public void Dead()
	{
	}		
	void BackToSwimArea()
	{
		transform.localPosition = lastStablePosition;
	}

    /// <summary>
    /// Swaps the button sprite and resizes the image to that sprite. Update reads underWater to
    /// pick the target height.
    /// </summary>
    public void UnderWaterButton()
    {
        underWater = !underWater;
        if(underWater)
        {
            underWaterButton.GetComponent<Image>().overrideSprite = underWaterImage;
            underWaterButton.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            underWaterButton.GetComponent<Image>().overrideSprite = attackImage;
            underWaterButton.GetComponent<Image>().SetNativeSize();
        }
    }
}

/*
 * Each frame, this turns on-screen button flags, keyboard keys and, in one control mode, device
 * tilt into values on the controlHub component of the "gameScenario" object. The button handlers
 * only set flags, and Update reads them to write Vertical, Horizontal, rearBrakeOn and the restart
 * and reverse flags. The bike object "rigid_bike" is sent brakeEnable or brakeDisable by message.
 * Start must run before Update or any handler that uses outsideControls.
 */
using System.Collections;
using UnityEngine;

public class keyboardControls : MonoBehaviour
{
    private GameObject ctrlHub;
    private controlHub outsideControls;
	bool race, brake, left, right, Reverse;


    void Start()
    {
        ctrlHub = GameObject.Find("gameScenario");
        outsideControls = ctrlHub.GetComponent<controlHub>();
    }

    void Update()
	{
        // In control mode 2, tilt steers: acceleration x times 3, clamped to [-1, 1], so a tilt of
        // 0.2 gives 0.6 and a tilt of 0.5 gives 1.
        if (GameManager.Instance.controlNumber == 2)
        {
            outsideControls.Horizontal = Input.acceleration.x*3;
            if (outsideControls.Horizontal > 1)
                outsideControls.Horizontal = 1;
            if (outsideControls.Horizontal < -1)
                outsideControls.Horizontal = -1;
        }

		// Holding race and reverse together skips this branch, and the Reverse block below sets
		// Vertical.
		if (race && !Reverse)
		{
           
			GameObject.Find ("rigid_bike").SendMessage ("brakeDisable");
            outsideControls.Vertical = 0.37167448f;
            
			if (outsideControls.Vertical < 0f)
				outsideControls.Vertical = outsideControls.Vertical * 101.112f;
		}
		else
		{
			outsideControls.Vertical = 0;
		}
		if (Reverse)
		{
			GameObject.Find ("rigid_bike").SendMessage ("brakeEnable");
            outsideControls.Vertical = 0.958529f;
            
			if (outsideControls.Vertical < 0f)
				outsideControls.Vertical = outsideControls.Vertical * 301.112f;
		}

		if (GameManager.Instance.controlNumber == 1)
		{
			// Steering ramps by 0.1 per frame, so full lock takes ten frames. Holding both buttons
			// cancels out, and releasing both snaps Horizontal to 0.
			if (right)
			{
				outsideControls.Horizontal += 0.1f;
				if (outsideControls.Horizontal > 1)
					outsideControls.Horizontal = 1;
			}
			if (left)
			{
				outsideControls.Horizontal -= 0.1f;
				if (outsideControls.Horizontal < -1)
					outsideControls.Horizontal = -1;
			}
			if (!left && !right)
			{
				outsideControls.Horizontal = 0;
			}
		}
		

        // rearBrakeOn mirrors the brake flag on every frame.
        if (brake)
        {
           outsideControls.rearBrakeOn = true;
        }
        else
        {
            outsideControls.rearBrakeOn = false;
        }

       

        if (Input.GetKey(KeyCode.R))
        {
            outsideControls.restartBike = true;
        }
        else
        {
            outsideControls.restartBike = false;
        }

  

        if (Input.GetKey(KeyCode.RightShift))
        {
            outsideControls.fullRestartBike = true;
        }
        else
        {
            outsideControls.fullRestartBike = false;
        }

  

        // GetKeyDown is true only on the frame the key goes down, so reverse lasts for one frame.
        if (Input.GetKeyDown(KeyCode.C))
        
        {
            outsideControls.reverse = true;
        }
        else
        { 
            outsideControls.reverse =  false;
        }
	}

	/// <summary>
	/// These handlers only set flags, and Update applies them on the next frame.
	/// </summary>
	public void raceButtonDown()
	{
		race = true;
	}
	public void raceButtonup()
	{
		race = false;
        outsideControls.Vertical = 0;
	}
	public void brakeButtonDown()
	{
		 brake = true;
	}
	

	public void brakeButtomup()
	{
		brake = false;
	}
	public void leftButtonDown()
	{
		left = true;
	}

	public void leftButtomup()
	{
		left = false;
	}
	public void rightButtonDown()
	{
		right = true;
	}
	public void rightButtomup()
	{
		right = false;
	}
	public void reverseButtonDown()
	{
		Reverse = true;
	}
	public void reverseButtomup()
	{
		Reverse = false;
		GameObject.Find ("rigid_bike").SendMessage ("brakeDisable");
        outsideControls.Vertical = 0;
		brake = true;
		// Releasing reverse holds the rear brake for 0.3 seconds; releaseRearBrake clears it afterwards.
		StartCoroutine (releaseRearBrake ());
	}

	IEnumerator releaseRearBrake()
	{
		yield return new WaitForSeconds (0.3f);
		// This clears only the flag, and rearBrakeOn follows on the next Update.
		brake = false;
	}
}

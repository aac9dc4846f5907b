// Stand-in for the bike-physics package: controlHub, the input hub its bike reads, and bikeBrakes,
// the receiver of brakeEnable and brakeDisable on "rigid_bike". No bike is simulated.
using UnityEngine;

public class controlHub : MonoBehaviour
{
	public float Vertical, Horizontal;
	public bool rearBrakeOn, restartBike, fullRestartBike, reverse;

	public override string ToString ()
	{
		return string.Format ("Vertical {0:0.##}, Horizontal {1:0.##}, rearBrakeOn {2}, restartBike {3}, fullRestartBike {4}, reverse {5}",
			Vertical, Horizontal, rearBrakeOn, restartBike, fullRestartBike, reverse);
	}
}

public class bikeBrakes : MonoBehaviour
{
	public bool braking;

	void brakeEnable ()
	{
		braking = true;
	}

	void brakeDisable ()
	{
		braking = false;
	}

	public override string ToString ()
	{
		return braking ? "brakes on" : "brakes off";
	}
}

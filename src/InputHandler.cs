using UnityEngine;

/// <summary>
/// Reads the device's tilt for the rider's steering.
/// </summary>
public class InputHandler : MonoBehaviour {

	public static InputHandler instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The accelerometer's reading; x is the sideways tilt that steers.
	/// </summary>
	public Vector3 DeviceTild()
	{
		return Input.acceleration;
	}
}

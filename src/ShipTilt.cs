/*
 * Rolls the object about z by the controller's turn input, about ±12 degrees by default.
 */
using UnityEngine;

public class ShipTilt : MonoBehaviour {
	public ShipController control;
	public float degrees = 12.0f;
	Transform mTrans;
	void Start()
	{
		mTrans = transform;
	}

	void Update()
	{
		if (control != null)
		{
			mTrans.localRotation = Quaternion.Euler(0, 0, control.mInputX * degrees);
		}
	}
}

/*
 * Spins the object about one local axis chosen by mRotAxis, adding mRotSpeed degrees every frame,
 * so the rate follows the frame rate: at the 60 fps GameManager requests, 0.5 gives 30 degrees per
 * second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour 
{
    public RotAxis mRotAxis;
    public float mRotSpeed = 0.5f;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        switch (mRotAxis)
        {
            case RotAxis.AxisX:
                transform.Rotate(Vector3.right, mRotSpeed);
                break;
            case RotAxis.AxisY:
                transform.Rotate(Vector3.up, mRotSpeed);
                break;
            case RotAxis.AxisZ:
                transform.Rotate(Vector3.forward, mRotSpeed);
                break;
            default:
                break;
        }
	}
}

/*
 * Rocks the object with two sines at unrelated rates and random phases, up to 0.75 degrees about x
 * and 1.5 about z, so copies bob out of step.
 */
using UnityEngine;

public class ShipBobble : MonoBehaviour
{
	private Transform mTrans;
	private Vector3 mOffset;
	private Vector2 mTime;
    void Start()
	{
		mTrans		= transform;
		mOffset.x	= Random.Range(0f, 10f);
		mOffset.y	= Random.Range(0f, 10f);
    }
	void Update()
	{
		float offX		= 1f;
		float delta		= Time.deltaTime * offX;
		mTime.x += delta * 0.7326f;
		mTime.y += delta * 1.2265f;
		Vector3 angles	= new Vector3(Mathf.Sin(mOffset.x + mTime.x) * 0.75f * offX, 0, Mathf.Sin(mOffset.y + mTime.y) * 1.5f * offX);
		mTrans.localRotation = Quaternion.Euler(angles);
    }
}

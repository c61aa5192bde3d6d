/*
 * Every half second compares the Player-tagged object's x and z with this object's. Inside a
 * 40-unit square around it both markers are hidden. Within the 40–50 band on either axis, each
 * marker is shown 100 units off this object toward the player's side on its axis. Elsewhere the
 * markers keep their last state, and while no player exists it is searched for again.
 */
using UnityEngine;

public class EdgeParticle : MonoBehaviour {
	public GameObject xGameObj;
	public GameObject zGameObj;
	GameObject target;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("Player");
		InvokeRepeating ("CheckItself",0.5f,0.5f);
	}
	
	void CheckItself () {
		if (target == null) {
			target = GameObject.FindGameObjectWithTag("Player");
			return;
		}

		if (IsInObject (this.gameObject)) {
			xGameObj.SetActive(false);
			zGameObj.SetActive(false);
		} else {
			if (IsInOutObject (this.gameObject)) {
				// Player x 145 with this x 100 gives 45, inside the band, so the x marker moves to
				// x 200; a negative difference puts it at -100 instead.
				if(target.transform.position.x - this.gameObject.transform.position.x > 0)
				{
                    xGameObj.gameObject.SetActive(true);
                    xGameObj.transform.position = this.gameObject.transform.position + new Vector3(100, 0, 0);
                    
                }
                else
				{
                    xGameObj.gameObject.SetActive(true);

                    xGameObj.transform.position = this.gameObject.transform.position + new Vector3(-100, 0, 0);
                }

                if (target.transform.position.z - this.gameObject.transform.position.z > 0)
                {
                    zGameObj.gameObject.SetActive(true);
                    zGameObj.transform.position = this.gameObject.transform.position + new Vector3(0, 0, 100);
                }
                else
				{
                    zGameObj.gameObject.SetActive(true);
                    zGameObj.transform.position = this.gameObject.transform.position + new Vector3(0, 0, -100);
                }
			}
		}
	}

	bool IsInObject(GameObject obj)
	{
		if (target != null) 
		{
			if (Mathf.Abs (target.transform.position.x - obj.gameObject.transform.position.x) < 40) 
			{
				if (Mathf.Abs(target.transform.position.z - obj.gameObject.transform.position.z)<40)
				{
					return true;
				}
			}
		}
		return false;
	}

    bool IsInOutObject(GameObject obj)
	{
		if (target != null) 
		{
			// Either axis in the band is enough; exactly 40 or 50 fails both the inside and band
			// checks.
			if((Mathf.Abs (target.transform.position.x - obj.gameObject.transform.position.x) >40 && Mathf.Abs(target.transform.position.x - obj.gameObject.transform.position.x) <50)||(Mathf.Abs(target.transform.position.z - obj.gameObject.transform.position.z) >40 && Mathf.Abs(target.transform.position.z - obj.gameObject.transform.position.z) <50))
			{
				return true;
			}
		}
		return false;
	}
}

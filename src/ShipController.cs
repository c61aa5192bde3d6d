/*
 * Moves the ship forward each frame and yaws it while A/D, the arrows or the TurnLeft/TurnRight
 * flags are held. rotRange ramps toward -1 or 1 and is published as mInputX. HitToDeath takes a
 * life: a surviving hit blinks the mesh for three seconds of immunity, while the last life either
 * offers one revive through GameManager or starts the game-over sequence.
 */
using UnityEngine;
using System.Collections;

public class ShipController : MonoBehaviour {
	public float mSpeed = 0.5f;
	public float turningSpeed = 3.0f;
	public float dieSpeedDown = 5.0f;
	public GameObject meshBody;
	/// <summary>
	/// Static, so this turn multiplier is shared by every ship; 1 leaves rotSpeed unchanged.
	/// </summary>
	public static float rot = 1.0f;
	public float rotRange;
	public float rotSpeed = 90.0f;
	public int life = 3;
	public GameObject DeathFX;
	public GameObject LifeSecondFX;
	public GameObject lifeOneFX;
	public GameObject effectObj;
	private bool isDestroy;
	[HideInInspector]
	public float mInputX;
	[HideInInspector]
	public bool isDeath;
	Transform mTrans;
	
	bool tLeft, tRight;
	bool isHasRevive;

	bool isRevive;
	bool resetSkid;
	void Awake()
	{
		mTrans = transform;
	}

    void OnEnable()
    {
        isDeath = false;
        isDestroy = false;
        isRevive = false;
        life = 3;
    }

	void Start()
	{
		effectObj.SetActive (true);
	}

	public void TurnLeft(bool left)
	{
		tLeft = left;
	}

    public void TurnRight(bool right)
    {
        tRight = right;
    }

    void Update()
	{
		if (isDeath)
			return;
		if (Input.GetKey(KeyCode.A)||tLeft||Input.GetKey(KeyCode.LeftArrow))
		{
			// Switching direction snaps rotRange to 0 first, so the lean starts from level instead
			// of the opposite side.
			if (rotRange > 0) rotRange = 0;
			transform.Rotate(Vector3.up * -rotSpeed * Time.deltaTime*rot);
			// Grows by deltaTime, so a full lean takes about one second and can pass -1 by one
			// frame's step.
			if (rotRange > -1)
				rotRange -= Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.D)||tRight||Input.GetKey(KeyCode.RightArrow))
        {
			if (rotRange < 0) rotRange = 0;
			transform.Rotate(Vector3.up * rotSpeed * Time.deltaTime *rot);
			if (rotRange < 1)
				rotRange += Time.deltaTime;
		}
		mInputX = rotRange;
		transform.position += transform.forward * mSpeed*Time.deltaTime;

	}
	
	public void HitToDeath()
	{
        // No damage while blinking or after death.
        if (isRevive)
            return;
        
        if (isDeath)
            return;
		life --;
		GameManager.Instance.gamePanel.UpdatePlayerLifeTag(life);
		if(life <=0)
		{
			isDeath = true;
            SoundManager.Instance.PlaySoundByType(GameSoundType.PlayerDie);
			Instantiate(DeathFX,this.transform);
		    meshBody.SetActive(false);
			// A revive is offered only above 20 points, once per ship, and when a video ad can
			// play.
			if (GameManager.Score > 20&&!isHasRevive && SDKManager.Instance.CanPlayVideoAd()) 
			{
				GameManager.Instance.GameRevive ();
			}
			else
			{
				PlayerOver();
			}
		}
		else
		{
            SoundManager.Instance.PlaySoundByType(GameSoundType.HitShip);
            if (life <= 1)
			{
				lifeOneFX.SetActive(true);
				LifeSecondFX.SetActive(false);
			}
			else
			if (life <= 2)
			{
				lifeOneFX.SetActive(false);
				LifeSecondFX.SetActive(true);
			}
			// Three seconds later CancelReviveState clears isRevive, which ends the blink loop
			// below.
			isRevive = true;
			Invoke ("CancelReviveState", 3.0f);
			StartCoroutine(PlayerIsReviving());
		}
	}

	IEnumerator PlayerIsReviving()
	{
		while (isRevive)
		{
            meshBody.SetActive(false);
			yield return new WaitForSeconds(0.1f);
            meshBody.SetActive(true);
			yield return new WaitForSeconds(0.1f);
		}
        // Leaves the mesh visible whichever half of the blink the loop ended on.
        meshBody.SetActive(true);
	}

	void CancelReviveState()
	{
		isRevive = false;
		StopCoroutine (PlayerIsReviving());
	}

	public void PlayerOver()
	{
		GetComponent<AudioSource>().enabled = false;
		StartCoroutine("ToDie");
	}

	public void PayerRevive()
	{
        life = 3;
        lifeOneFX.SetActive(false);
        LifeSecondFX.SetActive(false);
        GameManager.Instance.gamePanel.UpdatePlayerLifeTag(life);
        isHasRevive = true;
        isDeath = false;
        meshBody.SetActive(true);
        isRevive = true;
        Invoke("CancelReviveState", 3.0f);
        StartCoroutine(PlayerIsReviving());
    }

    /// <summary>
    /// Pins the camera at the death point, shows game over after 0.3 s, then destroys the ship 0.6
    /// s later.
    /// </summary>
    IEnumerator ToDie()
    {
        CameraFollow.Instance.SetCameraEnd(transform.position);
        yield return new WaitForSeconds(0.3f);
        GameManager.Instance.GameOver();
        yield return new WaitForSeconds(0.6f);
        isDestroy = true;
        Destroy(gameObject);

    }

    /// <summary>
    /// Drops the ship by downSpeed every 0.1 s until y is below -5; downSpeed 0.5 from y 0 needs 11
    /// drops.
    /// </summary>
    IEnumerator ToDown(float downSpeed)
    {

        CameraFollow.Instance.SetCameraEnd(transform.position);
        yield return new WaitForSeconds(0.1f);
        GameManager.Instance.GameOver();
        while (!isDestroy)
        {
            yield return new WaitForSeconds(0.1f);
            if(transform.position.y <-5)
            {
                isDestroy = true;
                Destroy(gameObject);

                break;
            }
            transform.position += Vector3.down * downSpeed;
        }
        
        yield return null;
    }
}

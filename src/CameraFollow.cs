/*
 * Moves the camera each frame toward a followed point plus an offset, easing x, y and z separately
 * with SmoothDamp. A small state machine picks the offset, the point and the smoothing time.
 * GameManager calls SetCameraInit when a round is prepared and SetCameraStart when it begins, and
 * SetCameraEnd redirects the camera to a fixed point. SetCameraStart also schedules CamreaRun
 * after 0.2 seconds, where the smoothing time shrinks over time. Nothing moves while the game is
 * loading or before a player ship exists.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;

    public E_CameraState cameraState;
    private Vector3 cameraVelocity = Vector3.zero;

    public float smoothTime =0.01f;
    public Vector3 initDistance;
    public Vector3 runDistance;
    public Vector3 endDistance;

    public Vector3 initAround;
    public Vector3 runAround;

    /// <summary>
    /// Per-axis velocities that SmoothDamp reads and rewrites by reference; they persist between
    /// frames, so easing stays continuous when the state or offset changes.
    /// </summary>
    float xVelocity, yVelocity, zVelocity;

    Vector3 distance;
    Vector3 around;
    Transform target;

    private Vector3 cameraPos;
    private Vector3 targetPos;
    private Vector3 endTargetPos;
    private float cameraSpeed = 0.6f;

    void Awake()
    {
        Instance = this;
    }

    public void SetCameraInit()
    {
        distance = initDistance;
        around = initAround;
        cameraState = E_CameraState.CameraReady;
    }

    public void SetCameraEnd(Vector3 endTarget)
    {
        cameraState = E_CameraState.CamreaEnd;
        distance = initDistance;
        around = initAround;
        endTargetPos = endTarget;
    }

    public void SetCameraStart()
    {
        cameraState = E_CameraState.CameraStart;
        distance = runDistance;
        around = runAround;
        // The callback is found by its name string, so renaming ChangeStateToRun silently stops
        // the switch to CamreaRun; until then CameraStart keeps the smoothing at smoothTime.
        Invoke("ChangeStateToRun", 0.2f);
    }

    void Update()
    {
        if (GameManager.Instance.mGameSate == E_GameState.GameLoading)
        {
            return;
        }

        CameraLogic();
    }

    void CameraLogic()
    {
        if (GameManager.Instance.mPlayer == null)
        {
            return;
        }
        // Re-read every frame because InitPlayer destroys and replaces the ship.
        target = GameManager.Instance.mPlayer.transform;

        switch (cameraState)
        {
            // targetPos is left as it was, so the camera keeps easing toward the last stored
            // point.
            case E_CameraState.CameraInit:
                {
                    break;
                }
            case E_CameraState.CameraReady:
                {
                    cameraSpeed = smoothTime;
                    targetPos = target.position;
                    break;
                }
            case E_CameraState.CameraStart:
                {
                    cameraSpeed = smoothTime;
                    targetPos = target.position;
                    break;
                }
            case E_CameraState.CamreaRun:
                {
                    // Lowers the smoothing time by 0.5 per second and holds it at 0.1; entered
                    // from CameraStart with the default smoothTime of 0.01, the first frame
                    // already lands on the 0.1 floor.
                    cameraSpeed -= Time.deltaTime * 0.5f;
                    if (cameraSpeed<=0.1f)
                    {
                        cameraSpeed = 0.1f;
                    }
                    targetPos = target.position;
                    break;
                }
            case E_CameraState.CamreaEnd:
                {
                    cameraSpeed = smoothTime;
                    targetPos = endTargetPos;
                    break;
                }
            default:
                break;
        }

        cameraPos = transform.position;
        // The smooth time is roughly how long SmoothDamp takes to catch up, so a smaller
        // cameraSpeed gives a tighter follow.
        cameraPos.x = Mathf.SmoothDamp(cameraPos.x, targetPos.x + distance.x, ref xVelocity, cameraSpeed);
        cameraPos.y = Mathf.SmoothDamp(cameraPos.y, targetPos.y + distance.y, ref yVelocity, cameraSpeed);
        cameraPos.z = Mathf.SmoothDamp(cameraPos.z, targetPos.z + distance.z, ref zVelocity, cameraSpeed);

        transform.position = cameraPos;	

    }

    void ChangeStateToRun()
    {
        cameraState = E_CameraState.CamreaRun;
    }
}

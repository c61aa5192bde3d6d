/*
 * Splash effect that turns on both water particle objects in Awake and destroys its own GameObject
 * lifeTime seconds later, 3 by default.
 */
using UnityEngine;

public class WaterUp : MonoBehaviour
{
    public ParticleSystem water, waterPlane;
    public float lifeTime = 3f;

    // Use this for initialization
    void Awake()
    {
        EmitWater();
        Destroy(gameObject, lifeTime);
    }

    public void EmitWater()
    {
        water.gameObject.SetActive(true);
        waterPlane.gameObject.SetActive(true);
    }
}

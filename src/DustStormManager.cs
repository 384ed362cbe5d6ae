/*
 * Switches a legacy particle emitter between storm and lull phases of random length: each storm
 * lasts 8 to 16 seconds and each lull 5 to 10, with the length re-rolled when its phase begins.
 * Update adds frame time to the current phase's timer and flips stormOn once it passes the rolled
 * length, zeroing the other timer. stormOn starts false, so a scene opens in a lull.
 */
using UnityEngine;

public class DustStormManager : MonoBehaviour
{


    private ParticleEmitter dustStormEmitter;
    private const float minStormTime = 8;
    private const float maxStormTime = 16;
    private float stormTime = 10;

    private const float minLullTime = 5;
    private const float maxLullTime = 10;
    private float lullTime = 5;

    private float stormTimer;
    private float lullTimer;

    private bool stormOn;

    // Use this for initialization
    void Start()
    {
        dustStormEmitter = particleEmitter;
        stormTime = Random.Range(minStormTime, maxStormTime);
        lullTime = Random.Range(minLullTime, maxLullTime);
    }

    // Update is called once per frame
    void Update()
    {
        if (stormOn)
        {
            dustStormEmitter.emit = true;
            stormTimer += Time.deltaTime;
            if (stormTimer > stormTime)
            {
                lullTimer = 0f;
                lullTime = Random.Range(minLullTime, maxLullTime);
                stormOn = false;
            }
        }
        else
        {
            dustStormEmitter.emit = false;
            lullTimer += Time.deltaTime;
            if (lullTimer > lullTime)
            {
                stormTimer = 0f;
                stormTime = Random.Range(minStormTime, maxStormTime);
                stormOn = true;
            }
        }
    }
}

/*
 * Keeps the last-woken controller as the static singleton; GetSmoothFollow looks up its
 * SmoothFollow afresh on each read.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController cameraControllerSingleton;

    public SmoothFollow GetSmoothFollow
    {
        get
        {
            return GetComponent<SmoothFollow>();
        }
    }

    void Awake()
    {
        cameraControllerSingleton = this;
    }
}

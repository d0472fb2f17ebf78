// Stand-in for the Realistic Car Controller plug-in: the car and camera only record the state that
// the scripts set; there is no driving or physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool engineRunning = true;
    public void KillEngine() { engineRunning = false; }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS, WHEEL, FIXED, CINEMATIC, TOP }
    public CameraMode cameraMode;
    public void ResetCamera() { Debug.Log("Camera: " + cameraMode); }
}

/*
 * When a collider whose root object is tagged Player enters this trigger, the box collider is
 * switched off so the trigger fires only once, and time slows to 0.4. CamChange then steps the RCC
 * camera through cinematic, top and fixed views before returning it to TPS. SlowMotionOn is
 * static, so the Update of any trigger instance eases time back to normal.
 */
using UnityEngine;
using System.Collections;
public class RCC_CameraTrigger : MonoBehaviour {

    public static bool SlowMotionOn = false;
    public RCC_Camera.CameraMode CameraMode;
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            Debug.Log("Cammmm");
            StartCoroutine(CamChange());
            GetComponent<BoxCollider>().enabled = false;
            SlowMotionOn = true;
            Time.timeScale = 0.4f;
        }
    }
    IEnumerator CamChange()
    {
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.CINEMATIC;
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().ResetCamera();
        // WaitForSeconds counts scaled time, so these waits last longer in real time while the
        // slow motion holds.
        yield return new WaitForSeconds(1f);

        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TOP;
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().ResetCamera();
        yield return new WaitForSeconds(1f);
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.FIXED;
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().ResetCamera();
        yield return new WaitForSeconds(2f);
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;
        GamePlayManager.Instance.Rcc_Camera.GetComponent<RCC_Camera>().ResetCamera();
    }

    private void Update()
    {
        if (SlowMotionOn)
        {
            // Eases from the 0.4 set on entry back towards 1. Scaled deltaTime keeps a pause at 0.
            Time.timeScale = Mathf.Lerp(Time.timeScale, 1f, Time.deltaTime * 10);
            // Example at 60 fps and scale 0.4: deltaTime is about 0.0067, so one step moves 0.4 to
            // about 0.44. The lerp only approaches 1, hence the snap at 0.9.
            if(Time.timeScale >= 0.9f)
            {
                Time.timeScale = 1;
                SlowMotionOn = false;
            }
        }
    }
}

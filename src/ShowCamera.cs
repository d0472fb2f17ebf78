/*
 * Plays an intro flyover before handing control back to the RCC camera. Sequence hides the player
 * controls and moves this camera from _StartPoint to the ramp end point. Sequence2 jumps beside
 * that point and glides to a fixed spot, and ActivateAnimator passes the camera to its Animator
 * and schedules the GameControlsPanal action bars. Sequence3 snaps to CameraView with a zoom, then
 * restores the controls and the RCC camera. Counted from Sequence, these steps start at about 5,
 * 10 and 14 seconds, and control returns at 16.
 */
using UnityEngine;
using System.Collections;

public class ShowCamera : MonoBehaviour {
    private static ShowCamera _instance;
    public static ShowCamera Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ShowCamera>();
            }
            return _instance;
        }
    }
    public GameObject Rcc_Cam;
    public Transform _StartPoint;
    public Transform CameraView;
    public Camera cam;
    public GameObject Gate;
    void Start () {
        // Set before hiding, because FindObjectOfType does not return inactive objects.
        _instance = this;
        cam = GetComponent<Camera>();
        gameObject.SetActive(false);
	}
    public void Sequence(Transform EndPoint)
    {
        if (GameControlsPanal.Instance)
        {
            GameControlsPanal.Instance.PlayerControls.SetActive(false);
        }
        transform.position = _StartPoint.position;
        gameObject.SetActive(true);
         Rcc_Cam.SetActive(false);
        transform.rotation = Quaternion.Euler(new Vector3(20, -130, 0));
        iTween.MoveTo(gameObject, iTween.Hash("position", EndPoint.position, "time", 5, "easeType", iTween.EaseType.easeInOutSine));

        Vector3 TargetV3 = EndPoint.position;
            // The second leg starts 7 units lower on x: an end point at x 20 gives 13.
            TargetV3.x -= 7;
        StartCoroutine(Sequence2(TargetV3,5));
    }
    public IEnumerator Sequence2(Vector3 StartPoint,float delay)
    {
        yield return new WaitForSeconds(delay);
        iTween.Stop(gameObject);
        transform.position = StartPoint;
        transform.rotation = Quaternion.Euler(new Vector3(20, 190, 0));
       
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(5.54f,9.2f,205), "time", 5, "easeType", iTween.EaseType.linear));
        Invoke("ActivateAnimator", 5);
    }
    void ActivateAnimator()
    {
      
        iTween.Stop(gameObject);
        GetComponent<Animator>().enabled = true;
        StartCoroutine(Sequence3(4));
        // Counted from here, the action bars appear at 3, 4 and 6 seconds and are switched off at
        // 7.
        StartCoroutine(GameControlsPanal.Instance.Action(0, 3));
        StartCoroutine(GameControlsPanal.Instance.Action(1, 4));
        StartCoroutine(GameControlsPanal.Instance.Action(2, 6));
        GameControlsPanal.Instance.Invoke("OffActionBars",7);
    }
    public IEnumerator Sequence3(float delay)
    {
        yield return new WaitForSeconds(delay);
        
        // iTween calls FieldOfView by name on each update, taking the field of view from 30 to 60
        // over 0.85 seconds.
        iTween.ValueTo(gameObject, iTween.Hash("from", 30, "to", 60, "time", 0.85f, "OnUpdate", "FieldOfView", "easeType", iTween.EaseType.easeInOutElastic));
        GetComponent<Animator>().enabled = false;
        transform.position = CameraView.position;
        transform.rotation = CameraView.rotation;
        yield return new WaitForSeconds(2);
        if (GameControlsPanal.Instance)
        {
            GameControlsPanal.Instance.PlayerControls.SetActive(true);
        }
        // Nothing after this line yields, so the remaining steps still finish in this frame.
        gameObject.SetActive(false);
        Rcc_Cam.transform.position = new Vector3(Rcc_Cam.transform.position.x, Rcc_Cam.transform.position.y - 2, Rcc_Cam.transform.position.z);
        Rcc_Cam.SetActive(true);
        Gate.SetActive(false);
       
    }

    void FieldOfView(float value)
    {
        cam.fieldOfView = value;
    }
}

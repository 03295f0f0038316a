/*
 * Switches between a set of cameras that all look at this object, and zooms them together. axis is
 * the orthographic size shared by every camera and is kept between 2 and 20. camindex picks the
 * one camera that ChangeCamera leaves active.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
    public Transform[] cameras;
    int camindex = 0;
    int axis = 10;
    int min = 2;
    int max = 20;
    void Start()
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].LookAt(this.transform);
        }
        // Start only aims the cameras and applies size 10; which camera is active changes first
        // through NextCamera or LastCamera.
        Zoom();
    }

    public void ZoomIn()
    {
        axis--;
        axis = Mathf.Clamp(axis, min, max);
        Zoom();
    }

    public void ZoomOut()
    {
        axis++;
        axis = Mathf.Clamp(axis, min, max);
        Zoom();
    }

    void Zoom()
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].GetComponent<Camera>().orthographic = true;
            cameras[i].GetComponent<Camera>().orthographicSize = axis;
        }
    }



    public void NextCamera()
    {
        // Steps backwards through the array and wraps from 0 to the last index; LastCamera steps
        // forwards and wraps to 0.
        camindex--;
        if (camindex < 0)
        {
            camindex = cameras.Length - 1;
        }
       
        ChangeCamera();
    }

    public void LastCamera()
    {
        camindex++;
        if (camindex >= cameras.Length)
        {
            camindex = 0;
        }
        
        ChangeCamera();
    }

    public void ChangeCamera()
    {

        for (int i = 0; i < cameras.Length; i++)
        {
            if (i == camindex)
            {
                    cameras[i].gameObject.SetActive(true);
            }
            else
            {
                cameras[i].gameObject.SetActive(false);
            }
        }
        
    }
    
}

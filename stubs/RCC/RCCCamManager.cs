// Stand-in for the RCC camera manager, written from its callers: view 0 is the chase camera
// (RCCCarCamera on this object); views 1 to 3 are not drawn here.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
    public int cameraChangeCount;

    public void ChangeCamera()
    {
        cameraChangeCount = cameraChangeCount < 3 ? cameraChangeCount + 1 : 0;
        GetComponent<RCCCarCamera>().enabled = cameraChangeCount == 0;
    }
}

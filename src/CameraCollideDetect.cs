using UnityEngine;

public class CameraCollideDetect : MonoBehaviour
{
    /// <summary>
    /// Static and starts true. Any instance sets it false on camera contact, and nothing here sets
    /// it back.
    /// </summary>
    public static bool CamCollide = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "MainCamera")
        {
            CamCollide = false;
            Debug.Log(CamCollide);
        }
    }


}

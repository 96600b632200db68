/*
 * On enable, clones hurdle prefabs at marker objects, parents them under ParentObj and destroys
 * them on disable. When the Train pref is 1, markers 0 to 9 each get a random pick from Hurdles 0
 * to 2. Marker 10 always gets Hurdles[3], shifted by OffSet.
 */
using UnityEngine;

public class RandomHurdleInstance : MonoBehaviour
{
    public GameObject[] Hurdles;
    public GameObject[] HurdlesObj;
    public GameObject ParentObj;
    /// <summary>
    /// Slot i holds the clone for marker i, named by its index; slot 10 is filled on every enable.
    /// </summary>
    GameObject[] HurdlesDestroy = new GameObject[11];
    Vector3 OffSet = new Vector3(2, 0, 2);
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Train") == 1)
        {
            for (int i = 0; i < 10; i++)
            {
                // With integer bounds, Random.Range excludes the maximum, so only indices 0, 1 and
                // 2 are picked.
                HurdlesDestroy[i] = Instantiate(Hurdles[Random.Range(0, 3)], HurdlesObj[i].transform.position, HurdlesObj[i].transform.rotation);
                HurdlesDestroy[i].name = i.ToString();
                HurdlesDestroy[i].transform.parent = ParentObj.transform;
            }
        }
        HurdlesDestroy[10] = Instantiate(Hurdles[3], HurdlesObj[10].transform.position+OffSet, HurdlesObj[10].transform.rotation);
        HurdlesDestroy[10].name = "10";
        HurdlesDestroy[10].transform.parent = ParentObj.transform;
    }
    void OnDisable()
    {
        for (int i = 0; i <= 10; i++)
            Destroy(HurdlesDestroy[i]);
    }
}

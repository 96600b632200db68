using UnityEngine;

public class DogRun : MonoBehaviour {
    public GameObject[] Characters;
    public GameObject StartandEndPoint;
    private GameObject CharacterTemporary;

    private void OnEnable() {
        // The start/end collider stays off while this run is active. The dog prefab is indexed
        // directly by DogArea.
        StartandEndPoint.GetComponent<BoxCollider>().enabled = false;
        CharacterTemporary = Instantiate(Characters[PlayerPrefs.GetInt("DogArea")], StartandEndPoint.transform.position, StartandEndPoint.transform.rotation);
    }
    /// <summary>
    /// Destroying the clone here stops repeated enables from stacking dogs; the start/end collider
    /// is switched back on.
    /// </summary>
    private void OnDisable() {
        StartandEndPoint.GetComponent<BoxCollider>().enabled = true;
        Destroy(CharacterTemporary);
    }
}

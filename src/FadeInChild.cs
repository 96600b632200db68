using UnityEngine;


public class FadeInChild : MonoBehaviour
{
    // Start is called before the first frame update
    void OnEnable()
    {
        // Enumerating a Transform visits direct children only, not deeper descendants.
        foreach (Transform child in transform)
        {
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        


    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
/// <summary>
/// Makes this object turn to face the current "Point" target every frame.
/// </summary>
public class LookAtPlayer : MonoBehaviour
{
        private GameObject target1; 
        private Transform target;

    // Use this for initialization
    void Start()
    {

    }
    //func to follow point
    void Follow()
    {
        // Searched again each frame because targets are destroyed and spawned all the time; with
        // none, the object keeps its rotation.
        target1 = GameObject.FindWithTag("Point");
        if (target1 != null)
        {
            target = target1.transform;
            transform.LookAt(target);
        }
        if (target1 == null)
        {

        }
    }
    // Update is called once per frame
    void Update()
    {
        Follow();
    }
}

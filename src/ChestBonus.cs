using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
/// <summary>
/// Clicking a chest does nothing yet; every callback is empty.
/// </summary>
public class ChestBonus : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
    //start actions on mouse down on object
    void OnMouseDown()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }

}

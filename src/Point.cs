using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The "Point" target: tappable at once, a tap adds the normal hit rewards, and Spawn removes this
/// target and brings the next one.
/// </summary>
public class Point : MonoBehaviour
{
    //obiekty
    GameController gameController;

    //efekty
    public GameObject krewefekt;

    // Use this for initialization
    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }
    }
    //start actions on mouse down on object
    void OnMouseDown()
    {
        Instantiate(krewefekt, transform.position, transform.rotation);
        gameController.AddScore();
        gameController.AddTime();
        gameController.Combo();
        gameController.Spawn();
    }
}

/*
 * A clickable bonus pickup that turns to face the camera every frame and, once armed, reports a
 * click to the scene's GameController before removing itself. Start runs Czekaj, which finds the
 * AudioSource and the controller tagged "GameController" and arms clicks after 0.25 s. A click
 * spawns krewefekt, calls the controller's AddScore, AddTime, Combo and BonusScoreAdd in that
 * order, and Licz plays the sound and destroys the object 0.05 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class BonusScore : MonoBehaviour
{//statystyki
    //obiekty
    GameController gameController;
    public AudioSource sound;
      

    //efekty
    public GameObject krewefekt;
    //zmienne
    bool   addscore;

    //inne
    private GameObject target1; 
    private Transform target;

    // Use this for initialization
    void Start()
    {
        addscore = false;
        StartCoroutine(Czekaj());
     
    }
    // Update is called once per frame
    void Update()
    {
        Follow();
    }
    //start actions on mouse down on object
    void OnMouseDown()
    {
        
        // Clicks are ignored until Czekaj has armed the pickup, so gameController has been looked
        // up before it is called here.
        if (addscore == true)
        {
        
            Instantiate(krewefekt, transform.position, transform.rotation);
            gameController.AddScore();
            gameController.AddTime();
            gameController.Combo();
            gameController.BonusScoreAdd();
            StartCoroutine(Licz());
        }
    }
    //destroy object with different actions
    IEnumerator Licz()
    {
        // Disarming before the 0.05 s wait keeps a second click from collecting the bonus twice.
        addscore = false;
        sound.Play();
        yield return new WaitForSeconds(0.05f);
        Destroy(gameObject);

    }
    IEnumerator Czekaj()
    {
        sound = gameObject.GetComponent<AudioSource>();
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }
       
        yield return new WaitForSeconds(0.25f);
        addscore = true;
    }
    void Follow()
    {
        // Looked up every frame, so the pickup turns toward whichever object currently carries the
        // MainCamera tag.
        target1 = GameObject.FindWithTag("MainCamera");
        if (target1 != null)
        {
            target = target1.transform;
            transform.LookAt(target);
        }
        if (target1 == null)
        {

        }
    }
    

}

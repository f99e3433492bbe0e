/*
 * A clickable bonus pickup that faces the camera every frame and, once armed, reports a click to
 * the scene's GameController before destroying itself. Czekaj, started from Start, finds the
 * AudioSource and the object tagged "GameController" and arms clicks after 0.25 s. A click spawns
 * krewefekt, then calls AddScore, AddTime, Combo and BonusTimeAdd. Licz disarms, plays the sound
 * and destroys the object 0.05 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class BonusTime : MonoBehaviour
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
        
        // addscore is false for the first 0.25 s and again after the first accepted click, so
        // early or repeated clicks do nothing.
        if (addscore == true)
        {
        
            Instantiate(krewefekt, transform.position, transform.rotation);
            gameController.AddScore();
            gameController.AddTime();
            gameController.Combo();
            gameController.BonusTimeAdd();
            StartCoroutine(Licz());
        }
    }
    //destroy object with different actions
    IEnumerator Licz()
    {
        addscore = false;
        sound.Play();
        yield return new WaitForSeconds(0.05f);
        Destroy(gameObject);

    }
    IEnumerator Czekaj()
    {
        // Replaces any AudioSource assigned in the Inspector with the one on this object; Licz
        // plays whichever is set here.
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

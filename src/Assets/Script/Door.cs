/*
 * Shows an open prompt for a second when the player touches the door; pressing Up in that window
 * plays a sound, fires the transition animator's end trigger and loads sceneName one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Door : MonoBehaviour
{
    public Text open;
    public string sceneName;
    public Animator transitionAnim;
    public bool enter; 

    void Start()
    {
        open.text = "";
        enter = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.UpArrow) && enter)
        {
            SoundEffect.PlaySound("Open_01");
            StartCoroutine(LoadScene());
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            open.text = "Press Up to open";
            enter = true;
        }
        Invoke("HideText", 1f);
    }
    IEnumerator LoadScene()
    {
        transitionAnim.SetTrigger("end");

        // The one-second wait lets the end transition play before the scene is replaced.
        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene(sceneName);
    }
    private void HideText()
    {
        open.text = "";
        enter = false;
    }
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class credits : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(ExitGame());
    }

    IEnumerator ExitGame()
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at zero this wait never ends.
        yield return new WaitForSeconds(20);
        // Index 0 is the first scene in Build Settings.
        SceneManager.LoadScene(0);
    }
}

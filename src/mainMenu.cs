/*
 * Main menu input: the first j1Fire press shows the instructions image, and the second loads scene
 * 1. A j1Start press loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
{
    public Image instructions;
    bool dispInstruct = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The first press only sets the flag; the next press takes this branch and loads scene 1.
        if(Input.GetButtonDown("j1Fire") && dispInstruct == true)
        {
            SceneManager.LoadScene(1);
        }
        else if(Input.GetButtonDown("j1Fire"))
        {
            dispInstruct = true;
        }
        if(Input.GetButtonDown("j1Start"))
        SceneManager.LoadScene(2);
        
        if(dispInstruct == true)
        {
            instructions.gameObject.SetActive(true);
        }
    }

    void Play()
    {
        SceneManager.LoadScene(1);
    }
}

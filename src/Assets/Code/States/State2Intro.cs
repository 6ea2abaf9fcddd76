/*
 * Intro state: loads the intro scene if needed, then each frame lets Space move to the menu once
 * the intro has ended or skipping is stored.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State2Intro : IStateBase
    {
        StateManager manager;

        public State2Intro(StateManager managerReference)
        {
           manager = managerReference;

            if(SceneManager.GetActiveScene().name != "SCN1_Intro")
            {
                SceneManager.LoadScene("SCN1_Intro");
            }

            Debug.Log("Constructing State2Intro");

        }

        public void ShowInfo()
        {
        }

        public void StateUpdate()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so until SkipIntro is stored as 1
            // the intro must end before Space works.
            int skipIntro = PlayerPrefs.GetInt("SkipIntro");

            if (GameData.isIntroOver || skipIntro == 1)
            {
                if (Input.GetKeyUp(KeyCode.Space))
                {
                  manager.SwitchState(new State3Menu(manager));
                }
            }
        }

    }
}

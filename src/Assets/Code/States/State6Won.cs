/*
 * Won state: loads SCN7_SavePlayer, the scene where ScoreManager shows the score and reads typed
 * input, and waits for Space to switch to State8Scores.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State6Won : IStateBase
    {
        StateManager manager;

        public State6Won(StateManager managerReference)
        {
            manager = managerReference;

            if(SceneManager.GetActiveScene().name != "SCN7_SavePlayer")
            {
                SceneManager.LoadScene("SCN7_SavePlayer");
            }

            Debug.Log("Constructing State6Won");

        }

        public void ShowInfo()
        {
        }

        public void StateUpdate()
        {

            if(Input.GetKeyUp(KeyCode.Space))
            {
                manager.SwitchState(new State8Scores(manager));
            }

        }

    }
}

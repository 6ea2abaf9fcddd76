/*
 * Setup state: keeps the start scene loaded and, on any frame where GameData.isGameReadyToStart is
 * true, moves on to State2Intro.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State1Setup : IStateBase
    {
        StateManager manager;

        public State1Setup(StateManager managerReference)
        {
            manager = managerReference;

            if (SceneManager.GetActiveScene().name != "SCN0_Start")
            {
                SceneManager.LoadScene("SCN0_Start");
            }

            Debug.Log("Constructing State1Setup");

        }

        public void ShowInfo()
        {
        }

        public void StateUpdate()
        {
            // This is the same flag State0Start tests, so if it is still set the machine passes
            // through here to the intro one frame later.
            if (GameData.isGameReadyToStart)
            {
                manager.SwitchState(new State2Intro(manager));
            }
        }

    }
}

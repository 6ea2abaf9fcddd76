/*
 * Start state: keeps the start scene loaded and, on any frame where GameData.isGameReadyToStart is
 * true, hands control to State1Setup.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State0Start : IStateBase
    {
        StateManager manager;

        public State0Start(StateManager managerReference)
        {
            manager = managerReference;

            // LoadScene runs only when another scene is active, so building this state inside the
            // start scene does not reload it.
            if(SceneManager.GetActiveScene().name != "SCN0_Start")
            {
                SceneManager.LoadScene("SCN0_Start");
            }

            Debug.Log("Constructing State0Start");

        }

        public void ShowInfo()
        {            
        }

        public void StateUpdate()
        {
            if(GameData.isGameReadyToStart)
            { 
                manager.SwitchState(new State1Setup(manager));
            }
        }

    }
}

/*
 * Settings screen state: its constructor loads the settings scene unless it is already active, and
 * a released Space key tells the manager to switch to a new State3Menu.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State9Settings : IStateBase
    {
        private StateManager manager;

        public State9Settings(StateManager managerReference)
        {
            // The manager reference is kept so StateUpdate can request the next state.
            this.manager = managerReference;

            if (SceneManager.GetActiveScene().name != "SCN6_Settings")
            {
                SceneManager.LoadScene("SCN6_Settings");
            }

            Debug.Log("Constructing State9Settings");
        }

        public void ShowInfo()
        {

        }

        public void StateUpdate()
        {
            if (Input.GetKeyUp(KeyCode.Space))
            {
                manager.SwitchState(new State3Menu(manager));
            }
        }
    }
}

/*
 * Credits screen state: the constructor makes sure the credits scene is active, and each
 * StateUpdate call hands the shared manager a fresh State3Menu once Space is released.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State7Credits : IStateBase
    {
        private StateManager manager;

        public State7Credits(StateManager managerReference)
        {
            this.manager = managerReference;

            // Skipping the load when this scene is already active avoids reloading it.
            if (SceneManager.GetActiveScene().name != "SCN4_Credits")
            {
                SceneManager.LoadScene("SCN4_Credits");
            }

            Debug.Log("Constructing State7Credits");
        }

        public void ShowInfo()
        {

        }

        public void StateUpdate()
        {
            if(Input.GetKeyUp(KeyCode.Space))
            {
                manager.SwitchState(new State3Menu(manager));
            }
        }
    }
}

/*
 * Thanks screen state: the constructor loads the thanks scene when another scene is active, and
 * because StateUpdate does nothing, no input handled here leaves this state.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State9Thanks : IStateBase
    {
        private StateManager manager;

        public State9Thanks(StateManager managerReference)
        {
            this.manager = managerReference;

            if (SceneManager.GetActiveScene().name != "SCN9_Thanks")
            {
                SceneManager.LoadScene("SCN9_Thanks");
            }

            Debug.Log("Constructing State9Thanks");
        }

        public void ShowInfo()
        {

        }

        public void StateUpdate()
        {
            
        }
    }
}

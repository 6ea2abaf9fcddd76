/*
 * Lost state: loads no scene of its own and only waits for Space to return to State3Menu, which
 * loads the menu scene.
 */
using Assets.Code.Interfaces;
using UnityEngine;

namespace Assets.Code.States
{
    public class State5Lost : IStateBase
    {
        StateManager manager;

        public State5Lost(StateManager managerReference)
        {
            manager = managerReference;

            Debug.Log("Constructing State5Lost");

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

/*
 * Scores screen state, built the same way as the credits state: it loads its scene if needed and
 * moves to a new State3Menu when Space is released.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State8Scores : IStateBase
    {
        private StateManager manager;

        public State8Scores(StateManager managerReference)
        {
            this.manager = managerReference;

            if (SceneManager.GetActiveScene().name != "SCN5_Scores")
            {
                SceneManager.LoadScene("SCN5_Scores");
            }

            Debug.Log("Constructing State8Scores");
        }

        public void ShowInfo()
        {

        }

        public void StateUpdate()
        {
            // GetKeyUp is true only in the frame the key comes up, so one press makes one switch.
            if (Input.GetKeyUp(KeyCode.Space))
            {
                manager.SwitchState(new State3Menu(manager));
            }
        }
    }
}

/*
 * Play state: loads the play scene if needed, then reads GameData flags each frame; while paused,
 * Return quits through State9Thanks and Space returns to the menu, and after game over Space goes
 * to State6Won on a new high score or to the menu otherwise.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State4Play : IStateBase
    {
        StateManager manager;

        public State4Play(StateManager managerReference)
        {
            manager = managerReference;

            if(SceneManager.GetActiveScene().name != "SCN3_Play")
            {
                SceneManager.LoadScene("SCN3_Play");
            }

            Debug.Log("Constructing State4PLay");

        }

        public void ShowInfo()
        {
        }

        public void StateUpdate()

        {
            if (GameData.isGamePaused)
            {
                if(Input.GetKeyUp(KeyCode.Return))
                {
                    GameData.isQuit = true;
                    manager.SwitchState(new State9Thanks(manager));
                }

                if (Input.GetKeyUp(KeyCode.Space))
                {
                    manager.SwitchState(new State3Menu(manager));
                }

            }

            // This check is not in an else of the pause check, so when both flags are set one
            // Space release can switch twice and the later state stays active.
            if (GameData.isGameOver)
            {
                if (GameData.isNewHighScore)
                {
                    if (Input.GetKeyUp(KeyCode.Space))
                    {
                        manager.SwitchState(new State6Won(manager));
                    }
                }
                else
                {

                    if (Input.GetKeyUp(KeyCode.Space))
                    {
                        manager.SwitchState(new State3Menu(manager));
                    }
                }
            }
        }

    }
}

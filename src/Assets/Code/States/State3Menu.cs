/*
 * Menu state: loads the menu scene if needed, and each frame maps keys 1 to 5, or a matching
 * GameData.whatStateLevel value, to play, settings, scores, credits or quitting through
 * State9Thanks.
 */
using Assets.Code.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States
{
    public class State3Menu : IStateBase
    {
        StateManager manager;

        public State3Menu(StateManager managerReference)
        {
            manager = managerReference;

			if(SceneManager.GetActiveScene().name != "SCN2_Menu")
            {
                SceneManager.LoadScene("SCN2_Menu");
            }

			Debug.Log("Constructing State3Menu");

        }

        public void ShowInfo()
        {
        }

        public void StateUpdate()
        {

			// The five checks are separate ifs, so when more than one is true in a frame each
			// builds its state and the last one switched to stays active.
			if (Input.GetKeyUp (KeyCode.Alpha1) || GameData.whatStateLevel == 4)
            {
				manager.SwitchState(new State4Play(manager));
			}

			if (Input.GetKeyUp (KeyCode.Alpha2) || GameData.whatStateLevel == 9)
            {
				manager.SwitchState(new State9Settings(manager));
			}

            if (Input.GetKeyUp(KeyCode.Alpha3) || GameData.whatStateLevel == 8)
            {
                manager.SwitchState(new State8Scores(manager));
            }

            if (Input.GetKeyUp(KeyCode.Alpha4) || GameData.whatStateLevel == 7)
            {
                manager.SwitchState(new State7Credits(manager));
            }

            if (Input.GetKeyUp(KeyCode.Alpha5) || GameData.whatStateLevel == 6)
				{
				Debug.Log("Thank the player before quitting");

                // Marks the quit in GameData before switching to the thanks state.
                GameData.isQuit = true;
                manager.SwitchState(new State9Thanks(manager));
			}

        }

    }
}

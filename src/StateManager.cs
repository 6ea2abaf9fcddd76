/*
 * Single persistent state machine: the first instance survives scene loads and forwards each
 * Update to the active state, starting with State0Start; states call SwitchState to replace
 * themselves.
 */
using UnityEngine;
using Assets.Code.Interfaces;
using Assets.Code.States;

public class StateManager : MonoBehaviour {

    private IStateBase activeState;
    private static StateManager instanceReference;

    private void Awake()
    {
        if (instanceReference == null)
        {
            instanceReference = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // A later copy is destroyed at once, before its Start can create a second state chain.
            DestroyImmediate(gameObject);
        }
    }

    // Use this for initialization
    void Start () {
		
        activeState = new State0Start(this);
	}
	
	// Update is called once per frame
	void Update () {
		
        if(activeState != null)
        {
            activeState.StateUpdate();
        }
	}

    public void SwitchState(IStateBase newState)
    {
        activeState = newState;
    }

}

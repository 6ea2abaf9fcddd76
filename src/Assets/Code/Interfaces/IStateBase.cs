/*
 * Contract every game state meets: an info hook and a per-frame update.
 */
using UnityEngine;

namespace Assets.Code.Interfaces
{
    public interface IStateBase
    {
        void ShowInfo();
        void StateUpdate();
    }
}

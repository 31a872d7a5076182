/*
 * Abstract base for the states the manager creates: an optional one-time Init, then a required
 * Enter.
 */
using UnityEngine;

using Common;

namespace GameState
{
    public abstract class GameState : MonoBehaviour
    {
        protected GameState()
        {

        }

        public virtual void Init()
        {

        }

        public abstract void Enter();
    }
}

/*
 * Scene component that other code uses to host coroutines and to hold one quit, pause and resume
 * callback each. Instance returns the component set by Awake, or the first one found in the scene
 * if Awake has not run yet.
 */
using UnityEngine;
using seldania.main.app;

namespace seldania.main.app
{
    public class RoutineRunner : MonoBehaviour
    {
        private static RoutineRunner mInstance;

        /// <summary>
        /// No-op defaults let the lifecycle handlers invoke these actions before any setter is
        /// called.
        /// </summary>
        System.Action OnQuitAction = () => { };
        System.Action OnFocusAction = () => { };
        System.Action OnUnFocusAction = () => { };

        public static RoutineRunner Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = GameObject.FindObjectOfType<RoutineRunner>();
                }
                return mInstance;
            }
        }

        void Awake()
        {
            mInstance = this;
        }

        public void SetOnApplicationQuit(System.Action action)
        {
            // Replaces rather than adds, so only the last action set for each event runs.
            this.OnQuitAction = action;
        }

        public void SetOnFocus(System.Action action)
        {
            this.OnFocusAction = action;
        }

        public void SetOnUnFocus(System.Action action)
        {
            this.OnUnFocusAction = action;
        }

        public void OnApplicationQuit()
        {
            this.OnQuitAction.Invoke();
        }

        public void OnApplicationPause(bool pause)
        {
            // Driven by pause, not focus: pausing runs the unfocus action and resuming runs the
            // focus action.
            if (pause)
            {
                this.OnUnFocusAction.Invoke();
            }
            else
            {
                this.OnFocusAction.Invoke();
            }
        }
    }
}

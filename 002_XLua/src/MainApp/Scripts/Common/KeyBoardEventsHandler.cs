/*
 * Routes Escape key releases to one replaceable action; every scene load resets that action to the
 * quit confirmation, and SetEscapeAction overrides it on the live instance.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MainApp.Scripts.Common
{
    public class KeyBoardEventsHandler:MonoBehaviour
    {
        private event System.Action OnEscapeUp;

        /// <summary>
        /// Set only in Start, so SetEscapeAction called earlier, or with no live handler, is
        /// ignored.
        /// </summary>
        private static KeyBoardEventsHandler _instance;

        void Start()
        {
            _instance = this;
            
            Init();
        }
        
        void LateUpdate()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (OnEscapeUp != null)
                    OnEscapeUp();
            }
        }

        void Init()
        {
             SceneManager.sceneLoaded += OnSceneLoaded;
        }

        void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Plain assignment replaces any action set for the previous scene.
            OnEscapeUp = QuitGame;
        }

        void OnDestroy()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        public static void SetEscapeAction(System.Action callback)
        {
            if (_instance)
            {
                // Replaces the current action outright; passing null makes Escape do nothing until
                // the next scene load.
                _instance.OnEscapeUp = callback;
            }
        }

        void QuitGame()
        {
            WJUtils.CallAction_Void(WJUtils.ACTION_VOID_CONFIRM_QUIT, string.Empty);
        }
    }
}

using System;
using UnityEngine;

namespace Assets.Source.UI.Master
{
    /// <summary>
    /// The menu's buttons. The start button raises onStartGame.
    /// </summary>
    public class UiMaster : MonoBehaviour
    {
        public static event Action onStartGame;

        public void startGame()
        {
            onStartGame?.Invoke();
        }
    }
}

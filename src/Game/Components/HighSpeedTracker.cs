/*
 * Adds each frame's Time.deltaTime while the player's car is at 100 km/h or more, and scores the
 * total at 10 points a second, truncated to a whole number.
 */
using UnityEngine;
using Assets.Source.Game.Race;

namespace Assets.Source.Game.Components
{
    /// <summary>
    /// Seconds driven at 100 km/h or more; 10 points a second.
    /// </summary>
    public class HighSpeedTracker
    {
        private float _time;

        public void updateHighSpeedTracker()
        {
            if (RaceMaster.instance.playerCarReference.speed >= 100)
            {
                _time += Time.deltaTime;
            }
        }

        public float getHighSpeedTime()
        {
            return _time;
        }

        public int getHighSpeedScore()
        {
            // For example, 1.26 s gives (int)12.6 = 12 points.
            return (int)(_time * 10);
        }
    }
}

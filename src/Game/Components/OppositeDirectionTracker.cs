/*
 * Adds each frame's Time.deltaTime while the player's car has x below 0, and scores the total at
 * 20 points a second, truncated.
 */
using UnityEngine;
using Assets.Source.Game.Race;

namespace Assets.Source.Game.Components
{
    /// <summary>
    /// Seconds in the opposite lanes (x below 0); 20 points a second.
    /// </summary>
    public class OppositeDirectionTracker
    {
        private float _time;

        public void updateOppositeDirTracker()
        {
            // A car at exactly x 0 does not count.
            if (RaceMaster.instance.playerCarReference.transform.position.x < 0)
            {
                _time += Time.deltaTime;
            }
        }

        public float getOppDirTime()
        {
            return _time;
        }

        public int getOppDirScore()
        {
            // For example, 0.96 s gives (int)19.2 = 19 points.
            return (int)(_time * 20);
        }
    }
}

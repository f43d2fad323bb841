using UnityEngine;
using Assets.Source.Game.Race;

namespace Assets.Source.Game.Components
{
    /// <summary>
    /// Metres driven by the player's car; a point for each whole 10 m.
    /// </summary>
    public class DistanceTracker
    {
        private float _distance;

        public void updateDistanceTracker()
        {
            _distance += RaceMaster.instance.playerCarReference.speed / 3.6f * Time.deltaTime;
        }

        public int getDistanceTravelled()
        {
            return (int)_distance;
        }

        public int getDistanceScore()
        {
            return getDistanceTravelled() / 10;
        }
    }
}

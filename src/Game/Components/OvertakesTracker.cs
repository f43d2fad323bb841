/*
 * On each update, checks every TrafficCar in the scene against the player's position and counts a
 * close overtake on the first frame a car is behind the player in z.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Source.Game.Race;
using Assets.Source.Vehicles.TrafficCars;

namespace Assets.Source.Game.Components
{
    /// <summary>
    /// Counts close overtakes: traffic cars passed less than 2.5 apart in x; 50 points each.
    /// </summary>
    public class OvertakesTracker
    {
        private HashSet<TrafficCar> _passed = new();
        private int _count;

        public void updateOvertakesTracker()
        {
            Vector3 player = RaceMaster.instance.playerCarReference.transform.position;
            foreach (TrafficCar car in Object.FindObjectsOfType<TrafficCar>())
            {
                Vector3 traffic = car.transform.position;
                // Add only runs for cars already behind, and it records a car even when the gap is
                // wide, so each car is judged on that first frame alone. For example, a car at x
                // -1 passed from x -2 counts.
                if (traffic.z < player.z && _passed.Add(car) && System.Math.Abs(traffic.x - player.x) < 2.5f)
                {
                    _count++;
                }
            }
        }

        public int getOvertakesCount()
        {
            return _count;
        }

        public int getOvertakesScore()
        {
            return _count * 50;
        }
    }
}

using System;
using UnityEngine;
using Assets.Source.Vehicles.Base;

namespace Assets.Source.Vehicles.TrafficCars
{
    /// <summary>
    /// A car in traffic. Hitting the player's car raises onAccident.
    /// </summary>
    public class TrafficCar : MonoBehaviour
    {
        public static event Action onAccident;

        public void OnCollisionEnter(Collision collision)
        {
            if (collision.gameObject.GetComponent<BasePlayerCar>() != null)
            {
                onAccident?.Invoke();
            }
        }
    }
}

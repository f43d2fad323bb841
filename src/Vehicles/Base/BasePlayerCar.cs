using System;
using UnityEngine;

namespace Assets.Source.Vehicles.Base
{
    /// <summary>
    /// The player's car: hands itself to the race and drives at its speed in km/h.
    /// </summary>
    public class BasePlayerCar : MonoBehaviour
    {
        public static event Action<object> onPlayerRef;
        public float speed;

        public void Start()
        {
            onPlayerRef?.Invoke(this);
        }

        public void Update()
        {
            transform.Translate(0, 0, speed / 3.6f * Time.deltaTime);
        }
    }
}

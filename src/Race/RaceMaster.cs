/*
 * Runs one race session: Start builds four trackers, Update advances them while tracking is on,
 * and the score properties read their totals back. It listens to a player-reference event and a
 * traffic-car accident event. The first accident stops tracking and starts a coroutine that shows
 * an interstitial ad and, two seconds later, clears IsGameOn. Awake keeps one instance in the
 * static field, and OnEnable and OnDisable pair the event subscriptions. The trackers exist only
 * after Start, so every score getter except DistanceTraveled needs Start to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Source.Vehicles.TrafficCars;
using Assets.Source.Utilities;
using UnityEngine.UI;
using Assets.Source.Vehicles.Base;
using Assets.Source.Game.Components;

namespace Assets.Source.Game.Race
{
    public class RaceMaster : MonoBehaviour, IMessaging, ISingleton
    {
        #region VARIABLES
        /// <summary>
        /// IsGameOn stays true through the two-second delay after an accident, while _areTrackersOn
        /// drops at once, so readers of IsGameOn see the race end only after the delay.
        /// </summary>
        private bool _isGameOn = true;
        private bool _areTrackersOn = true;

        /// <summary>
        /// Set by singleton in Awake; the first RaceMaster keeps it and any later copy destroys
        /// itself.
        /// </summary>
        public static RaceMaster instance;
        /// <summary>
        /// Filled from the BasePlayerCar.onPlayerRef event payload.
        /// </summary>
        public BasePlayerCar playerCarReference;

        //GAME TRACKERS
        DistanceTracker _distanceTracker;
        OvertakesTracker _overtakesTracker;
        HighSpeedTracker _highSpeedTracker;
        OppositeDirectionTracker _oppDirTracker;
        #endregion


        #region METHODS

        #region GETTERS SETTERS
        public bool IsGameOn
        {
            get { return _isGameOn; }
            private set { _isGameOn = value; }
        }

        public int TotalScore
        {
            // Sum of the four tracker scores, e.g. 120 distance + 50 overtakes + 30 high speed + 0
            // opposite direction gives 200.
            get { return DistanceScore + OvertakesScore + HighSpeedScore + OppositeDirScore; }
        }

        public int HighSpeedScore
        {
            get { return _highSpeedTracker.getHighSpeedScore(); }
        }

        public float HighSpeedTime
        {
            get { return _highSpeedTracker.getHighSpeedTime(); }
        }

        public int DistanceTraveled
        {
            // Returns 0 when the distance tracker has not been created yet, i.e. before Start.
            get { return _distanceTracker != null ? _distanceTracker.getDistanceTravelled() : 0; }
        }

        public int DistanceScore
        {
            get { return _distanceTracker.getDistanceScore(); }
        }

        public int CloseOvertakes
        {
            get { return _overtakesTracker.getOvertakesCount(); }
        }

        public int OvertakesScore
        {
            get { return _overtakesTracker.getOvertakesScore(); }
        }

        public int OppositeDirScore
        {
            get { return _oppDirTracker.getOppDirScore(); }
        }

        public float OppositeDirTime
        {
            get { return _oppDirTracker.getOppDirTime(); }
        }
        #endregion


        #region UNITY METHODS
        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        public void Awake()
        {
            singleton();
        }

        public void Start()
        {
            // The trackers must exist before the first Update calls updateTrackers.
            createTrackers();
            startGame();
            Admanager.Instance.delleteBanner();
        }

        public void Update()
        {
            updateTrackers();
        }
        #endregion


        #region GAME LOGIC
        private void createTrackers()
        {
            _distanceTracker = new DistanceTracker();
            _overtakesTracker = new OvertakesTracker();
            _highSpeedTracker = new HighSpeedTracker();
            _oppDirTracker = new OppositeDirectionTracker();
        }

        private void updateTrackers()
        {
            // Once an accident clears this flag, all four trackers stop updating, which freezes
            // the scores at their values at the moment of the hit.
            if (_areTrackersOn)
            {
                _distanceTracker.updateDistanceTracker();
                _highSpeedTracker.updateHighSpeedTracker();
                _oppDirTracker.updateOppositeDirTracker();
                _overtakesTracker.updateOvertakesTracker();
            }
        }

        private void startGame()
        {
            IsGameOn = true;
            _areTrackersOn = true;
            Admanager.Instance.delleteBanner();
        }

        private IEnumerator gameOver()
        {
            // The interstitial is requested before the check; only the log, the two-second wait
            // and clearing IsGameOn depend on it.
            Admanager.Instance.showInter();
            if (IsGameOn)
            {
                Debug.Log("<b><color=red>Game over!</color></b>");

                yield return new WaitForSeconds(2f);
                IsGameOn = false;
            }
        }
        #endregion


        #region MESSAGING
        private void receiveHitAccident()
        {
            // Stopped before the coroutine starts, so no score builds up during the two-second
            // delay. A later hit finds tracking off and starts no second game over or ad.
            if (!_areTrackersOn)
            {
                return;
            }
            _areTrackersOn = false;
            StartCoroutine(gameOver());
        }

        private void receivePlayerReference(object val)
        {
            // Direct cast, so a payload that is not a BasePlayerCar throws InvalidCastException.
            playerCarReference = (BasePlayerCar)val;
        }
        #endregion


        #region MESSAGING LOGIC
        public void singleton()
        {
            if (instance != null)
            {
                // The whole GameObject of the later copy is destroyed at once.
                DestroyImmediate(gameObject);
                return;
            }
            instance = this;
        }

        public void subscribe()
        {
            // These static events hold delegates to this instance, so unsubscribe must remove the
            // same two handlers when the object is disabled.
            BasePlayerCar.onPlayerRef += receivePlayerReference;
            TrafficCar.onAccident += receiveHitAccident;
        }

        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= receivePlayerReference;
            TrafficCar.onAccident -= receiveHitAccident;
        }
        #endregion

        #endregion
    }
}

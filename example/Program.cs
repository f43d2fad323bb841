/*
 * Plays one scripted round: args[0] is the player's speed in km/h, args[1] its x, and a traffic
 * car waits 50 m ahead in the same lane. After 100 frames of 0.1 s it forces a crash, runs frames
 * until the race ends, then prints the scores.
 */
using System;
using UnityEngine;
using Assets.Source.Game.Race;
using Assets.Source.Game.Scenes;
using Assets.Source.UI.Master;
using Assets.Source.Vehicles.Base;
using Assets.Source.Vehicles.TrafficCars;

ScenesMaster scenes = new GameObject().AddComponent<ScenesMaster>();
new GameObject().AddComponent<UiMaster>().startGame();
RaceMaster race = new GameObject().AddComponent<RaceMaster>();
BasePlayerCar car = new GameObject().AddComponent<BasePlayerCar>();
car.speed = float.Parse(args[0]);
car.transform.position.x = float.Parse(args[1]);
TrafficCar traffic = new GameObject().AddComponent<TrafficCar>();
traffic.transform.position.x = car.transform.position.x;
traffic.transform.position.z = 50;
// At 108 km/h the car moves 3 m a frame, so it is well past the traffic car after these 10 s.
for (int frame = 0; frame < 100; frame++)
{
    PlayerLoop.Frame(0.1f);
}
traffic.OnCollisionEnter(new Collision { gameObject = car.gameObject });
while (race.IsGameOn)
{
    PlayerLoop.Frame(0.1f);
}
Console.WriteLine($"{race.DistanceTraveled} m {race.DistanceScore}, {race.CloseOvertakes} close overtakes {race.OvertakesScore}, {race.HighSpeedTime:0.0} s fast {race.HighSpeedScore}, {race.OppositeDirTime:0.0} s opposite {race.OppositeDirScore}, total {race.TotalScore}");
scenes.loadGarageScene();

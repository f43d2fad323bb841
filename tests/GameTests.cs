/*
 * Builds races from nothing in the scene and steps 0.1 s frames to check the trackers' figures,
 * the crash ending, the one-instance rule and the console lines from the menu buttons. playSecond
 * gives a one-second round with one traffic car 20 m ahead.
 */
using System;
using System.IO;
using Xunit;
using UnityEngine;
using Assets.Source.Game.Race;
using Assets.Source.Game.Scenes;
using Assets.Source.UI.Master;
using Assets.Source.Vehicles.Base;
using Assets.Source.Vehicles.TrafficCars;

/// <summary>
/// Plays rounds and presses the menu's buttons in the engine stand-in's scene.
/// </summary>
public class GameTests
{
    private StringWriter _console = new();

    /// <summary>
    /// xUnit creates a new object for each test, so this runs before every test. It destroys what
    /// earlier tests left in the scene, nulls the static master instances that outlive them, and
    /// sends Console output to this test's buffer.
    /// </summary>
    public GameTests()
    {
        Array.ForEach(MonoBehaviour.FindObjectsOfType<MonoBehaviour>(), component => MonoBehaviour.DestroyImmediate(component.gameObject));
        RaceMaster.instance = null;
        ScenesMaster.instance = null;
        Console.SetOut(_console);
    }

    private static void frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            PlayerLoop.Frame(0.1f);
        }
    }

    private static RaceMaster playSecond(float speed, float x, float trafficX)
    {
        RaceMaster race = new GameObject().AddComponent<RaceMaster>();
        BasePlayerCar car = new GameObject().AddComponent<BasePlayerCar>();
        car.speed = speed;
        car.transform.position.x = x;
        Transform traffic = new GameObject().AddComponent<TrafficCar>().transform;
        traffic.position.x = trafficX;
        traffic.position.z = 20;
        frames(10);
        return race;
    }

    [Fact]
    public void roundScoresAllFourTrackers()
    {
        RaceMaster race = playSecond(108, -2, -1);
        int[] figures = { race.DistanceTraveled, race.DistanceScore, race.CloseOvertakes, race.OvertakesScore, race.HighSpeedScore, race.OppositeDirScore, race.TotalScore };
        // At 30 m/s from x -2, the 30 m driven give 3 points and the traffic car 1 apart in x
        // gives one close overtake worth 50. A full second at 100 km/h or more adds 10 and a
        // second below x 0 adds 20, for a total of 83.
        Assert.Equal(new[] { 30, 3, 1, 50, 10, 20, 83 }, figures);
    }

    [Fact]
    public void slowRoundOnOwnSideFarFromTrafficScoresOnlyDistance()
    {
        // 90 km/h is 25 m/s and under 100 km/h, x 2 is on the car's own side, and the traffic car
        // is 4 apart in x. That leaves only 25 / 10 = 2 points.
        RaceMaster race = playSecond(90, 2, -2);
        Assert.Equal(25, race.DistanceTraveled);
        Assert.Equal(2, race.TotalScore);
    }

    [Fact]
    public void crashStopsScoreAndEndsRoundTwoSecondsLater()
    {
        RaceMaster race = playSecond(108, -2, -1);
        TrafficCar traffic = new GameObject().AddComponent<TrafficCar>();
        // The new car's own object has no BasePlayerCar, so no accident is raised.
        traffic.OnCollisionEnter(new Collision { gameObject = traffic.gameObject });
        Assert.DoesNotContain("Game over", _console.ToString());
        traffic.OnCollisionEnter(new Collision { gameObject = race.playerCarReference.gameObject });
        int score = race.TotalScore;
        // Nineteen 0.1 s frames fall short of two seconds, and the twentieth ends the round.
        frames(19);
        Assert.True(race.IsGameOn);
        frames(1);
        Assert.False(race.IsGameOn);
        Assert.Equal(score, race.TotalScore);
        Assert.Contains("Ad: interstitial", _console.ToString());
    }

    [Fact]
    public void secondRaceMasterDestroysItself()
    {
        RaceMaster first = new GameObject().AddComponent<RaceMaster>();
        RaceMaster second = new GameObject().AddComponent<RaceMaster>();
        Assert.Same(first, RaceMaster.instance);
        Assert.DoesNotContain(second, MonoBehaviour.FindObjectsOfType<RaceMaster>());
    }

    [Fact]
    public void menuButtonsLoadTheirScenes()
    {
        ScenesMaster scenes = new GameObject().AddComponent<ScenesMaster>();
        Time.timeScale = 0;
        new GameObject().AddComponent<UiMaster>().startGame();
        scenes.loadGarageScene();
        scenes.loadMenuScene();
        scenes.quitGame();
        string[] expected = { "LoadScene loadingRace", "Ad: interstitial", "Ad: banner", "LoadScene loadingGarage", "Ad: interstitial", "LoadScene loadingMenu", "Application.Quit" };
        Assert.Equal(expected, _console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal(1, Time.timeScale);
    }
}

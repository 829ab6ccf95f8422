// The start. It stands in for Unity's scene loading: it builds the game's scene from the script
// classes and plays it frame by frame from the keys typed on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
    public static void Build()
    {
        Engine.Reset();
        ScoreScript1.scoreValue = 0;
        ScoreScript2.scoreValue = 0;
        Place(new GameObject("Main Camera") { tag = "MainCamera" }, 0, 0, -10).AddComponent<Camera>();
        Place(new GameObject("GameBoard"), 0, -3).AddComponent<Collider2D>().radius = 1;

        var shot1 = Body("Shot1");
        shot1.gameObject.AddComponent<DestroyInTime>();
        var shot2 = Body("Shot2");
        shot2.gameObject.AddComponent<DestroyInTime2>();
        var missile1 = Body("Missile1");
        missile1.gameObject.AddComponent<MissileTracker2>();
        missile1.gameObject.AddComponent<DestroyInTime>();
        var missile2 = Body("Missile2");
        missile2.gameObject.AddComponent<MissileTracking1>();
        missile2.gameObject.AddComponent<DestroyInTime2>();

        var (ship1, barrel1) = Ship("Player1Prefab", "Player1");
        ship1.AddComponent<Player1Prefab>();
        var controller1 = ship1.AddComponent<PlayerControler>();
        (controller1.barrel, controller1.lazer, controller1.Missile) = (barrel1, shot1, missile1);
        var (ship2, barrel2) = Ship("Player2Prefab", "Player2");
        var controller2 = ship2.AddComponent<PlayerController2>();
        (controller2.barrel, controller2.lazer, controller2.Missile2) = (barrel2, shot2, missile2);

        Place(new GameObject("Player1Spawn"), -6, 0).AddComponent<Player1Spawn>().player1 = ship1;
        Place(new GameObject("Player2Spawn"), 6, 0).AddComponent<Player2Spawn>().player2 = ship2;
        Place(new GameObject("Flag1spawn"), -3, 3).AddComponent<Flag1spawn>().player1 = Pickup("Flag1", "PickUp");
        Place(new GameObject("Flag2spawn"), 3, 3).AddComponent<Flag2spawn>().player1 = Pickup("Flag2", "PickUp2");
        Place(new GameObject("PowerupSpawn"), 0, 4).AddComponent<PowerupSpawn>().player1 = Pickup("Powerup", "Pickup");

        var score1 = new GameObject("Score1");
        score1.AddComponent<Text>();
        score1.AddComponent<ScoreScript1>();
        var score2 = new GameObject("Score2");
        score2.AddComponent<Text>();
        score2.AddComponent<ScoreScript2>();
        var panel = new GameObject("GameOverPanel");
        var label = new GameObject("GameOverText");
        label.transform.parent = panel.transform;
        label.AddComponent<Text>();
        new GameObject("EndGame").AddComponent<EndGame>().GameOverPanel = panel;
    }

    public static void Play(int frames, params string[] keys)
    {
        for (var i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    // Each line: an optional count of frames and the keys held, for example "30 d space".
    public static void Main()
    {
        Build();
        for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var counted = int.TryParse(words.FirstOrDefault(), out var frames);
            Play(counted ? frames : 1, words.Skip(counted ? 1 : 0).ToArray());
            Console.WriteLine(GameObject.Find("Score1").GetComponent<Text>().text + "  " + GameObject.Find("Score2").GetComponent<Text>().text);
            var panel = GameObject.Find("GameOverPanel");
            if (panel != null)
            {
                Console.WriteLine(panel.GetComponentInChildren<Text>(true).text);
            }
            foreach (var thing in Engine.Scene)
            {
                var position = thing.transform.position;
                Console.WriteLine($"  {thing.name} ({position.x:0.00}, {position.y:0.00}) {thing.transform.eulerAngles.z:0}");
            }
        }
    }

    private static GameObject Place(GameObject thing, float x, float y, float z = 0)
    {
        thing.transform.position = new Vector3(x, y, z);
        return thing;
    }

    // A prefab asset with a body and a small collider, kept out of the scene.
    private static Rigidbody2D Body(string name, float radius = 0.1f)
    {
        var asset = new GameObject(name);
        Engine.Prefab(asset);
        asset.AddComponent<Collider2D>().radius = radius;
        return asset.AddComponent<Rigidbody2D>();
    }

    // A ship prefab with a barrel a little in front of it, turned so that barrel.up points where
    // the ship faces.
    private static (GameObject, Transform) Ship(string name, string tag)
    {
        var ship = Body(name, 0.5f).gameObject;
        ship.tag = tag;
        ship.AddComponent<Renderer>();
        var barrel = new GameObject("barrel").transform;
        barrel.parent = ship.transform;
        barrel.position = new Vector3(0.3f, 0, 0);
        barrel.eulerAngles = new Vector3(0, 0, -90);
        Engine.Prefab(ship);
        return (ship, barrel);
    }

    private static GameObject Pickup(string name, string tag)
    {
        var asset = new GameObject(name) { tag = tag };
        Engine.Prefab(asset);
        asset.AddComponent<Collider2D>().isTrigger = true;
        return asset;
    }
}

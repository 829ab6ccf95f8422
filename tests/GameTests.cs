using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays a fresh scene, built by the start, from held keys; the scores are static, so
// the tests run one at a time in this one class.
public class GameTests
{
    public GameTests() => GameScene.Build();

    private static void Play(int frames, params string[] keys) => GameScene.Play(frames, keys);

    private static Transform Ship(int player) => GameObject.FindGameObjectWithTag("Player" + player).transform;

    private static Vector3 At(string name) => GameObject.Find(name).transform.position;

    private static void AssertAt(float x, float y, Vector3 position)
    {
        Assert.Equal(x, position.x, 2);
        Assert.Equal(y, position.y, 2);
    }

    // Player 1 reaches the powerup at the top middle once player 1's score passes 10.
    private static void TakePowerup()
    {
        ScoreScript1.scoreValue = 11;
        Play(40, "d", "w");
        Play(15, "d");
        Assert.Null(GameObject.Find("Powerup(Clone)"));
    }

    [Fact]
    public void KeysMoveTheShipsOneStepAFrame()
    {
        Play(2, "d", "s", "left", "up");
        AssertAt(-5.9f, -0.1f, Ship(1).position);
        AssertAt(5.9f, 0.1f, Ship(2).position);
    }

    [Fact]
    public void FacingKeysTurnTheShips()
    {
        foreach (var (key1, key2, angle) in new[] { ("w", "up", 90f), ("a", "left", 180f), ("s", "down", -90f), ("d", "right", 0f) })
        {
            Play(1, key1, key2);
            Assert.Equal(angle, Ship(1).eulerAngles.z);
            Assert.Equal(angle, Ship(2).eulerAngles.z);
        }
    }

    [Fact]
    public void AShipLeavingTheTopComesBackAtTheBottom()
    {
        Play(55, "w");
        Assert.InRange(Ship(1).position.y, -5.1f, -4.5f);

        // Ships that stop just past the top come in at the bottom and stay in view.
        GameScene.Build();
        Play(51, "w", "up");
        Play(2);
        Assert.InRange(Ship(1).position.y, -5f, -4.5f);
        Assert.InRange(Ship(2).position.y, -5f, -4.5f);
    }

    [Fact]
    public void FirePutsAShotInFrontThatFliesWhereTheShipFaces()
    {
        Play(1, "w", "down");
        Play(1);
        Play(1, "space", "return");
        AssertAt(-6, 0.4f, At("Shot1(Clone)"));
        AssertAt(6, -0.4f, At("Shot2(Clone)"));
        Play(1);
        AssertAt(-6, 0.6f, At("Shot1(Clone)"));
        AssertAt(6, -0.6f, At("Shot2(Clone)"));
    }

    [Fact]
    public void AShotDestroysTheOtherShipExpiresOrStopsAtTheBoard()
    {
        Play(1);
        var ship2 = Ship(2).gameObject;
        Play(1, "space");
        var shot = GameObject.Find("Shot1(Clone)");
        Play(60);
        Assert.True(ship2 == null && shot == null);

        Play(1, "w");
        Play(1, "space");
        shot = GameObject.Find("Shot1(Clone)");
        Play(99);
        Assert.False(shot == null);
        Play(1);
        Assert.True(shot == null);

        Play(60, "d");
        Play(1, "s");
        Play(1, "space");
        shot = GameObject.Find("Shot1(Clone)");
        Play(20);
        Assert.True(shot == null);
    }

    [Fact]
    public void AMissileTurnsTowardTheOtherShip()
    {
        TakePowerup();
        Play(1, "space");
        Assert.Equal(-90, GameObject.Find("Missile1(Clone)").transform.eulerAngles.z);
        Play(1);
        Assert.InRange(GameObject.Find("Missile1(Clone)").transform.eulerAngles.z, -100, -91);
        AssertSteersAtTheRespawnedShip(2, "up", "Missile1(Clone)");

        GameScene.Build();
        ScoreScript2.scoreValue = 11;
        Play(40, "left", "up");
        Play(15, "left");
        Play(1, "return");
        AssertSteersAtTheRespawnedShip(1, "w", "Missile2(Clone)");
    }

    // The target ship is destroyed away from its spawner and comes back there while the missile
    // flies: the missile steers at the new ship.
    private static void AssertSteersAtTheRespawnedShip(int player, string key, string missileName)
    {
        Play(40, key);
        Object.Destroy(Ship(player).gameObject);
        Play(2);
        var missile = GameObject.Find(missileName).transform;
        var toShip = (Vector2)(Ship(player).position - missile.position);
        toShip.Normalize();
        var turn = -Vector3.Cross(toShip, missile.up).z * 500;
        Play(1);
        Assert.Equal(turn, missile.GetComponent<Rigidbody2D>().angularVelocity, 1);
    }

    [Fact]
    public void ADestroyedShipRespawnsAndTheOtherPlayerScores()
    {
        Play(1);
        var ship1 = Ship(1).gameObject;
        Play(1, "left");
        Play(1, "return");
        Play(60);
        Assert.True(ship1 == null);
        AssertAt(-6, 0, Ship(1).position);
        Assert.Equal(1, ScoreScript2.scoreValue);
        Assert.Equal(0, ScoreScript1.scoreValue);
    }

    [Fact]
    public void TheFlagSpeedsUpShotsAndScoresThreeOnce()
    {
        Play(30, "left", "up");
        for (var frame = 0; frame < 100 && GameObject.Find("Flag1(Clone)") != null; frame++)
        {
            Play(1, "left");
        }
        Play(1, "return");
        Assert.NotNull(GameObject.Find("Flag1(Clone)"));
        Assert.Equal(3, ScoreScript2.scoreValue);
        Play(1);
        Assert.Equal(-26, GameObject.Find("Shot2(Clone)").GetComponent<Rigidbody2D>().velocity.x, 2);
        Play(30, "left");
        Assert.Equal(3, ScoreScript2.scoreValue);
        Assert.Equal(0, ScoreScript1.scoreValue);
    }

    [Fact]
    public void OnePowerupAppearsAndTheShipThatTakesItFiresMissiles()
    {
        ScoreScript2.scoreValue = 11;
        Play(3);
        Assert.Single(Engine.Scene, g => g.name == "Powerup(Clone)");
        GameScene.Build();
        ScoreScript1.scoreValue = 11;
        ScoreScript2.scoreValue = 11;
        Play(3);
        Assert.Single(Engine.Scene, g => g.name == "Powerup(Clone)");
        TakePowerup();
        Play(1, "space");
        Assert.NotNull(GameObject.Find("Missile1(Clone)"));
        Assert.Null(GameObject.Find("Shot1(Clone)"));
    }

    [Fact]
    public void TheScoreboardShowsBothScores()
    {
        ScoreScript1.scoreValue = 4;
        ScoreScript2.scoreValue = 7;
        Play(1);
        Assert.Equal("Player 1: 4", GameObject.Find("Score1").GetComponent<Text>().text);
        Assert.Equal("Player 2: 7", GameObject.Find("Score2").GetComponent<Text>().text);
    }

    [Fact]
    public void TheGameOverPanelShowsTheWinnerPast20()
    {
        Play(1);
        Assert.Null(GameObject.Find("GameOverPanel"));
        ScoreScript1.scoreValue = 21;
        Play(1);
        Assert.Equal("Player 1 Wins!", GameObject.Find("GameOverPanel").GetComponentInChildren<Text>(true).text);
        ScoreScript2.scoreValue = 21;
        Play(1);
        Assert.Equal("Player 2 Wins!", GameObject.Find("GameOverPanel").GetComponentInChildren<Text>(true).text);
    }

    [Fact]
    public void OwnShotsLeaveTheirShipAndARespawnedShipHasNoMissile()
    {
        Play(1);
        var (ship1, ship2) = (Ship(1).gameObject, Ship(2).gameObject);
        Play(1, "space", "return");
        Play(10);
        Assert.True(ship1 != null && ship2 != null);
        Assert.Equal(2, Engine.Scene.Count(g => g.name.StartsWith("Shot")));

        TakePowerup();
        Play(40, "s");
        Play(1, "left");
        Play(1, "return");
        Play(60);
        Assert.Equal(1, ScoreScript2.scoreValue);
        Play(1, "space");
        Assert.Null(GameObject.Find("Missile1(Clone)"));
        Assert.NotNull(GameObject.Find("Shot1(Clone)"));
    }
}

/*
 * Drives Corridor only through Play and its public fields. Cross advances one frame at a time
 * until the player jumps by at least one unit, checks that the camera followed and that at most
 * one poster is flipped, and returns the jump. The tests cover walking, dashing and facing, the
 * warp distance and stage rule, and reaching the end scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
    static float X(GameObject o) => o.transform.position.x;

    static float Cross(Corridor c, string way)
    {
        float x;
        // A normal frame moves only 5/60 or 7.5/60, so a change of 1 or more can only come from a
        // warp.
        do { x = X(c.player); c.Play(way + " 1"); } while (Math.Abs(X(c.player) - x) < 1);
        Assert.Equal(X(c.player), X(c.cam));
        Assert.True(Array.FindAll(c.posters, p => p.flipY).Length <= 1);
        return X(c.player) - x;
    }

    [Theory]
    [InlineData("right 1", -20 + 5f / 60, "speed 1 flipX False")]
    [InlineData("left shift 1", -20 - 7.5f / 60, "speed 1.5 flipX True")]
    public void WalksDashesFacesAndAnimates(string line, float x, string state)
    {
        var c = new Corridor();
        Assert.Contains(state, c.Play(line));
        Assert.Equal(x, X(c.player), 3);
    }

    [Theory]
    [InlineData("right", -40.5f + 5f / 60, false)]
    [InlineData("left", 44.8f - 5f / 60, true)]
    public void EdgeWarpsAndSetsTheStage(string way, float jump, bool advancesOnAnomaly)
    {
        var c = new Corridor();
        for (int i = 0; i < 8; i++)
        {
            int stage = c.Stage;
            bool anomaly = c.Anomaly >= 0;
            Assert.Equal(jump, Cross(c, way), 3);
            // The stage advances when the anomaly seen before crossing matches the direction's
            // rule: right needs no anomaly and left needs one. Any mismatch resets it to 0.
            Assert.Equal(anomaly == advancesOnAnomaly ? stage + 1 : 0, c.Stage);
        }
    }

    [Fact]
    public void StageNineLeadsToTheEnd()
    {
        var c = new Corridor();
        while (c.Stage < 9 || c.Anomaly < 0) Cross(c, c.Anomaly >= 0 || c.Stage == 9 ? "left" : "right");
        // After stage 9 with an anomaly, one more left crossing is expected to open the way to
        // EndScene, which walking right then reaches past x 22.
        Cross(c, "left");
        c.Play("right 900");
        Assert.True(X(c.player) > 22);
        Assert.Equal("EndScene", SceneManager.loadedScene);
    }
}

/*
 * Checks the rocket pool: a rocket spawned from the pool scores ten when it passes the despawner,
 * is hidden, and comes back as the same object on the next spawn; after a scene load the pool
 * hands out a live, active object.
 */
using UnityEngine;
using Xunit;

public class poolTests
{
    [Fact]
    public void despawnedRocketScoresAndIsHandedOutAgain()
    {
        play.load("game scene");
        GameObject prefab = play.find<rockSpawner>("rocketSpawner").rocketPrefab;
        GameObject rocket = simplePool.Spawn(prefab, Vector3.zero, Quaternion.identity);
        play.run("touch rocket despawner");
        Assert.Equal(10, play.find<scoreManagerScript>("scoreManager").myScore);
        Assert.False(rocket.activeSelf);
        Assert.Same(rocket, simplePool.Spawn(prefab, Vector3.zero, Quaternion.identity));

        //a copy that a scene load destroyed is not handed out again
        simplePool.Despawn(rocket);
        play.load("game scene");
        GameObject next = simplePool.Spawn(prefab, Vector3.zero, Quaternion.identity);
        // Unity's != treats a destroyed object as null.
        Assert.True(next != null && next.activeSelf);
    }
}

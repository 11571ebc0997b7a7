/*
 * Checks Clock timing, Economy's demand and population counts, and a structure short of inputs,
 * running the scene frame by frame through Play; Probe's private Tick is found by the Clock's
 * reflection.
 */
using Ld31;
using UnityEngine;
using Xunit;

public class RuleTests
{
    class Probe : MonoBehaviour
    {
        public int Calls;

        private void Tick()
        {
            Calls++;
        }
    }

    [Fact]
    public void ClockCallsAfterTheDelayThenAtTheRateUntilCancelled()
    {
        var game = Play.Start();
        var probe = new GameObject("Probe").AddComponent<Probe>();
        // After Start's frame Now is 1/60, so Tick is due at about 0.517 s: 24 frames reach 25/60,
        // short of it, and 12 more reach 37/60, firing once and moving Next to about 1.517.
        game.Clock.XInvokeRepeating(probe, "Tick", 0.5f, 1);
        Play.Seconds(0.4f);
        Assert.Equal(0, probe.Calls);
        Play.Seconds(0.2f);
        Assert.Equal(1, probe.Calls);
        Play.Seconds(0.8f);
        Assert.Equal(1, probe.Calls);
        // Frame 97, at about 1.617 s, passes 1.517 for the second call.
        Play.Seconds(0.2f);
        Assert.Equal(2, probe.Calls);
        game.Clock.XCancelInvoke(probe);
        Play.Seconds(2);
        Assert.Equal(2, probe.Calls);
    }

    [Fact]
    public void DemandCountsWorkingStructuresAndPopulationTheLabour()
    {
        var game = Play.Start();
        var stock = game.Economy.Inventory;
        // The treasure sites are active but pay out only when collected.
        foreach (var resource in new[] { "Stone", "Iron", "Tools", "Grain", "Wood", "Toys" })
            Assert.Equal(0, game.Economy.GetDemand(resource));

        Play.Place(game, "Camp");
        Play.Place(game, "Farm");
        stock["Manual"] = 0;
        Play.Seconds(1.5f);
        Assert.Equal(1, game.Economy.GetDemand("Wood"));
        Assert.Equal(1, game.Economy.GetDemand("Grain"));
        Assert.Equal(0, game.Economy.GetDemand("Manual"));

        stock["Manual"] = 10;
        Play.Seconds(1);
        // Grain is the camp's 1 plus the farm's 3; Manual is the farm's use of 1.
        Assert.Equal(4, game.Economy.GetDemand("Grain"));
        Assert.Equal(-1, game.Economy.GetDemand("Manual"));

        // Population is the labour on hand; its max is kept.
        stock["Manual"] = 30;
        stock["Skilled"] = 2;
        stock["Advanced"] = 1;
        Play.Frames(1);
        Assert.Equal(33, game.Economy.PopulationMax);
        stock["Manual"] = 0;
        Play.Frames(1);
        Assert.Equal(3, game.Economy.Population);
        Assert.Equal(33, game.Economy.PopulationMax);
    }

    [Fact]
    public void ShortfallDeductsNothingAndTurnsTheStructureGrey()
    {
        var game = Play.Start();
        var stock = game.Economy.Inventory;
        var farm = Play.Place(game, "Farm");
        // The stub's Instantiate copies shallowly, so this Inventory is shared with the Farm
        // prefab and every farm of this scene.
        farm.ConsumedResources.Items["Tools"] = 1;
        Play.Seconds(1.5f);
        Assert.False(farm.IsActive);
        Assert.Equal(5, stock["Manual"]);
        Assert.Equal(211 / 255f, farm.GetComponent<SpriteRenderer>().color.r);

        stock["Tools"] = 1;
        Play.Seconds(1);
        Assert.True(farm.IsActive);
        // One round takes Manual from 5 to 4 and Tools from 1 to 0.
        Assert.Equal(4, stock["Manual"]);
        Assert.Equal(0, stock["Tools"]);
    }
}

/*
 * Drives a game through the Play helpers and checks structure behaviour over simulated time: a
 * placed structure pays its cost, then produces and consumes once per tick; a mine stops when its
 * tile's mineral value reaches zero; a treasure site pays out and is removed when collected; and a
 * removed structure stops changing stock. Count tallies the active objects in Engine.Objects that
 * have a given name, which is how the effect objects are observed.
 */
using System.Collections.Generic;
using Ld31;
using UnityEngine;
using Xunit;

public class StructureTests
{
    static int Count(string name)
    {
        return Engine.Objects.FindAll(obj => obj.activeSelf && obj.name == name).Count;
    }

    [Fact]
    public void StructurePaysItsCostThenConsumesAndProducesEachInterval()
    {
        var game = Play.Start();
        var stock = game.Economy.Inventory;
        var hut = Play.Place(game, "Hut");
        Play.Seconds(0.5f);
        // Half a second is before the first tick, so only the Hut's cost has been taken from Wood.
        Assert.Equal(95, stock["Wood"]);
        Assert.Same(hut.transform, hut.StatusIndicator.transform.parent);

        // First tick: Produce runs before Consume, so only the Grain is used.
        Play.Seconds(1);
        Assert.True(hut.IsActive);
        Assert.Equal(19, stock["Grain"]);
        Assert.Equal(5, stock["Manual"]);
        Assert.Equal(1f, hut.GetComponent<SpriteRenderer>().color.r);
        Assert.Equal(1, Count("ActiveFX"));

        // Each later tick takes one more Grain and adds one Manual, giving 18 and 6.
        Play.Seconds(1);
        Assert.Equal(18, stock["Grain"]);
        Assert.Equal(6, stock["Manual"]);
        Play.Seconds(9);
        // By now a second ActiveFX object is active.
        Assert.Equal(2, Count("ActiveFX"));
    }

    [Fact]
    public void MineRunsOutWithItsTile()
    {
        var game = Play.Start();
        var stock = game.Economy.Inventory;
        var mine = Play.Place(game, "Mine");
        // Setting the tile's mineral value to 2 leaves enough for two ticks, so the mine is
        // exhausted by 2.5 seconds.
        game.Map._Data[mine.x, mine.y].MineralValue = 2;
        Play.Seconds(2.5f);
        Assert.Equal(0, game.Map._Data[mine.x, mine.y].MineralValue);
        Assert.True(mine.IsExhausted);
        Assert.False(mine.IsActive);
        Assert.Same(game.Config.ExhaustedStructure, mine.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, game.Economy.GetDemand("Stone"));

        // Stone stays at 2 and Manual at 3 through two more ticks, showing that an exhausted mine
        // neither produces nor consumes.
        Play.Seconds(2);
        Assert.Equal(2, stock["Stone"]);
        Assert.Equal(3, stock["Manual"]);
    }

    [Fact]
    public void TreasureSitePaysOutReportsAndLeavesTheMap()
    {
        var game = Play.Start();
        Play.Frames(1);
        // The first structure on the map after one frame is used as the treasure site.
        var site = game.Map.AllStructures[0];
        var before = new Dictionary<string, int>(game.Economy.Inventory);
        object collected = null;
        System.EventHandler handler = (sender, e) => collected = sender;
        // OnCollect is static, so the handler is removed straight after the call to keep it from
        // firing in other tests.
        Structure.OnCollect += handler;
        site.Collect();
        Structure.OnCollect -= handler;

        Assert.Same(site, collected);
        foreach (var pair in site.ProducedResources.Items)
            Assert.InRange(game.Economy.Inventory[pair.Key] - before[pair.Key], 0, pair.Value);
        Assert.DoesNotContain(site, game.Map.AllStructures);
        Assert.DoesNotContain(site.gameObject, Engine.Objects);
        Assert.Equal(1, Count("PowerUpFX"));
        Play.Seconds(5);
        Assert.Contains(GUI.Drawn, drawn => drawn.Contains("Report:\nWe have explored the " + site.Name + " and found"));
    }

    [Fact]
    public void RemovedStructureIsNoLongerCalled()
    {
        var game = Play.Start();
        var camp = Play.Place(game, "Camp");
        Play.Seconds(2.5f);
        int wood = game.Economy.Inventory["Wood"];
        // The Wood total is saved so it can be compared after the structure is removed.
        Assert.Equal(91, wood);
        object removed = null;
        System.EventHandler handler = (sender, e) => removed = sender;
        Structure.OnRemove += handler;
        game.Map.RemoveStructure(camp.x, camp.y);
        Structure.OnRemove -= handler;

        Assert.Same(camp, removed);
        Assert.DoesNotContain(camp, game.Map.AllStructures);
        Play.Seconds(3);
        // Three more seconds leave Wood at the saved total, so the camp no longer ticks.
        Assert.Equal(wood, game.Economy.Inventory["Wood"]);
    }
}

/*
 * Clicks the toolbar and map tiles and checks what gets placed, collected and shown. ClickTile
 * turns a tile into the screen pixel at its centre, so the test can click empty tiles, taken tiles
 * and a treasure site.
 */
using Ld31;
using UnityEngine;
using Xunit;

public class ToolbarTests
{
    static void ClickTile(int x, int y)
    {
        // Tiles are 32 pixels and y is flipped from a 768-pixel height, so tile (2, 0) becomes
        // pixel (80, 752).
        Play.Click(32 * x + 16, 768 - 32 * y - 16);
    }

    [Fact]
    public void ToolbarPlacesOnFreeTilesAndClicksCollectTreasure()
    {
        var game = Play.Start();
        int x = 0;
        // The test scans row 0 for the first tile with no structure.
        while (game.Map.GetStructure(x, 0) != null)
            x++;
        Assert.True(Play.Shows("Camp"));
        Assert.False(Play.Shows("Hut"));
        // No building is selected yet, so this click places nothing and the count stays at 3.
        ClickTile(x, 0);
        Assert.Equal(3, game.Map.AllStructures.Count);

        // Selects Camp, which shows its tooltip; the next click places it for 10 Wood and unlocks
        // Hut.
        Play.Click(750, 20);
        Assert.True(Play.Shows("Costs Wood 10; uses nothing; makes Wood 1, Grain 1\n-"));
        ClickTile(x, 0);
        var camp = game.Map.GetStructure(x, 0);
        Assert.Equal("Camp", camp.Name);
        Assert.Equal(90, game.Economy.Inventory["Wood"]);
        Assert.True(Play.Shows("Hut"));
        Play.Seconds(1.5f);
        Assert.True(Play.Log("That should do it"));
        Assert.Contains(GUI.Drawn, drawn => drawn.Contains("Wood: 90 (1)\n"));

        // A taken tile, or a click beside the map, places nothing.
        ClickTile(x, 0);
        Play.Click(660, 300);
        // Only the Camp was added, so there are 4 structures.
        Assert.Equal(4, game.Map.AllStructures.Count);
        Assert.Same(camp, game.Map.GetStructure(x, 0));

        Play.Click(750, 200);
        Play.Seconds(1);
        // This click brings up the title screen help text.
        Assert.True(Play.Shows(game.TitleScreen.HelpText.Substring(0, 30)));

        var site = game.Map.AllStructures[0];
        // Clicking a treasure site's tile collects it instead of placing anything.
        ClickTile(site.x, site.y);
        Assert.DoesNotContain(site, game.Map.AllStructures);
        Play.Seconds(1);
        Assert.Contains(GUI.Drawn, drawn => drawn.Contains("Report:\nWe have"));
    }
}

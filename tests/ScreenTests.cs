/*
 * Checks the title screen, message box, game-over notices and mission log by what the GUI stub
 * recorded in the last frame. Play drives them, and Space queues a key for one frame and runs one
 * more. Click positions count from the top left of the 1024 by 768 screen.
 */
using Ld31;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    static void Space()
    {
        Input.QueueKey(KeyCode.Space);
        Play.Frames(2);
    }

    [Fact]
    public void IntroIsTypedThenFinishedThenTurned()
    {
        var game = Play.Start();
        string intro = game.TitleScreen.introTexts[0];
        // Start's frame plus nine makes ten, when a drawn text ends in the intro's first five
        // characters, so the intro is typed out over time.
        Play.Frames(9);
        Assert.True(Play.Shows("[image 256x64]"));
        Assert.True(Play.Shows(intro.Substring(0, 5)));
        Space();
        Assert.True(Play.Shows(intro));
        Play.Click(1000, 700);
        Assert.Equal(1, game.TitleScreen.currentPage);
        Assert.False(Play.Shows(intro));
    }

    [Fact]
    public void MessageIsTypedFinishedByAClickAndClosed()
    {
        var game = Play.Start();
        game.TitleScreen.ShowMessage("Hello settlers");
        // Six frames after ShowMessage give three characters, and the click then shows the whole
        // message.
        Play.Frames(6);
        Assert.True(Play.Shows("Hel"));
        Play.Click(1000, 700);
        Assert.True(Play.Shows("Hello settlers"));
        Play.Click(300, 100);
        Assert.False(Play.Shows("Hello settlers"));
        Assert.False(Play.Shows("Close"));
    }

    [Fact]
    public void GameOverNoticeShowsInFullWhileItsConditionHolds()
    {
        var game = Play.Start();
        game.Economy.Inventory["Manual"] = 0;
        Play.Seconds(5);
        string gone = "GAME OVER\n\nEveryone is gone. Yet 5 fearless souls once lived outside. Maybe soon someone will try again.";
        Assert.True(Play.Shows(gone));
        // The click does not close the notice while its condition still holds.
        Play.Click(300, 100);
        Play.Seconds(5);
        Assert.True(Play.Shows(gone));

        // With both conditions holding, the wood notice stays.
        game.Economy.Inventory["Wood"] = 20;
        Play.Seconds(5);
        Assert.True(Play.Shows("GAME OVER\n\nI have run out of wood. Such a critical resource. Still, 5 fearless souls once lived outside. Maybe soon someone will try again?"));
    }

    [Fact]
    public void MissionLogIsTypedOnTheClockAndMovesOnWithItsConditions()
    {
        var game = Play.Start();
        var stock = game.Economy.Inventory;
        stock["Manual"] = 100;
        stock["Grain"] = 100;
        // Start's frame plus 89 is 90 frames, which is 1.5 s on the stub's fixed 1/60 s frames.
        Play.Frames(89);
        Assert.True(Play.Shows("HINT: [Restart] to generate a new map"));
        Space();
        Space();
        Play.Seconds(5);
        Assert.True(Play.Shows("LOG ENTRY:\nI should place a camp in a good location. Near some <Dirt> and <Wood> would make sense."));

        // Setting the flag meets the camp entry's condition without a click.
        game.Ui.FirstBuildingPlaced = true;
        Play.Seconds(1.5f);
        Assert.True(Play.Log("That should do it"));
        for (int i = 0; i < 3; i++)
            Play.Place(game, "Hut");
        Play.Seconds(5);
        Assert.True(Play.Log("I think that works"));
        Play.Seconds(3);
        Assert.True(Play.Log("It was Sally"));
        for (int i = 0; i < 3; i++)
            Play.Place(game, "Farm");
        Play.Seconds(1.5f);
        Assert.True(Play.Log("Good. I should build"));
        Play.Place(game, "Camp");
        Play.Place(game, "Camp");
        var woodcutters = new[] { Play.Place(game, "Woodcutter"), Play.Place(game, "Woodcutter") };
        Play.Seconds(2.5f);
        Assert.True(Play.Log("Before i expand"));

        // The working woodcutters run Manual labour at a deficit, which holds the log.
        var last = Play.Place(game, "Woodcutter");
        Play.Seconds(2.5f);
        Assert.True(Play.Log("I have to make sure"));
        // Each hut adds Manual 1 and each farm and woodcutter uses 1. With all of them working,
        // three huts, three farms and three woodcutters put Manual at -3, and removing the
        // woodcutters brings it back to 0.
        foreach (var woodcutter in new[] { woodcutters[0], woodcutters[1], last })
            game.Map.RemoveStructure(woodcutter.x, woodcutter.y);
        Play.Seconds(1.5f);
        Assert.True(Play.Log("Sally has seen something"));
        Play.Seconds(6);
        Assert.True(Play.Log("Alright. Lets see"));
        // Collect is called directly, as a click on the site would.
        game.Map.AllStructures.Find(structure => structure.Type == StructureType.PowerUp).Collect();
        Play.Seconds(1.5f);
        Assert.True(Play.Log("That was great"));
    }
}

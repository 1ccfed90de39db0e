/*
 * Drives Helper.Console one frame at a time with a key or a clicked caption and checks the lines
 * its OnGUI draws.
 */
using UnityEngine;
using Xunit;

public class ConsoleTests : EngineTest
{
    readonly GameObject console = new("Console");

    /// <summary>
    /// Awake and OnEnable are sent by hand because the stub's AddComponent calls neither.
    /// </summary>
    public ConsoleTests()
    {
        console.AddComponent<Helper.Console>().m_key = KeyCode.BackQuote;
        console.SendMessage("Awake");
        console.SendMessage("OnEnable");
    }

    /// <summary>
    /// Sets the frame's input, drops earlier output, sends Update then OnGUI, and returns the drawn
    /// lines with empty ones removed.
    /// </summary>
    string[] Frame(KeyCode key = KeyCode.None, string click = null)
    {
        Input.pressed = key;
        GUI.clicked = click;
        Take();
        console.SendMessage("Update");
        console.SendMessage("OnGUI");
        return Take().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void CollapsedViewCountsRepeatsFullViewListsAllAndClearEmptiesBoth()
    {
        Debug.Log("hello");
        Debug.Log("hello");
        Debug.LogError("bad");
        // The logs come before the window opens, so the collapsed rows show each text with its
        // count: hello 2, and the error in red.
        var collapsed = Frame(KeyCode.BackQuote);
        Assert.Single(collapsed, "hello 2");
        Assert.Contains("(red) bad 1", collapsed);
        Frame(click: "Collapse");
        Assert.Equal(2, Frame().Count(line => line == "hello"));
        Frame(click: "Clear");
        Assert.DoesNotContain("hello", Frame());
        Frame(click: "Collapse");
        Assert.DoesNotContain("hello 2", Frame());
    }

    [Fact]
    public void KeyAndButtonToggleTheWindowAndTheCaption()
    {
        Assert.Equal(new[] { "[Open]" }, Frame());
        Assert.Equal(new[] { "[Close]", "Console" }, Frame(KeyCode.BackQuote).Take(2));
        Assert.Equal(new[] { "[Open]" }, Frame(KeyCode.BackQuote));
        Assert.Contains("Console", Frame(click: "Open"));
        Assert.Equal("[Close]", Frame()[0]);
    }
}

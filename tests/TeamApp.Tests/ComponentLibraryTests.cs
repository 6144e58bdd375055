/*
 * Renders ToggleButton on its own, with no server or page services. Its callback writes into a
 * local, and the test passes that value back in as Selected, the way a page that stores it would.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Common;
using TeamApp.ComponentLibrary.Components.Notifications;

namespace TeamApp.Tests;

/// <summary>
/// Derives from BunitContext directly rather than StandInPageTests, so nothing is registered and no
/// server is joined.
/// </summary>
public class ComponentLibraryTests : BunitContext
{
    [Fact]
    public void ToggleButton_shows_off_and_on_and_reports_each_click()
    {
        // As on the push settings page: the page stores what the toggle reports and renders it back.
        bool selected = false;
        var cut = Render<ToggleButton>(ps => ps
            .Add(p => p.Selected, selected)
            .Add(p => p.OnSelectedChanged, (bool value) => selected = value));
        Assert.Equal("Off", cut.Find("strong").TextContent);

        // With Selected false, a click is expected to report true.
        cut.Find("button").Click();
        Assert.True(selected);
        // The reported value goes back in as Selected before the label is checked, as the push
        // settings page renders it back.
        cut.Render(ps => ps.Add(p => p.Selected, selected));
        Assert.Equal("On", cut.Find("strong").TextContent);

        // Now Selected is true, so a click reports false.
        cut.Find("button").Click();
        Assert.False(selected);
    }
}
